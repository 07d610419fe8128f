/*
 * Holds one price entry with id, rate and name from keys "3", "6" and "a", each applied only when
 * non-null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class MiniPokerPriceModel
{
    [SerializeField]
    public int idPrice;
    [SerializeField]
    public double rate;
    [SerializeField]
    public string name;

    public void PasterData(IDictionary respone)
    {
        if (respone["3"]!=null)
        {
            idPrice = Int16.Parse(respone["3"].ToString());
        }
        if (respone["6"]!=null)
        {
            rate = Double.Parse(respone["6"].ToString());
        }
        //------Bien rate=-1 neu la trai tim lam no hu------
        if (rate == -1)
        {
            // The check runs on the current rate even when key "6" is absent, so a parsed -1
            // always leaves as 100000 and ranks high when MiniPokerModel sorts.
            rate = 100000;
        }
        if (respone["a"]!=null)
        {
            name = respone["a"].ToString();
        }
    }
}
