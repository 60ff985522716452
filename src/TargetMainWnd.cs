/*
 * Shows the seven-day target window: one toggle per day, a picture for the day, a TargetMainUI
 * with that day's details, and per-day red dots and claimed marks. Opening the window requests the
 * main and per-target data from GameCenter.sevenTargetMng. HandEvent binds Refresh to that
 * manager's update and red-dot events, so the window redraws as replies arrive. Refresh reloads
 * the day dictionary, chooses which day to show, then recomputes every toggle's red dot and
 * claimed mark.
 */
using UnityEngine;
using System.Collections.Generic;

//七日目标的总界面
public class TargetMainWnd : GUIBase {
    public UITexture dayTex;

    public UIToggle[] togs;//day 对应的 toggle
	public GameObject[] redPoint;//总的领取的红点
	public GameObject[] geted; // 总的已领奖 对勾


    public TargetMainUI singleMainUi;//这天的详细主目标

    private TargetMainInfo curTargetMainInfo;//当前的主目标详细
	/// <summary>
	/// The day number currently shown, starting at 1.
	/// </summary>
	private int curDay;
    private Dictionary<int,TargetMainInfo> dic;

    public UIButton closeBtn;

    void Awake()
	{
		// Marks the window as mutually exclusive and places it on the normal window layer.
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		
		if(closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject a) {
				TryClose();
			};
		}

        for(int i=0, count = togs.Length; i<count; i++)
        {
            UIEventListener.Get(togs[i].gameObject).onClick = ClickTargetDay;
            // The toggle at index i carries day i + 1 as its parameter, which ClickTargetDay reads
            // back as an int.
            UIEventListener.Get(togs[i].gameObject).parameter = i+1;
        }
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
        GameCenter.sevenTargetMng.C2S_RequestTargetMainInfo();
        GameCenter.sevenTargetMng.C2S_RequestEveryTargetInfo();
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
            GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate += Refresh;
            GameCenter.sevenTargetMng.OnRedPointUpdate += Refresh;
        }
        else
        {
            GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate -= Refresh;
            GameCenter.sevenTargetMng.OnRedPointUpdate -= Refresh;
        }
    }


    private void ClickTargetDay(GameObject go)
    {
        int day = (int)UIEventListener.Get(go).parameter;
        RefreshCurTarget(day);
    }

    //点击Day标签
	private void RefreshCurTarget(int _day)
	{
        curDay = _day;
        // When the day is missing, an error is logged and the previously shown info stays current.
        if(dic != null && dic.ContainsKey(_day))
        {
		    curTargetMainInfo = dic[_day];
        }
        else
        {
            Debug.LogError(" allDayInfoDic没有第 " + _day + "天的数据");
        }

		if(dayTex != null && curTargetMainInfo != null)
		{
			//中间天数切换状态
			Texture tex = exResources.GetResource(ResourceType.TEXTURE, curTargetMainInfo.TargetPic) as Texture;
			dayTex.mainTexture = tex;
			tex = null;
		}
		if(singleMainUi != null)
		{
            if (curTargetMainInfo != null)
            {
                singleMainUi.SetData(curTargetMainInfo);
            }
            else
                Debug.LogError("curTargetMainInfo == null");
		}
       
	}

    //刷新所有的标签状态（领取情况）
	private void Refresh()
	{
		dic = GameCenter.sevenTargetMng.allDayInfoDic;

        // The first refresh jumps to the manager's current day and checks its toggle. For example,
        // day 3 checks togs[2] when at least 3 toggles exist. Later refreshes keep the day the
        // user chose.
        if (curTargetMainInfo == null)
        {
			RefreshCurTarget(GameCenter.sevenTargetMng.curDay);
			if (togs.Length > GameCenter.sevenTargetMng.curDay - 1) {
				togs[GameCenter.sevenTargetMng.curDay - 1].value = true;
			}
        }
        else
        {
			RefreshCurTarget(curDay);
        }

        for(int i=0,count = redPoint.Length; i<count; i++)
        {
            if(dic.ContainsKey(i+1))
            {
                TargetMainInfo info = dic[i+1];
                // A day's red dot shows if its main reward can be claimed, or if any of its
                // sub-targets has RewardState 1. The loop stops at the first such sub-target.
                redPoint[i].gameObject.SetActive(info.IsCanGet);
                //优化为遍历节点数据
                List<TargetConfigRef> list = ConfigMng.Instance.GetThisDayTargets(info.Day);
                int targetCount = list.Count;
                for(int j=0; j<targetCount; j++)
                {
                    SevenTargetInfo single = GameCenter.sevenTargetMng.GetEveryTargetInfoById(list[j].id);
                    if (single != null && single.RewardState == 1)
                    {
                        redPoint[i].gameObject.SetActive(true);
                        break;
                    }
                }
            }
            else
            {
                redPoint[i].gameObject.SetActive(false);
            }
        }

        for(int i=0,count = geted.Length; i<count; i++)
        {
			if(dic.ContainsKey(i + 1))
            {
                TargetMainInfo info = dic[i+1];
				// The claimed mark is hidden while the red dot is on, so this loop must run after
				// the red-dot loop. It indexes redPoint with the same i, so redPoint must be at
				// least as long as geted.
				geted[i].gameObject.SetActive(info.IsGeted && !redPoint[i].gameObject.activeSelf);
            }
            else
            {
                geted[i].gameObject.SetActive(false);
            }
        }
	}
}
