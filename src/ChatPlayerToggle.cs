/*
 * Chat list entry for one sender: FillInfo stores the message and shows its sender name in bold,
 * and clicking the entry opens the player menu for that sender.
 */
using UnityEngine;

public class ChatPlayerToggle : MonoBehaviour
{
    public UIToggle toggle;
    public UILabel playerName;
    protected ChatInfo curChatInfo;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = SelectToggle;
    }

    protected void SelectToggle(GameObject _obj)
    {
        // curChatInfo is only set by FillInfo, so FillInfo must run before the first click.
        CheckMenuWnd.OpenMenuByChatWnd(curChatInfo.senderID, curChatInfo.senderName, curChatInfo.camp, new Vector3(227f,0, 0));
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    public void FillInfo(ChatInfo _info)
    {
        curChatInfo = _info;
        playerName.text = "[b]"+_info.senderName;
    }
}
