/*
 * Wraps one LimitTaskData and pairs it with the random-task config row found by its task_id.
 * Together they give UI code the needed counts, descriptions, reward lists, statuses and end time.
 * Server fields are read live from the wrapped data, while the config row is fetched on first use
 * and cached.
 */
using UnityEngine;
using System.Collections.Generic;

public class LimitTaskInfo : ActorInfo
{
    public LimitTaskInfo(LimitTaskData _data)
    {
        serverData = _data;
    }

    //协议数据
    protected LimitTaskData serverData
    {
        get { return od as LimitTaskData; }
        set { od = value; }
    }

    /// <summary>
    /// Cached config row. This class never clears it, so it stays bound to the task_id read first.
    /// </summary>
    protected RandomTaskRef randomTaskRef = null;

    //随机任务数据 
    protected RandomTaskRef RandomTaskRefData
    {
        get 
        {
            if(randomTaskRef == null)
            {
                // A null result is not cached, so each later read retries the lookup.
                randomTaskRef = ConfigMng.Instance.GetLimitTaskRef(serverData.task_id);
            }
            return randomTaskRef;
        }
    }

    //任务1需求数量
    public int RandomTaskOneNeedNum
    {
        get 
        {
            if(RandomTaskRefData != null)
            {
                // The need is the second element of a two-element numone list, so a list ending in
                // 10 gives 10. Any other length logs an error and, like a missing row, returns 0.
                if(RandomTaskRefData.numone.Count == 2)
                {
                    return RandomTaskRefData.numone[1];
                }
                else
                {
                    Debug.LogError("任务1进度值格式有问题 长度不为2 ！！！！");
                }
            }
            return 0;
        }
    }

    //任务2需求数量
    public int  RandomTaskTwoNeedNum
    {
        get 
        {
            if(RandomTaskRefData != null)
            {
                if(RandomTaskRefData.numtwo.Count == 2)
                {
                    return RandomTaskRefData.numtwo[1];
                }
                else
                {
                    Debug.LogError("任务2进度值格式有问题 长度不为2 ！！！！");
                }
            }
            return 0;
        }
    }

    //任务1描述
    public string RandomTaskTwoDes1
    {
        get
        {
            if (RandomTaskRefData != null)
            {
                return RandomTaskRefData.testone;
            }
            return string.Empty;
        }

    }

    //任务2描述
    public string RandomTaskTwoDes2
    {
        get
        {
            if (RandomTaskRefData != null)
            {
                return RandomTaskRefData.testtwo;
            }
            return string.Empty;
        }

    }

    //任务1奖励
    public List<ItemValue> RewardsOne
    {
        get
        {
            // Without a config row a new empty list is returned, so callers can loop over rewards
            // without a null check.
            return RandomTaskRefData != null ? RandomTaskRefData.rewardListOne : new List<ItemValue>();
        }

    }

    //任务2奖励
    public List<ItemValue> RewardsTwo
    {
        get
        {
            return RandomTaskRefData != null ? RandomTaskRefData.rewardListTwo : new List<ItemValue>();
        }

    }

    //是否有任务
    public bool IsTask
    {
        get
        {
            // Any nonzero is_task counts as having a task, and the status getters below map their
            // fields the same way.
            return serverData.is_task == 0 ? false : true;
        }
    }

    //任务1完成数量
    public int TaskOneNum
    {
        get { return serverData != null ? serverData.task1_num : 0; }
    }

    //任务1状态
    public bool TaskOneStatus
    {
        get { return serverData.task1_status == 0 ? false : true; }
    }

    //任务2完成数量
    public int TaskTwoNum
    {
        get { return serverData != null ? serverData.task2_num : 0; }
    }

    //任务2状态
    public bool TaskTwoStatus
    {
        get { return serverData.task2_status == 0 ? false : true; }
    }

    //任务结束时间
    public int TaskEndTime
    {
        get { return serverData.end_time; }
    }

    //是否首次添加
    public bool IsFirstAdd
    {
        get { return serverData.isFirstAdd; }
    }
}
