/*
 * Reward wheel panel driven by the eioMng manager. Opening it asks the manager for reward info,
 * and each OffLineTimeRewardEvent redraws progress, the extra reward button, the countdown and the
 * reward slots from the config table. A raffle click requests a reward when the bag has room and
 * the countdown is over; the OnRewardInfoUpdate answer spins the pointer to the chosen slot behind
 * an input mask, and ShowRewardItem ends the spin by clearing the mask, asking for fresh info and
 * playing the slot's scale tween.
 */
using System;
using UnityEngine;

/// <summary>
/// 点击转盘以获得离线奖励界面
/// </summary>
public class NewOnlineRewardWnd : SubWnd
{

    public UIButton raffleBtn;
    public GameObject timeObj;
    public UITimer timeCountLab;
    public ItemUI[] objCollection = new ItemUI[9];
    public GameObject[] finishObj = new GameObject[9];
    public TweenRotation Pointer;

    public UISlider progressValue;
    public UILabel progressNum;
    public ItemUI totalReward;
    public UIButton extraRewardBtn;
    public ItemUI extraRewardItem;
    public GameObject finsihedTips;
    public GameObject MaskBox;

    protected System.Collections.Generic.List<EquipmentInfo> rewardList = new System.Collections.Generic.List<EquipmentInfo>();
    protected FDictionary RewardItemCollection = new FDictionary();

    private int posindex;

    void Awake()
    {
        if (raffleBtn != null)
        {
            UIEventListener.Get(raffleBtn.gameObject).onClick = OpenOutLineWnd;
        }

        if (extraRewardBtn != null)
        {
            UIEventListener.Get(extraRewardBtn.gameObject).onClick = OpenExtraRewardWnd;
        }

        // The table's entry count is the number of steps shown as progress, and its entries fill
        // the reward slots.
        RewardItemCollection = ConfigMng.Instance.GetOutlineRewardTable();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.eioMng.OffLineTimeRewardEvent += RefreshRewardWndInfo;
            GameCenter.eioMng.OnRewardInfoUpdate += StartCircle;
        }
        else
        {
            GameCenter.eioMng.OffLineTimeRewardEvent -= RefreshRewardWndInfo;
            GameCenter.eioMng.OnRewardInfoUpdate -= StartCircle;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.eioMng.C2S_AskOffLineRewardInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// 每次打开更新面包数据
    /// </summary>
    private void RefreshRewardWndInfo()
    {
        // && binds tighter than ||, so the partial branch runs when Step is 1 to Count-1, or
        // whenever the extra reward state is not 2. Example: Step 4 of 8 shows 3/8 and 0.375, and
        // Step 9 of 8 with state 0 shows 8/8.
        if (GameCenter.eioMng.Step > 0 && GameCenter.eioMng.Step < RewardItemCollection.Count || GameCenter.eioMng.ExtraRewardState != 2)
        {
            int showvalue = GameCenter.eioMng.Step - 1;
            progressValue.value = (float)showvalue / RewardItemCollection.Count;
            progressNum.text = showvalue + "/" + RewardItemCollection.Count;
        }
        else
        {
            progressValue.value = 1;
            progressNum.text = RewardItemCollection.Count + "/" + RewardItemCollection.Count;
        }

        BoxCollider boxCollider = extraRewardBtn.GetComponent<BoxCollider>();
        UISpriteEx uiSpriteex = extraRewardBtn.GetComponent<UISpriteEx>();
        // Extra reward state 0 shows a live button, 1 a greyed button with its collider off, and
        // any other value hides the button and shows the finished tip.
        if (GameCenter.eioMng.ExtraRewardState == 0)
        {
            extraRewardBtn.gameObject.SetActive(true);
            uiSpriteex.IsGray = UISpriteEx.ColorGray.normal;
            boxCollider.enabled = true;
            finsihedTips.SetActive(false);
        }
        else if (GameCenter.eioMng.ExtraRewardState == 1)
        {
            extraRewardBtn.gameObject.SetActive(true);
            uiSpriteex.IsGray = UISpriteEx.ColorGray.Gray;
            boxCollider.enabled = false;
            finsihedTips.SetActive(false);
        }
        else
        {
            uiSpriteex.IsGray = UISpriteEx.ColorGray.normal;
            extraRewardBtn.gameObject.SetActive(false);
            boxCollider.enabled = false;
            finsihedTips.SetActive(true);
        }
        uiSpriteex.color = Color.white;

        // 剩余时间显示
        ShowRestTime();

        // 显示奖励信息
        ShowRewardItemInfo();
    }

    private void ShowRewardItemInfo()
    {
        // 显示前八个中间是特制奖励
        int index = 0;
        // The first config entry also fills the extra reward item; entries fill the slots in table
        // order until objCollection is full, and any later entries are skipped.
        foreach (OutLineRewardRef tempValue in RewardItemCollection.Values)
        {
            if (index == 0)
            {
                extraRewardItem.FillInfo(new EquipmentInfo(tempValue.extra_reward.eid, tempValue.extra_reward.count, EquipmentBelongTo.PREVIEW, 0));
            }

            if (index < objCollection.Length)
            {
                EquipmentInfo tempdata = new EquipmentInfo(tempValue.item_box.eid, tempValue.item_box.count, EquipmentBelongTo.PREVIEW, 0);

                objCollection[index].FillInfo(tempdata);
                index++;
            }
        }

        // 显示领取进度
        for (int i = 0; i < finishObj.Length; i++)
        {
            finishObj[i].SetActive(false);
        }

        // Fetched ids are 1-based slot numbers and only 1 to 8 mark a slot; e.g. id 3 shows
        // finishObj[2].
        for (int i = 0; i < GameCenter.eioMng.FetchedList.Count; i++)
        {
            int tempFetchedID = GameCenter.eioMng.FetchedList[i];
            if (tempFetchedID > 0 && tempFetchedID < 9)
            {
                finishObj[tempFetchedID - 1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 显示抽奖时间，是否允许抽奖
    /// </summary>
    private void ShowRestTime()
    {
        // The wheel is active only for Step 1 to Count. While IsGet is set, the raffle button is
        // hidden and a countdown runs for RestTime minus the current time; its timeout sets
        // isTimeOver and asks for fresh info, which redraws the panel.
        if (GameCenter.eioMng.Step > 0 && GameCenter.eioMng.Step <= RewardItemCollection.Count)
        {
            raffleBtn.gameObject.SetActive(true);
            if (GameCenter.eioMng.IsGet)
            {
                raffleBtn.gameObject.SetActive(false);
                timeObj.SetActive(true);
                timeCountLab.gameObject.SetActive(true);
                timeCountLab.StartIntervalTimer(GameCenter.eioMng.RestTime - GameCenter.mainPlayerMng.CurTime);
                timeCountLab.onTimeOut = _go =>
                {
                    timeCountLab.gameObject.SetActive(false);
                    GameCenter.eioMng.isTimeOver = true;
                    GameCenter.eioMng.C2S_AskOffLineRewardInfo();
                };
            }
            else
            {
                raffleBtn.gameObject.SetActive(true);
                timeObj.SetActive(false);
                timeCountLab.gameObject.SetActive(false);
                // With no wait pending, isTimeOver is set so the next raffle click is accepted.
                GameCenter.eioMng.isTimeOver = true;
            }
        }
        else
        {
            raffleBtn.gameObject.SetActive(false);
            timeObj.gameObject.SetActive(false);
        }
    }

    void OpenOutLineWnd(GameObject _go)
    {
        if (!GameCenter.inventoryMng.IsBagFull)
        {
            if (GameCenter.eioMng.isTimeOver)
            {
                // The flag is cleared before sending, so further clicks are refused until a
                // refresh sets it again.
                GameCenter.eioMng.isTimeOver = false;
                GameCenter.eioMng.C2S_AskOffLineReward();
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(487);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(502);
        }
    }

    void OpenExtraRewardWnd(GameObject _go)
    {
        GameCenter.eioMng.C2S_AskExtraReward();
    }

    public void StartCircle(int _selectIndex)
    {
        MaskBox.SetActive(true);
        this.posindex = _selectIndex;

        GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.RandomReward);

        Quaternion beginqut = Pointer.transform.localRotation;
        // beginqut is read before the reset and becomes from, so the spin starts where the pointer
        // last stopped.
        Pointer.ResetToBeginning();

        // The int overload of Random.Range excludes its upper bound, so this always yields 2 full
        // turns.
        int circlenum = UnityEngine.Random.Range(2, 3);
        // Each wheel step is 45 degrees. Example: index 3 gives 2*360 + 45*2 = 810, and the
        // pointer turns to -810.
        float toangle = circlenum * 360 + (360f / 8f) * (_selectIndex - 1);

        Pointer.from = beginqut.eulerAngles;
        Pointer.to = new Vector3(0, 0, -toangle);
        Pointer.duration = 2;

        Pointer.PlayForward();

    }

    public void ShowRewardItem()
    {
        GameCenter.soundMng.StopPlaySoundEffect();
        MaskBox.SetActive(false);
        GameCenter.eioMng.C2S_AskOffLineRewardInfo();
        // posindex is the 1-based slot from the last StartCircle, so slot 1 uses finishObj[0].
        TweenScale tweenScale = finishObj[posindex - 1].GetComponent<TweenScale>();
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
    }
}
