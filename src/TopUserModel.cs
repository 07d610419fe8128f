using System.Collections;

namespace Assets.Script.PopularGame.DataModel
{
	public class TopUserModel
	{
		public void PasterDataInGame(IDictionary response, int type) { }
	}
}
