/*
 * Holds one snapshot of the limited task state, copying each field from a protocol message with
 * casts to int. An is_pop of 1 becomes isFirstAdd true and any other value false. LimitTaskInfo
 * wraps this object.
 */
using UnityEngine;

public class LimitTaskData : ActorData
{
    //是否首次添加
    public bool isFirstAdd;

	//1是有任务 ， 0是没任务
    public int is_task;
    //随即任务ID
    public int task_id;
    //任务1需要的数量
    public int task1_num;
    //任务1完成状态
    public int task1_status;
    //任务2需求数量
    public int task2_num;
    //任务2完成状态
    public int task2_status;
    //结束时间
    public int end_time;

    public LimitTaskData()
    { }

    public LimitTaskData(pt_random_task_f018 _data)
    {
        isFirstAdd = _data.is_pop == 1 ? true : false;
        is_task = (int)_data.is_task;
        task_id = (int)_data.task_id;
        task1_num = (int)_data.task1_num;
        task1_status = (int)_data.task1_status;
        task2_num = (int)_data.task2_num;
        task2_status = (int)_data.task2_status;
        end_time = (int)_data.end_time;
    }
}
