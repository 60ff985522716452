/*
 * Tab badge that shows the tip sprite while the chat manager reports unread messages of curType.
 */
using UnityEngine;

public class ChatToggle : MonoBehaviour
{
    public UISprite tip;
    public ChatInfo.Type curType;

    void Awake()
    {
        
    }

    void OnEnable()
    {
        Refresh();
        // Refreshes once on enable, then on every ChatNumChangeEvent until disabled.
        GameCenter.chatMng.ChatNumChangeEvent += Refresh;
    }

    void OnDisable()
    {
        GameCenter.chatMng.ChatNumChangeEvent -= Refresh;
    }

    private void Refresh()
    {
        int _num = GameCenter.chatMng.GetChatNumIsNotRead(curType);
        tip.gameObject.SetActive((_num > 0));
    }
}
