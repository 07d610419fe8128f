/*
 * Copies the "title", "date" and "content" entries of a reply dictionary into three public string
 * fields on this component; any missing entry throws on ToString.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventDetailModel : MonoBehaviour {
    [SerializeField]
    public string Content;
    [SerializeField]
    public string Title;
    [SerializeField]
    public string Date;
    public void PasterDataInGame(IDictionary response)
    {
        Title = response["title"].ToString();
        Date = response["date"].ToString();
        Content = response["content"].ToString();
    }
}
