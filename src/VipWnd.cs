/*
 * Shows one VIP level at a time: its one-time rewards, description, daily reward and attribute
 * bonuses, with arrows to page between levels. curVip is the shared state. OnOpen chooses it
 * through GetFirstOpenCurVip, the arrows move it to neighbouring keys of
 * vipRechargeMng.vipChargeList, and Refresh redraws everything from it, ending with the two
 * daily-reward methods. Claim clicks send requests to vipRechargeMng, whose events call Refresh or
 * RefreshDalilyReward when answers arrive. Closing resets VipReceiveID to -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VipWnd : SubWnd {
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton receiveBtn;
    public UILabel geted;
    public UILabel get;
    //领取奖励
    protected UISpriteEx getRewardEx;
    //vip变灰
    protected UISpriteEx leftEx;
    protected UISpriteEx rightEx;
	public GameObject redPoint;
    /// <summary>
    /// 显示
    /// </summary>
    public UILabel vipLab;
    public UILabel vipLab1;
    public UILabel vipDes;
    public ItemUI[] rewards;
    public System.Action OnOpenRechargeEvent;
    /// <summary>
    /// 当前vip对象
    /// </summary>
    protected VipRechargeInfo curVip;


    [Header("每日vip奖励")]
    public ItemUI itemSingle;
    public UIGrid dalilyRewardGrid;
    /// <summary>
    /// Works as a pool like attrList and grows by cloning itemSingle.
    /// </summary>
    public List<ItemUI> dalilyRewards;
    public UIButton getDalilyReward;
    public UILabel dalilygeted;
    public UILabel dalilyget;
    public GameObject dalilyredpoint;
    public UISpriteEx getDalilyRewardEx;
    public UILabel dalilyviplev;

    [Header("vip对应级别属性")]
    public UILabel vipAttrLab;
    public PropUpUI attrSingle;
    public UIGrid attrGrid;
    /// <summary>
    /// Pool of attribute rows cloned from attrSingle. This class only hides and reuses rows, so the
    /// pool keeps the largest count seen.
    /// </summary>
    protected List<PropUpUI> attrList = new List<PropUpUI>(); 

    void Awake()
    {
        if (getDalilyReward != null)
        {
            UIEventListener.Get(getDalilyReward.gameObject).onClick = GetDalilyReward;
        }

        //右上角，领取奖励的按钮
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickReceive;
        }

        if (receiveBtn != null)
        {
            getRewardEx = receiveBtn.GetComponentInChildren<UISpriteEx>();
        }

        if (leftBtn != null)
        {
            UIEventListener.Get(leftBtn.gameObject).onClick = GetLeftVip;
			leftEx = leftBtn.GetComponentInChildren<UISpriteEx>();
        }

        if (rightBtn != null)
        {
            UIEventListener.Get(rightBtn.gameObject).onClick = GetRightVip;
			rightEx = rightBtn.GetComponentInChildren<UISpriteEx>();
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GetFirstOpenCurVip();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.vipRechargeMng.VipReceiveID = -1;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.vipRechargeMng.OnVipRewardInfoEvent += Refresh;

            GameCenter.vipRechargeMng.OnVIPReceiveSuccUpdate += Refresh;

            GameCenter.vipRechargeMng.OnDalilyVipRewardUpdate += RefreshDalilyReward;
        }
        else
        {
            GameCenter.vipRechargeMng.OnVipRewardInfoEvent -= Refresh;
            GameCenter.vipRechargeMng.OnVIPReceiveSuccUpdate -= Refresh;

            GameCenter.vipRechargeMng.OnDalilyVipRewardUpdate -= RefreshDalilyReward;
        }
    }

    void OnClickReceive(GameObject _obj)
    {
        // A request is sent only when the shown level's reward is claimable;
        // OnVIPReceiveSuccUpdate then redraws the window.
        if (curVip != null && curVip.IsCanGetReward)
        {
            GameCenter.vipRechargeMng.C2S_RequestReceiveVIPReward(curVip);
        }
    }

    private void GetDalilyReward(GameObject go)
    {
        // Clickable only when RefreshDalilyReward left the sprite normal, which also requires the
        // shown level to be the player's own.
        if (curVip!=null&&getDalilyRewardEx.IsGray == UISpriteEx.ColorGray.normal)
        {
            GameCenter.vipRechargeMng.C2S_GetDalilyReaward();
        }
    }

    void RefreshDalilyReward()
    {
        if (curVip == null)
            return;

        if (getDalilyRewardEx != null)
        {
            // The daily reward is claimable only for the player's own VIP level while
            // dalilyRewardState is 0; state 2 shows the claimed label instead. Example: a VIP 3
            // player viewing VIP 5 gets a gray button, which is also hidden below.
            getDalilyRewardEx.IsGray = GameCenter.vipRechargeMng.dalilyRewardState == 0 && GameCenter.mainPlayerMng.MainPlayerInfo.VipLev == curVip.Level ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.gray;
        }

        if (dalilygeted != null)
        {
            dalilygeted.gameObject.SetActive(GameCenter.vipRechargeMng.dalilyRewardState == 2 && GameCenter.mainPlayerMng.MainPlayerInfo.VipLev == curVip.Level);
        }

        if (dalilyget != null)
        {
            // Reads the flag just set on dalilygeted, so this step must stay after it.
            dalilyget.gameObject.SetActive(!dalilygeted.gameObject.activeSelf);
        }

        if (dalilyredpoint != null)
        {
            dalilyredpoint.SetActive(getDalilyRewardEx.IsGray == UISpriteEx.ColorGray.normal);
        }

        if (getDalilyReward != null)
        {
            getDalilyReward.gameObject.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev == curVip.Level);
            // Disabling the collider keeps the gray button from receiving clicks.
            getDalilyReward.GetComponent<BoxCollider>().enabled = getDalilyRewardEx.IsGray == UISpriteEx.ColorGray.normal ? true : false;
        }
    }

    void RefreshDalilyRewards()
    {
        //先都隐藏
        for (int i = 0, _count = dalilyRewards.Count; i < _count; i++)
        {
            // Every slot is hidden first, so a level with fewer daily rewards, or a null curVip,
            // leaves no old items showing.
            dalilyRewards[i].gameObject.SetActive(false);
        } 
        if (curVip == null)
            return;
        for (int i = 0, _count = curVip.DalilyVipReward.Count; i < _count; i++)
        {
            // Missing slots are cloned from itemSingle under the grid with reset position and
            // scale, and existing ones are reused. Example: with 2 pooled slots and 4 rewards, two
            // more are cloned.
            if (dalilyRewards.Count <= i)
            {
                GameObject _rewardObj = null;
                _rewardObj = GameObject.Instantiate(itemSingle.gameObject) as GameObject;
                _rewardObj.transform.parent = dalilyRewardGrid.transform;
                _rewardObj.transform.localPosition = Vector3.zero;
                _rewardObj.transform.localScale = Vector3.one;

                ItemUI item = _rewardObj.GetComponent<ItemUI>();
                if (item != null)
                {
                    dalilyRewards.Add(item);
                }
            }

            dalilyRewards[i].gameObject.SetActive(true);

            // Each reward is shown as a preview item built from its eid and count.
            dalilyRewards[i].FillInfo(new EquipmentInfo(curVip.DalilyVipReward[i].eid, curVip.DalilyVipReward[i].count, EquipmentBelongTo.PREVIEW));
        }
        if (dalilyRewardGrid != null)
        {
            dalilyRewardGrid.Reposition();
        }
        if(attrGrid!=null)
        {
            for (int i = 0, _count = attrList.Count; i<_count ; i++)
            {
                attrList[i].gameObject.SetActive(false);
            }

            // Attribute rows go through the same hide, grow and fill steps, but only when attrGrid
            // is assigned.
            for(int i = 0 , _count = curVip.VipAttrList.Count; i<_count ;i++)
            {
                if(attrList.Count<=i)
                {
                    GameObject _propObj = null;
                    _propObj = GameObject.Instantiate(attrSingle.gameObject) as GameObject;
                    _propObj.transform.parent = attrGrid.transform;
                    _propObj.transform.localPosition = Vector3.zero;
                    _propObj.transform.localScale= Vector3.one;
                    PropUpUI item = _propObj.GetComponent<PropUpUI>();
                    if (item != null)
                    {
                        attrList.Add(item);
                    }
                }
                attrList[i].gameObject.SetActive(true);
                ProperSinger properSinger = new ProperSinger(curVip.VipAttrList[i].tag, curVip.VipAttrList[i].value);
                attrList[i].FillInfo(properSinger);
                    
            }
            
            attrGrid.Reposition();
        }
    }

    void Refresh()
    {
        if (curVip != null)
        {
            // The rewards array has a fixed number of slots. With 4 slots and 2 rewards, slots 2
            // and 3 are hidden, and rewards beyond the slot count are not shown.
            for (int i = 0, _count = rewards.Length; i < _count; i++)
            {
                if (curVip.Vipreward.Count > i)
                {
                    rewards[i].gameObject.SetActive(true);
                    rewards[i].FillInfo(curVip.Vipreward[i]);
                }
                else
                {
                    rewards[i].gameObject.SetActive(false);
                }
            }

            if (geted != null)
            {
                geted.gameObject.SetActive(curVip.IsGetedReward);
            }
            if (get != null)
            {
                get.gameObject.SetActive(!curVip.IsGetedReward);
            }

            if (vipDes != null)
            {
                // Description lines are stored separated by "|" and become line breaks here.
                vipDes.text = curVip.VipDesList.Replace("|", "\n");
            }
            if (vipLab != null)
            {
                vipLab.text = "VIP" + curVip.Level;
            }
            if (vipAttrLab!= null)
            {
                vipAttrLab.text = curVip.Level.ToString();
            }
            if (vipLab1 != null)
            {
                vipLab1.text = "VIP" + curVip.Level;
            }
            if (dalilyviplev!=null)
            {
                dalilyviplev.text = curVip.Level.ToString();
            }
            //灰色
            if (getRewardEx != null)
            {
                // The claim button's sprite is normal only while the reward can be claimed, and
                // its tint is then set to white.
                getRewardEx.IsGray = curVip.IsCanGetReward ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.gray;
				getRewardEx.color = Color.white;
            }
            if(redPoint!=null)
                redPoint.SetActive(curVip.IsCanGetReward);
			
            if(leftEx!=null)
            {
				// The left arrow grays at level 1, the lowest level GetLeftVip moves to. The right
				// arrow grays at the last table index.
				leftEx.IsGray = curVip.Level == 1 ?UISpriteEx.ColorGray.gray : UISpriteEx.ColorGray.normal;
				leftEx.color = Color.white;
            }
			if(rightEx!=null)
			{
				rightEx.IsGray = curVip.Level == ConfigMng.Instance.GetVipRefTable().Count -1 ? UISpriteEx.ColorGray.gray : UISpriteEx.ColorGray.normal;
				rightEx.color = Color.white;
			}
        }
        else
        {
            Utils.DebugLog("当前vip信息为空");
        }
        // Both daily-reward steps run even when curVip is null. They return early and leave the
        // daily slots hidden.
        RefreshDalilyReward();

        RefreshDalilyRewards();
    }

    /// <summary>
    /// 加载时，获取要显示的vip
    /// </summary>
    protected void GetFirstOpenCurVip()
    {
        //当前没收到信息
        curVip = null;

        //自己的vip等级
        int curLv = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev; 
        //获取功拿对数据字典
        Dictionary<int, VipRechargeInfo> tmpdis = GameCenter.vipRechargeMng.vipChargeList;

        //也存在能领取奖励的最高vip界面；
        foreach (var singleVip in tmpdis)
        {
            // Takes the first claimable entry in the dictionary's enumeration order.
            if (singleVip.Value.IsCanGetReward)
            {
                curVip = singleVip.Value;
                break;
            }
        }
        //不存在：沿用当前vip，
        //沿用当前vip，最高，
        if (curVip == null)
        {
            // Otherwise falls back to the player's level, using 1 when it is 0 or less, and then
            // to the last table index. If neither key exists, curVip stays null and a log is
            // written. Example: a VIP 0 player with no claimable reward sees level 1.
            if (tmpdis.ContainsKey(curLv > 0 ? curLv : 1))
            {
                curVip = tmpdis[curLv > 0 ? curLv : 1];
            }
            else if (tmpdis.ContainsKey(ConfigMng.Instance.GetVipRefTable().Count - 1))
            {
                curVip = tmpdis[ConfigMng.Instance.GetVipRefTable().Count - 1];
            }
            else
            {
                Utils.DebugLog("vip表没有最后一条数据 ： " + (ConfigMng.Instance.GetVipRefTable().Count - 1));
            }
        }
    }

    protected void GetLeftVip(GameObject go)
    {
        Dictionary<int, VipRechargeInfo> tmpdis = GameCenter.vipRechargeMng.vipChargeList;
        if (curVip != null)
        {
            // Level 1 is the lowest reachable page. The move and redraw happen only when the lower
            // key exists.
            if ((curVip.Level - 1) > 0 && tmpdis.ContainsKey(curVip.Level - 1))
            {
                curVip = tmpdis[curVip.Level - 1];
                Refresh();
            }
        }
        else
        {
            Utils.DebugLog(" curVip == null ");
        }
    }

    protected void GetRightVip(GameObject go)
    {
        Dictionary<int, VipRechargeInfo> tmpdis = GameCenter.vipRechargeMng.vipChargeList;
        if (curVip != null)
        {
            // Moves right whenever the next level is a key in vipChargeList; there is no other
            // upper bound.
            if (tmpdis.ContainsKey(curVip.Level + 1))
            {
                curVip = tmpdis[curVip.Level + 1];
                Refresh();
            }
        }
        else
        {
            Utils.DebugLog(" curVip == null ");
        }
    }
}
