using System.Collections;

namespace Assets.Script.PopularGame.DataModel
{
	[System.Serializable]
	public class TopUserModel
	{
		public int Id;
		public string UserName;
		public string Avatar;
		public long Money;

		/// <summary>
		/// One top-list entry: "3" uid and "4" user name are required, "c" avatar is read when
		/// present; Money is the amount won "6" for type 0 (a game's top winners), else the balance "5".
		/// </summary>
		public void PasterDataInGame(IDictionary response, int type)
		{
			Id = int.Parse(response["3"].ToString());
			UserName = response["4"].ToString();
			if (response["c"] != null)
			{
				Avatar = response["c"].ToString();
			}
			Money = long.Parse(response[type == 0 ? "6" : "5"].ToString());
		}
	}
}
