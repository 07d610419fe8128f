/*
 * Holds one bet option: idBet comes from key "3" through Int16.Parse, so it stays within
 * -32768..32767, and moneyBet comes from key "6" as a 64-bit value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class MiniPokerBetModel  {
    [SerializeField]
    public int idBet;
    [SerializeField]
    public long moneyBet;

    public void PasterData(IDictionary respone)
    {
        if (respone["3"]!=null)
        {
            idBet = Int16.Parse(respone["3"].ToString());
        }
        if (respone["6"]!=null)
        {
            moneyBet = Int64.Parse(respone["6"].ToString());
        }
    }
}
