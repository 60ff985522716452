/*
 * Main mall window that hosts one shared NomalMallWnd sub-window and switches it between four mall
 * types through a row of toggles. The active type comes from GameCenter.mallMng.curWndType when
 * sub-window state is initialised, and from whichever toggle is on when the player clicks one.
 * Both paths show the matching extra widgets, tell normalWnd its type, then switch to the
 * NORMALMALL sub-window. While bound, player base updates keep the friend-coin and hero point
 * labels current, and OnOpen fills them once.
 */
using UnityEngine;
/// <summary>
/// 主商城
/// </summary>
public class MainMallWnd : GUIBase
{
    public NomalMallWnd normalWnd;
    public UILabel friendNum;
    public UIButton MianCloseBtn;
    public GameObject friendGo;
    public GameObject storeActiveTag ;
    /// <summary>
    /// Toggle index i stands for MallType i + 1, so the code reads and writes toggles[(int)type -
    /// 1].
    /// </summary>
    public UIToggle[] toggles = new UIToggle[4];

    public GameObject heroPieceObj;//显示英雄碎片按钮
    public UILabel heroPieceRestNum;//英雄碎片剩余数
    public GameObject heroSummonPieceObj;//英雄召唤碎片
    public UILabel heroSummonPieceRestNum;//英雄召唤碎片剩余数

    void Awake()
    {
        mutualExclusion = true;

        if (MianCloseBtn != null)
        {
            UIEventListener.Get(MianCloseBtn.gameObject).onClick = CloseMainWnd;
        }

        foreach(var _Toggle in toggles)
        {
            // Every slot must hold a toggle here. A click on any of them rereads all toggle states
            // rather than using the clicked object.
            UIEventListener.Get(_Toggle.gameObject).onClick = OpenToggleWndByType;
        }
    }


    protected override void OnOpen()
    {
        base.OnOpen();

        if (storeActiveTag != null)
        {
            // The store activity tag mirrors rechargeRewardMng.IsStore each time the window opens.
            storeActiveTag.SetActive(GameCenter.rechargeRewardMng.IsStore);
        }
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
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;
        }
        else
        {
            // On unbind the hosted mall sub-window is closed along with dropping the base-update
            // handler.
            normalWnd.CloseUI();
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Runs after the base sets up sub-window state, so the type stored in mallMng decides
        // which tab opens.
        OpenWndByType();
    }

    private void OpenWndByType()
    {
        // All extra widgets start hidden. Only the HERO case shows the two hero point objects, and
        // only FRIENDSHIP shows the friend-coin object.
        friendGo.SetActive(false);
        if (heroPieceObj != null) heroPieceObj.SetActive(false);
        if (heroSummonPieceObj != null) heroSummonPieceObj.SetActive(false);
        switch (GameCenter.mallMng.curWndType)
        {
            case MallType.HERO:
                if (heroPieceObj != null) heroPieceObj.SetActive(true);
                if (heroSummonPieceObj != null) heroSummonPieceObj.SetActive(true);
                // UpdataMallType must run before SwitchToSubWnd, because NomalMallWnd.OnOpen sends
                // its refresh request for the type stored here.
                normalWnd.UpdataMallType(MallType.HERO);
                // Example: a stored type that casts to 3 turns on toggles[2].
                toggles[((int)GameCenter.mallMng.curWndType)-1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.FACADE:
                normalWnd.UpdataMallType(MallType.FACADE);
                toggles[((int)GameCenter.mallMng.curWndType) - 1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.GENERALCARGO:
                normalWnd.UpdataMallType(MallType.GENERALCARGO);
                toggles[((int)GameCenter.mallMng.curWndType) - 1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.FRIENDSHIP:
                friendGo.SetActive(true);
                normalWnd.UpdataMallType(MallType.FRIENDSHIP);
                toggles[((int)GameCenter.mallMng.curWndType) - 1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            // Any other stored type leaves every extra widget hidden and the sub-window unchanged.
            default:break;
        }
    }

    private void OpenToggleWndByType(GameObject _go)
    {
        // Falls back to GENERALCARGO when no toggle reports on.
        MallType curType = MallType.GENERALCARGO;
        for (int i = 0; i < toggles.Length; i++ )
        {
            // The first toggle that is on wins. For example, with only toggles[2] on, the
            // selection is (MallType)3.
            if(toggles[i].value==true)
            {
                curType =(MallType)(i+1);
                break;
            }
        }

        // The selection is taken from the toggles and is not written back to mallMng.curWndType.
        toggles[((int)curType) - 1].value = true;
        friendGo.SetActive(false);
        if (heroPieceObj != null) heroPieceObj.SetActive(false);
        if (heroSummonPieceObj != null) heroSummonPieceObj.SetActive(false);
        switch (curType)
        {
            case MallType.HERO:
                if (heroPieceObj != null) heroPieceObj.SetActive(true);
                if (heroSummonPieceObj != null) heroSummonPieceObj.SetActive(true);
                normalWnd.UpdataMallType(MallType.HERO);
                toggles[((int)curType) - 1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.FACADE:
                normalWnd.UpdataMallType(MallType.FACADE);
                toggles[((int)curType) - 1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.GENERALCARGO:
                normalWnd.UpdataMallType(MallType.GENERALCARGO);
                toggles[((int)curType) - 1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.FRIENDSHIP:
                friendGo.SetActive(true);
                normalWnd.UpdataMallType(MallType.FRIENDSHIP);
                toggles[((int)curType) - 1].value = true;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            default: break;
        }
    }

    void OnDisable()
    {
        if (GameCenter.mallMng.openBuyWndUpdate != null)
        {
            // Tells any listener the buy window is closed whenever this window is disabled.
            // NormalMallItem raises the same delegate with true on a buy click.
            GameCenter.mallMng.openBuyWndUpdate(false);
        }
    }

    private void CloseMainWnd(GameObject _go)
    {
        // Resetting the stored type here makes the next open start on the GENERALCARGO tab.
        GameCenter.mallMng.curWndType = MallType.GENERALCARGO;
        TryClose();
    }

    /// <summary>
    /// Only the label for the changed tag is refreshed. The value and _fromAbility arguments are
    /// not read; the number comes from MainPlayerInfo.
    /// </summary>
    private void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        if (tag == ActorBaseTag.FriendCoin)
        {
            if (friendNum != null)
            {
                friendNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.FriendCoinCount.ToString();
            }
            
        }

        if (tag == ActorBaseTag.HeroExChangePoint)
        {
            if (heroPieceRestNum != null) heroPieceRestNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.HeroExchangePoint.ToString();
        }

        if (tag == ActorBaseTag.HeroSummonPoint)
        {
            if (heroSummonPieceRestNum != null) heroSummonPieceRestNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.HeroSummonPoint.ToString();
        }
    }
    private void Refresh()
    {
        // Fills all three labels at once on open, since base updates only report later changes.
        // Missing labels are skipped.
        if (friendNum != null) friendNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.FriendCoinCount.ToString();
        if (heroPieceRestNum!=null) heroPieceRestNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.HeroExchangePoint.ToString();
        if (heroSummonPieceRestNum != null) heroSummonPieceRestNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.HeroSummonPoint.ToString();
    }
}
