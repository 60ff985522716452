/*
 * Fills PlayerBaseData fields for another player from one of two server messages. A scene_ply
 * message carries position, team, title, HP and level values. A camp_model_list message carries
 * only appearance, position, the camp-model flag and equipment.
 */
using st.net.NetBase;
using UnityEngine;

public class OtherPlayerData : PlayerBaseData
{
    public int sceneID;
    public int teamID;
    public int leaderID;
    public int relife;
    /// <summary>
    /// Stays true for players built from scene_ply, because only the camp_model_list constructor
    /// assigns it, from a nonzero is_camp_model.
    /// </summary>
    public bool isCampModel = true;

    public OtherPlayerData(scene_ply _info)
    {
        serverInstanceID = _info.pid;
        name = _info.name;
        campLeaderID = (CampLeaderTag)_info.camp_leader;
        guildName = _info.guildName;
        cosmeticID = (int)_info.model_clothes;
        baseValueDic[ActorBaseTag.Level] = _info.level;
        prof = (int)_info.prof;
        startPosX = _info.x;
        startPosY = _info.y;
        startPosZ = _info.z;
        dir = (int)_info.dir;
        camp = (int)_info.camp;
        teamID = (int)_info.team_id;
        titleID = (int)_info.title;
        leaderID = (int)_info.team_leader;
        relife = (int)_info.relife;
        // The HP limit goes into the property dictionary, while current HP, military, peak level,
        // fight value and VIP level go into the base value dictionary.
        propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_info.max_hp;
        baseValueDic[ActorBaseTag.CurHP] = _info.hp;
        baseValueDic[ActorBaseTag.MilitaryLv] = _info.military;
        baseValueDic[ActorBaseTag.PeakLv] = _info.paragon_level;
        baseValueDic[ActorBaseTag.FightValue] = _info.fighting;
        baseValueDic[ActorBaseTag.VipLevel] = _info.vip_lev;

    }

    public OtherPlayerData(camp_model_list _info)
    {
        serverInstanceID = _info.pid;
        name = _info.name;

        prof = (int)_info.prof;
        startPosX = _info.x;
        startPosY = _info.y;
        startPosZ = _info.z;
        dir = (int)_info.dir;
        camp = (int)_info.camp;
        cosmeticID = (int)_info.model_clothes;
        isCampModel = _info.is_camp_model != 0;

        // Cleared first so the list holds exactly this message's equipment ids, in message order.
        equipTypeList.Clear();
        for (int i = 0; i < _info.equips.Count; i++)
        {
            equipTypeList.Add((int)_info.equips[i].id);
        }
    }
}
