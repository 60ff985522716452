/*
 * Client copy of the server talent packet, holding the awaken level, the skill entries, and
 * totalLv as the sum of all skill levels (skills at levels 2 and 3 give 5).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class TalentData : ActorData
{
    public int awakenLv;// 觉醒LV
    public int totalLv;// 天赋总LV
    public List<talent_skill_des> skillsList = new List<talent_skill_des>();//天赋技能列表

    public TalentData(pt_talent_info_e210 _data)
    {
        this.awakenLv = (int)_data.awaken;
        this.skillsList.Clear();
        this.totalLv = 0;
        for (int i = 0; i < _data.skills.Count; i++)
        {
            this.skillsList.Add(_data.skills[i]);
            this.totalLv += (int)_data.skills[i].lv;
        }
    }
}
