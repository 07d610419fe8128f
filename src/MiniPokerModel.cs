/*
 * Parses mini poker setup: a help URL, a list of bet options and a list of price entries. Each
 * list is built by passing every element to its item model's PasterData.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiniPokerModel {
    [SerializeField]
    public string helpUrl = string.Empty;
    public List<MiniPokerBetModel> listBetModel = new List<MiniPokerBetModel>();
    public List<MiniPokerPriceModel> listPriceModel = new List<MiniPokerPriceModel>();
    /// <summary>
    /// Each list given in the reply replaces the previous one, so calling this twice duplicates nothing.
    /// </summary>
    public void PasterData(IDictionary respone)
    {
        if (respone["b"]!=null)
        {
            helpUrl = respone["b"].ToString();
        }
        //-------List Bet Value--------
        if (respone["a"]!=null)
        {
            // Each element must be a dictionary. Otherwise the cast throws InvalidCastException
            // after the list has already been cleared.
            IList listBet = (IList)respone["a"];
            listBetModel.Clear();
            for (int i = 0; i < listBet.Count; i++)
            {
                MiniPokerBetModel item = new MiniPokerBetModel();
                item.PasterData((IDictionary)listBet[i]);

                listBetModel.Add(item);
            }
        }

        if (respone["l"] != null)
        {
            IList listPrice = (IList)respone["l"];
            listPriceModel.Clear();
            for (int i = 0; i < listPrice.Count; i++)
            {
                MiniPokerPriceModel item = new MiniPokerPriceModel();
                item.PasterData((IDictionary)listPrice[i]);
                listPriceModel.Add(item);
            }
        }
        // Sorting runs on every call and assigns a new list, keeping the order of equal rates. For
        // example, rates 5, -1, 20 become 100000, 20, 5, because -1 was already mapped to 100000.
        listPriceModel = listPriceModel.OrderByDescending(go => go.rate).ToList();
    }
}
