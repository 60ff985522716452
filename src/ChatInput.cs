/*
 * Hooks the send button in Awake. On click, it hands non-empty input to the chat manager with the
 * current channel and private-chat target, then clears the box.
 */
using UnityEngine;

/// <summary>
/// 聊天输入框：把输入的内容发到当前频道（私聊发给当前私聊对象），发送后清空
/// </summary>
public class ChatInput : MonoBehaviour
{
    public UIInput input;
    public UIButton sendBtn;

    void Awake()
    {
        if (sendBtn != null)
        {
            UIEventListener.Get(sendBtn.gameObject).onClick = OnClickSend;
        }
    }

    protected void OnClickSend(GameObject _go)
    {
        if (input == null || string.IsNullOrEmpty(input.value))
        {
            return;
        }
        GameCenter.chatMng.C2S_SendChat(GameCenter.chatMng.CurChatType, input.value, GameCenter.chatMng.privateChatName);
        input.value = string.Empty;
    }
}
