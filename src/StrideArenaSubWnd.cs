/*
 * Tab that forwards its open and close to the StrideArenaWnd page and binds the reward button in
 * Awake.
 */
using UnityEngine;

/// <summary>
/// 跨服竞技场页签（竞技场界面AllArenaWnd的STRIDEARENA页）：页面本身是StrideArenaWnd（page），随页签打开关闭；奖励按钮见StrideArenaSubWnd_Reward.cs
/// </summary>
public partial class StrideArenaSubWnd : SubWnd
{
	public StrideArenaWnd page;
	public UIButton rewardBtn;			//上赛季排行（奖励）

	private void Awake()
	{
		if (rewardBtn != null)
		{
			UIEventListener.Get(rewardBtn.gameObject).onClick = OnClickRewardBtn;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// page has no null check, so it must be assigned.
		page.OpenUI();
	}

	protected override void OnClose()
	{
		base.OnClose();
		page.CloseUI();
	}
}
