/*
 * One row in the mail list. A click on its toggle selects the mail through the mail manager, and
 * manager events re-fill the row when they carry the same mailID. The row shows the title, end
 * time, a read or unread marker and an attachment marker.
 */
using UnityEngine;

public class MailItem : MonoBehaviour
{

    public UIToggle toggle;
    public UILabel titleLable;
    public UILabel endTimeLable;
    public UISprite[] tipSprite;
    public UISprite containerAttachmentTip;

    protected MailBoxInfo curInfo;

    void Awake()
    {
        UIEventListener.Get(toggle.gameObject).onClick = OnClickToggle;
    }
    void OnClickToggle(GameObject go)
    {
        OpenWndAlongToggle();
    }

    private void OpenWndAlongToggle()
    {
        // Only a click that leaves the toggle on selects the mail.
        if (toggle.value)
        {
            GameCenter.mailBoxMng.SelectMailItem(curInfo);
        }
    }

    void OnEnable()
    {
        GameCenter.mailBoxMng.SelectMailItemEvent += FillInfoMailIsReaded;
        GameCenter.mailBoxMng.GotAttachmentSuccessEvent += FillInfoMailIsGotAttachment;
    }

    void OnDisable()
    {
        // Clearing the toggle on disable means the row comes back unselected.
        toggle.Set(false);
        GameCenter.mailBoxMng.SelectMailItemEvent -= FillInfoMailIsReaded;
        GameCenter.mailBoxMng.GotAttachmentSuccessEvent -= FillInfoMailIsGotAttachment;
    }

    private void FillInfoMailIsGotAttachment(MailBoxInfo _info)
    {
        if (curInfo != null && _info.mailID == curInfo.mailID) 
        {
            FillInfo(_info);
            // After an attachment is collected the row refreshes and, if still toggled, selects
            // the mail again.
            OpenWndAlongToggle();
        } 
    }

    private void FillInfoMailIsReaded(MailBoxInfo _info)
    {
        if (curInfo != null && _info.mailID == curInfo.mailID)
        {
            FillInfo(_info);
        }
    }

    public void FillInfo(MailBoxInfo _info)
    {
        // A null mail leaves the current row content unchanged.
        if (_info == null)
        {
            return;
        }

        curInfo = _info;
        titleLable.text = _info.MailTitle;
        endTimeLable.text = _info.EndTime;
        // Index 1 marks a read mail and index 0 an unread one; the sprites at all other indices
        // are hidden.
        SetTipSprite(_info.IsReaded ? 1 : 0);
        SetContainAttachmentTipSprite();
    }

    private void SetTipSprite(int _index)
    {
        for (int i = 0; i < tipSprite.Length; i++)
        {
            tipSprite[i].gameObject.SetActive(_index == i);
        }
    }

    private void SetContainAttachmentTipSprite()
    {
        containerAttachmentTip.gameObject.SetActive(curInfo.isContainAttachment);
    }

    public MailBoxInfo GetCurInfo()
    {
        return curInfo;
    }

}
