 /*
  * Describes a cash-out item with name, price, id and optional URL; two parsers fill it from
  * responses that differ in the id key ("7" or "id") and URL key ("b" or "i") but share "c" and
  * "a".
  */
 using UnityEngine;

	[System.Serializable]
public class CashOutModel
{
		[SerializeField]
		public string Name;
		[SerializeField]
		public long Price;
		[SerializeField]
		public int Id;
		[SerializeField]
		public string Url;
		public CashOutModel ()
{
		}

		public void PasterDataInGame (System.Collections.IDictionary response)
{
			Id = int.Parse (response ["7"].ToString ());
			Price = long.Parse (response ["c"].ToString ());
			Name = response ["a"].ToString ();
			// Url keeps its previous value when the optional key holds null.
			if (response ["b"] != null) {
				Url = response ["b"].ToString ();
			}
		}

		public void PasterDataVipPoint (System.Collections.IDictionary response)
{
			Id = int.Parse (response ["id"].ToString ());
			Price = long.Parse (response ["c"].ToString ());
			Name = response ["a"].ToString ();
			// Same null rule as PasterDataInGame, using key "i".
			if (response ["i"] != null) {
				Url = response ["i"].ToString ();
			}
		}
}
