/*
 * Shows reward items from the inventory manager's randomChestList in a cover-layer popup, choosing
 * a flow by gift type on open. Dungeon settlement and reward-box gifts play an effect for 2.5
 * seconds, then ShowReward schedules ShowGift. Common and god-equipment gifts call ShowGift at
 * once, and any other type schedules it after delayToShowItems. ShowGift starts the Create
 * coroutine, which places one item per run and restarts itself until howmany items are placed,
 * then sets isFinish and arms a five-second auto-close. A close click first skips the pending
 * delays and hides the window only once isFinish is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PopoutGifts : GUIBase
{
    public enum PoPoutGiftsMode
    {
        CommonMode,
        FlipMode,
    }

    /// <summary>
    /// Static, so every instance shares the mode, and it is passed to each item's FillInfo.
    /// </summary>
    public static PoPoutGiftsMode showMode = PoPoutGiftsMode.FlipMode;

    public GameObject effectPrefabGO;


    public UILabel winLab;

    public UITimer timer;
    public GameObject button;           //点击按钮
    public UIGrid firstGrid;
    public GiftItem[] commonitem;
    public GiftItem giftItem;

    public GameObject effect2;
    public GameObject effect3;
    public GameObject godinstalledEffect;       //神装礼包效果关闭和开启
    public UILabel rewardNumLab;
    public UILabel numLab;

    public float delayToShowItems = 2f;         //延迟时间开始弹出,用于2.5秒的过渡动画
    public float delayTime = 0.2f;              //延迟时间

    bool isEffctCommon = false;
    protected int howmany;                      //弹出个数
    protected int curNum;                       //递增计数器
    protected EquipmentInfo info;
    /// <summary>
    /// Once a close click sets it, Create waits zero seconds between items.
    /// </summary>
    protected bool isStopDelay;
    bool isFinish;                              //是否已经弹完  
    protected bool isPlaying;
    protected List<EquipmentInfo> infoList;


    void Awake()
    {
        // Not mutually exclusive with other windows, and drawn on the cover layer above them.
        mutualExclusion = false;
        layer = GUIZLayer.COVER;

        if (button != null)
        {
           UIEventListener.Get(button).onClick = CloseWnd;
        }
        button.SetActive(true);
        effectPrefabGO.SetActive(false);
        winLab.gameObject.SetActive(false);
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
        // Create is started by name, so it can be stopped by name here when the object is
        // disabled.
        StopCoroutine("Create");
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        godinstalledEffect.SetActive(false);

        for (int i = 0; i < commonitem.Length; ++i )
        {
            commonitem[i].gameObject.SetActive(false);
        }

        // Settlement and reward-box gifts hide the close button until ShowReward runs, so the
        // 2.5-second effect cannot be clicked through.
        if (GameCenter.settlementMng.isSettleNormalDungeon || GameCenter.inventoryMng.gifttype == GiftType.EffectRewardBox)
        {
            button.SetActive(false);
            CancelInvoke("ShowReward");
            effectPrefabGO.SetActive(true);
            winLab.gameObject.SetActive(true);
            Invoke("ShowReward",2.5f);
        }
        else if (GameCenter.inventoryMng.gifttype == GiftType.EffctCommon)
        {
            button.SetActive(true);
            ShowGift();
        }
        else if (GameCenter.inventoryMng.gifttype == GiftType.EffectGodinstalled)
        {
            // The multi-reward effect and count labels show only when more than one reward is
            // given; text entry 282 has its #0# placeholder replaced with that count.
            if (GameCenter.inventoryMng.rewardNum > 1)
            {
                godinstalledEffect.SetActive(true);
                rewardNumLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(282).textReplace.Replace("#0#", GameCenter.inventoryMng.rewardNum.ToString());
                numLab.text = GameCenter.inventoryMng.rewardNum.ToString();
            }
            button.SetActive(true);
            ShowGift();
        }
        else
        {
            button.SetActive(true);
            CancelInvoke("ShowGift");
            Invoke("ShowGift", delayToShowItems);
            isEffctCommon = true;
            isPlaying = true;
        }
    }
    protected void ShowReward()
    {
        button.SetActive(true);
        effect3.gameObject.SetActive(false);
        // effect2 is turned on for every gift type except EffctCommon.
        effect2.SetActive(!(GameCenter.inventoryMng.gifttype == GiftType.EffctCommon));
        effectPrefabGO.SetActive(false);
        winLab.gameObject.SetActive(false);
        CancelInvoke("ShowGift");
        Invoke("ShowGift", delayToShowItems);
        isEffctCommon = true;
        isPlaying = true;
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Closing a settlement or reward-box popup tells the dungeon manager the settlement is
        // finished and clears the settlement flag.
        if (GameCenter.settlementMng.isSettleNormalDungeon || GameCenter.inventoryMng.gifttype == GiftType.EffectRewardBox)
        {
            GameCenter.dungeonMng.C2S_FinishSettlement();
            GameCenter.settlementMng.isSettleNormalDungeon = false;
        }
    }
    protected void ShowGift()
    {
        isPlaying = true;
        effect2.SetActive(false);
        effect3.SetActive(isEffctCommon);
        ShowItem(gameObject);
    }
    void ShowItem(GameObject go)
    {
        infoList = GameCenter.inventoryMng.randomChestList;
        
        // Settlement and reward-box items go into the fixed commonitem slots, so at most 5 are
        // shown: 8 entries give howmany 5, and 3 entries give 3. Other types show every entry.
        if (GameCenter.settlementMng.isSettleNormalDungeon || GameCenter.inventoryMng.gifttype == GiftType.EffectRewardBox)
        {
            if (infoList.Count > 5)
                howmany = 5;
            else
                howmany = infoList.Count;
        }
        else
        {
            howmany = infoList.Count;
        }
        
        // curNum is 1-based, and each run places entry curNum - 1.
        curNum = 1;
        StartCoroutine("Create");
    }

    IEnumerator Create()
    {
        // Each run waits delayTime, or zero once isStopDelay is set, so the remaining items appear
        // at once after a skip.
        float curdelayTime = isStopDelay ? 0 : delayTime;
        yield return new WaitForSeconds(curdelayTime);

        EquipmentInfo info = null;
        if (infoList.Count > 0 && infoList.Count > curNum - 1)
            info = infoList[curNum - 1];
        else
            Debug.LogError("infoList.Count:" + infoList.Count + "  :"+ curNum);
        if (info != null)
        {
            if (GameCenter.settlementMng.isSettleNormalDungeon || GameCenter.inventoryMng.gifttype == GiftType.EffectRewardBox)
            {
                if (commonitem.Length > curNum - 1)
                {
                    commonitem[curNum - 1].FillInfo(info, showMode, curNum, howmany, isStopDelay);  
                }
            }
            else
            {
                // Other gift types clone the giftItem template under its own parent, with its
                // local position and scale.
                GiftItem go = UnityEngine.Object.Instantiate(giftItem) as GiftItem;                 //clone gameobject
                if (go != null)
                {
                    go.transform.parent = giftItem.transform.parent;
                    go.transform.localPosition = giftItem.transform.localPosition;
                    go.transform.localScale = giftItem.transform.localScale;
                    go.FillInfo(info, showMode, curNum, howmany, isStopDelay);
                }
            }
            
        }

        // Example: howmany 3 places items 1, 2 and 3 in three chained runs, then curNum becomes 4
        // and the finish branch runs. With howmany 0, the first run logs an error, places nothing
        // and finishes.
        if (++curNum <= howmany)
        {
            StartCoroutine("Create");
        }
        else
        {
            StopCoroutine("Create");
            isFinish = true;
            if (timer != null)
            {
                timer.StartIntervalTimer(5);
                timer.onTimeOut = delegate(GameObject obj){
                    CloseWnd(button);
                };
            }
        }

    }

    protected void CloseWnd(GameObject obj)
    {
        // The short Invoke delay sends every close click through DelayCloseWnd.
        Invoke("DelayCloseWnd",0.1f);
    }


    /// <summary>
    /// Before the items finish, a click only sets isStopDelay and, if ShowGift is still waiting,
    /// runs it at once; a click after isFinish hides the window.
    /// </summary>
    protected void DelayCloseWnd()
    {
        if (isFinish)
        {
            StopCoroutine("Create");
            GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);
        }

        else if (isPlaying)
        {
            isStopDelay = true;
            if (IsInvoking("ShowGift"))
            {
                CancelInvoke("ShowGift");
                ShowGift();
            }
        }
    }
    /// <summary>
    /// Runs the same skip logic as DelayCloseWnd, but hides the window on every call.
    /// </summary>
    public void OpenReward()
    {
        if (isFinish)
        {
            StopCoroutine("Create");
        }
        else if (isPlaying)
        {
            isStopDelay = true;
            if (IsInvoking("ShowGift"))
            {
                CancelInvoke("ShowGift");
                ShowGift();
            }
        }

        GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);

    }
}
