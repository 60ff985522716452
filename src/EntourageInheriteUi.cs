/*
 * Lets the player pick a second entourage member to inherit into the one held by the manager, and
 * pay for it in one of two ways. useInfo is read from the manager on every Refresh and shown on
 * the right. The selection panel lists the other members; a click there stores selectInfo, closes
 * the panel and refreshes the left slot. The two inherit buttons compare the player's gold or
 * diamonds with costs that Refresh reads from configuration, so Refresh must run before either
 * button is pressed. They then send the request with both Prof values and close the window.
 */
using UnityEngine;
using System.Collections.Generic;
public class EntourageInheriteUi : GUIBase
{
    public GameObject closeBtn;

    public EntourageExchangeItem leftItem;
    public EntourageExchangeItem rightItem;

    public UIButton inherit80;

    public UIButton inherit100;

    public UILabel inherit80Cost;
    public UILabel inherit100Cost;

    public UIButton addHeroItemBtn;
    public UIButton closeHeroItemBtn;

    public EntourageExchangeItem singleItem;
    public GameObject selectHeroPanel;
    public GameObject noHeroObj;
    public UIGrid point;
    public UIButton closeSelectHeroBtn;

    /// <summary>
    /// Pooled cells of the selection panel, reused by index across openings.
    /// </summary>
    protected List<EntourageExchangeItem> curHeroItemList = new List<EntourageExchangeItem>();
    protected List<NewEntourageInfo> curList = new List<NewEntourageInfo>();

    public NewEntourageInfo useInfo;
    public NewEntourageInfo selectInfo;

    /// <summary>
    /// Cost of the gold-paid inherit, compared with GoldCount. cost100 is the diamond-paid one,
    /// compared with DiamondCount.
    /// </summary>
    private ulong cost80;
    private ulong cost100;
    protected override void OnOpen()
    {
        base.OnOpen();
        // Each opening starts with the selection panel hidden and no member chosen.
        if(selectHeroPanel != null)
        {
            selectHeroPanel.SetActive(false);
        }
        selectInfo = null;
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
        selectInfo = null;
    }

    void Awake()
    {
        // layer and mutualExclusion are settings inherited from GUIBase.
        layer = GUIZLayer.NORMALWINDOW;

        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate(GameObject go) { gameObject.SetActive(false); };
        }
        if (inherit80 != null)
        {
            UIEventListener.Get(inherit80.gameObject).onClick = delegate(GameObject go) 
            {
                // Gold pays for the BIND inheritance. If no member is selected, a client message
                // is shown instead. If gold is short, the message's confirm callback switches to
                // the diamond-for-gold window and its cancel callback does nothing.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= cost80)
                {
                    if (selectInfo != null)
                    {
                        GameCenter.newentourageMng.C2S_AskEntourageInHeriteInfo(selectInfo.Prof, useInfo.Prof, (int)InheriteType.BIND);

                        gameObject.SetActive(false);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(641);
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(558, (MessageST.MessDel)((object[] x) =>
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD,GameCenter.uIMng.CurOpenType);
                    }), (MessageST.MessDel)((object[] x) =>
                    {
                    }));
                }
            };
        }

        if(inherit100 != null)
        {
            UIEventListener.Get(inherit100.gameObject).onClick = delegate(GameObject go) 
            {
                // Diamonds pay for the UNBIND inheritance. If diamonds are short, the confirm
                // callback opens the recharge tab of the VIP window.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= cost100)
                {
                    if (selectInfo != null)
                    {
                        GameCenter.newentourageMng.C2S_AskEntourageInHeriteInfo(selectInfo.Prof, useInfo.Prof, (int)InheriteType.UNBIND);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(641);
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(137, (MessageST.MessDel)((object[] x) =>
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
                    }), (MessageST.MessDel)((object[] x) =>
                    {
                    }));
                }
            };
        }

        if (addHeroItemBtn != null)
        {
            UIEventListener.Get(addHeroItemBtn.gameObject).onClick = OpenSelectHeroWnd;
        }

        if (closeHeroItemBtn != null)
        {
            UIEventListener.Get(closeHeroItemBtn.gameObject).onClick = ClearSelectHero;
        }

        if (closeSelectHeroBtn != null)
        {
            UIEventListener.Get(closeSelectHeroBtn.gameObject).onClick = CloseSelectPane;
        }
    }

    protected void Refresh()
    {
        // useInfo comes from the manager on every refresh, not from the selection panel.
        useInfo = GameCenter.newentourageMng.inheritEntourage;
        if (leftItem != null && addHeroItemBtn != null)
        {
            // The left slot shows either the chosen member or the add button, and only one of
            // them.
            leftItem.gameObject.SetActive(selectInfo != null);
            addHeroItemBtn.gameObject.SetActive(selectInfo == null);
            if(selectInfo != null)
            {
                leftItem.SetData(selectInfo);
            }

        }

        if (rightItem != null)
        {
            rightItem.SetData(useInfo);
        }

        // Costs are re-read on each refresh, so the labels and the click checks use the same
        // values.
        cost80 = (ulong)ConfigMng.Instance.GetParaRef(1069).val;
        cost100 = (ulong)ConfigMng.Instance.GetParaRef(1070).val;

        if (inherit80Cost != null)
        {
            // NGUI colour tags tint the cost white when affordable and red otherwise. For example,
            // with 500 gold and cost80 of 1000 the label reads [FF0000]1000.
            inherit80Cost.text = ((GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= cost80) ? "[FFFFFFFF]" : "[FF0000]") + cost80;
        }
        if (inherit100Cost != null)
        {
            inherit100Cost.text = ((GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= cost100) ? "[FFFFFFFF]" : "[FF0000]") + cost100;
        }
    }

    protected void OpenSelectHeroWnd(GameObject go)
    {
        if(selectHeroPanel != null)
        {
            selectHeroPanel.SetActive(true);
            // The member list is fetched fresh each time the panel opens.
            curList = GameCenter.newentourageMng.GetEntourageList();
            FillSelectPaneInfo();
        }
    }

    protected void ClearSelectHero(GameObject go)
    {
        selectInfo = null;
        Refresh();
    }

    protected void FillSelectPaneInfo()
    {
        if(noHeroObj != null)
        {
            noHeroObj.SetActive(curList.Count <= 0);
        }

        if(point != null)
        {
            point.gameObject.SetActive(curList.Count > 0);

            // All pooled cells are hidden first, so cells left over from a longer earlier list
            // stay out of view.
            for (int i = 0; i < curHeroItemList.Count; i++)
            {
                curHeroItemList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < curList.Count; i++)
            {
                // The member being inherited into is left out of the choices. Cell i is reused if
                // it exists; otherwise a new cell is cloned under the grid and appended.
                if(curList[i].Prof != useInfo.Prof)
                {
                    if (curHeroItemList.Count > i)
                    {
                        curHeroItemList[i].gameObject.SetActive(true);
                        curHeroItemList[i].SetDataInHerite(curList[i], SelectCallBack);
                    }
                    else
                    {
                        EntourageExchangeItem item = singleItem.CreatNew(point.transform);
                        item.gameObject.SetActive(true);
                        item.SetDataInHerite(curList[i], SelectCallBack);
                        curHeroItemList.Add(item);
                    }
                }
                
            }

            point.Reposition();
        }
    }
    protected void SelectCallBack( NewEntourageInfo info , bool isClick)
    {
        if(isClick)
        {
            // isClick is the cell's toggle value after the click. Because SetDataInHerite unticks
            // each cell, the first click reports true and selects the member.
            selectHeroPanel.SetActive(false);
            selectInfo = info;
            Refresh();
        }
        
    }

    protected void CloseSelectPane(GameObject go)
    {
        // Closing without a choice keeps the current selectInfo and just redraws.
        selectHeroPanel.SetActive(false);
        Refresh();
    }
}
