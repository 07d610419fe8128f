/*
 * Maps one shop item from a reply dictionary. Four fields are required and percentRate is
 * optional. For type 1, the SMS syntax strings and the number come from a nested dictionary under
 * "i".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ItemShopModel {
    [SerializeField]
    public int Id;
    [SerializeField]
    public string Name;
    [SerializeField]
    public long Money;
    [SerializeField]
    public long VirtualAmt;
    [SerializeField]
    public string Syntax2;
    [SerializeField]
    public string Syntax1;
    [SerializeField]
    public long Number;

    [SerializeField]
    public float percentRate;

    public void PasterDataSMS(IDictionary response,int type)
    {
        Id = int.Parse(response["7"].ToString());
        Name = response["d"].ToString();
        Money = long.Parse(response["6"].ToString());
        VirtualAmt = long.Parse(response["e"].ToString());

        if (response["a"] != null)
        {
            // The invariant culture makes a string such as "0.25" parse with a dot separator on
            // any device locale.
            percentRate = System.Convert.ToSingle(response["a"], System.Globalization.CultureInfo.InvariantCulture);
      
        }
        // Any other type value leaves Syntax1, Syntax2 and Number untouched.
        if (type == 1)
        {
            if (response["i"] != null)
            {
                IDictionary dicSms = (IDictionary)response["i"];
                Syntax1 = dicSms["h"].ToString();
                Syntax2 = dicSms["k"].ToString();
                Number = long.Parse(dicSms["g"].ToString());
            }
        }
    }
}
