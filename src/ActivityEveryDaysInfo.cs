/*
 * Builds the daily-activity model from two config tables and keeps it in step with server packets.
 * The constructor loads the activity entries for the player's camp and the reward boxes, grouping
 * box thresholds by Type so that each Type acts as one grade with a highest threshold and an ID
 * range. Server updates then set per-activity progress, mark claimed boxes and push the total
 * activity value into every box. The read-only properties use that total to work out which grade
 * the UI shows, the progress inside it, its boxes and whether anything can be claimed; they need
 * the reward table loaded with grade 1 present.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

public class ActivityEveryDaysInfo
{
    /// <summary>
    /// Total activity from the last UpdateCurActivityCount packet; FigureRewardActiviyType and all
    /// grade properties read it.
    /// </summary>
    protected int curProcessActiviyNum;
    /// <summary>
    /// Scratch value overwritten by both CurMaxActivityProcess and MaxActivityProcess, so it holds
    /// whichever was read last.
    /// </summary>
    protected int maxProcessActiviyNum;
    //全局的活跃度活动list
    public List<ActivityEveryDaysData> ActivityEveryDaysDataList = new List<ActivityEveryDaysData>();
    //获取全局的活跃度所有奖励list
    protected List<ActivityEveryDaysRewardData> ActivityEveryDaysRewardDataList = new List<ActivityEveryDaysRewardData>();
    //某种类型下的所有奖励活跃度list
    protected Dictionary<int, List<int>> activityEveryDaysRewardDataDic = new Dictionary<int, List<int>>();
    //所有奖励的活跃度list
    protected List<int> rewardActiviyTypeList = new List<int>();
    //每种活跃度奖励里面奖励起始到结束的ID
    protected Dictionary<int, List<int>> rewardActiviyTypeGradeList = new Dictionary<int, List<int>>();
    /// <summary>
    /// Stays true until UpdateNewFuntion has run once over a non-empty activity list.
    /// </summary>
    protected bool isFirstLogin = true;
    public ActivityEveryDaysInfo(MainPlayerMng mng)
    {
        IsFirstLog = true;
        // A new instance starts with empty lists, so both loads run here.
        if (ActivityEveryDaysDataList.Count <= 0)
        {
            InitActivityEveryDaysDataList(mng);
        }
        if (ActivityEveryDaysRewardDataList.Count <= 0)
        {
            InitActivityEveryDaysRewardDataList();
        }
    }

    protected void InitActivityEveryDaysDataList(MainPlayerMng mng)
    {
        // -1 is used as the camp when no manager is given; entries with Camp 0 are kept for every
        // camp.
        int camp = mng != null ? mng.MainPlayerInfo.Camp : -1;
        var _table = ConfigMng.Instance.GetActivitiesRefTable();
        if (_table != null)
        {
            foreach (var item in _table.Values)
            {
                ActivitiesRef _ref = item as ActivitiesRef;
                if (_ref != null)
                {
                    ActivityEveryDaysData _temp = new ActivityEveryDaysData(_ref);
                    if (_temp != null && (_temp.Camp == camp || _temp.Camp == 0))
                    {
                        ActivityEveryDaysDataList.Add(_temp);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("获取到的每日活跃度静态表为Null");
        }
    }


    protected void InitActivityEveryDaysRewardDataList()
    {
        var _table = ConfigMng.Instance.GetActRewardsRefTable();
        // Only rewardActiviyTypeList is reset here; the per-Type dictionaries keep anything
        // already in them.
        rewardActiviyTypeList.Clear();
        if (_table != null)
        {
            foreach (var item in _table.Values)
            {
                ActRewardsRef _ref = item as ActRewardsRef;
                if (_ref != null)
                {
                    ActivityEveryDaysRewardData _temp = new ActivityEveryDaysRewardData(_ref);
                    if (_temp != null)
                    {
                        ActivityEveryDaysRewardDataList.Add(_temp);
                        if (!activityEveryDaysRewardDataDic.ContainsKey(_temp.Type))
                        {
                            activityEveryDaysRewardDataDic[_temp.Type] = new List<int>();
                        }
                        // Each Type's thresholds are re-sorted after every add, so the last
                        // element is that Type's highest threshold, e.g. 20, 60, 100 gives 100.
                        activityEveryDaysRewardDataDic[_temp.Type].Add(_temp.NeedActiviyDot);
                        activityEveryDaysRewardDataDic[_temp.Type].Sort();
                    }
                }
            }
            // Grade summaries are built only after every row has been grouped, because they use
            // each Type's final count and maximum.
            InitRewardActiviyTypeList();
        }
        else
        {
            Debug.LogError("获取到的每日活跃度静态表为Null");
        }
    }
    /// <summary>
    /// For each Type, records its highest threshold and a [start, end] reward ID range computed
    /// from the Type number and its box count; with 4 boxes per Type, Type 1 gives [1, 4], Type 2
    /// [5, 8] and Type 3 [9, 12], which assumes consecutive IDs and the same box count for every
    /// Type.
    /// </summary>
    protected void InitRewardActiviyTypeList()
    {
        foreach (var item in activityEveryDaysRewardDataDic.Keys)
        {
            if (activityEveryDaysRewardDataDic[item].Count > 0)
            {
                rewardActiviyTypeList.Add(activityEveryDaysRewardDataDic[item][activityEveryDaysRewardDataDic[item].Count - 1]);
                if (!rewardActiviyTypeGradeList.ContainsKey(item))
                {
                    rewardActiviyTypeGradeList[item] = new List<int>();
                }
                if (item == 1)
                {
                    rewardActiviyTypeGradeList[item].Add(1);
                }
                else if (rewardActiviyTypeGradeList.ContainsKey(item - 1) && rewardActiviyTypeGradeList.Count > 0)
                {
                    rewardActiviyTypeGradeList[item].Add(item == 1 ? 1 : (item - 1) * activityEveryDaysRewardDataDic[item].Count + 1);
                }
                if (activityEveryDaysRewardDataDic.ContainsKey(item))
                {
                    // The end ID is the Type times its box count, e.g. 2 * 4 = 8.
                    rewardActiviyTypeGradeList[item].Add(item * activityEveryDaysRewardDataDic[item].Count);
                }
            }
        }
        // Sorted ascending so that index k holds the top threshold of grade k+1, which
        // FigureRewardActiviyType and GradeDiff index into.
        rewardActiviyTypeList.Sort();
    }
    //更新活动
    public void UpdateActivityEveryDaysDataList(pt_activity_info_d106 _data)
    {
        // Each entry carries a config ID, progress and status; IDs not in the camp-filtered list
        // are logged and skipped.
        for (int i = 0; i < _data.activity_info.Count; i++)
        {
            int _id = (int)_data.activity_info[i].activity_id;
            int _activityDot = (int)_data.activity_info[i].activity_time;
            int _state = (int)_data.activity_info[i].activity_status;
            //遍历CurActiviyDataList，通过 静态表ID取得服务器数据
            ActivityEveryDaysData _curRef = ActivityEveryDaysDataList.Find(
                (ActivityEveryDaysData temp) =>
                {
                    return temp.ID == _id;
                });
            if (_curRef != null)
            {
                if (_curRef.CurSerData != null)
                {
                    _curRef.CurSerData.UpdateCurActivityDot(_activityDot, _state);

                }
                else
                {
                    Debug.LogError("curRef.CurSerData为NULL");
                }
            }
            else
            {
                Debug.LogError("找不到索引为" + _id + "的静态表数据");
            }
        }
        // Runs after all entries are applied, so the new-function checks see the fresh server
        // state.
        UpdateNewFuntion();
    }
    /// <summary>
    /// Calls UpdateNewFuntion on every activity only while IsFirstLog is set, then clears the flag
    /// at the last index, so only the first packet triggers it; with an empty list the flag stays
    /// set.
    /// </summary>
    protected void UpdateNewFuntion()
    {
        for (int i = 0; i < ActivityEveryDaysDataList.Count; i++)
        {
            //need to update new function
            if (ActivityEveryDaysDataList[i] != null && IsFirstLog)
            {
                ActivityEveryDaysDataList[i].UpdateNewFuntion();
            }
            if (i == ActivityEveryDaysDataList.Count - 1)
            {
                IsFirstLog = false;
            }
        }
    }

    /// <summary>
    /// Each ID in activity_rewards marks that box as claimed; nothing here sets a box back to
    /// unclaimed.
    /// </summary>
    public void UpdateActivityEveryDaysRewardDataList(pt_activity_info_d106 _data)
    {
        for (int i = 0; i < _data.activity_rewards.Count; i++)
        {
            int _id = (int)_data.activity_rewards[i];
            //遍历CurActiviyDataList，通过 静态表ID取得服务器数据
            ActivityEveryDaysRewardData _curRef = ActivityEveryDaysRewardDataList.Find(
                (ActivityEveryDaysRewardData temp) =>
                {
                    return temp.ID == _id;
                });
            if (_curRef != null)
            {
                //修改存储到服务器的数据
                _curRef.UpdateCurStateIsGot();
            }
            else
            {
                Debug.LogError("找不到索引为" + _id + "的静态表数据");
            }
        }
    }

    public void UpdateCurActivityCount(pt_activity_info_d106 _data)
    {
        // Stores the total first, then hands it to each box so that every box sees the same value.
        curProcessActiviyNum = (int)_data.activity_val;
        for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
        {
            if (ActivityEveryDaysRewardDataList[i] != null)
            {
                ActivityEveryDaysRewardDataList[i].UpdateCurActivityCount(curProcessActiviyNum);
            }
        }
    }

    #region 属性
    //当前活跃度
    public int CurActivityProcess
    {
        get
        {
            return curProcessActiviyNum;
        }
    }

    //当前阶段活跃度
    protected int CurGradeActivityProcess
    {
        get
        {
            // Progress inside the shown grade, e.g. a total of 150 minus a GradeDiff of 100 gives
            // 50.
            return curProcessActiviyNum - GradeDiff;
        }
    }

    //阶段之间的差值
    protected int GradeDiff
    {
        get
        {
            int _temp = 0;
            int gradeType = FigureRewardActiviyType();
            //如果上一个阶段有奖励可以领取
            gradeType = FirstGradeHasRewardCanGet ? 1 : (AdvanceGradeHasRewardCanGet ? gradeType - 1 : gradeType);
            gradeType = Mathf.Clamp(gradeType, 1, rewardActiviyTypeList[rewardActiviyTypeList.Count - 1]);
            if (gradeType > 1)
            {
                // Subtracts the top threshold of the grade before; with thresholds [100, 200,
                // 300], grade 2 subtracts 100 and grade 1 subtracts 0.
                _temp = rewardActiviyTypeList.Count > (gradeType - 1) ? rewardActiviyTypeList[gradeType - 2] : 0;
            }
            return _temp;
        }
    }

    //最大的阶段活跃度（从0开始）
    public int CurMaxActivityProcess
    {
        get
        {
            // Takes the top threshold of the shown grade from its last box in table order and
            // makes it relative to the grade, e.g. 200 - 100 = 100.
            maxProcessActiviyNum = CurRewardDataList.Count > 0 ? CurRewardDataList[CurRewardDataList.Count - 1].NeedActiviyDot - GradeDiff : 0;
            return maxProcessActiviyNum;
        }
    }

    //最大的活跃度
    public int MaxActivityProcess
    {
        get
        {
            // Uses the last box in table order as the overall maximum.
            maxProcessActiviyNum = ActivityEveryDaysRewardDataList.Count > 0 ? ActivityEveryDaysRewardDataList[ActivityEveryDaysRewardDataList.Count - 1].NeedActiviyDot : 0;
            return maxProcessActiviyNum;
        }
    }

    //显示当前活跃度
    public string CurActivityProcessText
    {
        get
        {
            return string.Concat(CurActivityProcess, "/", MaxActivityProcess);
        }
    }

    //显示活跃度数值比例
    public float CurActivityProcessRate
    {
        get
        {
            float _cuProcess = 0;
            // At 20 or below the bar is empty; above it, 20 is taken off both values, e.g. 50 of
            // 100 gives (50 - 20) / (100 - 20) = 0.375, clamped to 0..1.
            if (CurGradeActivityProcess>20)
            {
                _cuProcess = Mathf.Clamp01((CurGradeActivityProcess - 20f) / (CurMaxActivityProcess - 20f));
            }
            else
            {
                _cuProcess = 0;
            }
            return _cuProcess;
        }
    }

    public bool IsFirstLog
    {
        get
        {
            return isFirstLogin;
        }

        set
        {
            isFirstLogin = value;
        }
    }

    //当前阶段所有宝箱的静态表数据
    public List<ActivityEveryDaysRewardData> CurRewardDataList
    {
        get
        {
            List<ActivityEveryDaysRewardData> _temp = new List<ActivityEveryDaysRewardData>();
            // Picks the grade as GradeDiff does but clamps it to the number of ranges, then
            // returns, in list order, the boxes whose IDs fall in that grade's range.
            int _gradeType = FigureRewardActiviyType();
            _gradeType = Mathf.Clamp(_gradeType, 1, rewardActiviyTypeGradeList.Count);
            if (FirstGradeHasRewardCanGet)
            {
                _gradeType = 1;
            }
            else
            {
                _gradeType = AdvanceGradeHasRewardCanGet ? _gradeType - 1 : _gradeType;
                _gradeType = Mathf.Clamp(_gradeType, 1, rewardActiviyTypeGradeList.Count);
            }
            int _startID = rewardActiviyTypeGradeList[_gradeType][0];
            int _endID = rewardActiviyTypeGradeList[_gradeType][1];
            for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
            {
                if (ActivityEveryDaysRewardDataList[i].ID >= _startID && ActivityEveryDaysRewardDataList[i].ID <= _endID)
                {
                    _temp.Add(ActivityEveryDaysRewardDataList[i]);
                }
            }
            return _temp;
        }
    }

    //上一级有可以领取的奖励
    protected bool AdvanceGradeHasRewardCanGet
    {
        get
        {
            bool _isHaveDrawRewardd = false;
            // Checks the grade just below the one the total falls in; grade 1 has none below it,
            // so it yields false.
            int _gradeType = FigureRewardActiviyType();
            _gradeType = Mathf.Clamp(_gradeType, 1, rewardActiviyTypeGradeList.Count);
            if (_gradeType > 1)
            {
                int _startID = rewardActiviyTypeGradeList[_gradeType - 1][0];
                int _endID = rewardActiviyTypeGradeList[_gradeType - 1][1];
                for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
                {
                    if (ActivityEveryDaysRewardDataList[i].ID >= _startID && ActivityEveryDaysRewardDataList[i].ID <= _endID)
                    {
                        if (ActivityEveryDaysRewardDataList[i].CurState == ActivityEveryDaysRewardData.State.CanGet)
                        {
                            _isHaveDrawRewardd = true;
                        }
                    }
                }
            }
            return _isHaveDrawRewardd;
        }
    }

    //第一阶段有奖励
    protected bool FirstGradeHasRewardCanGet
    {
        get
        {
            bool _isHaveDrawRewardd = false;
            // Indexes grade 1's range directly, so that range must exist.
            int _startID = rewardActiviyTypeGradeList[1][0];
            int _endID = rewardActiviyTypeGradeList[1][1];
            for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
            {
                if (ActivityEveryDaysRewardDataList[i].ID >= _startID && ActivityEveryDaysRewardDataList[i].ID <= _endID)
                {
                    if (ActivityEveryDaysRewardDataList[i].CurState == ActivityEveryDaysRewardData.State.CanGet)
                    {
                        _isHaveDrawRewardd = true;
                    }
                }
            }
            return _isHaveDrawRewardd;
        }
    }

    //是否有可以领取的显示领取按钮(特效)
    public bool IsHaveRewardCanGet
    {
        get
        {
            //判断奖励是否可以领取特效
            for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
            {
                // Returns true at the first claimable box; otherwise any activity whose states is
                // 0 also turns the marker on.
                if (ActivityEveryDaysRewardDataList[i].CurState == ActivityEveryDaysRewardData.State.CanGet)
                {
                    return true;
                }
            }
            //判断活动奖励
            for (int i = 0; i < ActivityEveryDaysDataList.Count; i++)
            {
                if (ActivityEveryDaysDataList[i].states == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    #endregion

    /// <summary>
    /// Selection sort, ascending by states, e.g. [2, 0, 1] ends as [0, 1, 2]; the swaps can reorder
    /// entries with equal states.
    /// </summary>
    public void SortActivityEveryDaysDataList()
    {
        if (ActivityEveryDaysDataList == null || ActivityEveryDaysDataList.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < ActivityEveryDaysDataList.Count; i++)
        {
            int _minValueIndex = i;
            for (int j = i + 1; j < ActivityEveryDaysDataList.Count; j++)
            {
                int _value1 = ActivityEveryDaysDataList[_minValueIndex].states;
                int _value2 = ActivityEveryDaysDataList[j].states;
                if (_value1 > _value2)
                {
                    _minValueIndex = j;
                }
            }
            if (i != _minValueIndex)
            {
                ActivityEveryDaysData _temp = ActivityEveryDaysDataList[i];
                ActivityEveryDaysDataList[i] = ActivityEveryDaysDataList[_minValueIndex];
                ActivityEveryDaysDataList[_minValueIndex] = _temp;
            }
        }
    }

    /// <summary>
    /// The grade number is 1 plus how many top thresholds the total strictly exceeds: with [100,
    /// 200, 300], 150 gives 2, exactly 100 gives 1 and 350 gives 4, one past the last grade, which
    /// callers clamp.
    /// </summary>
    protected int FigureRewardActiviyType()
    {
        int _temp = 1;
        for (int i = 0; i < rewardActiviyTypeList.Count; i++)
        {
            if (CurActivityProcess > rewardActiviyTypeList[i])
            {
                _temp++;
            }
            else
            {
                break;
            }
        }
        return _temp;
    }
}
