
namespace TienLenBeta.Tienlen
{
	public enum GameAction
	{
		MATCH_JOINED = 0,
		KICK_OUT = 1,
		MATCH_CANCEL = 2,
		MATCH_READY = 3,
		GET_POKER = 4,
		MATCH_TURN = 5,
		MATCH_END = 6,
		MATCH_CHAT = 7,
	}
}
