 /*
  * Holds one player's end-of-match result, filled by PasterDataMatchEnd from a response dictionary
  * keyed by short codes, with numeric fields parsed from each value's text.
  */
 using UnityEngine;

	public class BacayEndModel
{
		[SerializeField]
		public int Uid;
		public string kickOutMsg;
		[SerializeField]
		public string cards;
		[SerializeField]
		public long Cash;
		[SerializeField]
		public string Point;
		[SerializeField]
		public bool OutGame;
		[SerializeField]
		public long WinMoney;
		public BacayEndModel ()
{
		}

		public void PasterDataMatchEnd (System.Collections.IDictionary respone)
{
			this.Uid = int.Parse (respone ["3"].ToString ());
			this.cards = respone ["b"].ToString ();
			this.Cash = long.Parse (respone ["5"].ToString ());
			// OutGame is true only when "a" parses to exactly 1; any other number gives false.
			this.OutGame = (short.Parse (respone ["a"].ToString ()) == 1);
			this.WinMoney = long.Parse (respone ["6"].ToString ());
			this.Point = respone ["c"].ToString ();
			// Only kickOutMsg is optional: when "2" is null it keeps its previous value.
			if (respone ["2"] != null) {
				this.kickOutMsg = respone ["2"].ToString ();
			}
		}
}
