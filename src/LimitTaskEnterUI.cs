/*
 * Drives the entry widget for the limited task. Each time it is enabled it subscribes FillInfo to
 * the manager's info event and requests fresh info, and it unsubscribes when disabled. FillInfo
 * shows the widget only while a task exists, and opens the task window by itself when the task is
 * flagged as first added. It also shows how many tasks are met, a red marker and a countdown to
 * the end time. The button opens the same window.
 */
using UnityEngine;

public class LimitTaskEnterUI : MonoBehaviour
{
    public GameObject obj;
    public UIButton goBtn;
    public GameObject redObj;
    public UITimer timeLab;
    public UILabel DesLab;
    public UILabel prograssLab;

    protected LimitTaskInfo curLimitTaskInfo;

    void Awake()
    {
        if(goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickOpenWnd;
        }

        if(timeLab == null)
        {
            Debug.LogError("timeLab  空引用！！！");
        }

        if(prograssLab == null)
        {
            Debug.LogError("prograssLab  空引用！！！");
        }

        if(redObj == null)
        {
            Debug.LogError("redObj   空引用！！！ ");
        }
    }

    void OnEnable()
    {
        GameCenter.limitTaskMng.OnLimitTaskInfoEvent += FillInfo;
        // The subscription comes first so the event raised for this request is not missed.
        GameCenter.limitTaskMng.C2S_ReqLimitTaskInfo();
    }

    void OnDisable()
    {
        GameCenter.limitTaskMng.OnLimitTaskInfoEvent -= FillInfo;
    }

    void FillInfo()
    {
        curLimitTaskInfo = GameCenter.limitTaskMng.GetCurLimitTaskInfo;
        obj.SetActive(curLimitTaskInfo.IsTask);
        if(curLimitTaskInfo.IsTask && curLimitTaskInfo.IsFirstAdd)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.LIMITTASK);
        }
        if(curLimitTaskInfo.IsTask)
        {
            timeLab.gameObject.SetActive(true);
            DesLab.gameObject.SetActive(false);

            int num = 0;
            // A task counts only when its current count equals the configured need exactly, so
            // counts of 5 of 5 and 2 of 4 give "1/2".
            if(curLimitTaskInfo.TaskOneNum == curLimitTaskInfo.RandomTaskOneNeedNum)
            {
                num++;
            }
            if(curLimitTaskInfo.TaskTwoNum == curLimitTaskInfo.RandomTaskTwoNeedNum)
            {
                num++;
            }
            prograssLab.text = "[b]" + num + "/2";

            // The red marker shows only when both tasks count.
            redObj.SetActive(num == 2);


            if(DesLab != null)
            {
                if(num == 2)
                {
                    DesLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(168).textReplace;
                }
                else
                {
                    DesLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(167).textReplace;
                }
            }
            // Remaining time is end time minus current time, clamped at zero: end 1000 and now 940
            // start a 60-unit countdown. On timeout the timer hides and the description label
            // shows.
            int needOpenTime = (int)curLimitTaskInfo.TaskEndTime - GameCenter.mainPlayerMng.CurTime;
            if(needOpenTime <= 0)
            {
                needOpenTime = 0;
            }
            timeLab.StartIntervalTimer(needOpenTime);
            timeLab.onTimeOut = delegate(GameObject obj)
            {
                timeLab.gameObject.SetActive(false);
                DesLab.gameObject.SetActive(true);
            };
        }
    }

    private void OnClickOpenWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.LIMITTASK);
    }
}
