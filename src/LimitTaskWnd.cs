/*
 * Fills the limited task window from the manager's current LimitTaskInfo: both tasks' progress,
 * completion tags, countdown, reward items and buttons. RefreshInfo runs when the window opens
 * and, while events are bound through HandEvent, on every info event from the manager. The window
 * closes itself when there is no task, after a claim request, or from the close button, while a
 * give-up request leaves it open. Reward item widgets are kept in two lists and reused across
 * refreshes.
 */
using UnityEngine;
using System.Collections.Generic;

public class LimitTaskWnd : GUIBase
{
    public UILabel desLab1;
    public GameObject topTagObj;
    public GameObject topTagFinished;
    public GameObject topTagUnFinished;
    public UILabel desLab2;
    public GameObject bottomTagObj;
    public GameObject bottomTagFinished;
    public GameObject bottomTagUnFinished;
    public UIGrid pointOne;
    public UIGrid pointTwo;
    public UITimer timeCount;
    public UIButton getBtn;
    public UIButton giveUpBtn;
    public UIButton closeBtn;


    protected LimitTaskInfo curLimitTaskInfo;
    /// <summary>
    /// Pools of reward widgets for each task. They only grow, and extra slots are hidden rather
    /// than destroyed.
    /// </summary>
    protected List<ItemUI> itemsOne = new List<ItemUI>();
    protected List<ItemUI> itemsTwo = new List<ItemUI>();

    /// <summary>
    /// Missing references are only logged, and the three buttons get click handlers only when
    /// assigned.
    /// </summary>
    void Awake()
    {
        if(desLab1 == null)
        {
            Debug.LogError("desLab1 空引用了！！！！");
        }

        if (desLab2 == null)
        {
            Debug.LogError("desLab2 空引用了！！！！");
        }

        if (topTagObj == null)
        {
            Debug.LogError("topTagObj 空引用了！！！！");
        }

        if (topTagFinished == null)
        {
            Debug.LogError("topTagLab 空引用了！！！！");
        }

        if (topTagUnFinished == null)
        {
            Debug.LogError("topTagLab 空引用了！！！！");
        }

        if (bottomTagObj == null)
        {
            Debug.LogError("bottomTagObj 空引用了！！！！");
        }

        if (bottomTagFinished == null)
        {
            Debug.LogError("bottomTagLab 空引用了！！！！");
        }

        if (bottomTagUnFinished == null)
        {
            Debug.LogError("bottomTagLab 空引用了！！！！");
        }

        if (pointOne == null)
        {
            Debug.LogError("pointOne 空引用了！！！！");
        }

        if (pointTwo == null)
        {
            Debug.LogError("pointTwo 空引用了！！！！");
        }

        if (timeCount == null)
        {
            Debug.LogError("timeCount 空引用了！！！！");
        }

        if(getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = OnClickGetRewardBtn;
        }
        if (giveUpBtn != null)
        {
            UIEventListener.Get(giveUpBtn.gameObject).onClick = OnClickGiveUpTaskBtn;
        }
        if(closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject obj) =>
            {
                TryClose();
            };
        }
    }

    protected override void  OnOpen() 
    {
        base.OnOpen();
        RefreshInfo();
    }
    protected override void  OnClose() 
    {
        base.OnClose();
    }

    /// <summary>
    /// Adds RefreshInfo to the manager event when isBind is true and removes it when false, so
    /// updates arrive only while bound.
    /// </summary>
    protected override void HandEvent(bool isBind)
    {
        base.HandEvent(isBind);
        if(isBind)
        {
            GameCenter.limitTaskMng.OnLimitTaskInfoEvent += RefreshInfo;
        }
        else
        {
            GameCenter.limitTaskMng.OnLimitTaskInfoEvent -= RefreshInfo;
        }
    }

    #region  event click
    //点击领取按钮
    private void OnClickGetRewardBtn(GameObject go)
    {
        // Close follows the claim request at once, without waiting for the reply.
        GameCenter.limitTaskMng.C2S_ReqReqLimitTaskReward();
        this.TryClose();
    }

    //点击放弃按钮
    private void OnClickGiveUpTaskBtn(GameObject go)
    {
        // The window stays open, and if a later info event reports no task, RefreshInfo closes it.
        GameCenter.limitTaskMng.C2S_ReqReqLimitTaskGiveUp();
    }
    #endregion

    private void RefreshInfo()
    {
        curLimitTaskInfo = GameCenter.limitTaskMng.GetCurLimitTaskInfo;
        // With no info, nothing on the window changes.
        if (curLimitTaskInfo != null)
        {
            if(!curLimitTaskInfo.IsTask)
            {
                // Without a task there is nothing to show, so the window closes and stops here.
                this.TryClose();
                return;
            }

            //任务1
            desLab1.text = curLimitTaskInfo.RandomTaskTwoDes1 + curLimitTaskInfo.TaskOneNum + "/" + curLimitTaskInfo.RandomTaskOneNeedNum;
            // The label reads the description followed by count/need, such as 3/5 in red, or 5/5
            // in green because the count reaches the need.
            desLab1.color = curLimitTaskInfo.TaskOneNum >= curLimitTaskInfo.RandomTaskOneNeedNum ? Color.green : Color.red;
            // The tag area shows once the task status is set or time is up, but finished versus
            // unfinished follows the status alone, so an expired undone task shows the unfinished
            // tag.
            topTagObj.SetActive(curLimitTaskInfo.TaskOneStatus || curLimitTaskInfo.TaskEndTime <= GameCenter.mainPlayerMng.CurTime);
            topTagFinished.SetActive(curLimitTaskInfo.TaskOneStatus);
            topTagUnFinished.SetActive(!curLimitTaskInfo.TaskOneStatus);

            //任务2
            desLab2.text = curLimitTaskInfo.RandomTaskTwoDes2 + curLimitTaskInfo.TaskTwoNum + "/" + curLimitTaskInfo.RandomTaskTwoNeedNum;
            desLab2.color = curLimitTaskInfo.TaskTwoNum >= curLimitTaskInfo.RandomTaskTwoNeedNum ? Color.green : Color.red;
            bottomTagObj.SetActive(curLimitTaskInfo.TaskTwoStatus || curLimitTaskInfo.TaskEndTime <= GameCenter.mainPlayerMng.CurTime);
            bottomTagFinished.SetActive(curLimitTaskInfo.TaskTwoStatus);
            bottomTagUnFinished.SetActive(!curLimitTaskInfo.TaskTwoStatus);

            //时间
            timeCount.gameObject.SetActive(true);
            // Remaining time is clamped at zero, so an expired task starts a zero countdown, and
            // the timeout hides the timer.
            int endTime = curLimitTaskInfo.TaskEndTime - (int)GameCenter.mainPlayerMng.CurTime;
            if(endTime <= 0)
            {
                endTime = 0;
            }
            timeCount.StartIntervalTimer(endTime);
            timeCount.onTimeOut = delegate(GameObject obj)
            {
                timeCount.gameObject.SetActive(false);
            };

            //任务
            if(curLimitTaskInfo.TaskOneStatus && curLimitTaskInfo.TaskTwoStatus)
            {
                // Both tasks are done, so claim is enabled and is the only button shown.
                getBtn.isEnabled = true;
                getBtn.GetComponent<UISpriteEx>().IsGray = UISpriteEx.ColorGray.normal;
                getBtn.GetComponent<UISpriteEx>().color = Color.white;
                getBtn.gameObject.SetActive(true);
                giveUpBtn.gameObject.SetActive(false);
                closeBtn.gameObject.SetActive(false);
            }
            else
            {
                // Time is up and exactly one task is done, since both-done took the branch above,
                // so claim is enabled as the only button.
                if(curLimitTaskInfo.TaskEndTime <= GameCenter.mainPlayerMng.CurTime &&
                    (curLimitTaskInfo.TaskOneStatus || curLimitTaskInfo.TaskTwoStatus))
                {
                    getBtn.isEnabled = true;
                    getBtn.GetComponent<UISpriteEx>().IsGray = UISpriteEx.ColorGray.normal;
                    getBtn.GetComponent<UISpriteEx>().color = Color.white;
                    getBtn.gameObject.SetActive(true);
                    giveUpBtn.gameObject.SetActive(false);
                    closeBtn.gameObject.SetActive(false);
                }
                else if (curLimitTaskInfo.TaskEndTime <= GameCenter.mainPlayerMng.CurTime)
                {
                    // Time is up with neither task done, so only give up is shown.
                    getBtn.gameObject.SetActive(false);
                    giveUpBtn.gameObject.SetActive(true);
                    closeBtn.gameObject.SetActive(false);
                }
                else
                {
                    // Still running and not both done, so claim shows grayed and disabled beside
                    // the close button.
                    getBtn.isEnabled = false;
                    getBtn.GetComponent<UISpriteEx>().IsGray = UISpriteEx.ColorGray.Gray;
                    getBtn.GetComponent<UISpriteEx>().color = Color.white;
                    getBtn.gameObject.SetActive(true);
                    giveUpBtn.gameObject.SetActive(false);
                    closeBtn.gameObject.SetActive(true);
                }
            }

            //奖励1
            for(int i = 0; i < itemsOne.Count; i++)
            {
                // Hide every pooled widget first so slots past the current reward count stay
                // hidden.
                itemsOne[i].gameObject.SetActive(false);
            }

            for(int i = 0, max = curLimitTaskInfo.RewardsOne.Count; i < max; i++)
            {
                // Reuse slot i when it exists, otherwise create one under the first grid. With 3
                // pooled and 4 rewards, three are refilled and one is created, while 2 rewards
                // refill two and leave the third hidden.
                if(itemsOne.Count > i)
                {
                    itemsOne[i].FillInfo(new EquipmentInfo(curLimitTaskInfo.RewardsOne[i].eid, curLimitTaskInfo.RewardsOne[i].count, EquipmentBelongTo.PREVIEW));
                    itemsOne[i].gameObject.SetActive(true);
                }
                else
                {
                    ItemUI item = ItemUI.CreatNew(pointOne.transform, Vector3.zero, Vector3.one, true);
                    // A failed creation skips that reward and adds nothing to the pool, so the
                    // next index also creates.
                    if (item != null)
                    {
                        item.FillInfo(new EquipmentInfo(curLimitTaskInfo.RewardsOne[i].eid, curLimitTaskInfo.RewardsOne[i].count, EquipmentBelongTo.PREVIEW));
                        itemsOne.Add(item);
                    }
                }
            }

            //奖励2
            for (int i = 0; i < itemsTwo.Count; i++)
            {
                // The same hide-then-fill pass runs for the second task's rewards under the second
                // grid.
                itemsTwo[i].gameObject.SetActive(false);
            }

            for (int i = 0, max = curLimitTaskInfo.RewardsTwo.Count; i < max; i++)
            {
                if (itemsTwo.Count > i)
                {
                    itemsTwo[i].FillInfo(new EquipmentInfo(curLimitTaskInfo.RewardsTwo[i].eid, curLimitTaskInfo.RewardsTwo[i].count, EquipmentBelongTo.PREVIEW));
                    itemsTwo[i].gameObject.SetActive(true);
                }
                else
                {
                    ItemUI item = ItemUI.CreatNew(pointTwo.transform, Vector3.zero, Vector3.one, true);
                    if (item != null)
                    {
                        item.FillInfo(new EquipmentInfo(curLimitTaskInfo.RewardsTwo[i].eid, curLimitTaskInfo.RewardsTwo[i].count, EquipmentBelongTo.PREVIEW));
                        itemsTwo.Add(item);
                    }
                }
            }

            // Grids are repositioned only when both exist, laying out the widgets just shown or
            // hidden.
            if(pointTwo != null && pointOne != null)
            {
                pointOne.Reposition();
                pointTwo.Reposition();
            }
        }
    }
}
