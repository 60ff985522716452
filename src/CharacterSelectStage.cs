/// <summary>
/// Character select: the account's characters are known (0xA107); the one played last enters the
/// game through the queue. An account without characters goes to the create screen.
/// </summary>
public class CharacterSelectStage : GameStage
{
    /// <summary>
    /// The window showing the queue (CreateCharWnd on its queue page, as for a new character).
    /// </summary>
    protected GUIBase queueWnd;

    void Start()
    {
        PlayerBaseInfo last = null;
        foreach (PlayerBaseInfo info in GameCenter.loginMng.charList)
        {
            if (last == null || info.LastLoginTime > last.LastLoginTime)
            {
                last = info;
            }
        }
        if (last == null)
        {
            GameCenter.instance.GoCreatChar();
            return;
        }
        GameCenter.loginMng.OnQueueChange += ShowQueue;
        GameCenter.loginMng.C2S_AskQueue(last.ServerInstanceID);
    }

    /// <summary>
    /// A place in the queue: the window opens and follows the queue from this place on; cancelling
    /// goes back to the login.
    /// </summary>
    protected void ShowQueue(int _index)
    {
        GameCenter.loginMng.OnQueueChange -= ShowQueue;
        CreateCharWnd wnd = GameCenter.uIMng.GenGUI("CreateCharWnd", true) as CreateCharWnd;
        wnd.queueSubWnd.OnClickClose = GameCenter.instance.GoPassWord;
        queueWnd = wnd;
        GameCenter.loginMng.OnQueueChange(_index);
    }

    /// <summary>
    /// Leaving the stage (into the game, or back to the login) closes the queue.
    /// </summary>
    public override void UnRegistAll()
    {
        GameCenter.loginMng.OnQueueChange -= ShowQueue;
        if (queueWnd != null)
        {
            queueWnd.CloseUI();
        }
        base.UnRegistAll();
    }
}
