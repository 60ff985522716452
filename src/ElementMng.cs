/*
 * Keeps the player's five element levels and the element selected in the UI. CreateNew either
 * builds a manager or resets the one in GameCenter by unregistering it and initializing it again.
 * Init registers the E212 handler and fills in five level-0 entries. Each E212 push rebuilds the
 * list, points the selection at the new entry with the same id and raises OnElementInfoEvent. The
 * C2S methods send activate and level-up requests as action codes carrying the element id.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 元素神殿：五个元素的激活与升级
/// </summary>
public class ElementMng
{
    protected List<ElementInfo> elementInfoList = new List<ElementInfo>();
    protected ElementInfo curSelectElementInfo;

    /// <summary>
    /// 元素数据更新
    /// </summary>
    public Action OnElementInfoEvent;
    /// <summary>
    /// 界面选中的元素改变
    /// </summary>
    public Action OnSelectElementInfoEvent;

    /// <summary>
    /// 五个元素，按id 1-5
    /// </summary>
    public List<ElementInfo> GetCurElementInfoList
    {
        get { return elementInfoList; }
    }

    /// <summary>
    /// 界面选中的元素；设置后通知界面重画
    /// </summary>
    public ElementInfo GetCurSelectElementInfoList
    {
        get { return curSelectElementInfo; }
        set
        {
            curSelectElementInfo = value;
            if (OnSelectElementInfoEvent != null)
                OnSelectElementInfoEvent();
        }
    }

    public static ElementMng CreateNew()
    {
        if (GameCenter.elementMng == null)
        {
            ElementMng mng = new ElementMng();
            mng.Init();
            return mng;
        }
        GameCenter.elementMng.UnRegist();
        GameCenter.elementMng.Init();
        return GameCenter.elementMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xE212, S2C_ElementInfo);
        // Five entries at level 0, so ids 1-5 exist even before the first E212 arrives.
        SetLevels(new uint[] { 0, 0, 0, 0, 0 });
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xE212, S2C_ElementInfo);
        elementInfoList.Clear();
        // The selection is cleared here, so a reset manager starts with nothing selected.
        curSelectElementInfo = null;
    }

    protected void SetLevels(uint[] _lvs)
    {
        // Every rebuild makes new ElementInfo objects, so references held from before go stale.
        // This is why the selection is refreshed below.
        elementInfoList.Clear();
        for (int i = 0; i < _lvs.Length; i++)
        {
            elementInfoList.Add(new ElementInfo(i + 1, (int)_lvs[i]));
        }
        // 选中项换成同id的新数据
        if (curSelectElementInfo != null)
            curSelectElementInfo = elementInfoList[curSelectElementInfo.GetCurElementId - 1];
    }

    /// <summary>
    /// 五个元素的等级
    /// </summary>
    protected void S2C_ElementInfo(Pt _pt)
    {
        pt_ele_pearl_info_e212 pt = _pt as pt_ele_pearl_info_e212;
        if (pt == null) return;
        // ele1 to ele5 become ids 1 to 5, in this order.
        SetLevels(new uint[] { pt.ele1, pt.ele2, pt.ele3, pt.ele4, pt.ele5 });
        if (OnElementInfoEvent != null)
            OnElementInfoEvent();
    }

    public void C2S_AskElementActive(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 16071, data = (ulong)_id });
    }

    public void C2S_AskElementUpLv(int _id)
    {
        // Same message shape as activation; only the action code differs.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 16072, data = (ulong)_id });
    }
}
