/*
 * Talent lottery wheel that labels its slots from the draw table, checks diamonds before asking
 * the server for a single or ten draw, and animates the result when the manager raises its reward
 * event. A single reward runs a highlight around the slots at a fixed interval for RotateTimes
 * laps, then a slowing phase whose interval grows each step until it stops on the slot whose
 * ItemPos matches the reward id. Several rewards skip the animation. In both cases the reward
 * display is handed to the current PlayGameStage, and maskObj covers the panel while the wheel
 * moves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TalentLuckyLotteryPanel : MonoBehaviour
{
    public List<MagicDiamondDiscItem> itemColl = new List<MagicDiamondDiscItem>();

    public float excuteSpeed = 0.5f;//轮盘旋转初始速度
    public int currentRotateTime;//已旋转轮次
    public int RotateTimes = 2;//每次抽奖轮盘初始移动 循环次数
    public float flashTime = 0.1f;//开奖阶段闪光移动时间

    public UIButton closeBtn;//关闭面板Btn
    public UIButton getOneBtn;//抽取单个Btn
    public UILabel oneCostLab;//开启一次的消耗Label
    public UIButton getTenBtn;//抽取十个Btn
    public UILabel tenCostLab;//开启十次的消耗Label

    public GameObject maskObj;//抽取阶段遮罩

    protected float decayRate;//减速倍率
    protected float incrase;//当前速度
    protected int decayRange;//停滞结果位置
    private int excutePos = 0;//循环到第几个精灵
    private MagicDiamondDiscItem previousRewardItem = null;//记录上一个精灵的脚本

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) =>
            {
                this.gameObject.SetActive(false);
                return;
            };
        }
        if(getOneBtn != null)
        {
            UIEventListener.Get(getOneBtn.gameObject).onClick = StartOneExcute;
        }
        if(getTenBtn != null)
        {
            UIEventListener.Get(getTenBtn.gameObject).onClick = StartTenExcute;
        }
    }

    private void OnEnable()
    {
        FillInfo();
        GameCenter.talentMng.OnTalentLuckyRewardEvent += PlayExcuteAnimation;
    }

    private void OnDisable()
    {
        GameCenter.talentMng.OnTalentLuckyRewardEvent -= PlayExcuteAnimation;
    }

    public void StartOneExcute(GameObject _obj)
    {
        // The diamond check uses the same parameter whose value oneCostLab displays, so the label
        // and the check agree; a shortfall shows client message 769 instead of sending a request.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (ulong)ConfigMng.Instance.GetParaRef(1212).val)
        {
            GameCenter.talentMng.C2S_AskTalentDraw(1);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(769);
        }      
    }
    public void StartTenExcute(GameObject _obj)
    {
        if(GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (ulong)ConfigMng.Instance.GetParaRef(1215).val)
        {
            // Draw mode 2 is the ten-draw request, gated by the parameter shown in tenCostLab.
            GameCenter.talentMng.C2S_AskTalentDraw(2);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(769);
        }
    }

    private void FillInfo()
    {
        if(oneCostLab != null && tenCostLab != null)
        {
            oneCostLab.text = ConfigMng.Instance.GetParaRef(1212).val.ToString();
            tenCostLab.text = ConfigMng.Instance.GetParaRef(1215).val.ToString();
        }

        FDictionary _dic = ConfigMng.Instance.GetTalentDrawRefTable();

        int n = 0;

        // Slots are filled in the table's enumeration order, so itemColl needs at least as many
        // entries as the table has rows.
        foreach (TalentDrawRef data in _dic.Values)
        {
            itemColl[n].SetTalentData(data.res, data.id, data.name);
            n++;
        }
    }

    public void PlayExcuteAnimation()
    {
        maskObj.SetActive(true);
        if (GameCenter.talentMng.GetTalentLuckyRewardIdList.Count == 1)
        {
            // The repeat starts immediately and runs every excuteSpeed seconds until ExcuteStart
            // cancels it.
            InvokeRepeating("ExcuteStart", 0, excuteSpeed);
        }
        else if (GameCenter.talentMng.GetTalentLuckyRewardIdList.Count > 1)
        {
            maskObj.SetActive(false);
            DisPlayerReward();
        }
    }
    //这里是被一直循环 每次循环的周期的excuteSpeed
    private void ExcuteStart()
    {
        // The highlight is cleared just before the next step, so only one slot is lit at a time.
        flashTime = excuteSpeed - 0.01f;
        itemColl[excutePos].SetItemWasChoose(true);
        previousRewardItem = itemColl[excutePos];
        StartCoroutine(FlashSetActive(previousRewardItem));
        excutePos++;
        // Each wrap to slot 0 completes one lap; after RotateTimes laps (2 by default) the
        // fixed-speed phase ends with excutePos at 0, where the slow phase begins.
        if (excutePos >= itemColl.Count)//当结果位置大于总数，则归0
        {
            excutePos = 0;
            currentRotateTime++;
            if (currentRotateTime >= RotateTimes)
            {
                CancelInvoke("ExcuteStart");//取消上一次循环
                currentRotateTime = 0;//重置每次旋转时，初速度的值
                ExcuteSlow(GameCenter.talentMng.GetTalentLuckyRewardIdList[0]);//优化，开启减速度
            }
        }
    } 

    private IEnumerator FlashSetActive(MagicDiamondDiscItem _reWardItem)
    {
        yield return new WaitForSeconds(flashTime);
        if(_reWardItem != null)
        {
            _reWardItem.SetItemWasChoose(false);
        }
    }

    //这里是被每轮开始之后调用的  公式计算
    private void ExcuteSlow(int _itemPOS)
    {
        // decayRange is the target slot's index, which is also the number of steps the slow phase
        // takes from slot 0.
        decayRange = GetDecayRange(_itemPOS);
        incrase = excuteSpeed;//结果关口的初始速度(结果关口在开始减速控制之前每次循环间隔一定的时间)
        if (decayRange == -1)
        {
            UnityEngine.Debug.LogError("invalid decayRange!");
            return;
        }
        // This spreads an extra 4 × excuteSpeed of delay over decayRange steps. With excuteSpeed
        // 0.5 and target index 4, decayRate is 0.5, and after an initial 0.5 the waits go 1.0,
        // 1.5, 2.0 and 2.5 before stopping on slot 4.
        decayRate = excuteSpeed * 4 / decayRange;
        Invoke("ExcuteSlowUnit", excuteSpeed);//调用减速方法
    }

    //若物体存在，则返回对应的ItemPOS
    private int GetDecayRange(int _itemPOS)
    {
        if (itemColl == null || itemColl.Count == 0)
        {
            return -1;
        }
        bool hasItem = false;//赞数物品被搜索到的标志
        int result = 0;//状态被搜索到之后记录的结果
        // The loop does not break, so if several slots share the id the last index wins.
        for (int n = 0; n < itemColl.Count; n++)
        {
            if (_itemPOS == itemColl[n].ItemPos)
            {
                hasItem = true;
                result = n;
            }
        }
        if (!hasItem)
        {
            return -1;
        }
        return result;
    }

    //循环开启减速循环
    private void ExcuteSlowUnit()
    {
        itemColl[excutePos].SetItemWasChoose(true);
        previousRewardItem = itemColl[excutePos];
        // On reaching the target, the slot stays lit with its selected effect and excutePos is
        // reset for the next draw.
        if (excutePos == decayRange)
        {
            CancelInvoke("ExcuteSlowUnit");//取消减速方法
            itemColl[excutePos].SetItemWasChoose(true);
            itemColl[excutePos].selectedEffect.SetActive(true);
            StartCoroutine(ExcuteFinishe(itemColl[excutePos]));
            excutePos = 0;
            return;
        }
        StartCoroutine(FlashSetActive(previousRewardItem));
        excutePos++;
        incrase += decayRate;//实质上是每次循环后间隔速度的增加，表现为转动速度的递增
        flashTime = incrase - 0.01f;
        Invoke("ExcuteSlowUnit", incrase);
    }

    private IEnumerator ExcuteFinishe(MagicDiamondDiscItem _rewardItem)
    {
        // The coroutine yields once before clearing the highlight, hiding the mask and showing the
        // rewards.
        yield return new WaitForSeconds(0);
        if (itemColl != null)
        {
            _rewardItem.SetItemWasChoose(false);
        }
        _rewardItem.selectedEffect.SetActive(false);
        maskObj.SetActive(false);
        DisPlayerReward();
    }

    private void DisPlayerReward()
    {
        PlayGameStage _playGame = GameCenter.curGameStage as PlayGameStage;
        // The gift type is set before the reward list is handed to the play stage; outside a
        // PlayGameStage no reward is shown.
        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
        if(_playGame != null)
        {
            _playGame.RandomBoxReward(GameCenter.talentMng.GetTalentLuckyRewardList);
        }
    }
}
