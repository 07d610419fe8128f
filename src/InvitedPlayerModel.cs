/*
 * Fills an invited player's money, level, name and avatar from a reply dictionary. The string
 * fields start as string.Empty, and this method never sets matchID.
 */
using System.Collections;
using System.Collections.Generic;

public class InvitedPlayerModel
{
    public string matchID = string.Empty;
    public string userName = string.Empty;
    public long money;
    public int level;
    public string avatar = string.Empty;

    public void PasterDataRespone(IDictionary respone)
    {
        if (respone["30"] != null)
        {
            money = long.Parse(respone["30"].ToString());
        }
        if (respone["level"] != null)
        {
            // Level goes through short.Parse, so a value above 32767 throws OverflowException.
            level = short.Parse(respone["level"].ToString());
        }
        if (respone["username"] != null)
        {
            userName = respone["username"].ToString();
        }
        if (respone["avatar"] != null)
        {
            avatar = respone["avatar"].ToString();
        }
    }
}
