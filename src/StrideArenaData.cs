/*
 * Holds the cross-server arena state read from a pt_global_arena_info_f040 packet: counters copied
 * as ints, plus the daily tasks and daily log copied into new lists. The tasks are sorted by
 * StrideArenaCompare so they come grouped by state and then by id. The log keeps packet order.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;


    /// <summary>
    /// 跨服竞技场数据类
    /// </summary>
    public class StrideArenaData
    {        
        public int rank;    //集这传排名
        public int honor;   //当前拥有的荣誉
        public int challenge_num;   //剩余挑战次数
        public int worship_time;    //膜拜次数
        public int buy_times;   //购买次数
        public int daily_honor; //每日可获得的荣誉
        public int season_win_time; //季度胜利次数
        public int season_state;
        public int season_endtime;  //季度结束时间
        public List<global_arena_daily_task> daily_task = new List<global_arena_daily_task>();
        public List<global_arena_daily_log> daily_log = new List<global_arena_daily_log>();

        public StrideArenaData() { }

        public StrideArenaData(pt_global_arena_info_f040 _info)
        {
            this.rank = (int)_info.rank;
            this.honor = (int)_info.honor;
            this.challenge_num = (int)_info.challenge_num;
            this.worship_time = (int)_info.worship_time;
            this.buy_times = (int)_info.buy_times;
            this.daily_honor = (int)_info.daily_honor;
            this.season_win_time = (int)_info.season_win_time;
            this.season_endtime = (int)_info.season_endtime;
            this.season_state = (int)_info.season_state;
            // The lists are filled element by element, so this object's lists are separate from
            // the packet's, though they hold the same elements.
            for (int i = 0; i < _info.daily_task.Count; i++)
            {
                daily_task.Add(_info.daily_task[i]);
            }
            daily_task.Sort(StrideArenaCompare.Instance);
            for (int i = 0; i < _info.daily_log.Count; i++)
            {
                daily_log.Add(_info.daily_log[i]);
            }
        }

        public class StrideArenaCompare : IComparer<global_arena_daily_task>
        {
            /// <summary>
            /// Made on first use of Instance and shared by every later sort.
            /// </summary>
            static StrideArenaCompare instance;

            public static StrideArenaCompare Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new StrideArenaCompare();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Orders by state ascending, then by id ascending: tasks (state 1, id 5) and (state 0,
            /// id 9) sort with the state-0 task first. If either side is null, an error is logged
            /// and 0 is returned, treating them as equal.
            /// </summary>
            public int Compare(global_arena_daily_task _x, global_arena_daily_task _y)
            {
                if (_x != null && _y != null)
                {
                    int ret = _x.state.CompareTo(_y.state);
                    if (0 != ret)
                    {
                        return ret;
                    }

                    ret = _x.id.CompareTo(_y.id);
                    if (0 != ret)
                    {
                        return ret;
                    }

                    return 0;
                }
                UnityEngine.Debug.LogError("比较数据为空，比较失败");
                return 0;
            }
        }
    }
