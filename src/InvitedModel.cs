/*
 * Reads an invitation's game id, text and match id from keys "a", "2" and "8", skipping null
 * entries.
 */
using System.Collections;
using System.Collections.Generic;

public class InvitedModel
{
    public int gameId;
    public string content;
    public string matchId;

    public void PasterDataRespone(IDictionary respone)
    {
        if (respone["a"]!=null)
        {
            // short.Parse limits gameId to -32768..32767; "40000" throws OverflowException.
            gameId = short.Parse(respone["a"].ToString());
        }
        if (respone["2"]!=null)
        {
            content = respone["2"].ToString();
        }
        if (respone["8"] != null)
        {
            matchId = respone["8"].ToString();
        }
    }
}
