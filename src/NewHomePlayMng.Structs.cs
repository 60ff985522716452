/*
 * Flattened client copy of one home building record built from home_building_base_info, with
 * numeric fields narrowed to int and the owning player's id stored alongside.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

public class NewHomePlayData : ActorData
{
    public int severceId;
    public HomeBulidType homeBuildingType;
    public int lev;
    public int status;
    public int friendnum;
    public List<friend_name_list> friendlist = new List<friend_name_list>();
    public List<item_list> rewardlist = new List<item_list>();
    public int neednum;
    public int getnum;
    public int restUpgradeTime;
    public int workendtime;
    public int rest_end_time;
    public List<help_work_list> commander = new List<help_work_list>();
    public List<help_work_list> work_list = new List<help_work_list>();
    public List<institue_skill_list> institueskill = new List<institue_skill_list>();
    public int index;
    public ulong ownid;
    public NewHomePlayData(home_building_base_info _info, ulong _id)
    {
        severceId = (int)_info.id;
        homeBuildingType = (HomeBulidType)_info.type;
        lev = (int)_info.level;
        status = (int)_info.status;
        friendnum = (int)_info.friend_num;
        // Lists are assigned by reference, replacing the empty lists from the field initializers,
        // so a null list in the message becomes null here.
        friendlist = _info.friend_list;
        rewardlist = _info.reward;
        neednum = (int)_info.need_num;
        getnum = (int)_info.get_num;
        restUpgradeTime = (int)_info.upgrade_end_time;
        workendtime = (int)_info.work_end_time;
        rest_end_time = (int)_info.rest_end_time;
        commander = _info.commander;
        work_list = _info.work_list;
        institueskill = _info.institue_skill;
        // index holds quick_mine_time and is read back through NewHomePlayInfo.GetFarmBuyNum.
        index = (int)_info.quick_mine_time;
        ownid = _id;
    }

}
