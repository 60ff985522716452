/*
 * Shows one target row backed by a SevenTargetInfo. SetData fills in the progress, description and
 * reward item, and shows whichever of the go, get, done and claimed markers fit the target's day
 * and reward state. The buttons act on the info stored by the last SetData call.
 */
using UnityEngine;

public class TargetItemSubUI : MonoBehaviour
{
    public UIButton goBtn;
    public GameObject done;
    public UILabel progress;
    public UILabel targetDes;
    public UIButton getBtn;
    public GameObject geted;
    public GameObject notOpen;
    protected SevenTargetInfo curInfo;

    public GameObject rewardPoint;
    protected ItemUI reward;

    void Awake()
    {
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickGo;
        }

        if (getBtn != null)
        {
            // Requests the reward for the EveryTargetID of the info stored by the last SetData
            // call.
            UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject obj) { GameCenter.sevenTargetMng.C2S_RequestEveryTargetReward(curInfo.EveryTargetID); 
            };
        }
    }

    public void SetData(SevenTargetInfo _info)
    {
        curInfo = _info;
        if (curInfo != null)
        {
            if (notOpen != null)
            {
                // notOpen is set first because the go button reads its state. With curDay 3 and
                // DayID 5 it shows, so go and claimed both stay hidden.
                notOpen.SetActive(_info.DayID > GameCenter.sevenTargetMng.curDay);
            }
            if (goBtn != null)
            {
                goBtn.gameObject.SetActive(curInfo.IsShowGo && curInfo.RewardState == 0 && !notOpen.activeSelf);
            }
            if (done != null)
            {
                done.SetActive(curInfo.IsCanReceive);
            }
            if (progress != null)
            {
                progress.text = curInfo.TargetPrograss;
            }
            if (targetDes != null)
            {
                targetDes.text = curInfo.TargetDes;
            }
            if (getBtn != null)
            {
                // RewardState 0 allows go, 1 shows the get button, and 2 shows claimed, but only
                // on an unlocked day.
                getBtn.gameObject.SetActive(curInfo.RewardState == 1);
            }
            if (geted != null)
            {
                geted.SetActive(_info.DayID <= GameCenter.sevenTargetMng.curDay && curInfo.RewardState == 2);
            }

            // The reward ItemUI is created once under rewardPoint and refilled on later SetData
            // calls.
            if (reward == null && rewardPoint != null)
            {
                reward = ItemUI.CreatNew(rewardPoint.transform, Vector3.zero, Vector3.one, true);
            }

            if (reward != null)
            {
                reward.FillInfo(new EquipmentInfo(curInfo.RewardInfo.eid, curInfo.RewardInfo.count, EquipmentBelongTo.PREVIEW, 0));
            }
        }
    }

    public void OnClickGo(GameObject _obj)
    {
        if (curInfo == null)
        {
            return;
        }

        // A SystemId of 0 or less means no function gate. Otherwise a locked function shows the
        // text from its SysOpenRef instead of navigating.
        if (curInfo.SystemId <= 0 || GameCenter.mainPlayerMng.IsCanOpenFun((FunctionType)curInfo.SystemId))
        {
            if (curInfo.IsShowGo)
            {
                GameCenter.uIMng.SwitchToUI(curInfo.SysId1, curInfo.SysId2);
            }
        }
        else
        {
            SysOpenRef temp = ConfigMng.Instance.GetSysOpenRef((FunctionType)curInfo.SystemId);
            if (temp != null)
            {
                GameCenter.messageMng.AddClientMsg(temp.text, true);
            }
        }
    }
}
