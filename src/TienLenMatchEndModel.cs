using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TienLenMatchEndModel
{
	public long uidWin;
	public long uidTurn;
	public string lastCards = string.Empty;
	public int perfectType;
	public List<EndResultModel> ListPlayerResult = new List<EndResultModel>();

	/// <summary>
	/// Reply 5: "3" the winner and "d" the players' results (EndResultModel) are required; "a" the
	/// last cards played, "b" who played them and "c" the perfect-win type (-1 = instant win) are
	/// read when present.
	/// </summary>
	public void PasterdataMatchEnd(IDictionary response)
	{
		uidWin = long.Parse(response["3"].ToString());
		if (response["a"] != null)
		{
			lastCards = response["a"].ToString();
		}
		if (response["b"] != null)
		{
			uidTurn = long.Parse(response["b"].ToString());
		}
		if (response["c"] != null)
		{
			perfectType = int.Parse(response["c"].ToString());
		}
		IList list = (IList)response["d"];
		for (int i = 0; i < list.Count; i++)
		{
			EndResultModel result = new EndResultModel();
			result.PasterDataMatchEnd((IDictionary)list[i]);
			ListPlayerResult.Add(result);
		}
	}
}
