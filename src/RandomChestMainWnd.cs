/*
 * Acts as the tab strip above the jackpot sub-windows: random chest, tiny store, player circle,
 * lucky circle and gold box. The chosen tab is stored in
 * GameCenter.randomChestMng.JacketPotOpenType. Awake reads it into curSelectToggle and ticks the
 * matching toggle. A click on a different tab writes the new type, hides the sub-window for
 * curSelectToggle and switches to the new one. RefreshLuckWheelOpen counts down to
 * randomChestMng.EndTime and removes the player-circle tab when time runs out.
 * SetJackpotWilfareTip keeps the Luck red point in step with mainPlayerMng.
 */
using UnityEngine;
using st.net.NetBase;

public class RandomChestMainWnd : GUIBase
{
    public GameObject closeBtn;
    public UIGrid grid;
    public GameObject randChestTip;
    public UIToggle randBoxToggle;
    public UIToggle tinyStoreToggle;
    public UIToggle playCircleToggle;
    public UIToggle luckyCircleToggle;
    public UIToggle GoldToggle;
    public UITimer time;

    //当前选择界面;
    protected JacketPotType curSelectToggle = JacketPotType.RANDCHEST;

    void Awake()
    {
        this.layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;
        // These handlers are assigned with =, replacing earlier onClick delegates. The
        // lucky-circle tab is wired separately below.
        UIEventListener.Get(randBoxToggle.gameObject).onClick = OnCheckChange;
        UIEventListener.Get(tinyStoreToggle.gameObject).onClick = OnCheckChange;
        UIEventListener.Get(playCircleToggle.gameObject).onClick = OnCheckChange;
        UIEventListener.Get(GoldToggle.gameObject).onClick = OnCheckChange;
        // The lucky-circle tab is wired only when towerInfo exists, HereTime and the tower cost
        // are positive, and the tab is active. Otherwise an active tab is hidden instead, and an
        // already hidden tab is left alone.
        if (GameCenter.randomChestMng.towerInfo != null && GameCenter.randomChestMng.HereTime > 0 && GameCenter.randomChestMng.towerInfo.cost > 0 && luckyCircleToggle.gameObject.activeSelf)
        {
            UIEventListener.Get(luckyCircleToggle.gameObject).onClick = OnCheckChange;
        }
        else if (luckyCircleToggle.gameObject.activeSelf)
        {
            luckyCircleToggle.gameObject.SetActive(false);
        }
        // curSelectToggle is assigned only here, so later clicks compare against, and hide, the
        // tab this instance opened with.
        curSelectToggle = GameCenter.randomChestMng.JacketPotOpenType;

        // Ticks the toggle that matches the stored type. An unlisted type ticks none.
        switch (curSelectToggle)
        {
            case JacketPotType.RANDCHEST:
                randBoxToggle.GetComponent<UIToggle>().value = true;
                break;
            case JacketPotType.TINYSTORE:
                tinyStoreToggle.GetComponent<UIToggle>().value = true;
                break;
            case JacketPotType.PLAYERCIRCLE:
                playCircleToggle.GetComponent<UIToggle>().value = true;
                break;
            case JacketPotType.LUCKYCIRCLE:
                luckyCircleToggle.GetComponent<UIToggle>().value = true;
                break;
            case JacketPotType.GOLDBOX:
                GoldToggle.GetComponent<UIToggle>().value = true;
                break;
            default:
                break;
        }
        if (closeBtn != null)
            UIEventListener.Get(closeBtn.gameObject).onClick = OncloseWnd;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        SetJackpotWilfareTip();
        RefreshLuckWheelOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind == true)
        {
            // Removing before adding keeps a repeated bind from registering SetJackpotWilfareTip
            // twice.
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetJackpotWilfareTip;
            GameCenter.mainPlayerMng.UpdateRedPointFun += SetJackpotWilfareTip;
            GameCenter.randomChestMng.UpdateOpenActivity += RefreshLuckWheelOpen;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetJackpotWilfareTip;
            GameCenter.randomChestMng.UpdateOpenActivity -= RefreshLuckWheelOpen;
        }
    }

    void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    void SetCheckChange()
    {
        // The first ticked toggle in this order wins. Clicking the tab that is already open
        // returns without switching.
        if (randBoxToggle.value == true)
        {
            if (curSelectToggle == JacketPotType.RANDCHEST)
                return;

            // The stored type is written before switching. CloseJacketWnd still sees the old
            // curSelectToggle, so it hides the previously shown sub-window.
            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
            CloseJacketWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST, GUIType.NONE);
        }
        else if (tinyStoreToggle.value == true)
        {
            if (curSelectToggle == JacketPotType.TINYSTORE)
                return;

            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.TINYSTORE;
            CloseJacketWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.JACKETPOTTINYSTORE, GUIType.NONE);
        }
        else if (playCircleToggle.value == true)
        {
            if (curSelectToggle == JacketPotType.PLAYERCIRCLE)
                return;

            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.PLAYERCIRCLE;
            CloseJacketWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.JACKETPOTPLAYERCIRCLE, GUIType.NONE);
        }
        else if (luckyCircleToggle.value == true)
        {

            if (curSelectToggle == JacketPotType.LUCKYCIRCLE)
                return;

            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.LUCKYCIRCLE;
            CloseJacketWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.JACKETPOTLUCKYCIRCLE, GUIType.NONE);
        }
        else if (GoldToggle.value == true)
        {
            if (curSelectToggle == JacketPotType.GOLDBOX)
                return;

            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.GOLDBOX;
            CloseJacketWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.JACKETPOTGOLDBOX, GUIType.NONE);
        }
    }

    void OnDisable()
    {
        // The red-point handler is dropped whenever the object is disabled, not only on unbind.
        GameCenter.mainPlayerMng.UpdateRedPointFun -= SetJackpotWilfareTip;
    }

    void RefreshLuckWheelOpen()
    {
        // Only playCircleToggle is null-checked, so time and grid must be assigned.
        if (playCircleToggle != null)
        {
            time.gameObject.SetActive(true);
            // For example, EndTime 5000 and CurTime 4700 start a 300 countdown. An EndTime of 0,
            // or one already passed, removes the player-circle tab at once.
            if (GameCenter.randomChestMng.EndTime > 0 && GameCenter.randomChestMng.EndTime > GameCenter.mainPlayerMng.CurTime)
            {
                time.StartIntervalTimer(GameCenter.randomChestMng.EndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                // When the countdown ends, the tab is hidden and unticked, the grid closes the
                // gap, and the sub-window of curSelectToggle is hidden.
                time.onTimeOut = (x =>
                {
                    time.gameObject.SetActive(false);
                    playCircleToggle.gameObject.SetActive(false);
                    playCircleToggle.Set(false);
                    grid.Reposition();
                    CloseJacketWnd();
                });
            }
            else
            {
                playCircleToggle.gameObject.SetActive(false);
                playCircleToggle.Set(false);
                grid.Reposition();
            }
        }
    }

    void OncloseWnd(GameObject _obj)
    {
        CloseJacketWnd();
    }

    void CloseJacketWnd()
    {
        // Maps curSelectToggle to its GUIType. Unlisted types hide nothing.
        switch (curSelectToggle)
        {
            case JacketPotType.RANDCHEST:
                GameCenter.uIMng.HideGUI(GUIType.RANDCHEST);
                break;
            case JacketPotType.TINYSTORE:
                GameCenter.uIMng.HideGUI(GUIType.JACKETPOTTINYSTORE);
                break;
            case JacketPotType.PLAYERCIRCLE:
                GameCenter.uIMng.HideGUI(GUIType.JACKETPOTPLAYERCIRCLE);
                break;
            case JacketPotType.LUCKYCIRCLE:
                GameCenter.uIMng.HideGUI(GUIType.JACKETPOTLUCKYCIRCLE);
                break;
            case JacketPotType.GOLDBOX:
                GameCenter.uIMng.HideGUI(GUIType.JACKETPOTGOLDBOX);
                break;
            default:
                break;
        }
    }

    protected void SetJackpotWilfareTip()
    {
        // If the Luck function is not open or the tip object is missing, the tip keeps its current
        // state.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Luck) && randChestTip != null)
        {
            randChestTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Luck));
        }
    }
}
