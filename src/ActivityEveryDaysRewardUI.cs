/*
 * Displays one reward box: Refresh stores the box data and shows its threshold, the opened object
 * when claimed, the closed object otherwise and the effect when claimable. Clicking the box passes
 * the stored data to the treasure book manager, and that data is null until Refresh has run;
 * clicking the opened object posts client message 511.
 */
using st.net.NetBase;
using UnityEngine;

public class ActivityEveryDaysRewardUI : MonoBehaviour
{
    public UILabel activityDot;
    public GameObject openObj;
    public GameObject closeObj;
    public GameObject effect;
    protected ActivityEveryDaysRewardData curData;
    /// <summary>
    /// Listeners are attached once here; openObj must be assigned, unlike the fields that Refresh
    /// null-checks.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = ClickeBox;
        UIEventListener.Get(openObj).onClick = ClickeopenObj;
    }
    //刷新界面ui
    public void Refresh(ActivityEveryDaysRewardData _data)
    {
        if (_data==null)
        {
            Debug.LogError("_data为Null");
            return;
        }
        curData = _data;
        //刷新活跃度数字
        if (activityDot != null)
        {
            activityDot.text = _data.NeedActiviyDot.ToString();
        }
        //刷新是否已领取
        if (openObj != null)
        {
            openObj.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.Got);
        }
        //是否不可领取
        if (closeObj != null)
        {
            closeObj.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.CannotGet || _data.CurState == ActivityEveryDaysRewardData.State.CanGet || _data.CurState == ActivityEveryDaysRewardData.State.None);
        }
        //是否有特效
        if (effect != null)
        {
            effect.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.CanGet);
        }
    }

    protected void ClickeBox(GameObject _obj)
    {
        GameCenter.treasureBookMng.ClickRewardBox(curData);
    }
    //领取奖励子物体
    private void ClickeopenObj(GameObject _go)
    {
        GameCenter.messageMng.AddClientMsg(511);
    }
}
