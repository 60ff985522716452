using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 跨服竞技场页签（竞技场界面AllArenaWnd的STRIDEARENA页）：段位、荣誉、挑战次数、匹配；奖励按钮见StrideArenaSubWnd_Reward.cs
/// </summary>
public partial class StrideArenaSubWnd : SubWnd
{	
	public UITimer dayNumLab;
	public UIButton helpBtn;
	public GameObject helpPanel;
	public UILabel winNumLab;
	public UILabel danNumLab;
	public UISprite danIcon;
	public UISprite headIcon;
	public UILabel playerNameLab;
	public UIProgressBar progressVal;
	public UILabel progressValLab;
	public UILabel serverLab;
	public UIButton daiyRewardBtn;
	
	public GameObject daiyPanel;
	
	public UIButton seasonBtn;
	public GameObject seasonPanel;
	
	public UIButton eliteCupBtn;
	public GameObject eliteCupPanel;
	
	public UILabel changeNumLab;
	public UILabel maxTimesLab;
	public UIButton addChangeNumBtn;
	
	public UIButton grandBtn;			//荣誉殿堂
	public UIButton rewardBtn;			//上赛季排行（奖励）
	public GameObject grandPanel;
	
	public UIButton matchingBtn;
	public UIButton canclematchingBtn;	//开始匹配，取消匹配
	public UILabel timeCountLab;
	
	public GameObject strideArenaDailyTaskRedPoint;
	public GameObject strideArenaWorShipRedPoint;
	public GameObject strideArenaGrandRedPoint;
	
	
	protected StrideArenaData curinfo;
	protected int time;
	
	private void Awake()
	{
		if (helpBtn != null)
		{
			UIEventListener.Get(helpBtn.gameObject).onClick = OpenHelpWnd;
		}
		if (daiyRewardBtn != null)
		{
			UIEventListener.Get(daiyRewardBtn.gameObject).onClick = OpenDailyWnd;
		}
		if (seasonBtn != null)
		{
			UIEventListener.Get(seasonBtn.gameObject).onClick = OpenSeasonWnd;
		}
		if (eliteCupBtn != null)
		{
			UIEventListener.Get(eliteCupBtn.gameObject).onClick = OpenEliteCupWnd;
		}
		if (addChangeNumBtn != null)
		{
			UIEventListener.Get(addChangeNumBtn.gameObject).onClick = AddChangeNumOnClick;
		}
		if (grandBtn != null)
		{
			UIEventListener.Get(grandBtn.gameObject).onClick = OpenGrandWnd;
		}
		if (rewardBtn != null)
		{
			UIEventListener.Get(rewardBtn.gameObject).onClick = OnClickRewardBtn;
		}
		if (matchingBtn != null)
		{
			UIEventListener.Get(matchingBtn.gameObject).onClick = MatchingOnClick;
		}
		if (canclematchingBtn != null)
		{
			UIEventListener.Get(canclematchingBtn.gameObject).onClick = CancleMatchingOnClick;
		}
		
	}
	
	
	protected override void OnOpen ()
	{ 
		base.OnOpen ();	
		RefreshMatching();
		UpDateRedPoint();
		GameCenter.mainPlayerMng.C2S_AskNowTime();
		GameCenter.strideArenaMng.C2S_AskSinglePlayerStrideArenaInfo();
	}
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}
	
	protected override void HandEvent(bool _bind)
    {
 		if(_bind)
		{
			GameCenter.strideArenaMng.OnSingleStrideArenaInfoEvent += RefreshInfo;	
			GameCenter.strideArenaMng.OnStrideArenaMatchStartEvent += RefreshMatching;
			GameCenter.mainPlayerMng.UpdateRedPointFun += UpDateRedPoint;
		}
		else
		{
			GameCenter.strideArenaMng.OnSingleStrideArenaInfoEvent -= RefreshInfo;
			GameCenter.strideArenaMng.OnStrideArenaMatchStartEvent -= RefreshMatching;
			GameCenter.mainPlayerMng.UpdateRedPointFun -= UpDateRedPoint;			
		}
    }
	
	private void UpDateRedPoint()
	{
		if(strideArenaDailyTaskRedPoint != null)
		{
			strideArenaDailyTaskRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArenaDaily));
		}
		if(strideArenaWorShipRedPoint != null)
		{
			strideArenaWorShipRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArenaWorShip) && GameCenter.strideArenaMng.GetLastRankList.Count > 0);
		}
		if(strideArenaGrandRedPoint != null)
		{
			strideArenaGrandRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArenaHistory));
		}
	}
	
	private void RefreshMatching()
	{
		// Negative while a match is pending: the start time lies ahead of the current time. Zero
		// or positive means no pending match, so the start button shows and the cancel button
		// hides.
		int temptime = GameCenter.mainPlayerMng.CurTime-GameCenter.strideArenaMng.GetStrideArenaMatchStartTime;
		if (canclematchingBtn != null)
		{
			canclematchingBtn.gameObject.SetActive(temptime<0);//匹配倒计时>0显示取消匹配
		}
		if (matchingBtn != null)
		{
			matchingBtn.gameObject.SetActive(temptime >= 0);
		}
		// Cancel any running countdown before deciding again, so repeated refresh events never
		// stack two one-second repeaters.
		CancelInvoke( "TimeCountAdd" );
		// The start time must also be positive; a zero start time gives a positive difference and
		// so never starts the count.
		if(temptime < 0 && GameCenter.strideArenaMng.GetStrideArenaMatchStartTime>0 )
		{
			time = 0;
			// Seconds already elapsed of a 300-second window. Example: start time 120 seconds
			// ahead gives 300 - 120 = 180.
			time = 300 - Mathf.Abs(temptime);
			InvokeRepeating( "TimeCountAdd" , 0f , 1f ); 
		}
	}
	
	private void TimeCountAdd()
	{	
		// Advanced once per second by InvokeRepeating and shown as minutes plus seconds, e.g. 185
		// shows 3 and 5 with the two configured unit texts.
		time ++;
		int min = time/60;
		string timeStr = string.Empty;
		if(min > 0)
		{
			timeStr += min + ConfigMng.Instance.GetTextReplaceConfigRef(118).textReplace;
		}
		int secend = time % 60;
		timeStr += secend + ConfigMng.Instance.GetTextReplaceConfigRef(119).textReplace;
		timeCountLab.text = timeStr;
		if(time > 1)
		{
			GameCenter.messageMng.AddClientMsg(747);		
		}
		// At 300 the window is spent; RefreshMatching recomputes the difference and stops the
		// repeater.
		if(time >= 300)
		{
			RefreshMatching();
			GameCenter.messageMng.AddClientMsg(706);
		}
	}
	
	private void RefreshInfo()
	{
		curinfo = GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo;
		if(curinfo == null)
		{
			return;
		}
		if (dayNumLab != null)
		{
			// A negative season end time shows the configured fixed text in place of a running
			// countdown.
			if(curinfo.season_endtime >= 0)
			{
				dayNumLab.StartIntervalTimer(curinfo.season_endtime);
			}else
			{
				dayNumLab.GetComponent<UILabel>().text = ConfigMng.Instance.GetTextReplaceConfigRef(234).textReplace;
			}
		}
		if (winNumLab != null)
		{
			winNumLab.text = curinfo.season_win_time.ToString();	
		}
		StrideArenadanlevelRef level = ConfigMng.Instance.GetStrideArenadanlevelRef(curinfo.rank);
		if (danNumLab != null && level!=null)
		{
			danNumLab.text = level.name;	
		}
		if(danIcon != null&& level!=null)
		{
			danIcon.spriteName = level.item;
		}
		if(headIcon != null)
		{
			headIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
		}
		if (playerNameLab != null)
		{
			playerNameLab.text = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
		}
		// The progress target is the level value of the next rank's config row; with no next row
		// the player is at the top rank.
		StrideArenadanlevelRef nextLv = ConfigMng.Instance.GetStrideArenadanlevelRef(curinfo.rank + 1);
		
		if (progressVal != null)
		{
			if(nextLv != null)
			{
				progressVal.value = (float)curinfo.honor/(float)nextLv.level;
			}else
			{
				// Top rank fills the bar by dividing honour by itself; this is 1 for any nonzero
				// honour.
				progressVal.value = (float)curinfo.honor/(float)curinfo.honor;
			}
		}
		if (progressValLab != null)
		{
			if(nextLv != null)
			{
				progressValLab.text = curinfo.honor + "/" + nextLv.level;
			}else
			{
				progressValLab.text = curinfo.honor + "/Max";
			}
		}
		if (serverLab != null)
		{
			serverLab.text = GameCenter.loginMng.LoginServerName;	
		}
		if(changeNumLab != null)
		{
			changeNumLab.text = curinfo.challenge_num.ToString();
		}
		if(maxTimesLab != null)
		{
			maxTimesLab.text = "/" + ConfigMng.Instance.GetParaRef(1162).val;
		}
	}
	
	private void OpenHelpWnd(GameObject go)
	{
		if(helpPanel != null)
		{
			helpPanel.SetActive(true);
		}
	}
	
	private void OpenDailyWnd(GameObject go)
	{
		if(daiyPanel != null)
		{
			daiyPanel.SetActive(true);
		}
	}
	
	private void OpenSeasonWnd(GameObject go)
	{
		if(seasonPanel != null)
		{
			seasonPanel.SetActive(true);
		}
	}
	
	private void OpenEliteCupWnd(GameObject go)
	{
		if(eliteCupPanel != null)
		{
			eliteCupPanel.SetActive(true);
		}
	}
	
	private void AddChangeNumOnClick(GameObject go)
	{
		// curinfo is set only by RefreshInfo, so this handler relies on the info reply having
		// arrived first.
		int total = curinfo.buy_times;
		// The price row is looked up by table 7 and the next purchase number, so price depends on
		// purchases already made.
		EquipmentMakePrice EMP = ConfigMng.Instance.GetEquipmentMakePrice(7,curinfo.buy_times+1);
		
		GameCenter.messageMng.AddClientMsg(569,new string[]{total.ToString(),EMP.price.ToString()},(object[] obj) =>
		{
			// The diamond check runs only after the player confirms; too few diamonds offers a
			// jump to the recharge screen in place of the request.
			if(GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < (ulong)EMP.price)	
			{
				GameCenter.messageMng.AddClientMsg(137,(object[] objs1)=>
				{
					GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
				},
				(object[] objs2)=>
				{
				});				
				return;
			}else
			{
				GameCenter.strideArenaMng.C2S_AskSinglePlayerStrideArenaNum();
			}
		},(object[] obj) =>
		{
			return;
		});
	}
	
	private void OpenGrandWnd(GameObject go)
	{
		if(grandPanel != null)
		{
			grandPanel.SetActive(true);
			// The history red point is cleared only when the panel exists and actually opens.
			GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StrideArenaHistory);
		}
	}
	
	private void MatchingOnClick(GameObject go)
	{
		time = 0;
		// Matching needs season state 0 and at least one challenge left; state 1 gives one
		// message, every other case another.
		if (curinfo.season_state == 0 && curinfo.challenge_num > 0)
		{
			// Asking for the server time again keeps CurTime current for the countdown that
			// follows the match-start event.
			GameCenter.mainPlayerMng.C2S_AskNowTime();
			GameCenter.strideArenaMng.C2S_AskStrideArenaMacth();
		}
		else if (curinfo.season_state == 1)
		{
			GameCenter.messageMng.AddClientMsg(674);
		}
		else 
		{
			GameCenter.messageMng.AddClientMsg(719);
		}
	}
	
	private void CancleMatchingOnClick(GameObject go)
	{
		time = 0;
		GameCenter.strideArenaMng.C2S_AskStrideArenaCancleMacth();
	}
}
