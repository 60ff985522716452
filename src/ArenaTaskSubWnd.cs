/*
 * Shows the player's current arena task: its name, description, progress and reward preview, with
 * a claim button and a paid refresh button. OnOpen reads the refresh cost from config and calls
 * Refresh. Refresh also runs on each OnArenaTaskUpdate, so claim and refresh requests to the
 * server show up when the manager raises that event.
 */
using System.Collections.Generic;
using UnityEngine;


public class ArenaTaskSubWnd : SubWnd
{
	public GameObject closeBtn;
	public UILabel taskName;
	public UILabel taskDes;
	public UILabel taskNum;
	public UIGrid grid;
	public GameObject receiveBtn;
	public UISpriteEx buttonBg;
    public GameObject refreshBtn;
    public GameObject noTask;

    protected List<ItemUI> itemColl = new List<ItemUI>();
    protected List<ItemValue> list = new List<ItemValue>();
    /// <summary>
    /// Refresh cost, read from the val of config para 1239 and cast to int. If that entry is
    /// missing, the earlier value is kept, which starts at 0.
    /// </summary>
    private int diamondNum;

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = SetActive;
        }
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn).onClick = OnClickReceive;
        }
        if (refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn).onClick = OnClickRefresh;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(1239);
        if (paraRef != null)
        {
            diamondNum = (int)paraRef.val;
        }
        Refresh();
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
            GameCenter.arenaMng.OnArenaTaskUpdate += Refresh;
        }
        else
        {
            GameCenter.arenaMng.OnArenaTaskUpdate -= Refresh;
        }
    }

    void SetActive(GameObject go)
    {
        CloseUI();
    }

    void OnClickReceive(GameObject go)
    {
        // The button's enabled state is set only by Refresh, after the server answers.
        GameCenter.arenaMng.C2S_AskReceiveNewArenaReward();
    }

    void OnClickRefresh(GameObject go)
    {
        // Shows a confirm prompt with the cost. On confirm, the diamond balance is checked. If it
        // is too low, a second prompt can switch to the recharge UI; otherwise the refresh is
        // requested. The cancel callbacks do nothing.
        GameCenter.messageMng.AddClientMsg(827, new string[] { diamondNum.ToString() },
            (a) =>
            {
                // For example, a cost of 20 with 15 diamonds leads to the recharge prompt, and 20
                // or more diamonds leads to the refresh request.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < (ulong)diamondNum)
                {
                    GameCenter.messageMng.AddClientMsg(137,
                        (b) =>
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
                        },
                        (c) => { });
                }
                else
                {
                    GameCenter.arenaMng.C2S_AskRefreshNewArenaInfo();
                }
            },
            (a) => { });
    }

    void Refresh()
    {
        // Task id 0 means no task is assigned.
        if (GameCenter.arenaMng.ArenaTaskId != 0)
        {
            if (noTask != null) noTask.SetActive(false);
            ArenaTaskRef arenaTaskRef = ConfigMng.Instance.GetArenaTaskRef(GameCenter.arenaMng.ArenaTaskId);
            if (arenaTaskRef != null)
            {
                if (taskName != null)
                {
                    taskName.gameObject.SetActive(true);
                    taskName.text = arenaTaskRef.systemName;
                }
                if (taskDes != null)
                {
                    taskDes.text = arenaTaskRef.systemDes;
                }
                if (taskNum != null)
                {
                    // Shows progress as current count over target, e.g. "3/5".
                    taskNum.text = GameCenter.arenaMng.ArenaTaskNum + "/" + arenaTaskRef.typeAmountNum;
                }
                // Preview slots are reused by index. Slots past the new reward count are hidden.
                list = arenaTaskRef.rewardItem;
                for (int i = 0; i < list.Count; i++)
                {
                    if (itemColl.Count <= i)
                    {
                        ItemUI newItem = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                        itemColl.Add(newItem);
                    }
                    itemColl[i].gameObject.SetActive(true);
                    itemColl[i].FillInfo(new EquipmentInfo(list[i].eid, list[i].count, EquipmentBelongTo.PREVIEW));
                }
                for (int i = list.Count; i < itemColl.Count; i++)
                {
                    itemColl[i].gameObject.SetActive(false);
                }
            }
            // States other than NoReward and CanReceive leave the button as the last refresh set
            // it.
            switch (GameCenter.arenaMng.ArenaTaskState)
            {
                case ArenaRewardState.NoReward:
                    {
                        if (buttonBg != null)
                        {
                            buttonBg.IsGray = UISpriteEx.ColorGray.Gray;
                        }
                        if (receiveBtn != null)
                        {
                            // Turning off the collider stops clicks from reaching OnClickReceive
                            // while the button is grayed.
                            receiveBtn.GetComponent<BoxCollider>().enabled = false;
                        }
                        break;
                    }
                case ArenaRewardState.CanReceive:
                    {
                        if (buttonBg != null)
                        {
                            buttonBg.IsGray = UISpriteEx.ColorGray.normal;
                        }
                        if (receiveBtn != null)
                        {
                            receiveBtn.GetComponent<BoxCollider>().enabled = true;
                        }
                        break;
                    }
            }
        }
        else
        {
            if (noTask != null) noTask.SetActive(true);
            // Only the name is hidden. The description, progress and reward slots keep their last
            // content behind noTask.
            if (taskName != null) taskName.gameObject.SetActive(false);
        }
    }
}
