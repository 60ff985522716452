/*
 * Hosts the water-travel tabs and switches between four sub-windows by toggle. Awake sets the
 * layer and mutual exclusion, defaults the first sub-window to the info tab when none was chosen,
 * and wires the close, rule and toggle clicks. While bound, HandEvent keeps three tab red points
 * and the player's rank label in step with manager events.
 */
using UnityEngine;

public class WaterTravelWnd : GUIBase 
{
    public UILabel myRank;
    public UIButton closeBtn;
    public UIToggle[] toggles;
    public GameObject travelRedPoint;
    public GameObject travelRobRedPoint;
    public GameObject travelProtectRedPoint;
    public UIButton ruleBtn;
    public GameObject ruleWnd;

    void Awake()
    {
        //初始化自己GUI ,并只能 单实例存在
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        if (this.initSubGUIType == SubGUIType.NONE)
            this.initSubGUIType = SubGUIType.WATERTRAVELINFO;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;//拿去原来父类
        }

        if (ruleBtn != null)
        {
            UIEventListener.Get(ruleBtn.gameObject).onClick = delegate(GameObject go)
            {
                ruleWnd.SetActive(true);
            };
        }

        // TogChange reads toggles[0] to toggles[3], so the array needs four entries unless an
        // earlier toggle is on.
        for (int i = 0; i < toggles.Length; i++) 
        {
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Both are applied before subscribing so the window is correct on opening without
            // waiting for an event.
            setRedPoint();
            OnMyIntageRankUpdate();
            GameCenter.mainPlayerMng.UpdateRedPointFun += setRedPoint;
            GameCenter.waterTravelMng.OnMyIntageRankUpdate += OnMyIntageRankUpdate;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= setRedPoint;
            GameCenter.waterTravelMng.OnMyIntageRankUpdate -= OnMyIntageRankUpdate;
        }
    }

    protected void ClickWnd(GameObject go) 
    {
        TogChange();
    }

    /// <summary>
    /// Toggles are checked in order and the first one that is on wins; with none on, the current
    /// sub-window stays.
    /// </summary>
    protected void TogChange()
    {

        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.WATERTRAVELINFO);
        }

        else if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.WATERTRAVELROB);
        }

        else if (toggles[2].value)
        {
            SwitchToSubWnd(SubGUIType.WATERTRAVELPROTECT);
        }

        else if (toggles[3].value)
        {
            SwitchToSubWnd(SubGUIType.WATERTRAVELRANK);
        }
    }

    /// <summary>
    /// Each red point shows only when the water-travel function is open and its own tag has a red
    /// point; unassigned objects are skipped.
    /// </summary>
    protected void setRedPoint()
    {
        if (travelRedPoint != null)
        {
            travelRedPoint.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WATERTRAVEL) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WatertravelInfo));
        }
        if (travelRobRedPoint != null)
        {
            travelRobRedPoint.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WATERTRAVEL) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Watertravelrob));
        }
        if (travelProtectRedPoint != null)
        {
            travelProtectRedPoint.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.WATERTRAVEL) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WaterTravelProtect));
        }
    }


    protected void OnMyIntageRankUpdate()
    {
        if (myRank != null)
        {
            // A rank above zero shows as the number; zero or below shows the configured
            // replacement text instead.
            myRank.text = GameCenter.waterTravelMng.MyIntageRank > 0 ? GameCenter.waterTravelMng.MyIntageRank.ToString() : ConfigMng.Instance.GetTextReplaceConfigRef(227).textReplace;
        }
    }
}
