
/*
 * Table action codes; MATCH_END equals 5, the match-end reply that EndResultModel parses.
 */
namespace TienLenBeta.Tienlen
{
	public enum GameAction
	{
		MATCH_JOINED = 60,
		KICK_OUT = 63,
		MATCH_CANCEL = 6,
		MATCH_READY = 61,
		GET_POKER = 3,
		MATCH_TURN = 4,
		MATCH_END = 5,
		MATCH_CHAT = 70,
	}
}
