/*
 * Wraps one home building's server record for UI use. The NewHomePlayData is kept in the inherited
 * od field and exposed through read-only properties, and UpdateServerData swaps in a new record
 * without rebuilding the object. Level-dependent costs and locks come from a BuildingUpgradingRef
 * looked up by building type and level and cached until either changes. Each getter derived from
 * it returns null or 0 when no ref exists. Two flags drive red points: whether the building can be
 * upgraded now and whether a war college skill can be studied, both only for the main player's own
 * home.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class NewHomePlayInfo : ActorInfo
{
    public int workendtime;
    protected BuildingUpgradingRef buildingUpgradingRef;

    public NewHomePlayInfo(NewHomePlayData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Reads od through 'as', so it yields null if od holds any other ActorData type.
    /// </summary>
    protected NewHomePlayData serverData
    {
        get
        {
            return od as NewHomePlayData;
        }
        set
        {
            od = value;
        }
    }

    public void UpdateServerData(NewHomePlayData _data)
    {
        serverData = _data;
    }

    public ulong OwnId
    {
        get
        {
            return serverData.ownid;
        }
    }

    public int ServerceId
    {
        get
        {
            return serverData.severceId;
        }
    }

    public HomeBulidType HomeBuildingType
    {
        get
        {
            return serverData.homeBuildingType;
        }
    }

    public int HomeLev
    {
        get
        {
            return serverData.lev;
        }
    }

    public int HomeState
    {
        get
        {
            return serverData.status;
        }
    }

    public int MeetTakeNum
    {
        get
        {
            return serverData.friendnum;
        }
    }

    public List<friend_name_list> FriendList
    {
        get
        {
            return serverData.friendlist;
        }
    }

    public List<item_list> RewardList
    {
        get
        {
            // An empty reward list is reported as null, so callers need a null check rather than a
            // Count check.
            if(serverData.rewardlist.Count > 0)
            {
                return serverData.rewardlist;
            }
            return null;
        }
    }

    public int NeedNum
    {
        get
        {
            return serverData.neednum;
        }
    }

    public int GetNum
    {
        get
        {
            return serverData.getnum;
        }
    }

    public int RestUpgradeTime
    {
        get
        {
            return serverData.restUpgradeTime;
        }
    }

    public int WorkEndTime
    {
        get
        {
            return serverData.workendtime;
        }
    }

    public int RestEndTime
    {
        get
        {
            return serverData.rest_end_time;
        }
    }

    public List<help_work_list> CommanderList
    {
        get
        {
            return serverData.commander;
        }
    }

    public List<help_work_list> FriendsWorkList
    {
        get
        {
            return serverData.work_list;
        }
    }

    public List<institue_skill_list> InstitueSkillList
    {
        get
        {
            return serverData.institueskill;
        }
    }

    /// <summary>
    /// Returns the index field, which NewHomePlayData fills from quick_mine_time.
    /// </summary>
    public int GetFarmBuyNum
    {
        get
        {
            return serverData.index;
        }
    }

    public BuildingUpgradingRef BuildingUpgradingRef
    {
        get
        {
            // Refetches when nothing is cached or after UpdateServerData changed type or level;
            // for example, a farm moving from level 3 to 4 loads the level-4 row on the next read.
            if(buildingUpgradingRef == null || buildingUpgradingRef.type != serverData.homeBuildingType || buildingUpgradingRef.lev != serverData.lev)
            {
                buildingUpgradingRef = ConfigMng.Instance.GetHomeBuildingUpgradingRef(serverData.homeBuildingType, serverData.lev);
            }
            return buildingUpgradingRef;
        }
    }

    public string HomeName
    {
        get
        {
            if (BuildingUpgradingRef != null)
            {
                return BuildingUpgradingRef.name;
            }
            return null;
        }
    }

    public string HomeEnterIcon
    {
        get
        {
            if (BuildingUpgradingRef != null)
            {
                return BuildingUpgradingRef.entrance_Icon;
            }
            return null;
        }
    }

    public int HomeLevLockCheckpoint
    {
        get
        {
            if(BuildingUpgradingRef != null)
            {
                return BuildingUpgradingRef.lock_Checkpoint;
            }
            return 0;
        }
    }

    public int HomeLevLockPlayer
    {
        get
        {
            if (BuildingUpgradingRef != null)
            {
                return BuildingUpgradingRef.lock_lev;
            }
            return 0;
        }
    }

    public int HomeLevLockHall
    {
        get
        {
            if (BuildingUpgradingRef != null)
            {
                return BuildingUpgradingRef.lock_hall_lev;
            }
            return 0;
        }
    }

    public int HomeLevNeedCoin
    {
        get
        {
            if (BuildingUpgradingRef != null)
            {
                return BuildingUpgradingRef.coin;
            }
            return 0;
        }
    }

    public int HomeLevNeedTime
    {
        get
        {
            if (BuildingUpgradingRef != null)
            {
                return BuildingUpgradingRef.time;
            }
            return 0;
        }
    }

    public string HomeLevNeedTimeStr
    {
        get
        {
            // Formats the upgrade time in seconds as hh:mm:ss with hours not wrapped at 24, so
            // 90061 becomes 25:01:01.
            TimeSpan span = new TimeSpan(0, 0, HomeLevNeedTime);
            return string.Format("{0:00}", (int)span.TotalHours) + ":" + string.Format("{0:00}", span.Minutes) + ":" + string.Format("{0:00}", span.Seconds);
        }
    }

    public ItemValue HomeLevItems
    {
        get
        {
            return BuildingUpgradingRef != null ? BuildingUpgradingRef.need_item : null;
        }
    }

    public HomeHallOfPowerRef GetSingleHomeHallOfPower(int Lev)
    {
        return ConfigMng.Instance.GetHallOfPowerRef(Lev);
    }

    public GoldFieldRef GetSingleHomeGoldMineField(int Lev)
    {
        return ConfigMng.Instance.GetHomeGoldMineFieldRef(Lev);
    }

    public FarmRef GetSingleHomeFarm(int Lev)
    {
        return ConfigMng.Instance.GetHomeFarmRef(Lev);
    }

    public WarFareCollegeRef GetSingleHomeWarfareCollege(int _lev)
    {
        return ConfigMng.Instance.GeWarfareCollegeRef(_lev);
    }

    public WarFareAttributeUpgradeRef GetSingleHomeWarfareAttributeUpgrade(int _attrid, int _attrLev)
    {
        return ConfigMng.Instance.GetWarfareAttributeUpgradeRef(_attrid, _attrLev);
    }

    public bool BuildRedPointIsShow
    {
        get
        {
            // Hinted only for the main player's own home when gold, home material, player level
            // and ruling hall level meet the ref and the checkpoint requirement is strictly below
            // DungeonID; a null HomeLevItems blocks it.
            if (GameCenter.newhomePlayMng.curChackHomeOwnerId == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID 
                && HomeLevNeedCoin <= (long)GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount 
                && HomeLevItems != null && HomeLevItems.count <= GameCenter.mainPlayerMng.MainPlayerInfo.HomeMatrielCount 
                && HomeLevLockCheckpoint < GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID 
                && HomeLevLockPlayer <= GameCenter.mainPlayerMng.MainPlayerInfo.Level 
                && HomeLevLockHall <= GameCenter.newhomePlayMng.GetBuildingRuling().HomeLev)
            {
                // The type's config table must also have more entries than the current level: a
                // farm at level 5 with 10 farm rows shows the hint, but at level 10 it does not.
                // Types not listed give false.
                bool tip = false;
                switch (HomeBuildingType)
                {
                    case HomeBulidType.RULING:
                        tip = ConfigMng.Instance.GetHallOfPowerRefNum() > HomeLev;
                        break;
                    case HomeBulidType.FARM:
                        tip = ConfigMng.Instance.GetHomeFarmRefNum() > HomeLev;
                        break;
                    case HomeBulidType.QUARTS:
                        tip = ConfigMng.Instance.GetHomeGoldMineFieldRefNum() > HomeLev;
                        break;
                    case HomeBulidType.TACTICAL:
                        tip = ConfigMng.Instance.GetHomeWarFareCollegeNum() > HomeLev;
                        break;
                }
                return tip;
            }
            return false;
        }
    }

    public bool WarCollegeStudyIsShow
    {
        get
        {
            //只自己家开启研修
            if(GameCenter.newhomePlayMng.curChackHomeOwnerId == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
            {
                List<institue_skill_list> skillStudyList = InstitueSkillList;
                WarFareCollegeRef farCollegeRef = GetSingleHomeWarfareCollege(serverData.lev);
                // The first skill that is below the college level limit and has status 1 decides
                // the result alone. It is true only if both the item type 5939 count and gold
                // cover its upgrade cost; later skills are not checked.
                for (int i = 0; i < skillStudyList.Count; i++)
                {
                    if(skillStudyList[i].skill_lev < farCollegeRef.limitlev && skillStudyList[i].status == 1)
                    {
                        WarFareAttributeUpgradeRef attrUpdateRef = GetSingleHomeWarfareAttributeUpgrade((int)skillStudyList[i].skill_id ,(int)skillStudyList[i].skill_lev);
                        bool meetItem = attrUpdateRef.needitem.count <= GameCenter.inventoryMng.GetNumberByType(5939);
                        bool meetCoin = attrUpdateRef.coin <= (long)GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount;
                        return meetCoin && meetItem;
                    }
                }
                return false;
            }
            return false;
        }
    }
}
