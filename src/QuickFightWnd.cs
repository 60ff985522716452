/*
 * Shows the cost and expected rewards of a quick fight and lets the player buy one with diamonds.
 * Opening the window sends a request with argument 1 to GameCenter.quickFightMng. From then on,
 * RefreshUpdate runs each time that manager raises OnUpdateEvent. RefreshUpdate looks up the price
 * of the next attempt and stores it back in the manager, then fills the labels. The click handler
 * reads that stored price, so the displayed cost and the checked cost stay the same.
 */
using UnityEngine;

public class QuickFightWnd : GUIBase
{
	public UIButton closeBtn;

	public UILabel masonryNum;
	public UILabel defaultTime;
	public UILabel extraTime;
	public UILabel expCount;
	public UILabel goldCount;
	public UILabel matrielCount;
	public UILabel equipCount;
	public UILabel remaindNum;
	public UIButton quickFightBtn;
	
	private EquipmentMakePrice quickPrice;

	/// <summary>
	/// Null checks let a prefab leave out either button without failing here.
	/// </summary>
	private void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;

		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
		}
		
		if (quickFightBtn != null)
		{
			UIEventListener.Get(quickFightBtn.gameObject).onClick = quickFightWnd;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// The labels stay unfilled until the manager raises OnUpdateEvent, which triggers
		// RefreshUpdate.
		GameCenter.quickFightMng.C2S_ReqSystemList(1);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);

		// Binding and unbinding are symmetric, so a closed window stops receiving RefreshUpdate
		// calls.
		if (_bind)
		{
			GameCenter.quickFightMng.OnUpdateEvent += RefreshUpdate;
		}
		else
		{
			GameCenter.quickFightMng.OnUpdateEvent -= RefreshUpdate;
		}
	}
	//-----------------------------------------------------------------------------------------
	private void CloseWnd(GameObject _go)
	{
		GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
	}
	
	/// <summary>
	/// Proceeds only when maxTimes minus remaindNum is positive and the player has enough diamonds.
	/// It then sends a request with argument 2, marks the offline flag and switches to the offline
	/// award window, passing the current open type.
	/// </summary>
	private void quickFightWnd(GameObject _go)
	{
		if (GameCenter.quickFightMng.maxTimes - GameCenter.quickFightMng.remaindNum > 0)
		{
			// The masonryNum compared here was written by the last RefreshUpdate; before any
			// refresh it holds whatever the manager started with.
			if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (ulong)GameCenter.quickFightMng.masonryNum)
			{
				GameCenter.quickFightMng.C2S_ReqSystemList(2);
				GameCenter.quickFightMng.IsOpenOffline = true;
				GameCenter.uIMng.SwitchToUI(GUIType.OFFLINEAWARD, GameCenter.uIMng.CurOpenType);
			}
			else
			{
				// The message's callback opens the recharge sub-window of CHARGEVIP.
				GameCenter.messageMng.AddClientMsg(137, a=>{
					GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
				});
			}
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(271);
		}
	}
	
	private void RefreshUpdate()
	{
		// The price row is keyed by remaindNum + 1; for example, a remaindNum of 2 reads row 3.
		quickPrice = ConfigMng.Instance.GetEquipmentMakePrice(1, GameCenter.quickFightMng.remaindNum+1);
		
		// The button hides once maxTimes minus remaindNum reaches zero or below, so a spent
		// allowance cannot be clicked.
		if (GameCenter.quickFightMng.maxTimes - GameCenter.quickFightMng.remaindNum>0)
		{
			quickFightBtn.gameObject.SetActive(true);
		}
		else
		{
			quickFightBtn.gameObject.SetActive(false);
		}
		
		if (quickPrice != null)
		{
			// When no price row exists, masonryNum and its label keep their previous values.
			GameCenter.quickFightMng.masonryNum = quickPrice.price;
			
			// The colour tag is chosen by affordability and uses the same comparison as the click
			// handler.
			if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (ulong)GameCenter.quickFightMng.masonryNum)
			{
                masonryNum.text = "[00FF5AFF]" + quickPrice.price.ToString();
			}
            else
            {
                masonryNum.text = "[FF0000FF]" + quickPrice.price.ToString();
            }
		}
			
		if (remaindNum!=null)
		{
			remaindNum.text = (GameCenter.quickFightMng.maxTimes - GameCenter.quickFightMng.remaindNum).ToString();
		}
		
		if (extraTime != null)
		{
			extraTime.text = GameCenter.quickFightMng.extraTime.ToString();
		}
		
		if (defaultTime != null)
		{
			defaultTime.text = GameCenter.quickFightMng.defaultTime.ToString();
		}
		
		if (expCount != null)
		{
            // Values of 10,000,000 or more show in millions, and values of 10,000 or more in
            // thousands, each with one decimal. For example, 25,300 becomes "25.3k" and 12,345,678
            // becomes "12.3m".
            if (GameCenter.quickFightMng.labAwardExpNum >= 10000000)
            {
                expCount.text = (GameCenter.quickFightMng.labAwardExpNum / 1000000f).ToString("f1") + "m";
            }
            else if (GameCenter.quickFightMng.labAwardExpNum >= 10000)
            {
                expCount.text = (GameCenter.quickFightMng.labAwardExpNum / 1000f).ToString("f1") + "k";
            }
            else
            {
                expCount.text = GameCenter.quickFightMng.labAwardExpNum.ToString();
            }
		}
		
		if (goldCount != null)
		{
            if (GameCenter.quickFightMng.labAwardCoinNum >= 10000000)
            {
                goldCount.text = (GameCenter.quickFightMng.labAwardCoinNum / 1000000f).ToString("f1") + "m";
            }
            else if (GameCenter.quickFightMng.labAwardCoinNum >= 10000)
            {
                goldCount.text = (GameCenter.quickFightMng.labAwardCoinNum / 1000f).ToString("f1") + "k";
            }
            else
            {
                goldCount.text = GameCenter.quickFightMng.labAwardCoinNum.ToString();
            }
		}
		
		if (matrielCount != null)
		{
            if (GameCenter.quickFightMng.labMatrielNum >= 10000000)
            {
                matrielCount.text = (GameCenter.quickFightMng.labMatrielNum / 1000000f).ToString("f1") + "m";
            }
            else if (GameCenter.quickFightMng.labMatrielNum >= 10000)
            {
                matrielCount.text = (GameCenter.quickFightMng.labMatrielNum / 1000f).ToString("f1") + "k";
            }
            else
            {
                matrielCount.text = GameCenter.quickFightMng.labMatrielNum.ToString();
            }
		}
		
		if (equipCount != null)
		{
			// The item count is shown raw, without the k/m shortening.
			equipCount.text = GameCenter.quickFightMng.labAwardItemNum.ToString();
		}
	}
}
