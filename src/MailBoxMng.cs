/*
 * Keeps the client's mail list in step with the server: three handlers merge, update and remove
 * mails, and the Email red point is recomputed after each change. UI calls go the other way:
 * SelectMailItem marks a mail read and tells the server, and OperetaMail asks to claim attachments
 * or to delete. The results come back through the handlers and the three events. CreateNew reuses
 * the GameCenter instance when there is one, unregistering and clearing it before registering
 * again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 邮箱管理
/// </summary>
public class MailBoxMng
{
    /// <summary>
    /// 当前的邮件
    /// </summary>
    public List<MailBoxInfo> curMailList = new List<MailBoxInfo>();

    /// <summary>
    /// 选中（阅读）一封邮件
    /// </summary>
    public Action<MailBoxInfo> SelectMailItemEvent;
    /// <summary>
    /// 一封邮件的附件领取成功
    /// </summary>
    public Action<MailBoxInfo> GotAttachmentSuccessEvent;
    /// <summary>
    /// 删除邮件成功
    /// </summary>
    public Action DeleteMailItemSuccessEvent;

    public static MailBoxMng CreateNew()
    {
        if (GameCenter.mailBoxMng == null)
        {
            MailBoxMng mng = new MailBoxMng();
            mng.Init();
            return mng;
        }
        GameCenter.mailBoxMng.UnRegist();
        GameCenter.mailBoxMng.Init();
        return GameCenter.mailBoxMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD20A, S2C_MailList);
        MsgHander.Regist(0xD211, S2C_UpdateMail);
        MsgHander.Regist(0xD20D, S2C_DeleteMail);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD20A, S2C_MailList);
        MsgHander.UnRegist(0xD211, S2C_UpdateMail);
        MsgHander.UnRegist(0xD20D, S2C_DeleteMail);
        // Because the list is cleared here, a re-created manager starts empty until the server
        // sends the list again.
        curMailList.Clear();
    }

    protected MailBoxInfo GetMail(int _mailID)
    {
        return curMailList.Find(x => x.mailID == _mailID);
    }

    /// <summary>
    /// 未读在前，其次有附件的在前，再按邮件id从新到旧
    /// </summary>
    public void SortMail()
    {
        // Read state is compared first, so an unread mail without attachment sorts before a read
        // one with attachment. Among otherwise equal mails, id 12 sorts before id 9.
        curMailList.Sort((a, b) =>
        {
            if (a.IsReaded != b.IsReaded) return a.IsReaded ? 1 : -1;
            if (a.isContainAttachment != b.isContainAttachment) return a.isContainAttachment ? -1 : 1;
            return b.mailID.CompareTo(a.mailID);
        });
    }

    /// <summary>
    /// 有未读或未领附件的邮件时亮邮件红点
    /// </summary>
    public void ContainerMailIsnotReward()
    {
        // The loop returns at the first mail that is unread or still has attachments, so one such
        // mail is enough to show the red point.
        for (int i = 0; i < curMailList.Count; i++)
        {
            if (!curMailList[i].IsReaded || curMailList[i].isContainAttachment)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Email);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Email);
    }

    /// <summary>
    /// 阅读邮件：第一次阅读时通知服务器
    /// </summary>
    public void SelectMailItem(MailBoxInfo _info)
    {
        if (_info == null) return;
        // The read message goes to the server only on the first selection; the event fires every
        // time.
        if (!_info.IsReaded)
        {
            _info.IsReaded = true;
            NetMsgMng.SendMsg(new pt_action_int_d003() { action = 16021, data = (ulong)_info.mailID });
        }
        if (SelectMailItemEvent != null)
            SelectMailItemEvent(_info);
    }

    /// <summary>
    /// _operate 1 领取附件（只发有附件的邮件），0 删除
    /// </summary>
    public void OperetaMail(List<MailBoxInfo> _list, int _operate)
    {
        // Any _operate other than 1 takes the delete branch. Null entries are skipped, and nothing
        // is sent when no mail qualifies.
        if (_operate == 1)
        {
            pt_read_mail_item_d210 pt = new pt_read_mail_item_d210();
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i] != null && _list[i].isContainAttachment)
                    pt.mails.Add(new id_list() { id = (uint)_list[i].mailID });
            }
            if (pt.mails.Count > 0)
                NetMsgMng.SendMsg(pt);
        }
        else
        {
            pt_del_mail_d20d pt = new pt_del_mail_d20d();
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i] != null)
                    pt.mails.Add(new id_list() { id = (uint)_list[i].mailID });
            }
            if (pt.mails.Count > 0)
                NetMsgMng.SendMsg(pt);
        }
    }

    #region S2C
    /// <summary>
    /// 邮件列表（登录时全部，之后为新到的邮件）：同id的替换
    /// </summary>
    protected void S2C_MailList(Pt _pt)
    {
        pt_req_mail_d20a pt = _pt as pt_req_mail_d20a;
        if (pt == null) return;
        for (int i = 0; i < pt.mails.Count; i++)
        {
            // A mail whose id is already in the list is replaced in place, not added again; the
            // list is then resorted.
            MailBoxInfo info = new MailBoxInfo(pt.mails[i]);
            int index = curMailList.FindIndex(x => x.mailID == info.mailID);
            if (index >= 0)
                curMailList[index] = info;
            else
                curMailList.Add(info);
        }
        SortMail();
        ContainerMailIsnotReward();
    }

    /// <summary>
    /// 附件更新：items为邮件剩下的附件（领取成功后为空）
    /// </summary>
    protected void S2C_UpdateMail(Pt _pt)
    {
        pt_update_mail_d211 pt = _pt as pt_update_mail_d211;
        if (pt == null) return;
        for (int i = 0; i < pt.update_data.Count; i++)
        {
            MailBoxInfo info = GetMail((int)pt.update_data[i].mail_id);
            // Ids missing from the local list are skipped. Found mails are marked read, get their
            // attachments replaced, and raise the event once each.
            if (info == null) continue;
            info.IsReaded = true;
            info.SetAttachment(pt.update_data[i].items);
            if (GotAttachmentSuccessEvent != null)
                GotAttachmentSuccessEvent(info);
        }
        ContainerMailIsnotReward();
    }

    /// <summary>
    /// 删除成功的邮件id
    /// </summary>
    protected void S2C_DeleteMail(Pt _pt)
    {
        pt_del_mail_d20d pt = _pt as pt_del_mail_d20d;
        if (pt == null) return;
        for (int i = 0; i < pt.mails.Count; i++)
        {
            int id = (int)pt.mails[i].id;
            // RemoveAll drops every entry with that id, duplicates included.
            curMailList.RemoveAll(x => x.mailID == id);
        }
        ContainerMailIsnotReward();
        if (DeleteMailItemSuccessEvent != null)
            DeleteMailItemSuccessEvent();
    }
    #endregion
}
