/*
 * Holds per-game timer values and updates GameTime, DealerTime and EndTime from keys "c", "d" and
 * "e".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameTimeObject
{
    //BaseGame
    [SerializeField]
    public int GameTime;
    [SerializeField]
    public int DealerTime;
    [SerializeField]
    public int EndTime;
    
    //Boiduyen
    [SerializeField]
    public int WaitingTime;

    /// <summary>
    /// Each key is applied only when it is non-null, so a partial reply merges into earlier values.
    /// WaitingTime is never set here.
    /// </summary>
    public void PasterData(IDictionary _res)
    {
        if (_res["c"] != null)
        {
            GameTime = int.Parse(_res["c"].ToString());
        }
        if (_res["d"] != null)
        {
            DealerTime = int.Parse(_res["d"].ToString());
        }
        if (_res["e"] != null)
        {
            EndTime = int.Parse(_res["e"].ToString());
        }
    }
}
