/*
 * Renders one chat row. It writes the sender name and message into Text fields and colours the
 * local player's name yellow. When an emoji Image is wired and MPHelper.checkEmojiChat accepts the
 * message, it swaps the text for an emoji sprite. SetDataChat and SetDataChat2 differ only in how
 * the message text is formatted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RoomChatItemController : MonoBehaviour
{
    [SerializeField]
    Text UserName;
    [SerializeField]
    Text MsgChat;
    [SerializeField]
    Image EmojiIcon;
    public void SetDataChat(RoomChatModel chatData)
    {
        UserName.text = chatData.userName + ":";
        // Unlike SetDataChat2, the message line repeats the sender prefix.
        MsgChat.text = chatData.userName + ": " + chatData.msg;
        if (chatData.userName == BaseGameController.myPlayer.UserName)
            UserName.color = Color.yellow;

        // With no EmojiIcon assigned, no emoji check runs and both texts stay as set.
        if (EmojiIcon != null)
        {
            Boolean checkEmoji = MPHelper.checkEmojiChat(chatData.msg);
            if (checkEmoji)
            {
                EmojiIcon.transform.gameObject.SetActive(true);
                MsgChat.transform.gameObject.SetActive(false);
                // Brackets are stripped to form the resource path, so "[smile]" loads
                // "Image/Emotion/smile"; Resources.Load returns null when no sprite exists there.
                Sprite iconEmoji = Resources.Load<Sprite>("Image/Emotion/" + (chatData.msg.Replace("[", string.Empty).Replace("]", string.Empty)));
                EmojiIcon.sprite = iconEmoji;
            }
            else
            {
                EmojiIcon.transform.gameObject.SetActive(false);
                MsgChat.transform.gameObject.SetActive(true);
            }
        }
        
    }

    public void SetDataChat2(RoomChatModel chatData)
    {
        UserName.text = chatData.userName + ": ";
        MsgChat.text = chatData.msg;
        if (chatData.userName == BaseGameController.myPlayer.UserName)
            UserName.color = Color.yellow;

        if (EmojiIcon != null)
        {
            Boolean checkEmoji = MPHelper.checkEmojiChat(chatData.msg);
            if (checkEmoji)
            {
                EmojiIcon.transform.gameObject.SetActive(true);
                MsgChat.transform.gameObject.SetActive(false);
                Sprite iconEmoji = Resources.Load<Sprite>("Image/Emotion/" + (chatData.msg.Replace("[", string.Empty).Replace("]", string.Empty)));
                EmojiIcon.sprite = iconEmoji;
            }
            else
            {
                EmojiIcon.transform.gameObject.SetActive(false);
                MsgChat.transform.gameObject.SetActive(true);
            }
        }

    }
}
