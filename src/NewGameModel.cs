/*
 * Parses a new match's id, owner cash, minimum bet and capacity. All four keys are required, and
 * capacity goes through short.Parse, so it must fit in -32768..32767.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[SerializeField]
public class NewGameModel {
    [SerializeField]
    public string Match_id;
    [SerializeField]
    public long OwnerCash;
    [SerializeField]
    public long MinBet;
    [SerializeField]
    public int Capacity;

    public void pasterData(IDictionary respone)
    {
        Match_id = respone["8"].ToString();
        OwnerCash = long.Parse(respone["5"].ToString());
        MinBet = long.Parse(respone["a"].ToString());
        Capacity = short.Parse(respone["b"].ToString());
    }
}
