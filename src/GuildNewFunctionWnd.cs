/*
 * Guild feature window. On each open, and on each OnGuildRedBoxTimerUpdate, Refresh walks the
 * guild function config table and keeps one GuildNewFunctionUI per config id, creating missing
 * rows and re-filling existing ones. Every row reports clicks to RefreshFunctionItem, which opens
 * a tip panel with that entry's tips text; closeTip clears and hides the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GuildNewFunctionWnd : SubWnd
{
    public UIScrollView view;
    public UIGrid grid;
    public GuildNewFunctionUI prefab;
    public GameObject tipObj;
    public UILabel tipLabel;
    public GameObject closeTip;
    /// <summary>
    /// Rows keyed by config id; rows are added but never removed.
    /// </summary>
    private Dictionary<int, GuildNewFunctionUI> allItems = new Dictionary<int,GuildNewFunctionUI>();
    
    void Awake() 
    {
        if (closeTip != null)
        {
            UIEventListener.Get(closeTip.gameObject).onClick = CloseTip;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate -= Refresh;
        }
    }

    private void CloseTip(GameObject _obj)
    {
        if (tipLabel != null)
        {
            tipLabel.text = string.Empty;
        }
        if (tipObj != null)
        {
            tipObj.SetActive(false);
        }
    }

    private void Refresh()
    {
        // The tip is hidden on each refresh.
        if (tipObj != null)
        {
            tipObj.SetActive(false);
        }
        FDictionary dic = ConfigMng.Instance.GetGuildFunctionRefTable();
        foreach (GuildFunctionRef info in dic.Values)
        {
            if (!allItems.ContainsKey(info.id))
            {
                // CreateNew only places the instance; SetData on the next line fills it and binds
                // the click callback.
                GuildNewFunctionUI item = CreateNew(dic[info.id] as GuildFunctionRef,grid.transform, RefreshFunctionItem);
                item.SetData(dic[info.id] as GuildFunctionRef, RefreshFunctionItem);
                allItems.Add(info.id, item);
            }
            else
            {
                allItems[info.id].SetData(dic[info.id] as GuildFunctionRef, RefreshFunctionItem);
                allItems[info.id].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            // Grid layout and scroll reset run after all rows are set, so the view starts from its
            // reset position.
            grid.Reposition();
        }
        if (view != null)
        {
            view.ResetPosition();
        }
        
    }

    public void RefreshFunctionItem(GameObject go)
    {
        // The ref comes from the listener parameter that GuildNewFunctionUI.SetData stored on the
        // clicked object.
        GuildFunctionRef data = UIEventListener.Get(go).parameter as GuildFunctionRef;
        if (tipObj != null)
        {
            tipObj.SetActive(true);
        }
        if (data.type == GuildFunctionType.Receive)
        {
            if (tipLabel != null)
            {
                if (GameCenter.guildMng.GuildRanking == 0)
                {
                    // For Receive entries, "#0#" becomes text 133 when the guild is unranked, or
                    // the ranking number otherwise. In every case, a literal backslash followed by
                    // n in the config text becomes a real line break.
                    tipLabel.text = data.tips.Replace("#0#", ConfigMng.Instance.GetTextReplaceConfigRef(133).textReplace).Replace("\\n", "\r\n");
                }
                else
                {
                    tipLabel.text = data.tips.Replace("#0#", GameCenter.guildMng.GuildRanking.ToString()).Replace("\\n", "\r\n");
                }
            }
        }
        else
        {
            if (tipLabel != null)
            {
                tipLabel.text = data.tips.Replace("\\n", "\r\n");
            }
        }
    }

    /// <summary>
    /// 生成UI对象
    /// </summary>
    public GuildNewFunctionUI CreateNew(GuildFunctionRef _info, Transform _parent, UIEventListener.VoidDelegate _callback) 
    {
        // Only the instance is created and placed here; the caller sets its data.
        GuildNewFunctionUI tempUI = Instantiate(prefab) as GuildNewFunctionUI;
        tempUI.transform.parent = _parent;
        tempUI.transform.localPosition = Vector3.zero;
        tempUI.transform.localScale = Vector3.one;
        tempUI.gameObject.SetActive(true);
        return tempUI;
    }
}
