
/// <summary>
/// One finished player from list "h" of reply 4: uid from "3", rank from "d".
/// </summary>
[System.Serializable]
public class TienLenToiListModel
{
	public int uid;
	public int rank;
}
