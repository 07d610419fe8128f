
public enum GameID
{
	xito = 2,
	phom = 4,
	tienlen = 8,
	baucua = 10,
	samloc = 12,
	xocdia = 17,
	chan = -1,
	catte = -2,
	tala = -3,
	maubinh = -4,
}
