/*
 * Copies a ChatInfo's channel, sender name, VIP level and text into four labels, skipping any
 * label left unassigned in the inspector.
 */
using UnityEngine;

/// <summary>
/// 一条聊天内容：频道、发送者与内容
/// </summary>
public class ChatContentUI : MonoBehaviour
{
    public UILabel chatType;
    public UILabel senderName;
    public UILabel vipLev;
    public UILabel chatContent;

    public void ShowContent(ChatInfo _info)
    {
        if (chatType != null)
        {
            chatType.text = _info.ChatType;
        }
        if (senderName != null)
        {
            senderName.text = _info.SenderName;
        }
        if (vipLev != null)
        {
            vipLev.text = _info.SendVipLv;
        }
        if (chatContent != null)
        {
            chatContent.text = _info.ChatContent;
        }
    }
}
