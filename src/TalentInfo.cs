/*
 * Read-only view over a TalentData stored in the base field od; each getter reads through
 * serverData, so it reflects whatever od holds, and GetCurSkillsList returns the stored list
 * itself.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class TalentInfo : ActorInfo
{
    public TalentInfo(TalentData _actorData)
    {
        this.serverData = _actorData;
    }

    protected TalentData serverData
    {
        // The `as` cast yields null if od holds some other type.
        get { return od as TalentData; }
        set { od = value; }
    }

    public int GetCurAwakenLv
    {
        get { return serverData.awakenLv; }
    }

    public int GetCurTotalLv
    {
        get { return serverData.totalLv; }
    }

    public List<talent_skill_des> GetCurSkillsList
    {
        get { return serverData.skillsList; }
    }
}
