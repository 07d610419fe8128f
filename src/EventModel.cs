/*
 * Fills Comment, Date and Id from keys "a", "b" and "7". A missing entry throws on ToString, and a
 * non-numeric "7" throws FormatException.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EventModel {

    [SerializeField]
    public string Comment;
    [SerializeField]
    public string Date;
    [SerializeField]
    public int Id;
    public void PasterDataInGame(IDictionary response)
    {
        Comment = response["a"].ToString();
        Date = response["b"].ToString();
        Id = int.Parse(response["7"].ToString());
    }
}
