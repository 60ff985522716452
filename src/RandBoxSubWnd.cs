/*
 * Card-draw sub-window with a hero-card page and a rune-card page. The page is picked through two
 * toggles and stored in the random chest manager's curOpenHeroCardRuneType, where 2 means hero
 * card and 1 means rune card. Each OnOpen resets the type to hero card, and InitSubWndState shows
 * the page for whatever type is stored. While bound, the window refreshes the rune tab's lock
 * state and both tabs' red points on player events. An exchange button jumps to the hero page of
 * the mall.
 */
using UnityEngine;
public class RandBoxSubWnd : GUIBase
{
    /// <summary>
    /// 英雄卡牌的对象
    /// </summary>
    public GameObject heroCardObj;
    /// <summary>
    /// 符文卡牌的对象
    /// </summary>
    public GameObject runeCardObj;
    /// <summary>
    /// 兑换奖池
    /// </summary>
    public UIButton exchangeBtn;
    /// <summary> 切换页签按钮</summary>
    public UIToggle[] togColl = new UIToggle[2];
    /// <summary>
    /// 英雄卡牌
    /// </summary>
    public CanDisButton heroCard;
    /// <summary>
    /// 英雄符文
    /// </summary>
    public CanDisButton heroRune;

    private void Awake()
    {
        mutualExclusion = true;
        // Asks the server for the accumulated count when the window object is first created.
        GameCenter.randomChestMng.C2S_AskAcumulativeNum();
        if (exchangeBtn != null)
        {
            UIEventListener.Get(exchangeBtn.gameObject).onClick = ClickBtnStoreWnd;
        }
        for (int i = 0; i < togColl.Length; ++i)
        {
            // += adds to any handler already on the toggle rather than replacing it.
            UIEventListener.Get(togColl[i].gameObject).onClick += ClickTogCardSubWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.randomChestMng.curOpenHeroCardRuneType = 2;
        SetSysOpenFun();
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
            GameCenter.mainPlayerMng.UpdateRedPointFun += this.SetRedPoint;
            GameCenter.mainPlayerMng.UpdateNewOpenFun += this.SetSysOpenFun;
        }
        else
        {

            GameCenter.mainPlayerMng.UpdateRedPointFun -= this.SetRedPoint;
            GameCenter.mainPlayerMng.UpdateNewOpenFun -= this.SetSysOpenFun;
        }
    }
    /// <summary>
    /// 重新刷新该窗口显示
    /// </summary>
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (GameCenter.randomChestMng.curOpenHeroCardRuneType)
        {
            // Any type other than 1 or 2 leaves both pages and toggles as they were.
            case 1:
                heroCardObj.SetActive(false);
                runeCardObj.SetActive(true);
                togColl[1].value = true;
                break;
            case 2:
                heroCardObj.SetActive(true);
                runeCardObj.SetActive(false);
                togColl[0].value = true;
                break;
        }
    }

    private void ClickTogCardSubWnd(GameObject _obj)
    {
        // Acts only with exactly two toggles. If both report on, the second check runs last and
        // the rune page wins.
        if (togColl.Length == 2)
        {
            if (togColl[0].value)
            {
                heroCardObj.SetActive(true);
                runeCardObj.SetActive(false);
                GameCenter.randomChestMng.curOpenHeroCardRuneType = 2;
            }
            if (togColl[1].value)
            {
                heroCardObj.SetActive(false);
                runeCardObj.SetActive(true);
                GameCenter.randomChestMng.curOpenHeroCardRuneType = 1;
            }
        }
    }

    private void ClickBtnStoreWnd(GameObject _obj)
    {
        // The mall page type is set before switching so the mall opens on its hero page, and the
        // current open type is passed along.
        GameCenter.mallMng.curWndType = MallType.HERO;
        GameCenter.uIMng.SwitchToUI(GUIType.MALL, GameCenter.uIMng.CurOpenType);
    }
    /// <summary>
    /// 系统开放
    /// </summary>
    protected void SetSysOpenFun()
    {
        if (heroRune != null)
        {
            // The rune-card tab's lock follows the HeroRuneCard function, and the config entry's
            // text is passed with the state. Red points are refreshed afterwards.
            heroRune.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroRuneCard), ConfigMng.Instance.GetSysOpenRef(FunctionType.HeroRuneCard).text);
        }
        SetRedPoint();
    }
    /// <summary>
    /// 设置红点
    /// </summary>
    private void SetRedPoint()
    {
         // Each tab's point mirrors the main player's red-point flag for its own tag.
         if(heroRune != null)
        {
            heroRune.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroRune));
        }
         if (heroCard != null)
         {
             heroCard.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroCard));
         }
    }
}
