/// <summary>
/// Holds the login notice from the user centre and hands it to the notice windows.
/// </summary>
public class LoginNoticeMng
{
    protected string curNotice = string.Empty;

    public System.Action<string> OnNoticeUpdateEvent;

    public static LoginNoticeMng CreateNew()
    {
        return new LoginNoticeMng();
    }

    public string CurNotice
    {
        get { return curNotice; }
    }

    public void OpenLoginNotice(string _notice)
    {
        curNotice = _notice;
        if (OnNoticeUpdateEvent != null)
        {
            OnNoticeUpdateEvent(curNotice);
        }
    }
}
