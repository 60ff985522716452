/*
 * Describes one truck option from its TruckRef config for a given DartInfo.Type and feeds a
 * two-column reward display. The Fir members give the first column: for Protect and Private, the
 * deposit item's icon and cost; for Robber, the kill rewards. The Sec members give the second
 * column: task rewards for Protect and Private, and assist rewards for Robber. JugeCostIsEnough
 * checks the player's holdings against the deposit and queues client message 202 when they fall
 * short.
 */
using System.Collections.Generic;

public class TruckInfo
{
    public TruckRef curRef;
    public DartInfo.Type curType;

    public TruckInfo(DartInfo.Type _type, int _id)
    {
        curRef = ConfigMng.Instance.GetTruckRef(_id);
        curType = _type;
    }

    /// <summary>
    /// curType keeps its default, Type.None, so the Fir and Sec members return empty strings and
    /// zero counts.
    /// </summary>
    public TruckInfo(int _id)
    {
        curRef = ConfigMng.Instance.GetTruckRef(_id);
    }

    public string Name { get { return curRef == null ? string.Empty : curRef.truckName; } }

    public string FirIcon(int _index)
    {
        if (curType == DartInfo.Type.Protect)
        {
            // A preview EquipmentInfo for one unit of the deposit item is built only to read its
            // icon name.
            EquipmentInfo _info = new EquipmentInfo(curRef.depositItemId, 1, EquipmentBelongTo.PREVIEW, 0);
            return _info.IconName;
        }
        else if (curType == DartInfo.Type.Robber)
        {
            // An out-of-range index gives an empty string; KillReward is rebuilt on each access,
            // so this line builds it twice.
            return _index < KillReward.Count ? KillReward[_index].IconName.ToString() : string.Empty;
        }
        else if (curType == DartInfo.Type.Private)
        {
            EquipmentInfo _info = new EquipmentInfo(curRef.depositItemId, 1, EquipmentBelongTo.PREVIEW, 0);
            return _info.IconName;
        }

        return string.Empty;
    }

    public string FirDes(int _index)
    {
        if (curType == DartInfo.Type.Protect)
        {
            return Cost;
        }
        else if (curType == DartInfo.Type.Robber)
        {
            return _index < KillReward.Count ? KillReward[_index].StackCurCount.ToString() : string.Empty;
        }
        else if (curType == DartInfo.Type.Private)
        {
            return Cost;
        }

        return string.Empty;
    }

    public int FirRewardCount
    {
        get
        {
            if (curType == DartInfo.Type.Protect)
            {
                // The deposit cost is a single entry.
                return 1;
            }
            else if (curType == DartInfo.Type.Robber)
            {
                return KillReward.Count;
            }
            else if (curType == DartInfo.Type.Private)
            {
                return 1;
            }
            return 0;
        }
    }

    public string SecIcon(int _index)
    {
        if (curType == DartInfo.Type.Protect)
        {
            // Reward builds a fresh TaskInfo for the truck's task and copies its RewardList on
            // every access.
            EquipmentInfo _info = new EquipmentInfo(Reward[_index].eid, 1, EquipmentBelongTo.PREVIEW, 0);
            return _info.IconName;
        }
        else if (curType == DartInfo.Type.Robber)
        {
            return _index < AssistantReward.Count ? AssistantReward[_index].IconName.ToString() : string.Empty;
        }
        else if (curType == DartInfo.Type.Private)
        {
            EquipmentInfo _info = new EquipmentInfo(Reward[_index].eid, 1, EquipmentBelongTo.PREVIEW, 0);
            return _info.IconName;
        }
        return string.Empty;
    }

    public string SecDes(int _index)
    {
        if (curType == DartInfo.Type.Protect)
        {
            return Reward[_index].count.ToString();
        }
        else if (curType == DartInfo.Type.Robber)
        {
            return _index < AssistantReward.Count ? AssistantReward[_index].StackCurCount.ToString() : string.Empty;
        }
        else if (curType == DartInfo.Type.Private)
        {
            return Reward[_index].count.ToString();
        }
        return string.Empty;
    }

    public int SecRewardCount
    {
        get
        {
            if (curType == DartInfo.Type.Protect)
            {
                return Reward.Count;
            }
            else if (curType == DartInfo.Type.Robber)
            {
                return AssistantReward.Count;
            }
            else if (curType == DartInfo.Type.Private)
            {
                return Reward.Count;
            }
            return 0;
        }
    }

    public TaskInfo CurTaskInfo
    {
        get
        {
            // A new TaskInfo in the UnTake state is created on each call and is used here only to
            // read the task's rewards.
            return curRef == null ? null : new TaskInfo(curRef.taskid, 1, TaskStateType.UnTake);
        }
    }

    protected string Cost
    {
        get { return curRef == null ? string.Empty : curRef.number.ToString(); }
    }

    protected List<ItemValue> Reward
    {
        get 
        {
            List<ItemValue> _list = new List<ItemValue>();
            TaskInfo _info = CurTaskInfo;
            for (int i = 0; i < _info.RewardList.Count; i++) { _list.Add(_info.RewardList[i]); }

            return _list;
        }
    }

    protected List<EquipmentInfo> KillReward
    {
        get
        {
            // The kill and assist lists both come from GetRewardListAlongProf on the main player's
            // info, fed with the config's killreward or assistsreward.
            return GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(curRef.killreward);
        }
    }

    protected List<EquipmentInfo> AssistantReward
    {
        get
        {
            return GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(curRef.assistsreward);
        }
    }

    public bool JugeCostIsEnough()
    {
        int modelId = curRef.depositItemId;
        ulong needNum = (ulong)curRef.number;
        // bindDiamond holds the inventory count of the deposit item, exchangeDiamond holds
        // DiamondCount and totalDiamond holds BindDiamondCount.
        ulong bindDiamond = GameCenter.inventoryMng.GetNumberByID(modelId);
        ulong exchangeDiamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        ulong totalDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        // When the deposit item is the equipment returned for resource ID 205, only its inventory
        // count is compared with the cost.
        if (ConfigMng.Instance.GetEquipByResIDRef(205).id == modelId)
        {
            if (bindDiamond < needNum) { GameCenter.messageMng.AddClientMsg(202); }

            return bindDiamond >= needNum;
        }
        else
        {
            // Otherwise the two diamond counts are summed. A cost of 100 with 60 and 50 gives 110,
            // which is enough; with 60 and 30 the message is queued and false is returned.
            if (exchangeDiamond + totalDiamond < needNum) { GameCenter.messageMng.AddClientMsg(202); }

            return exchangeDiamond + totalDiamond >= needNum;
        }
    }
}
