/*
 * Drives the turntable activity sub window: it shows the description, time range, points and
 * refresh cost, the three draw buttons with their costs, and the reward slots. On open it asks the
 * manager for data and paints whatever info is already held; each turntable event repaints it. A
 * reward event plays a spin that steps one slot per excuteSpeed seconds for RotateTimes full laps.
 * It then slows down until it reaches the slot whose ItemPos equals the manager's posItem. Finally
 * it shows the reward collection and requests fresh data, with blockObj shown for the whole spin.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using st.net.NetBase;
using Random = UnityEngine.Random;

public class SlyderAdventuresSubWnd : SubWnd {

	public UILabel activeDes;
	public UILabel activeTime;
	public UILabel curGradeLab;
	public UIButton refreshBtn;
	public UISprite refreshIcon;
	public UILabel refreshCostNumLab;
	public CanDisButton gradeRewardBtn;
	public SlyderAdventuresInteGralPanel gralPanel;
	public UIButton leftBtn;
	public UISprite leftCostIcon;
	public UILabel leftCostNumLab;
	public UILabel leftIntegralLab;
	public UIButton midBtn;
	public UISprite midCostIcon;
	public UILabel midCostNumLab;
	public UILabel midIntegralLab;
	public UIButton rightBtn;
	public UISprite rightHalfIcon;
	public UISprite rightCostIcon;
	public UILabel rightCostNumLab;
	public UILabel rightIntegralLab;
	public GameObject blockObj;

	public List<MagicDiamondDiscItem> rewardItemsArray = new List<MagicDiamondDiscItem>(); 
	/// <summary>
	/// Full laps done in the current fast phase; reset to 0 once RotateTimes is reached.
	/// </summary>
	public int currentRotateTime;

	/// <summary>
	/// Seconds between steps during the fast laps; it is also the starting interval and the base
	/// for the slow-down.
	/// </summary>
	public float excuteSpeed = 0.5f;
	/// <summary>
	/// How long one slot stays highlighted; it is set to the current step interval minus 0.01 so
	/// that each highlight ends just before the next step.
	/// </summary>
	public float flashTime = 0.1f;
	/// <summary>
	/// Seconds added to the step interval on each slow step.
	/// </summary>
	protected float decayRate;
	protected float incrase;
	public int RotateTimes = 2;
	/// <summary>
	/// Index in rewardItemsArray of the slot where the slow phase stops, or -1 when no slot
	/// matches.
	/// </summary>
	protected int decayRange;
    /// <summary>
    /// Current slot index, shared by the fast and slow phases; a new spin starts from wherever this
    /// was left.
    /// </summary>
    private int excutePos = 0;
	private MagicDiamondDiscItem previousRewardItem;

	protected PlayGameStage stage;
	protected SlyderAdventuresInfo curinfo;
	void Awake()
	{
		if (gradeRewardBtn != null)
		{
			UIEventListener.Get(gradeRewardBtn.gameObject).onClick = OpenInteGralPanel;
		}

		if (refreshBtn != null)
		{
			UIEventListener.Get(refreshBtn.gameObject).onClick += OnClickRefresh;
		}

		if (leftBtn != null)
		{
			UIEventListener.Get(leftBtn.gameObject).onClick += OnClickLeft;
		}
		
		if (midBtn != null)
		{
			UIEventListener.Get(midBtn.gameObject).onClick += OnClickMid;
		}

		if (rightBtn != null)
		{
			UIEventListener.Get(rightBtn.gameObject).onClick += OnClickRight;
		}
	}
	protected override void OnOpen()
	{
		base.OnOpen();
		stage = GameCenter.curGameStage as PlayGameStage;
		GameCenter.goblinTreasureMng.C2S_RequestSlyderAdventuresData();
		// Paints the info the manager already holds without waiting for the request above; Refresh
		// returns early while there is none.
		Refresh();
		UpDataRedPoint();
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
			GameCenter.goblinTreasureMng.OnSlyderAdventuresEvent += Refresh;
			GameCenter.goblinTreasureMng.OnSlyderAdventuresRewardEvent += PlayExcuteAnimation;
			GameCenter.mainPlayerMng.UpdateRedPointFun += UpDataRedPoint;
		}
		else
		{
			GameCenter.goblinTreasureMng.OnSlyderAdventuresEvent -= Refresh;
			GameCenter.goblinTreasureMng.OnSlyderAdventuresRewardEvent -= PlayExcuteAnimation;
			GameCenter.mainPlayerMng.UpdateRedPointFun -= UpDataRedPoint;
		}
	}

	private void UpDataRedPoint()
	{
		if (gradeRewardBtn != null)
		{
			gradeRewardBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SlyderAdventuresRewardRed));
		}
	}
	private void OpenInteGralPanel(GameObject go)
	{
		if (gralPanel != null)
		{
			gralPanel.gameObject.SetActive(true);
		}
	}

	private void OnClickRefresh(GameObject go)
	{
		GameCenter.goblinTreasureMng.C2S_RequestSlyderAdventuresDataRefresh();
	}

	private void OnClickLeft(GameObject go)
	{
		// The left, middle and right draw buttons send indexes 0, 1 and 2.
		GameCenter.goblinTreasureMng.C2S_GetSlyderAdventures(0);
	}
	private void OnClickMid(GameObject go)
	{
		GameCenter.goblinTreasureMng.C2S_GetSlyderAdventures(1);
	}
	private void OnClickRight(GameObject go)
	{
		GameCenter.goblinTreasureMng.C2S_GetSlyderAdventures(2);
	}

	private void Refresh()
	{
		curinfo = GameCenter.goblinTreasureMng.GetCurSlyderAdventuresInfo;
		// Also returns when the turntable list does not hold exactly one entry, since
		// SlyderAdventuresData is then null.
		if (curinfo == null || curinfo.SlyderAdventuresData == null)
		{
			return;
		}

		if (activeDes != null)
		{
			activeDes.text = curinfo.DesLab;
		}

		if (activeTime != null)
		{
			activeTime.text = curinfo.StartTime + "~" + curinfo.EndTime;
		}

		if (curGradeLab != null)
		{
			curGradeLab.text = curinfo.SlyderAdventuresData.point.ToString();
		}

		if (refreshCostNumLab != null && refreshIcon != null)
		{
			// The NGUI colour tags paint the owned count green when it covers the cost and red
			// otherwise; for example 30 diamonds against a cost of 50 shows a red "30/50".
			bool haveEnough = curinfo.SlyderAdventuresData.refresh_cost <= GameCenter.curMainPlayer.actorInfo.DiamondCount;
			string col = haveEnough ? "[05FF4FFF]" : "[FF0505FF]";
			refreshCostNumLab.text = col + GameCenter.curMainPlayer.actorInfo.DiamondCount + "[-]/" + curinfo.SlyderAdventuresData.refresh_cost;
		}

		if (leftIntegralLab != null && leftCostNumLab != null && leftCostIcon != null)
		{
			// A preview EquipmentInfo built from the first item_cost entry supplies the icon, the
			// required count and the item id used to look up the owned count.
			EquipmentInfo leftInfo = new EquipmentInfo((int)curinfo.SlyderAdventuresData.item_cost[0].item_id, (int)curinfo.SlyderAdventuresData.item_cost[0].item_num, EquipmentBelongTo.PREVIEW, (int) curinfo.SlyderAdventuresData.item_cost[0].item_lev);
			bool haveEnough = (ulong)leftInfo.StackCurCount <= GameCenter.inventoryMng.GetNumberByID(leftInfo.EID);
			string col = haveEnough ? "[05FF4FFF]" : "[FF0505FF]";
			leftCostNumLab.text = col + GameCenter.inventoryMng.GetNumberByID(leftInfo.EID) + "[-]/" + leftInfo.StackCurCount;
			leftCostIcon.spriteName = leftInfo.ImageMap;

			leftIntegralLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(284).textReplace.Replace("#0#", leftInfo.StackCurCount.ToString());
		}

		if (midIntegralLab != null && midCostNumLab != null && midCostIcon != null)
		{
			EquipmentInfo midInfo = new EquipmentInfo((int)curinfo.SlyderAdventuresData.diamond_cost[0].item_id, (int)curinfo.SlyderAdventuresData.diamond_cost[0].item_num, EquipmentBelongTo.PREVIEW, (int) curinfo.SlyderAdventuresData.diamond_cost[0].item_lev);
			bool haveEnough = (ulong)midInfo.StackCurCount <= GameCenter.inventoryMng.GetNumberByID(midInfo.EID);
			string col = haveEnough ? "[05FF4FFF]" : "[FF0505FF]";
			midCostNumLab.text = col + GameCenter.inventoryMng.GetNumberByID(midInfo.EID) + "[-]/" + midInfo.StackCurCount;
			midCostIcon.spriteName = midInfo.ImageMap;

			// The points label is the diamond count divided by point_exchange; for example a cost
			// of 100 with point_exchange 10 shows 10.
			midIntegralLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(284).textReplace.Replace("#0#", (midInfo.StackCurCount / curinfo.SlyderAdventuresData.point_exchange).ToString());
		}

		if (rightIntegralLab != null && rightCostNumLab != null && rightCostIcon != null && rightHalfIcon != null)
		{
			EquipmentInfo rightInfo = new EquipmentInfo((int)curinfo.SlyderAdventuresData.all_cost[0].item_id, (int)curinfo.SlyderAdventuresData.all_cost[0].item_num, EquipmentBelongTo.PREVIEW, (int) curinfo.SlyderAdventuresData.all_cost[0].item_lev);
			bool haveEnough = (ulong)rightInfo.StackCurCount <= GameCenter.inventoryMng.GetNumberByID(rightInfo.EID);
			string col = haveEnough ? "[05FF4FFF]" : "[FF0505FF]";
			rightCostNumLab.text = col + GameCenter.inventoryMng.GetNumberByID(rightInfo.EID) + "[-]/" + rightInfo.StackCurCount;
			rightCostIcon.spriteName = rightInfo.ImageMap;

			// Points for the right button come from all_cost_pre rather than the all_cost count,
			// and the discount sprite name is taken directly from the data.
			rightIntegralLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(284).textReplace.Replace("#0#", (curinfo.SlyderAdventuresData.all_cost_pre / curinfo.SlyderAdventuresData.point_exchange).ToString());
			rightHalfIcon.spriteName = curinfo.SlyderAdventuresData.discount;
		}

		FillItemInfo();
	}

	private void FillItemInfo()
	{
		// Slots and rewards are paired by index, so the slot list must be exactly as long as the
		// reward list; otherwise no slot is filled and an error is logged.
		if (rewardItemsArray.Count == curinfo.SlyderAdventuresData.reward.Count)
		{
			for (int i = 0; i < rewardItemsArray.Count; i++)
			{
				if (rewardItemsArray[i] != null)
				{
					rewardItemsArray[i].gameObject.SetActive(true);
					rewardItemsArray[i].SetData(curinfo.SlyderAdventuresData.reward[i]);
				}
			}
		}
		else
		{
			Debug.LogError("报错了！！！长度不对等了！！！");
		}
	}

	public void PlayExcuteAnimation()
	{
		if (blockObj != null)
		{
			blockObj.SetActive(true);
		}
		// Cancelling first keeps a second reward event from stacking a second repeating timer; the
		// first step runs at once.
		CancelInvoke("ExcuteStart");
		InvokeRepeating("ExcuteStart", 0, excuteSpeed);
	}
	/// <summary>
	/// 开始流动
	/// </summary>
	private void ExcuteStart()
	{
		// flashTime is recomputed each step so that a changed excuteSpeed also shortens or
		// lengthens the highlight.
		flashTime = excuteSpeed - 0.01f;
		rewardItemsArray[excutePos].SetItemWasChoose(true);
		previousRewardItem = rewardItemsArray[excutePos];
		StartCoroutine(FlashSetActive(previousRewardItem));
		excutePos++;

		// A lap ends after every slot has been stepped once; for example 12 slots with RotateTimes
		// 2 give 24 fast steps before the slow phase.
		if (excutePos >= rewardItemsArray.Count)
		{
			excutePos = 0;
			currentRotateTime++;
			if (currentRotateTime >= RotateTimes)
			{
				CancelInvoke("ExcuteStart");
				currentRotateTime = 0;
				// A posItem of 0 skips the slow phase, and the rewards are shown and data
				// requested at once.
				if (GameCenter.goblinTreasureMng.posItem != 0)
				{
					ExcuteSlow(GameCenter.goblinTreasureMng.posItem);
				}
				else
				{
					if (blockObj != null)
					{
						blockObj.SetActive(false);
					}
					GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
					stage.RandomBoxReward(GameCenter.goblinTreasureMng.rewardColl);
					//刷新页面
					GameCenter.goblinTreasureMng.C2S_RequestSlyderAdventuresData();
				}
			}
		}
	}

	/// <summary>
	/// Clears the highlight of the given slot after flashTime seconds, taken as it stands when the
	/// coroutine starts.
	/// </summary>
	IEnumerator FlashSetActive(MagicDiamondDiscItem _reWardItem)
	{
		yield return new WaitForSeconds(flashTime);

		if (_reWardItem != null)
		{
			_reWardItem.SetItemWasChoose(false);
		}
	}

	private void ExcuteSlow(int _itemPOS)
	{
		// On -1 it logs and returns without starting the slow phase.
		decayRange = GetDecayRange(_itemPOS);
		incrase = excuteSpeed;
		if (decayRange == -1)
		{
			Debug.LogError("invalid decayRange!");
			return;
		}

		// The interval grows by 4 × excuteSpeed in total over decayRange steps; for example
		// excuteSpeed 0.5 with a target index of 5 gives decayRate 0.4, so the intervals are 0.5,
		// 0.9, 1.3, 1.7, 2.1 and 2.5 seconds before the stop.
		decayRate = (excuteSpeed*4) / decayRange;

		Invoke("ExcuteSlowUnit", excuteSpeed);
	}

	/// <summary>
	/// Returns the index of the last slot whose ItemPos equals the given position, or -1 for an
	/// empty slot list or no match.
	/// </summary>
	private int GetDecayRange(int _itemPOS)
	{
		if (rewardItemsArray == null || rewardItemsArray.Count == 0)
		{
			return -1;
		}
		bool isFinded = false;
		int counter = 0;
		for (int i = 0; i < rewardItemsArray.Count; i++)
		{
			if (_itemPOS == rewardItemsArray[i].ItemPos)
			{
				isFinded = true;
				counter = i;
			}
		}

		if (!isFinded)
		{
			return -1;
		}
		return counter;
	}

	private void ExcuteSlowUnit()
	{
		rewardItemsArray[excutePos].SetItemWasChoose(true);
		previousRewardItem = rewardItemsArray[excutePos];
		// The slow phase starts from excutePos 0, left there by the end of the last fast lap, and
		// steps up to the target index.
		if (excutePos == decayRange)
		{

			CancelInvoke("ExcuteSlowUnit");
			rewardItemsArray[excutePos].SetItemWasChoose(true);
			StartCoroutine(ExcuteFinishe(rewardItemsArray[excutePos]));
			// The target slot stays highlighted, with no flash coroutine, and the position is
			// reset to 0 for the next spin.
			excutePos = 0;
		}
		else
		{
			StartCoroutine(FlashSetActive(previousRewardItem));
			excutePos++;
			incrase += decayRate;
			flashTime = incrase - 0.01f;
			// Each step schedules the next one with the grown interval, instead of using a
			// repeating timer.
			Invoke("ExcuteSlowUnit", incrase);
		}
	}

	/// <summary>
	/// After a 2-second pause on the target slot, it clears the highlight and the selected effect,
	/// hides blockObj, shows the rewards and requests fresh data.
	/// </summary>
	IEnumerator ExcuteFinishe(MagicDiamondDiscItem _rewardItem)
	{
		yield return new WaitForSeconds(2f);
		if (rewardItemsArray != null)
		{
			_rewardItem.SetItemWasChoose(false);
		}
		_rewardItem.selectedEffect.SetActive(false);
		if (blockObj != null)
		{
			blockObj.SetActive(false);
		}
		GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
		stage.RandomBoxReward(GameCenter.goblinTreasureMng.rewardColl);
		//刷新页面
		GameCenter.goblinTreasureMng.C2S_RequestSlyderAdventuresData();
	}
}
