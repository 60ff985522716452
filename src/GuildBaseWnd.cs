/*
 * Drives the guild home window. When it opens, it selects the first tab and asks the guild manager
 * for public info, members, blessing and details. It then redraws each panel when the manager
 * raises the matching event, which HandEvent binds and unbinds. Awake wires the buttons once. Most
 * click handlers only send a request through GameCenter.guildMng and let the reply arrive as an
 * event. Member, applicant, reward and record rows are pooled: each is created on first need, then
 * hidden and reused on later refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuildBaseWnd
	:SubWnd
{

	/// <summary>
	/// Sorts members with online members first, then by ascending memberPosition value.
	/// </summary>
	public class GuildMemberCompare : IComparer<GuildMemberData>
    {
        private static GuildMemberCompare instance;
        /// <summary>
        /// Created on first access and then shared by every sort in RefreshMember.
        /// </summary>
        public static GuildMemberCompare Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GuildMemberCompare();
                }

                return instance;
            }
        }

        /// <summary>
        /// The online test compares y to x, so the order is reversed. With x online and y offline,
        /// false.CompareTo(true) gives -1 and x comes first. Members equal on both keys return 0.
        /// If either side is null, an error is logged and 0 is returned, so the pair is treated as
        /// equal.
        /// </summary>
        public int Compare(GuildMemberData _x, GuildMemberData _y)
        {
            if (_x != null && _y != null)
            {
                //是否在线
                int value = _y.isOnline.CompareTo(_x.isOnline);

                if (value != 0)
                {
                    return value;
                }

                //职位
                value = _x.memberPosition.CompareTo(_y.memberPosition);

                if (value != 0)
                {
                    return value;
                }

                return 0;
            }
            else
            {
                Debug.LogError("比较数据为空，比较失败");
                return 0;
            }
        }
	 }
	// 帮会基本信息
	public UILabel guildName;
	public UILabel memberNum;
	public UILabel guildFight;
	// 招募
	public UIButton recruitBtn;
	public UISpriteEx recruitEx;
	// 公告栏
	public UILabel noticeLab;
	// 修改公告
	public UIButton opennoticeObj;
	public GameObject noticeObj;
	public UIButton closeNoticeBtn;
	public UIButton confirmReviseBtn;
	public UIInput guildNotice;
	// 等级显示
	public UILabel guildLev;
	// 经验显示
	public UIProgressBar expVal;
	public UILabel expValLab;
	public UILabel expNumLab;
	public UIGrid rewardPoint;
	public GameObject maxNumberObj;
	public GameObject freeObj;
	public 	UILabel consumObj;
	public UILabel blessBtnLab;
	public UIButton blessBtn;
	public GameObject blessBtnRed;
	// 界面切换按钮
	public UIToggle[] togcoll = new UIToggle[2];
	/// <summary>
	/// Parallel to togcoll: togPane[i] is shown while togcoll[i] is checked. Awake and
	/// OpenWndByType index both arrays with togcoll.Length.
	/// </summary>
	public GameObject[] togPane = new GameObject[2];
	// 帮派操作记录列表
	public UIScrollView operationRecordsScroll;
	public UITable operationRecordsPoint;
	public SingleRecrodsItem singlePrefab;
	/// <summary>
	/// Pool of reward icons for the blessing panel; RefreshBlessInfo grows it to the largest reward
	/// count seen.
	/// </summary>
	protected List<ItemUI> itemColl = new List<ItemUI>();
	/// <summary>
	/// Pool of operation record rows; RefreshRecordsInfo fills at most 50 of them.
	/// </summary>
	protected List<SingleRecrodsItem> recrodsList = new List<SingleRecrodsItem>();
	// 名册列表
	public  UIScrollView scroll;
	public UIGrid uiFather;
	public GuildMemberItem guildMemberItemsingle;
	/// <summary>
	/// Keyed by row position in the sorted member list, not by member id, so row i always shows the
	/// i-th sorted member.
	/// </summary>
	Dictionary<int ,GuildMemberItem> allItems = new Dictionary<int, GuildMemberItem>();
	// 请求列表按钮
	public UIButton newMemberBtn;
	public GameObject newMemberObj;
	public UIGrid newMemberUIFather;
	public UIButton closeNewMember;
	public GameObject noApplyLab;
	public UIButton agreeAllBtn;
	public UIButton refuseAllBtn;
	/// <summary>
	/// Keyed by position in NewMemberList, the same way allItems is keyed for members.
	/// </summary>
	Dictionary<int ,GuildNewMemberItem> newMemberItems = new Dictionary<int, GuildNewMemberItem>();
	// 离开帮派
	public UIButton outGuildBtn;
	public UIButton breakUpBtn;

	// 请求列表红点标志
	public GameObject newTopMemberTipObj;
	public GameObject newMemberTipObj;

	/// <summary>
	/// Cached guild info. It is set in OnOpen and reread from MyGuildInfo by Refresh, RefreshMember
	/// and NewMemberRefresh; the other handlers use whatever is cached.
	/// </summary>
	private GuildInfo myInfo;

	// 按钮CD
	private bool isRecruitInCD = false;
	/// <summary>
	/// Works with isRecruitInCD to block repeated recruit requests until the timer started with
	/// StartIntervalTimer(10) times out.
	/// </summary>
	public UITimer recruitUiTimer;
	public UILabel recruitLab;

	// 改名称
	public GameObject renameObj;
	public UIButton sureRename;
	public UIInput createName;
	public UIButton closeRename;

	/// <summary>
	/// Rebuilt from GuildMemberDic on every RefreshMember call.
	/// </summary>
	private List<GuildMemberData> wholeList = new List<GuildMemberData>();
	public UIButton backToGuildListWnd;

	/// <summary>
	/// Hooks every button once per component lifetime; the event subscriptions that follow the
	/// window's open state live in HandEvent.
	/// </summary>
	void Awake()
	{
		if (backToGuildListWnd != null)
		{
			UIEventListener.Get(backToGuildListWnd.gameObject).onClick = delegate(GameObject a) {
				// Clears the current UI first, then opens GUILDCREATE with HOME passed as the
				// second argument.
				GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
				GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.HOME);
				return;
			};
		}

		if (sureRename != null)
		{
			UIEventListener.Get(sureRename.gameObject).onClick = SureRename;
		}

		if(newMemberBtn != null)
		{
			UIEventListener.Get(newMemberBtn.gameObject).onClick = OpenNewMemberWnd;
		}

		if(closeNewMember != null)
		{
			UIEventListener.Get(closeNewMember.gameObject).onClick = delegate(GameObject a) {
				newMemberObj.SetActive(false);
				return;
			};

		}

		if(closeRename != null)
		{
			UIEventListener.Get(closeRename.gameObject).onClick = delegate(GameObject a) {
				renameObj.SetActive(false);
				return;
			};
		}
		
		if(outGuildBtn != null)
		{
			UIEventListener.Get(outGuildBtn.gameObject).onClick = OutGuild;
		}

		if(breakUpBtn != null)
		{
			// Both the leave and the disband buttons call OutGuild, which decides what happens
			// from the player's position.
			UIEventListener.Get(breakUpBtn.gameObject).onClick = OutGuild;
		}
		
		if(opennoticeObj != null)
		{
			UIEventListener.Get(opennoticeObj.gameObject).onClick = OpenNotice;
		}
		
		if(closeNoticeBtn != null)
		{
			UIEventListener.Get(closeNoticeBtn.gameObject).onClick = delegate(GameObject a) {
				noticeObj.SetActive(false);
				return;
			};
		}
		
		if(confirmReviseBtn != null)
		{
			UIEventListener.Get(confirmReviseBtn.gameObject).onClick = ConfirmReviseNotice;
		}
		
		if(recruitBtn != null)
		{
			UIEventListener.Get(recruitBtn.gameObject).onClick = delegate(GameObject a) {

				// A click during the cooldown does nothing. Otherwise it sends RECRUIT, greys the
				// button and swaps the label for the countdown. The timeout callback reverses all
				// three steps.
				if (isRecruitInCD == false)
				{
					isRecruitInCD = true;
					GameCenter.guildMng.C2S_NoDataAsk(GuildAction.RECRUIT);
					recruitEx.IsGray = UISpriteEx.ColorGray.Gray;
					
					if (recruitUiTimer != null)
					{
						recruitUiTimer.gameObject.SetActive(true);
						recruitLab.gameObject.SetActive(false);
						
						recruitUiTimer.StartIntervalTimer(10);
						
						recruitUiTimer.onTimeOut = delegate(GameObject x) {
							isRecruitInCD = false;
							recruitEx.IsGray = UISpriteEx.ColorGray.normal;

							if (recruitUiTimer != null)
							{
								recruitUiTimer.gameObject.SetActive(false);
							}

							if (recruitLab != null)
							{
								recruitLab.gameObject.SetActive(true);
							}
							return;
						};
					}
				}
			
			
				
				return;
			};
		}
		
		if(agreeAllBtn != null)
		{
			UIEventListener.Get(agreeAllBtn.gameObject).onClick = delegate(GameObject a) {

				// Agree-all sends REPLY with arguments 0 and 1; refuse-all below sends 0 and 0.
				// The local list is cleared without waiting for the server, so the count is zero
				// and the red tip is turned off.
				GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, 0, 1);
				myInfo.NewMemberList.Clear();
				if (myInfo.NewMemberList.Count == 0) 
				{
					GameCenter.guildMng.NewMemberTip = false;
					SetRedTip();
				}
				NewMemberRefresh();
				// NewMemberRefresh ends by showing the applicant panel, so the panel is hidden
				// only after it returns.
				newMemberObj.SetActive(false);

				return;
			};
		}
		
		if(refuseAllBtn != null)
		{
			UIEventListener.Get(refuseAllBtn.gameObject).onClick = delegate(GameObject a) {
						
				GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, 0, 0);
				myInfo.NewMemberList.Clear();
				if (myInfo.NewMemberList.Count == 0) 
				{
					GameCenter.guildMng.NewMemberTip = false;
					SetRedTip();
				}
				NewMemberRefresh();
				newMemberObj.SetActive(false);
				
				return;
			};
		}

		// Hides every pane and appends OpenWndByType to each toggle's click. togPane must hold at
		// least togcoll.Length entries.
		for (int i = 0; i < togcoll.Length; ++i)
		{
			togPane[i].SetActive(false);
			UIEventListener.Get(togcoll[i].gameObject).onClick += OpenWndByType;
		}

		if (blessBtn != null)
		{
			UIEventListener.Get(blessBtn.gameObject).onClick = OnClickBless;
		}
		if (recruitUiTimer != null)
		{
			recruitUiTimer.gameObject.SetActive(false);
		}
		
		if (recruitLab != null)
		{
			recruitLab.gameObject.SetActive(true);
		}
		
		if (recruitEx != null)
		{
			recruitEx.IsGray = UISpriteEx.ColorGray.normal;
		}
		
		// Width and length limits on the rename field are applied when its input is submitted.
		EventDelegate.Set(createName.onSubmit, NewNameFieldInputChange);


	}

	/// <summary>
	/// Sending OnClick to the first toggle's object makes it react as if clicked, which shows the
	/// info tab by default. RefreshNotice reads myInfo directly, so MyGuildInfo must already be set
	/// when the window opens.
	/// </summary>
	protected override void OnOpen()
	{
		base.OnOpen();
		
		
		if (togcoll.Length > 0)
		{
			// 默认打开帮派信息界面
			togcoll[0].SendMessage("OnClick",togcoll[0].gameObject, SendMessageOptions.DontRequireReceiver);
		}
		GameCenter.guildMng.C2S_NoDataAsk(GuildAction.PUBLICINFO);
		GameCenter.guildMng.C2S_NoDataAsk(GuildAction.MEMBER);
		GameCenter.guildMng.C2S_RequireBlessingInfo();
		if (GameCenter.guildMng.MyGuildInfo != null) {
			GameCenter.guildMng.C2S_OneDataAsk(GuildAction.CHECKDETAILS , GameCenter.guildMng.MyGuildInfo.guildId);
		}
	
		myInfo = GameCenter.guildMng.MyGuildInfo;
		
		RefreshNotice();
	}
	protected override void OnClose()
	{
		base.OnClose();

	}
	/// <summary>
	/// Passing true subscribes the refresh handlers and passing false removes the same set. Each +=
	/// here must keep a matching -= so a closed window stops receiving updates.
	/// </summary>
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.guildMng.OnGuildBlessingInfoUpdate += RefreshBlessInfo;
			GameCenter.guildMng.OnGuildOperationInfoUpdate += RefreshRecordsInfo;
			GameCenter.guildMng.OnUpdateMemberEvent += RefreshMember;
			GameCenter.guildMng.OnUpdateNoticeEvent += RefreshNotice;
			GameCenter.guildMng.OnGetPublicEvent += Refresh;
			GameCenter.guildMng.OnGetNewMemberEvent += NewMemberRefresh;
			GameCenter.guildMng.OnTipChangeEvent += SetRedTip;
			GameCenter.guildMng.OnRenameUpdate += OnRenameUpdate;
			if(guildNotice != null)
			{
				EventDelegate.Add(guildNotice.onChange, GuildNoticeOnChange);
			}
			
		}
		else
		{
			GameCenter.guildMng.OnGuildBlessingInfoUpdate -= RefreshBlessInfo;
			GameCenter.guildMng.OnGuildOperationInfoUpdate -= RefreshRecordsInfo;
			GameCenter.guildMng.OnUpdateMemberEvent -= RefreshMember;
			GameCenter.guildMng.OnUpdateNoticeEvent -= RefreshNotice;
			GameCenter.guildMng.OnGetPublicEvent -= Refresh;
			GameCenter.guildMng.OnGetNewMemberEvent -= NewMemberRefresh;
			GameCenter.guildMng.OnTipChangeEvent -= SetRedTip;
			GameCenter.guildMng.OnRenameUpdate -= OnRenameUpdate;

			if(guildNotice != null)
			{
				EventDelegate.Remove(guildNotice.onChange, GuildNoticeOnChange);
			}
		}
	}

	/// <summary>
	/// Looks up the BlessingRef for the current step; a null entry makes the click do nothing. Free
	/// bag slots are checked first: 30 slots with 28 used leaves 2, which is fewer than 3 rewards,
	/// so message 491 is shown. Next, the owned count of the consumed item must reach
	/// consume.count, or message 12 names the missing item.
	/// </summary>
	void OnClickBless(GameObject obj)
	{
		BlessingRef info = ConfigMng.Instance.GetBlessing(GameCenter.guildMng.BlessingStep);
		if (info != null)
		{
			// 判断
			if (GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum < info.reward.Count)
			{
				// 包裹空间不足提示
				GameCenter.messageMng.AddClientMsg(491);
				return;
			}

			// 判断所需物品
			if ((ulong)info.consume.count > GameCenter.inventoryMng.GetNumberByID(info.consume.eid))
			{
				// 不足提示
				EquipmentInfo equipInfo = new EquipmentInfo(info.consume.eid, EquipmentBelongTo.PREVIEW,0);
				GameCenter.messageMng.AddClientMsg(12, equipInfo.ItemName);
				return;
			}

			GameCenter.guildMng.C2S_RequireBlessing();
		}
	}

	/// <summary>
	/// Shows the pane of the checked toggle and hides the rest. Choosing index 1 also requests the
	/// records. For the checked tab, both the member grid and the record table are re-enabled and
	/// repositioned, and their scroll views move to near the start.
	/// </summary>
	void OpenWndByType(GameObject go)
	{
		for (int i = 0; i < togcoll.Length; ++i)
		{
			if (togcoll[i].value)
			{
				if (i == 1)
				{
					GameCenter.guildMng.C2S_RequireRecrods();
				}

				togPane[i].SetActive(true);

				if (uiFather.isActiveAndEnabled == false)
				{
					uiFather.enabled = true;
				}
				uiFather.Reposition();
				if (scroll != null) {
					scroll.SetDragAmount(0, .01f, false);
				}

				if (operationRecordsPoint.isActiveAndEnabled == false)
				{
					operationRecordsPoint.enabled = true;
				}
				operationRecordsPoint.Reposition();
				if (operationRecordsScroll != null) {
					operationRecordsScroll.SetDragAmount(0, .01f, false);
				}
			}
			else
			{
				togPane[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Handler for OnGetPublicEvent. It fills the header labels and closes the applicant panel. The
	/// member cap and the experience needed come from the GuildPersonRef for the guild level: 300
	/// of 1200 exp gives a bar value of 0.25. A zero exp requirement or a missing config shows a
	/// full bar and "max". Each Authority flag equal to 0 hides its button, and any other value
	/// shows it.
	/// </summary>
	void Refresh()
	{
		myInfo = GameCenter.guildMng.MyGuildInfo;
		if (myInfo.NewMemberList.Count == 0)
		{
			GameCenter.guildMng.NewMemberTip = false;
			SetRedTip();
		}

		newMemberObj.SetActive(false);
		
		if (myInfo != null)
		{

			guildName.text = "[b]" + myInfo.guildName;
			noticeLab.text = "[b]" + myInfo.notice;
			guildLev.text = myInfo.lev.ToString();
			GuildPersonRef gConfig = ConfigMng.Instance.GetGuildPerson(myInfo.lev);
			if (gConfig != null)
			{
				memberNum.text = myInfo.memberNum + "/" + gConfig.number;
				if (gConfig.exp > 0)
				{
					expVal.value = (float)myInfo.guild_exp / (float)gConfig.exp;
					expValLab.text = myInfo.guild_exp + "/" + gConfig.exp;
				}
				else
				{
					expVal.value = 1f;
					expValLab.text = "max";
				}
			}
			else
			{
				expVal.value = 1f;
				expValLab.text = "max";
			}
			
			guildFight.text = myInfo.guildFight.ToString();

			if (myInfo.Authority.quit == 0)
			{
				outGuildBtn.gameObject.SetActive(false);
			}
			else
			{
				outGuildBtn.gameObject.SetActive(true);
			}

			if (myInfo.Authority.dissolution == 0)
			{
				breakUpBtn.gameObject.SetActive(false);
			}
			else
			{
				breakUpBtn.gameObject.SetActive(true);
			}

			if (myInfo.Authority.approval == 0)
			{
				newMemberBtn.gameObject.SetActive(false);
			}
			else
			{
				newMemberBtn.gameObject.SetActive(true);
			}

			if (myInfo.Authority.notice == 0)
			{
				opennoticeObj.gameObject.SetActive(false);
			}
			else
			{
				opennoticeObj.gameObject.SetActive(true);
			}

			if (myInfo.Authority.recruit == 0)
			{
				recruitBtn.gameObject.SetActive(false);
			}
			else
			{
				recruitBtn.gameObject.SetActive(true);
			}

			// With an empty notice, the chairman sees text 211 as a prompt and other members see
			// the empty notice.
			if (string.IsNullOrEmpty(myInfo.notice))
			{
				if (myInfo.myPosition == GuildMemPosition.CHAIRMAN)
				{
					noticeLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(211).textReplace;
				}
				else
				{
					noticeLab.text = myInfo.notice;
				}
			}
			
		}
	}

	/// <summary>
	/// BlessingStep drives every part of the panel. Step 1 shows the free marker and red dot. Steps
	/// 2 through GetBlessingMax show the consume count. A step above the max shows maxNumberObj.
	/// When no BlessingRef exists for the step, the button is hidden and no rewards are drawn.
	/// </summary>
	void RefreshBlessInfo()
	{

		if (maxNumberObj != null) {
			maxNumberObj.SetActive(GameCenter.guildMng.BlessingStep > ConfigMng.Instance.GetBlessingMax());
		}

		if (blessBtnRed != null) {
			blessBtnRed.SetActive(GameCenter.guildMng.BlessingStep == 1);
		}

		if (freeObj != null) {
			freeObj.SetActive(GameCenter.guildMng.BlessingStep == 1);
		}

		BlessingRef info = ConfigMng.Instance.GetBlessing(GameCenter.guildMng.BlessingStep);
		if (consumObj != null)
		{
			if (info != null) {
				consumObj.text = info.consume.count.ToString();
			}
			
			consumObj.gameObject.SetActive(GameCenter.guildMng.BlessingStep > 1 && (GameCenter.guildMng.BlessingStep <= ConfigMng.Instance.GetBlessingMax()));
		}

		if (blessBtnLab != null)
		{
			if (info != null)
			{
				blessBtn.gameObject.SetActive(true);
				blessBtnLab.text = info.describe;
			}
			else
			{
				blessBtn.gameObject.SetActive(false);
			}
		}

		if (expNumLab != null && info != null)
		{
			expNumLab.text = info.addteamexp.ToString();
		}
		
		if(rewardPoint != null)
		{
			// Hides every pooled icon first, so leftovers from a step with more rewards do not
			// stay visible.
			for (int i = 0; i < itemColl.Count; i++)
			{
				itemColl[i].gameObject.SetActive(false);
			}
			
			if (info == null) {
				return;
			}
			
			for (int i = 0; i < info.reward.Count; ++i)
			{
				if (itemColl.Count <= i)
				{
					ItemUI newIitem = ItemUI.CreatNew(rewardPoint.transform, Vector3.zero, Vector3.one, true);
					newIitem.gameObject.SetActive(true);
					itemColl.Add(newIitem);
				}
				else
				{
					itemColl[i].gameObject.SetActive(true);
				}
				
				EquipmentInfo equipInfo = new EquipmentInfo(info.reward[i].eid, info.reward[i].count, EquipmentBelongTo.PREVIEW, 0);
				itemColl[i].FillInfo(equipInfo);
			}
			
			rewardPoint.Reposition();
		}
	}

	/// <summary>
	/// Redraws the operation log from guildMng.GetList using pooled rows, showing only the first 50
	/// entries, then repositions the table and scrolls to near the start.
	/// </summary>
	void RefreshRecordsInfo()
	{
		if (operationRecordsPoint != null) {
			for (int i = 0; i < recrodsList.Count; ++i)
			{
				recrodsList[i].gameObject.SetActive(false);
			}
			
			for (int i = 0; i < GameCenter.guildMng.GetList.Count; ++i)
			{
				if (i >= 50)
				{
					// 最大50条
					break;
				}
				
				if (recrodsList.Count <= i)
				{
					SingleRecrodsItem newRecItem = CreateNew(operationRecordsPoint.transform);
					newRecItem.gameObject.SetActive(true);
					recrodsList.Add(newRecItem);
				}
				else
				{
					recrodsList[i].gameObject.SetActive(true);
				}
				
				recrodsList[i].SetData(GameCenter.guildMng.GetList[i]);
			}
			
			if (operationRecordsPoint.isActiveAndEnabled == false)
			{
				operationRecordsPoint.enabled = true;
			}
			operationRecordsPoint.Reposition();
		}
		
		if (operationRecordsScroll != null) {
			operationRecordsScroll.SetDragAmount(0, .01f, false);
		}
	}



	/// <summary>
	/// Instantiates the record prefab under the given parent with zero local position and unit
	/// scale, already active.
	/// </summary>
	SingleRecrodsItem CreateNew(Transform _parent)
	{
		SingleRecrodsItem _newItem = GameObject.Instantiate(singlePrefab) as SingleRecrodsItem;
		_newItem.transform.parent = _parent;
		_newItem.transform.localPosition = Vector3.zero;
		_newItem.transform.localScale = Vector3.one;
		_newItem.gameObject.SetActive(true);
		return _newItem;
	}

	/// <summary>
	/// Handler for OnUpdateMemberEvent. It copies the member dictionary into wholeList in comparer
	/// order, then binds row i to member i. If the dictionary is empty, it returns before touching
	/// the rows, so the rows from the last refresh stay as they were.
	/// </summary>
	void RefreshMember()
	{
		wholeList.Clear();
		myInfo = GameCenter.guildMng.MyGuildInfo;
		if (myInfo.GuildMemberDic.Count == 0)
		{
			return;
		}

		foreach (object key in myInfo.GuildMemberDic.Keys)
		{
			GuildMemberData data = myInfo.GuildMemberDic[key] as GuildMemberData;
			wholeList.Add(data);
			wholeList.Sort(GuildMemberCompare.Instance);
		}

		// Rows are added with keys 0, 1, 2 and so on in order, so counting up to allItems.Count
		// reaches every pooled row.
		for (int i = 0; i < allItems.Count; i++)
		{
			if (allItems[i]!=null) {
				allItems[i].gameObject.SetActive (false);
			}
		}

		for (int i = 0; i < wholeList.Count; i++)
		{
			if (!allItems.ContainsKey (i)) {
				GuildMemberItem go = guildMemberItemsingle.CreateNew (uiFather.transform);
				go.SetDate (wholeList [i], ClickMmember);
				allItems [i] = go;
			} else {
				allItems [i].SetDate (wholeList [i], ClickMmember);
			}
			allItems[i].gameObject.SetActive (true);
		}

		if (uiFather != null)
		{
			if (uiFather.isActiveAndEnabled == false)
			{
				uiFather.enabled = true;
			}
			uiFather.Reposition();
		}
		if (scroll != null) {
			scroll.SetDragAmount(0, .01f, false);
		}
	}

	/// <summary>
	/// Applies the same notice rule as Refresh. A non-empty notice gets the "[b]" prefix so NGUI
	/// draws it in bold.
	/// </summary>
	void RefreshNotice()
	{
		if (string.IsNullOrEmpty(myInfo.notice))
		{
			if (myInfo.myPosition == GuildMemPosition.CHAIRMAN)
			{
				noticeLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(211).textReplace;
				
			}
			else
			{
				noticeLab.text = myInfo.notice;
			}
		}
		else
		{
			noticeLab.text = "[b]" + myInfo.notice;
		}
	}

	/// <summary>
	/// Handler for OnGetNewMemberEvent, and also called after local accept or reject changes. It
	/// hides all applicant rows, shows one row per entry in NewMemberList, and shows noApplyLab
	/// when the list is empty. Unless myInfo is null, it always finishes by opening the applicant
	/// panel. This is how OpenNewMemberWnd's request ends with the panel on screen.
	/// </summary>
	void NewMemberRefresh()
	{
		for (int i = 0; i < newMemberItems.Count; i++)
		{
			if (newMemberItems[i]!=null) {
				newMemberItems[i].gameObject.SetActive (false);
			}
		}
		myInfo = GameCenter.guildMng.MyGuildInfo;
		if (myInfo == null)
		{
			return;
		}
		
		if (myInfo.NewMemberList != null)
		{
			if (myInfo.NewMemberList.Count == 0) 
			{
				noApplyLab.SetActive(true);
			}
			else
			{
				noApplyLab.SetActive(false);
			}
			for (int i = 0; i < myInfo.NewMemberList.Count; i++)
			{
				if (!newMemberItems.ContainsKey(i))
				{
					GuildNewMemberItem go = GuildNewMemberItem.CreateNew(newMemberUIFather.transform);
					go.SetData(myInfo.NewMemberList[i], HandleNewMember);
					newMemberItems[i] = go;
				}
				else
				{
					newMemberItems[i].SetData(myInfo.NewMemberList[i], HandleNewMember);
				}
				newMemberItems[i].gameObject.SetActive (true);
			}
		}
		
		if (myInfo.NewMemberList.Count == 0)
		{
			GameCenter.guildMng.NewMemberTip = false;
			SetRedTip();
		}
		
		if (newMemberUIFather != null)
		{
			newMemberUIFather.Reposition();
		}

		newMemberObj.SetActive(true);
	}

	/// <summary>
	/// Callback passed to each applicant row. It removes that applicant from the local list, clears
	/// the tip when none remain, and redraws the panel.
	/// </summary>
	void HandleNewMember(ulong _memberID)
	{
		for (int i = 0; i < myInfo.NewMemberList.Count; i++)
		{
			if (myInfo.NewMemberList[i].memberID == _memberID) 
			{
				myInfo.NewMemberList.Remove(myInfo.NewMemberList[i]);
			}
		}
		if (myInfo.NewMemberList.Count == 0) 
		{
			GameCenter.guildMng.NewMemberTip = false;
			SetRedTip();
		}

		NewMemberRefresh();
	}

	/// <summary>
	/// Both red markers mirror guildMng.NewMemberTip, so any change to that flag needs a call here
	/// to show up.
	/// </summary>
	void SetRedTip()
	{
		newTopMemberTipObj.SetActive(GameCenter.guildMng.NewMemberTip);
		newMemberTipObj.SetActive(GameCenter.guildMng.NewMemberTip);
	}
	void OpenNewMemberWnd(GameObject go)
	{
		GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
	}

	/// <summary>
	/// A chairman can leave only as the sole member: message 662 asks for confirmation, and only
	/// the confirm callback sends OUTGUILD. A chairman with other members gets message 661 and
	/// nothing is sent. Other members confirm through message 658. In every case the cancel
	/// callback does nothing.
	/// </summary>
	void OutGuild(GameObject go)
	{
		if (myInfo.myPosition == GuildMemPosition.CHAIRMAN)
		{
			if (myInfo.GuildMemberDic.Count == 1)
			{
				GameCenter.messageMng.AddClientMsg(662,delegate(object[] data) {
					GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD, 0);

				},delegate(object[] data) {
				});
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(661);
			}
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(658,delegate(object[] data) {
				GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD, 0);

			},delegate(object[] data) {
			});
		}
	}

	/// <summary>
	/// Opens the editor prefilled with the current notice.
	/// </summary>
	void OpenNotice(GameObject go)
	{
		noticeObj.SetActive(true);
		
		guildNotice.value = myInfo.notice;
	}

	/// <summary>
	/// Runs on every edit. When checkBadWord returns a non-null match, the matched words are
	/// replaced with stars in place.
	/// </summary>
	void GuildNoticeOnChange()
	{
		string curstr = BadWordChecker.checkBadWord(guildNotice.value);
		if (curstr != null) 
		{
			guildNotice.value = BadWordChecker.replaceBadWordToStar(guildNotice.value);
		}
	}
	/// <summary>
	/// Sends the edited text and closes the editor. The label itself is updated only when
	/// OnUpdateNoticeEvent calls RefreshNotice.
	/// </summary>
	void ConfirmReviseNotice(GameObject go)
	{
		GameCenter.guildMng.C2S_StringAsk(GuildAction.REVISENOTICE, guildNotice.value);
		
		noticeObj.SetActive(false);
	}

	/// <summary>
	/// Clicking the player's own row does nothing; other rows open the member menu at a fixed
	/// screen position.
	/// </summary>
	void ClickMmember(GuildMemberData _data)
	{
		if (_data.memberID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID) {
			CheckMenuWnd.OpenMenuByGuildWnd(_data, new Vector3 (187,-316f, 0));
		}
	}

	/// <summary>
	/// Trims the name to 140 units of rendered width by writing growing prefixes into the field and
	/// measuring the label. With "ABCDEFG", if the prefix "ABCDE" is the first one wider than 140,
	/// cutIndex is 4 and the value becomes "ABCD". If no prefix is too wide, cutIndex stays 0 and
	/// nothing is cut. CheckWordLenth with 24 is applied last.
	/// </summary>
	public void NewNameFieldInputChange()
	{ 
		string value = createName.value;
		string deleteValue = string.Empty;
		float curWidth = 0;
		int cutIndex = 0;
		for (int i = 0; i < value.Length; i++)
		{
			deleteValue += value[i]; 
			createName.value = deleteValue;
			curWidth = NGUIMath.CalculateRelativeWidgetBounds(createName.label.gameObject.transform).size.x;

			if (curWidth > 140)
			{
				cutIndex = i;
				break;
			}
			createName.value = string.Empty;
		}
		
		cutIndex = Mathf.Min (cutIndex,value.Length);
		if (cutIndex >0)
		{
			value = value.Remove(cutIndex);
		}
		
		
		createName.value = value;
		createName.value = BadWordChecker.CheckWordLenth(createName.value, 24);
	}
	/// <summary>
	/// A name that contains a listed bad word or any space is rejected with message 649. Otherwise
	/// the rename request is sent and the panel closes.
	/// </summary>
	void SureRename(GameObject go)
	{
		if (BadWordChecker.checkBadWord (createName.value) != null) {
			GameCenter.messageMng.AddClientMsg (649);
			return;
		} 

		if (createName.value.Contains(" ")) {
			GameCenter.messageMng.AddClientMsg (649);
			return;
		}

		GameCenter.guildMng.C2S_Rename (createName.value);
		renameObj.SetActive (false);
	}

	/// <summary>
	/// Opens the rename panel prefilled with the current guild name, loading myInfo first if the
	/// window has not cached it yet.
	/// </summary>
	void OnRenameUpdate()
	{
		renameObj.SetActive (true);
		if (myInfo == null) {
			myInfo = GameCenter.guildMng.MyGuildInfo;
		}
		createName.value = myInfo.guildName;
	}
}
