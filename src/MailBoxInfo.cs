/*
 * Builds one mail from the server's mail_list entry and turns its items into preview EquipmentInfo
 * attachments. When the mail's own title or body is null or empty, it falls back to the MailRef
 * config for mailType. MailBoxMng sorts and updates these mails by IsReaded and
 * isContainAttachment.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 一封邮件：标题与内容取自邮件本身，为空时取邮件配置（MailRef）
/// </summary>
public class MailBoxInfo
{
    public int mailID;
    public bool isContainAttachment;
    public List<EquipmentInfo> attachmentList = new List<EquipmentInfo>();

    protected int mailType;
    protected string title = string.Empty;
    protected string content = string.Empty;
    protected uint endTime;
    protected bool isReaded;

    public MailBoxInfo(mail_list _data)
    {
        mailID = (int)_data.mail_id;
        mailType = (int)_data.mail_type;
        title = _data.title;
        content = _data.content;
        endTime = _data.end_time;
        isReaded = _data.is_read == 1;
        SetAttachment(_data.items);
    }

    public void SetAttachment(List<item_list> _items)
    {
        attachmentList.Clear();
        for (int i = 0; i < _items.Count; i++)
        {
            attachmentList.Add(new EquipmentInfo((int)_items[i].item_id, (int)_items[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        // This is recomputed on every call, so an update with no items marks the mail as having no
        // attachment.
        isContainAttachment = attachmentList.Count > 0;
    }

    protected MailRef RefData
    {
        // A type of zero or below has no config, and the lookup is repeated on each read.
        get { return mailType > 0 ? ConfigMng.Instance.GetMailRef(mailType) : null; }
    }

    public string MailTitle
    {
        get
        {
            if (!string.IsNullOrEmpty(title) || RefData == null) return title;
            return RefData.mailName;
        }
    }

    public string MailContent
    {
        get
        {
            if (!string.IsNullOrEmpty(content) || RefData == null) return content;
            return RefData.text;
        }
    }

    /// <summary>
    /// 过期时间（本地日期）
    /// </summary>
    public string EndTime
    {
        get
        {
            // endTime is Unix seconds in UTC; e.g. 86400 gives 1970-01-02 00:00 UTC, which is then
            // shown in the device's local zone.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(endTime).ToLocalTime();
            return time.ToString("yyyy-MM-dd HH:mm");
        }
    }

    public bool IsReaded
    {
        get { return isReaded; }
        set { isReaded = value; }
    }
}
