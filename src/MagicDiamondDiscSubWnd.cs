/*
 * Runs the diamond lottery wheel. OnOpen asks the server for lottery data and draws from the
 * cached LotteryInfo, and RefreshOnLotteryInfo redraws the labels and sorted slots whenever the
 * manager raises its lottery event. A draw button checks the diamond count and sends a request.
 * The reward event then starts PlayExcuteAnimation, which records the won ids, shows blockObj and
 * steps a highlight around rewardItemsArray at a fixed interval for RotateTimes laps. A single win
 * then slows down to the won slot, while multiple wins go straight to the reward popup; both paths
 * re-request lottery data and hide blockObj.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MagicDiamondDiscSubWnd : SubWnd 
{
	public UILabel timeContLab;					// 活动时间
	public UILabel desLab;						// 规则
	public UILabel diamondCountLab;				// 钻石累计个数
	public MagicDiamondDiscItem[] rewardItemsArray;	// 奖励条目数组
	public UILabel integralNumLab;				// 积分个数
	public UIButton integralRewardBtn;				// 累持积分奖励 Btn
	public GameObject intergalRewardRedPoint;	// 累计积分奖励红点
	public GameObject intergalRewardPanel;			// 积分奖励Panel
	public UIButton integralRankBtn;				// 积分排行Btn
	public GameObject intergalRankPanel; // 积分排名Panel
	public UIButton excuteOneBtn;				// 单抽Btn
	public UILabel oneCostLab;					// 一次消费钻石花销
	public UIButton excuteTenBtn;				// Ten 抽
	public UILabel tenCostLab;					// 十次花销
	public GameObject blockObj;
	
	/// <summary>
	/// Laps finished in the current spin; reset to 0 once RotateTimes is reached.
	/// </summary>
	public int currentRotateTime;
	public float excuteSpeed = 0.5f;				// 单抽移动速度
	/// <summary>
	/// How long a highlighted slot stays lit. It is set to the current step interval minus 0.01
	/// seconds, so each slot goes dark just before the next one lights.
	/// </summary>
	public float flashTime = 0.1f;
	public int RotateTimes = 2;					// 转圈次数
	/// <summary>
	/// Seconds added to the step interval after each slow-down step.
	/// </summary>
	protected float decayRate;						// 每次每一项增长变少量
	/// <summary>
	/// Current step interval during the slow-down, starting at excuteSpeed.
	/// </summary>
	protected float incrase;						// 每次每一项花销时间累加
	/// <summary>
	/// Index in rewardItemsArray where the slow-down stops.
	/// </summary>
	protected int decayRange;						// 你悬着下标
	/// <summary>
	/// Index of the next slot to light. Both phases advance it, and it is 0 whenever a spin ends.
	/// </summary>
	int excutePos;								// 转动到的位置信息
	MagicDiamondDiscItem previousRewardItem;		// 前一个item
	protected LotteryInfo curinfo;					// 当前抽奖信息
	
	/// <summary>
	/// Reward ids from the last draw; a single entry selects the slow-down path.
	/// </summary>
	protected List<int> rewardList = new List<int>();			// 转动表
	protected List<EquipmentInfo> rewardItemColl = new List<EquipmentInfo>();
	protected PlayGameStage stage;
	
	void Awake()
	{
		if (excuteOneBtn != null)
		{
			UIEventListener.Get(excuteOneBtn.gameObject).onClick = StartExcuteOne;
		}
		if (excuteTenBtn != null)
		{
			UIEventListener.Get(excuteTenBtn.gameObject).onClick = StartExcuteTen;
		}
		if (integralRewardBtn != null)
		{
			UIEventListener.Get(integralRewardBtn.gameObject).onClick = IntegralReward;
		}
		if (integralRankBtn != null)
		{
			UIEventListener.Get(integralRankBtn.gameObject).onClick = IntegralRank;
		}
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
		// The reply arrives later through OnLotteryEvent; the refresh below draws whatever the
		// manager already holds.
		GameCenter.goblinTreasureMng.C2S_AskLotteryInfo();
		
		curinfo = GameCenter.goblinTreasureMng.CurLotteryInfo;
		
		stage = GameCenter.curGameStage as PlayGameStage;
		
		RefreshOnLotteryInfo();
		
		UpdateRedPoint();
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
			GameCenter.goblinTreasureMng.OnLotteryEvent += RefreshOnLotteryInfo;
			GameCenter.goblinTreasureMng.OnLotteryRewardEvent += PlayExcuteAnimation;
			GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPoint;
		}
		else
		{
			GameCenter.goblinTreasureMng.OnLotteryEvent -= RefreshOnLotteryInfo;
			GameCenter.goblinTreasureMng.OnLotteryRewardEvent -= PlayExcuteAnimation;
			GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPoint;
		}
	}
	
	void UpdateRedPoint()
	{
		if (intergalRewardRedPoint != null)
		{
			intergalRewardRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Lottery));
		}
	}
	
	void RefreshOnLotteryInfo()
	{
		if (curinfo == null)
		{
			return;
		};

		// Only a single lottery entry is drawn; any other count leaves the view unchanged.
		if (curinfo.LotteryList.Count != 1)
		{
			return;
		}

		st.net.NetBase.act_lottery_carousel_des _data = curinfo.LotteryList[0];

		if (timeContLab != null)
		{
			timeContLab.text = TimeStamp.TimeToDayString(curinfo.HasStart) + "~" + TimeStamp.TimeToDayString(curinfo.HasEnd);
		}
		
		if (desLab != null)
		{
			desLab.text = curinfo.Des;
		}

		if (oneCostLab != null && tenCostLab != null)
		{
			oneCostLab.text = _data.one_time.ToString();
			tenCostLab.text = _data.ten_time.ToString();
		}

		if (integralNumLab != null)
		{
			integralNumLab.text = _data.point.ToString();
		}
				
		if (diamondCountLab != null)
		{
			diamondCountLab.text = _data.price_pool + "/" + _data.max_price_pool;
		}
		
		// Sorting by id in place fixes which server slot each array element shows. A size mismatch
		// logs an error and leaves the slots as they were.
		if (rewardItemsArray.Length == _data.reward_item.Count)
		{
			_data.reward_item.Sort(RewardComparer.Instance);
			for (int i = 0; i < rewardItemsArray.Length; i++)
			{
				rewardItemsArray[i].gameObject.SetActive(true);
				rewardItemsArray[i].SetData(_data.reward_item[i]);
			}
		}
		else
		{
			Debug.LogError("报错了！！！长度不对等了！！！");
		}
	}
	
	public void StartExcuteOne(GameObject _obj)
	{
		// The cost check is made locally; message 769 is shown when diamonds fall short.
		if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= curinfo.LotteryList[0].one_time)
		{
			GameCenter.goblinTreasureMng.C2S_AskLotteryLuckyReward(1);
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(769);
		}
	}
	
	public void StartExcuteTen(GameObject _obj)
	{
		if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= curinfo.LotteryList[0].ten_time)
		{
			GameCenter.goblinTreasureMng.C2S_AskLotteryLuckyReward(10);
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(769);
		}
	}
	
	public void IntegralReward(GameObject _obj)
	{
		if (intergalRewardPanel != null)
		{
			intergalRewardPanel.SetActive(true);
		}
	}
	
	public void IntegralRank(GameObject _obj)
	{
		if (intergalRankPanel != null)
		{
			intergalRankPanel.SetActive(true);
		}
	}
	
	//开始播放动画
	public void PlayExcuteAnimation()
	{
		//显示抽到的物品
		DisPlayReward();
		if (blockObj != null)
		{
			blockObj.SetActive(true);
		}
		//开启转圈
		InvokeRepeating("ExcuteStart", 0, excuteSpeed);
	}
	
	private void DisPlayReward()
	{
		rewardList.Clear();
		rewardItemColl.Clear();
		// For each won id, the first reward_item with the same id becomes an EquipmentInfo. Ids
		// with no match still enter rewardList but add nothing to the popup, and types 5920 to
		// 5923 are built without the item count.
		for (int i = 0; i < GameCenter.goblinTreasureMng.CurLotteryRewardList.Count; i++)
		{
			rewardList.Add(GameCenter.goblinTreasureMng.CurLotteryRewardList[i]);
			for (int j = 0; j < curinfo.LotteryList[0].reward_item.Count; j++)
			{
				if ((long)GameCenter.goblinTreasureMng.CurLotteryRewardList[i] == curinfo.LotteryList[0].reward_item[j].id)
				{
					EquipmentInfo _info = null;
					if (curinfo.LotteryList[0].reward_item[j].type >= 5920 &&
					    curinfo.LotteryList[0].reward_item[j].type <= 5923)
					{
						_info = new EquipmentInfo((int)curinfo.LotteryList[0].reward_item[j].type, EquipmentBelongTo.PREVIEW, 0);
					}
					else
					{
						_info = new EquipmentInfo((int)curinfo.LotteryList[0].reward_item[j].type, (int)curinfo.LotteryList[0].reward_item[j].num, EquipmentBelongTo.PREVIEW, 0);						
					}

					rewardItemColl.Add(_info);
					break;
				}
			}
		}
	}
	
	//箭头转动过程逻辑
	void ExcuteStart()
	{
		// Called every excuteSpeed seconds from time 0 via InvokeRepeating; each call lights one
		// slot and schedules it to go dark.
		flashTime = excuteSpeed - 0.01f;
		rewardItemsArray[excutePos].SetItemWasChoose(true);
		previousRewardItem = rewardItemsArray[excutePos];
		StartCoroutine(FlashSetActive(previousRewardItem));
		excutePos++;
		// With 8 slots and RotateTimes 2, the repeat stops after the 16th call, when excutePos has
		// wrapped to 0 for the second time.
		if (excutePos >= rewardItemsArray.Length)
		{
			excutePos = 0;
			currentRotateTime++;
			if (currentRotateTime >= RotateTimes)
			{
				CancelInvoke("ExcuteStart");
				currentRotateTime = 0;
				// Zero or several rewards end the spin here and open the popup at once.
				if (rewardList.Count == 1)
				{	
					//从该位置减速
					ExcuteSlow(rewardList[0]);
				}
				else
				{
					if (blockObj != null)
					{
						blockObj.SetActive(false);
					}
					
					GameCenter.goblinTreasureMng.C2S_AskLotteryInfo();
					GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
					stage.RandomBoxReward(rewardItemColl);
					return;
				}	
			}
		}
	}
	
	private IEnumerator FlashSetActive(MagicDiamondDiscItem _reWardItem)
	{
		yield return new WaitForSeconds(flashTime);
		if (_reWardItem != null)
		{
			_reWardItem.SetItemWasChoose(false);
		}
	}
	
	//减速逻辑
	void ExcuteSlow(int _itemPOS)
	{
		//获取停止位置
		decayRange = GetDecayRange(_itemPOS);
		//这里这两个一起赋值是为了保证后面的rate和increase的操作重复可以实现
		incrase = excuteSpeed;
		// With excuteSpeed 0.5 and target index 4, decayRate is 0.5*4/4 = 0.5, so the steps come
		// 0.5, 1.0, 1.5, 2.0 and then 2.5 seconds apart. For any target the last gap is five times
		// excuteSpeed. A target at index 0 stops on the first call.
		if (decayRange == -1)
		{
			Debug.LogError("invalid decayRange!");
			return;
		}
		else
		{
			//计算减速度
			decayRate = excuteSpeed *4 / decayRange;
		}

		//开始倒数减速
		Invoke("ExcuteSlowUnit", excuteSpeed);
	}
	
	// 获取停止位置
	int GetDecayRange(int _itemPOS)
	{
		//无奖励配置
		if (rewardItemsArray == null || rewardItemsArray.Length == 0)
		{
			//无效减速
			return -1;
		}
		// The loop has no break, so if several slots share the id the last index is returned; with
		// no match it returns -1.
		bool _codeHighrize = false;
		int _returnPos = 0;
		for (int i = 0; i < rewardItemsArray.Length; i++)
		{
			if (_itemPOS == rewardItemsArray[i].ItemPos)
			{
				_codeHighrize = true;
				_returnPos = i;
			}
		}

		if (_codeHighrize == false)
		{
			return -1;
		}

		return _returnPos;
	}
	
	void ExcuteSlowUnit()
	{
		rewardItemsArray[excutePos].SetItemWasChoose(true);
		previousRewardItem = rewardItemsArray[excutePos];

		// Reaching the target keeps its highlight on and shows its effect instead of scheduling a
		// fade.
		if (excutePos == decayRange)
		{
			CancelInvoke("ExcuteSlowUnit");

			//减速有时候会有停滞，所以减速达到目标后自己手动调用以再次确认位置
			rewardItemsArray[excutePos].SetItemWasChoose(true);
			rewardItemsArray[excutePos].selectedEffect.SetActive(true);
			StartCoroutine(ExcuteFinishe(rewardItemsArray[excutePos]));
			//到达了减速的最终位置
			excutePos = 0;
			return;
		}
		
		StartCoroutine(FlashSetActive(previousRewardItem));
		
		excutePos++;
		
		incrase += decayRate;
		flashTime = incrase - 0.01f;
		Invoke("ExcuteSlowUnit", incrase);
	}
	
	IEnumerator ExcuteFinishe(MagicDiamondDiscItem _rewardItem)
	{
		// Holds the result for two seconds before clearing it and opening the reward popup.
		yield return new WaitForSeconds(2);

		if (rewardItemsArray != null)
		{
			_rewardItem.SetItemWasChoose(false);
		}
		_rewardItem.selectedEffect.SetActive(false);
		if (blockObj != null)
		{
			blockObj.SetActive(false);
		}
		GameCenter.goblinTreasureMng.C2S_AskLotteryInfo();
		GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
		stage.RandomBoxReward(rewardItemColl);
	}


	/// <summary>
	/// Orders wheel rewards by id ascending, so rewardItemsArray index i shows the i-th smallest
	/// id. Null entries log an error and compare equal.
	/// </summary>
	public class RewardComparer : IComparer<st.net.NetBase.carousel_item_list>
	{
		static RewardComparer instance;
		
		RewardComparer()
		{}
		
		public static RewardComparer Instance
		{
			get { 
				if (instance == null)
				{
					instance = new RewardComparer();
				}
				return instance; 
			}
		}
		
		public int Compare(st.net.NetBase.carousel_item_list _x, st.net.NetBase.carousel_item_list _y)
		{
			if (_x == null || _y == null)
			{
				Debug.LogError("排序失败");
				return 0;
			}
			
			
			if (_x != null && _y != null)
			{
				int result = _x.id.CompareTo(_y.id);
				if (result != 0)
					return result;
				return result;
			}
			else
			{
				return 0;
			}
		}
	}
}
