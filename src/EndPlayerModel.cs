
/// <summary>
/// Serializable record of one player's end-of-match uid, leaving flag and cash.
/// </summary>
[System.Serializable]
public class EndPlayerModel
{
	public long uid;
	public bool outGame;
	public double cash;
}
