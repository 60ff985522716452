/*
 * Re-rolls the random properties of the selected equipment. HandEvent ties the window to inventory
 * manager events. A selection or backpack change rebuilds the property list from the equipment's
 * non-zero property slots and refreshes the cost labels. The recast button sends the locked
 * property ids through two checks before the request goes out: item stock first, which may open
 * quick-buy, then diamonds against the lock fee. When the server answers, GetRecast writes the new
 * property ids, shows a power comparison and offers confirm or cancel. Confirm sends the
 * acceptance, and cancel rebuilds the view from the unchanged equipment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Recast : SubWnd
{
    /// <summary>
    /// 道具名称
    /// </summary>
    public UILabel recastName;
    /// <summary>
    /// 道具数量
    /// </summary>
    public UILabel recastCost;
    /// <summary>
    /// 道具数量
    /// </summary>
    public UILabel lockCost;
    /// <summary>
    /// 重置按钮
    /// </summary>
    public UIButton recastBut;
    /// <summary>
    /// 确定按钮
    /// </summary>
    public UIButton okBut;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public UIButton cancelBut;
    /// <summary>
    /// 取消之前隐藏物体
    /// </summary>
    public GameObject getRecastObj;
    /// <summary>
    /// 显示物体
    /// </summary>
    public GameObject show;
    /// <summary>
    /// 显示物体
    /// </summary>
    public GameObject cantshow;
    /// <summary>
    ///  重铸前装备战力
    /// </summary>
    public UILabel fightBefore;
    /// <summary>
    /// 重铸后装备战力
    /// </summary>
    public UILabel fightAfter;
    /// <summary>
    /// 重铸护住前装备信息展示
    /// </summary>
    public PropUIContainer containerBefore;
    /// <summary>
    /// 重铸护住后装备信息展示
    /// </summary>
    public PropUIContainer containerAfter;

    /// <summary>
    /// 随机属性共几类
    /// </summary>
    private List<PropSinger> listProp = new List<PropSinger>();

    /// <summary>
    /// The equipment being recast. RefreshRecast sets it, and the request, confirm, cancel and
    /// power comparison all read it.
    /// </summary>
    EquipmentInfo curEquipment;

    void Start()
    {
        if (recastBut != null)
        {
            // Plain assignment replaces any click handler already on the button rather than adding
            // another.
            UIEventListener.Get(recastBut.gameObject).onClick = DoRecast;
        }

        if (okBut != null)
        {
            UIEventListener.Get(okBut.gameObject).onClick = SureRecast;
        }

        if (cancelBut != null)
        {
            UIEventListener.Get(cancelBut.gameObject).onClick = CancelRecast;
        }

        if (containerBefore != null)
        {
            // The before-container calls back here whenever a property's lock changes, so the
            // lock-fee label follows the current lock count.
            containerBefore.OnProtectEvent = RefreshCost;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            //重铸
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshAll;
            //选中装备
            GameCenter.inventoryMng.OnSelectEquip += RefreshRecast;
            //得到洗练
            GameCenter.inventoryMng.GetRecast += GetRecast;
            
            // Refreshing right after binding shows the current selection without waiting for the
            // next event.
            RefreshAll();
        }
        else
        {
            // Each subscription made on bind is removed here, so a closed window no longer reacts
            // to inventory events.
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshAll;
            GameCenter.inventoryMng.OnSelectEquip -= RefreshRecast;
            GameCenter.inventoryMng.GetRecast -= GetRecast;
        }
    }

    private void RefreshAll()
    {
        RefreshRecast(GameCenter.inventoryMng.CurSelectEquip);
        RefreshCost();
    }
    /// <summary>
    /// 刷新重洗消耗
    /// </summary>
    private void RefreshCost()
    {
        //锁定消耗
        if (lockCost != null)
        {
            int costOne = 0;
            if (containerBefore != null)
            {
                // The number of locked properties picks the fee parameter, for example two locks
                // read parameter 151. Zero locks, or more than three, leave the fee at 0.
                switch(containerBefore.GetHadLockProp().Count)
                {
                    case 1:
                        costOne = ConfigMng.Instance.GetParaRef(150) != null ? (int)ConfigMng.Instance.GetParaRef(150).val : 0;
                        break;
                    case 2:
                        costOne = ConfigMng.Instance.GetParaRef(151) != null ? (int)ConfigMng.Instance.GetParaRef(151).val : 0;
                        break;
                    case 3:
                        costOne = ConfigMng.Instance.GetParaRef(152) != null ? (int)ConfigMng.Instance.GetParaRef(152).val : 0;
                        break;
                    default:
                        break;
                }
            }
            // A zero fee hides the label instead of showing "0".
            if (costOne == 0)
            {
                if (lockCost != null)
                    lockCost.gameObject.SetActive(false);
            }
            else
            {
                if (lockCost != null)
                {
                    lockCost.text = costOne.ToString();
                    lockCost.gameObject.SetActive(true);
                }
            }
        }
        if (recastCost != null)
        {
            // The stock label reads like "<color>3[-]/5" for 3 items held against a cost of 5. The
            // color tag differs depending on whether stock covers the cost, and "[-]" closes it.
            int costNum = ConfigMng.Instance.GetParaRef(149) != null ? (int)ConfigMng.Instance.GetParaRef(149).val : 0;
            int number = GameCenter.inventoryMng.GetNumberByType(7);
            string stringnum;
            string costName = ConfigMng.Instance.GetEquipmentRef(7) != null ? ConfigMng.Instance.GetEquipmentRef(7).name : string.Empty;
            if (number >= costNum)
            {
                stringnum = "[00FF00]";
            }
            else
            {
                stringnum = "[FF0000]";
            }
            if (recastName != null)
            {
                recastName.text = costName;
            }
            if (recastCost != null)
            {
                recastCost.text = stringnum + number + "[-]/" + costNum;
            }
        }
    }
    /// <summary>
    /// 重洗
    /// </summary>
    public void RefreshRecast(EquipmentInfo curInfo)
    {

        // The field is stored even when null, so later handlers see null and stop early.
        curEquipment = curInfo;
        if (curEquipment == null)
        {
            Debug.LogError("curEquipment = null");
            return;
        }


        // The list is rebuilt from scratch in slot order One to Four, skipping empty slots. If
        // only EquOne and EquThree are set, index 0 comes from One and index 1 from Three.
        listProp.Clear();
        //属性刷新 
        float propxishu = ConfigMng.Instance.GetStarLevelRef(curEquipment.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curEquipment.Star).propRate : 0;
        if (curEquipment.EquOne != 0)
        {
            PropSinger propSinge = new PropSinger(curEquipment.EquOne, propxishu, 1, 0);
            listProp.Add(propSinge);
        }
        if (curEquipment.EquTwo != 0)
        {
            PropSinger propSinge = new PropSinger(curEquipment.EquTwo, propxishu, 1, 0);
            listProp.Add(propSinge);
        }
        if (curEquipment.EquThree != 0)
        {
            PropSinger propSinge = new PropSinger(curEquipment.EquThree, propxishu, 1, 0);
            listProp.Add(propSinge);
        }
        if (curEquipment.EquFour != 0)
        {
            PropSinger propSinge = new PropSinger(curEquipment.EquFour, propxishu, 1, 0);
            listProp.Add(propSinge);
        }

        //如果存在属性显示
        if (show != null)
        {
            // Exactly one of show and cantshow is active, depending on whether the equipment has
            // any random property.
            show.SetActive(listProp.Count > 0);
        }
        if (cantshow != null)
        {
            cantshow.SetActive(listProp.Count <= 0);
        }
        //隐藏确定取消
        if (getRecastObj != null)
        {
            // Resets to the pre-recast state, with confirm and cancel hidden and the recast button
            // visible.
            getRecastObj.SetActive(false);
        }
        //显示重铸
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(true);
        }
        if (containerBefore != null)
        {
            // The container is redrawn with the freshly built list.
            containerBefore.AddProperty(listProp);
        }
    }

    /// <summary>
    /// 申请重铸
    /// </summary>
    private void DoRecast(GameObject obj)
    {
        // Lock ids come back as ints and are converted to the uint list the request takes.
        List<uint> _list = new List<uint>();
        List<int> haveList = containerBefore.GetHadLockProp();
        for (int i = 0; i < haveList.Count; i++)
        {
            uint rmID = (uint)haveList[i];
            _list.Add(rmID);
        }
        // The boolean result is ignored, since the check itself either sends the request or defers
        // it to quick-buy.
        JugeCostIsEnough(_list);
    }

    /// <summary>
    /// 发送重铸请求结果，保存属性id
    /// </summary>
    private void GetRecast()
    { 
        //显示取消确定
        if (getRecastObj != null)
        {
            getRecastObj.SetActive(true);
        }
        //隐藏重铸
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(false);
        }

        for (int i = 0; i < listProp.Count; i++)
        {
            // Results are matched to properties by index. If the server returns fewer ids than
            // there are properties, the extra properties keep their previous ReID, for example the
            // third of three when two come back.
            if (listProp[i] != null && i < GameCenter.inventoryMng.RecastList.Count)
            {
                listProp[i].ReID = GameCenter.inventoryMng.RecastList[i];
            }
        }

        //计算战力
        FightCompare(listProp);
        if (containerBefore != null)
        {
            containerBefore.AddProperty(listProp);
        }
    }
    /// <summary>
    /// 计算战力
    /// </summary>
    private void FightCompare(List<PropSinger> propList)
    {
        int fightY = 0;
        int fightN = 0;
        if (curEquipment == null)
        {
            Debug.LogError("curEquipment=null");
            return;
        }
        // The current power is the slot's stored value. The new power sums each rolled property's
        // gs times (1 + rate), truncated per property: gs 100 at rate 0.2 adds 120.
        fightY = curEquipment.EquipSlotGs;
        for (int i = 0; i < propList.Count; i++)
        {
            RandPropRef rand = ConfigMng.Instance.GetRandPropRef(propList[i].ReID);
            if (rand != null)
            {
                fightN += (int)((rand.gs * propList[i].rate) + rand.gs);
            }
        }
        //战力对比
        string castY;
        // Equal power counts as not lower and gets the second color tag.
        if (fightN < fightY)
        {
            castY = "[C11C3BFF]";
        }
        else
        {
            castY = "[13FF00FF]";
        }
        if (fightBefore != null)
        {
            fightBefore.text =  fightY.ToString();
        }
        if (fightAfter != null)
        {
            fightAfter.text = castY + fightN.ToString();
        }
    }
    /// <summary>
    /// 确定重铸
    /// </summary>
    private void SureRecast(GameObject obj)
    {
        if (getRecastObj != null)
        {
            getRecastObj.SetActive(false);
        }
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(true);
        }
        // The confirm and cancel controls reset even when no equipment is set, but the acceptance
        // is sent only with one.
        if (curEquipment != null)
            GameCenter.inventoryMng.C2S_SureRecast(curEquipment.InstanceID);
    }
    /// <summary>
    /// 取消重铸
    /// </summary>
    private void CancelRecast(GameObject obj)
    {
        if (getRecastObj != null)
        {
            getRecastObj.SetActive(false);
        }
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(true);
        }
        // Rebuilding from curEquipment discards the displayed results and restores the saved
        // properties.
        RefreshRecast(curEquipment);
    }

    /// <summary>
    /// 判断钱是否足够
    /// </summary>
    protected bool JugeCostIsEnough(List<uint> _list)
    {
        bool enough = true;
        int costNum = ConfigMng.Instance.GetParaRef(149) != null ? (int)ConfigMng.Instance.GetParaRef(149).val : 0;
        int number = GameCenter.inventoryMng.GetNumberByType(7);

        // When short, quick-buy opens for exactly the missing amount (cost 5 with 2 held buys 3)
        // and retries ConfirRecast with the same locks after purchase. Client message 12 shows the
        // item name, and the method returns false.
        if (number < costNum)
        {   
            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(7, (costNum - number), EquipmentBelongTo.PREVIEW, 0), () =>
            {
                ConfirRecast(_list);
            });
            EquipmentRef _one = ConfigMng.Instance.GetEquipmentRef(7);
            if (_one != null)
            {
                GameCenter.messageMng.AddClientMsg(12, _one.name);
            }
            enough = false;
        }
        else
        {
            ConfirRecast(_list);
        }
        return enough;
    }
    /// <summary>
    /// 计算保护石所需钻石数
    /// </summary>
    protected int LockFee()
    {
        int costOne = 0;
        // Uses the same lock-count-to-parameter mapping as RefreshCost, but returns the fee
        // instead of displaying it.
        switch (containerBefore.GetHadLockProp().Count)
        {
            case 1:
                costOne = ConfigMng.Instance.GetParaRef(150) != null ? (int)ConfigMng.Instance.GetParaRef(150).val : 0;
                break;
            case 2:
                costOne = ConfigMng.Instance.GetParaRef(151) != null ? (int)ConfigMng.Instance.GetParaRef(151).val : 0;
                break;
            case 3:
                costOne = ConfigMng.Instance.GetParaRef(152) != null ? (int)ConfigMng.Instance.GetParaRef(152).val : 0;
                break;
            default:
                break;
        }
        return costOne;
    }
    /// <summary>
    /// 重铸
    /// </summary>
    protected void ConfirRecast(List<uint> _list)
    {
        if (curEquipment == null)
            return;
        ulong tick = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        ulong bindTick = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        int costOne = LockFee();
        // Normal and bound diamonds are pooled against the fee, so a zero fee always passes.
        if ((tick + bindTick) >=(ulong)costOne)
        {
            GameCenter.inventoryMng.C2S_AskRecast(curEquipment.InstanceID, _list);
        }
        else
        {
            // Without enough diamonds, message 137 is shown. Its confirm callback sets the
            // equipment window as the next window and switches to the recharge screen, and its
            // cancel callback does nothing.
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] args)
            {
                InventoryUtility.SetNextWndType(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.NONE);
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
            }, delegate(object[] args)
            {
                return;
            });
        }
    }
}
