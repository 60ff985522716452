/*
 * Mail box sub-window that lists the mails in mailBoxMng.curMailList and shows the selected mail's
 * title, body and attachments. List rows and attachment slots are pooled, kept in mailItemDic by
 * list index and in listitem, and are hidden and refilled rather than destroyed. The manager
 * drives the window through two events: selecting a mail fills the detail panel, and a delete
 * success rebuilds the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 新邮箱窗口
/// </summary>
public class NewMailWnd : SubWnd
{
    public UIButton getAttachmentBtn;
    public UIButton OnegetAttachmentBtn;
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UIGrid attachmentContainer;
    public MailItem mailItem;

    public UIGrid mailItemParent;
    public UIScrollView mailItemScroll;
    public UIScrollView view;

    public GameObject noneMailObj;
    public GameObject rightMailObj;

    public GameObject rightSelectMailObj;
    public GameObject rightNoneSelectMailObj;

    /// <summary>
    /// Keys run from 0 upward, one per list index ever shown. HideMailItemBox relies on this by
    /// indexing from 0 to Count - 1.
    /// </summary>
    protected Dictionary<int, MailItem> mailItemDic = new Dictionary<int, MailItem>();

    protected List<MailBoxInfo> CurMailList
    {
        get
        {
            return GameCenter.mailBoxMng.curMailList;
        }
    }
    protected MailBoxInfo CurInfo;

    protected List<ItemUI> listitem = new List<ItemUI>();

    void Awake()
    {
        UIEventListener.Get(getAttachmentBtn.gameObject).onClick = GetOneAttachment;
        UIEventListener.Get(OnegetAttachmentBtn.gameObject).onClick = GetOneKeyAttachment;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // CurInfo is cleared on each open, so no mail counts as selected until the manager raises
        // SelectMailItemEvent.
        CurInfo = null;
        OpenWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.mailBoxMng.SortMail();
        GameCenter.mailBoxMng.ContainerMailIsnotReward();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.mailBoxMng.SelectMailItemEvent += ShowMailItemContent;
            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent += DeleteMailBoxItemSuccess;
        }
        else
        {
            GameCenter.mailBoxMng.SelectMailItemEvent -= ShowMailItemContent;
            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent -= DeleteMailBoxItemSuccess;
        }
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    private void OpenWnd()
    {
        // Order matters: rows are rebuilt first, then the detail panel is hidden and the hint
        // shown, then the empty and hint panels are set from the count. With zero mails, the empty
        // marker ends up shown and the hint hidden.
        CreateMailItem();
        SelectSetMailVisial(true);
        SetMailVisial();
    }

    /// <summary>
    /// 单个附件领取
    /// </summary>
    /// <param name="_obj"></param>
    private void GetOneAttachment(GameObject _obj)
    {
        OperetaMail(1, false);
    }

    private void GetOneKeyAttachment(GameObject _obj)
    {
        OperetaMail(1, true);
    }

    /// <summary>
    /// 单个邮件删除
    /// </summary>
    /// <param name="_obj"></param>
    private void DeleteOneMailBoxItem(GameObject _obj)
    {
        OperetaMail(0, false);
    }

    private void DeleteOneKeyMailBoxItem(GameObject _obj)
    {
        OperetaMail(0, true);
    }

    private void OperetaMail(int _operate, bool _isOneClick)
    {
        // _operate is 1 from the attachment buttons and 0 from the delete handlers. With
        // _isOneClick, every shown row that has info is taken; otherwise only rows whose toggle is
        // on.
        List<MailBoxInfo> operateMailList = new List<MailBoxInfo>();
        foreach (MailItem _item in mailItemDic.Values)
        {
            MailBoxInfo curInfo = _item.GetCurInfo();
            // Hidden items that are still in the dictionary keep their last info, so only
            // shown items are taken.
            if (!_item.gameObject.activeSelf)
            {
                continue;
            }
            if (_isOneClick)
            {
                if (curInfo != null)
                {
                    operateMailList.Add(_item.GetCurInfo());
                }
            }
            else
            {
                if (_item.toggle.value)
                {
                    operateMailList.Add(_item.GetCurInfo());
                }
            }
        }

        GameCenter.mailBoxMng.OperetaMail(operateMailList, _operate);
    }

    private void DeleteMailBoxItemSuccess()
    {
        // The list is rebuilt from the manager's current list, the scroll view is reset and the
        // right panels are chosen again. DeleteMailSuccess runs last, so its result overrides
        // SetMailVisial.
        HideMailItemBox();
        CreateMailItem();
        view.ResetPosition();
        SetMailVisial();
        DeleteMailSuccess();
    }

    private void CreateMailItem()
    {
        int count = CurMailList.Count;

        // Every pooled row is hidden first, and only rows for indexes below count with non-null
        // info are shown again. With 5 rows pooled and 3 mails, rows 3 and 4 stay hidden.
        HideMailItemBox();

        for (int i = 0; i < count; ++i)
        {
            MailBoxInfo info = CurMailList[i];
            if (!mailItemDic.ContainsKey(i))
            {
                MailItem item = InstantiateMailItem(i);
                if (item != null)
                {
                    mailItemDic[i] = item;
                }
            }
            if (info != null)
            {
                mailItemDic[i].gameObject.SetActive(true);
                mailItemDic[i].FillInfo(info);
            }
        }
        mailItemScroll.SetDragAmount(0.01f, 0.01f, false);
        mailItemParent.Reposition();
    }

    protected MailItem InstantiateMailItem(int _index)
    {
        if (mailItemParent != null)
        {
            MailItem item = GameObject.Instantiate(mailItem) as MailItem;
            Transform mailItemParentTransform = mailItemParent.gameObject.transform;
            item.transform.parent = mailItemParentTransform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.one;
            return item;
        }
        return null;
    }

    private void ShowMailItemContent(MailBoxInfo _info)
    {
        CurInfo = _info;
        SelectSetMailVisial(false);
        titleLabel.text = _info.MailTitle;
        contentLabel.text = _info.MailContent;

        // Every pooled slot is hidden, then the first attachmentList.Count slots are refilled,
        // creating any that are missing. With 3 pooled slots and 1 attachment, slot 0 is shown and
        // slots 1 and 2 stay hidden.
        for (int i = 0; i < listitem.Count; i++)
        {
            listitem[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < _info.attachmentList.Count; i++)
        {
            if (listitem.Count <= i)
            {
                ItemUI nitem = ItemUI.CreatNew(attachmentContainer.transform, Vector3.zero, Vector3.one, true);

                listitem.Add(nitem);
            }

            listitem[i].FillInfo(_info.attachmentList[i]);
            listitem[i].gameObject.SetActive(true);
        }
        attachmentContainer.Reposition();
        // The whole container is hidden when isContainAttachment is false, whatever attachmentList
        // holds.
        attachmentContainer.gameObject.SetActive(_info.isContainAttachment);
    }

    private void HideMailItemBox()
    {
        for (int i = 0; i < mailItemDic.Count; ++i)
        {
            mailItemDic[i].gameObject.SetActive(false);
        }
    }

    private void SetMailVisial()
    {
        noneMailObj.SetActive(CurMailList.Count <= 0);
        rightNoneSelectMailObj.SetActive(CurMailList.Count > 0);
    }

    /// <summary>
    /// 控制选中取消排版
    /// </summary>
    private void DeleteMailSuccess()
    {
        // The detail panel stays only if some row visible in the hierarchy still has its toggle
        // on. In that case both the empty marker and the hint are hidden.
        bool isSelect = false;
        foreach (MailItem item in mailItemDic.Values)
        {
            if (item.toggle.value && item.gameObject.activeInHierarchy)
            {
                isSelect = true;
            }
        }
        rightSelectMailObj.SetActive(isSelect);

        if (rightSelectMailObj.activeSelf)
        {
            noneMailObj.SetActive(false);
            rightNoneSelectMailObj.SetActive(false);
        }
    }

    private void SelectSetMailVisial(bool _isVisiual)
    {
        // With an empty list the hint is left as it is. The detail panel always takes the opposite
        // of _isVisiual.
        if (CurMailList.Count > 0)
        {
            rightNoneSelectMailObj.SetActive(_isVisiual);
        }
        rightSelectMailObj.SetActive(!_isVisiual);
    }
}
