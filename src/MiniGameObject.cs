
/// <summary>
/// Serializable record of a mini game: its id, an active flag and a URL.
/// </summary>
[System.Serializable]
public class MiniGameObject
{
	public int IdGame;
	public bool active;
	public string GameUrl;
}
