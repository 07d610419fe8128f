
/// <summary>
/// Numeric game ids, the kind AppConfig.checkGameID looks up in listGame.
/// </summary>
public enum GameID
{
	xito = 2,
	phom = 4,
	tienlen = 8,
	baucua = 10,
	samloc = 12,
	xocdia = 17,
	chan = 5,
	catte = 6,
	tala = 9,
	maubinh = 11,
}
