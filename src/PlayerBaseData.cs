/*
 * Holds shared player data built from either of two server messages, a character-creation summary
 * or a detailed info message with equipment and gems; the parameterless constructor leaves the
 * defaults. Each message constructor copies scalar fields, writes level-style values into
 * baseValueDic, and rebuilds equipTypeList from the message's equipment entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 玩家的一些比较基本且公用的职业相关属性数据
/// 与具体玩法及UI显示相关的数据暂时不要放进来
/// 与更新流程无关
/// </summary>
public class PlayerBaseData : ActorData
{
    public string name;
    public int createTime;//创建时间
    public CampLeaderTag campLeaderID;//阵营长
    public int lastLoginTime;
    public string guildName = string.Empty;//公会
    /// <summary>
    /// -1 remains unless a constructor sets the title; only the pt_usr_info_equi_d123 constructor
    /// assigns titleID, and no constructor in this class assigns military.
    /// </summary>
    public int titleID = -1;
    public int military = -1;  //军衔
    public int praiseNumb;  //被点赞次数
    public int achieveLev;  //成就等级
    public List<item_des> item_list;  //装备道具列表
    /// <summary>
    /// Starts true; only the pt_usr_info_equi_d123 constructor clears it, after storing item_list.
    /// </summary>
    public bool equipInfoDirty = true;

   
    public PlayerBaseData()
    {

    }
    public PlayerBaseData(create_usr_info _info)
    {
        serverInstanceID = _info.id;
        name = _info.name;
        baseValueDic[ActorBaseTag.Level] = _info.level;
        baseValueDic[ActorBaseTag.PeakLv] = _info.paragon_level;

        prof = (int)_info.prof;
        camp = (int)_info.camp;
        createTime = (int)_info.create_time;
        cosmeticID = (int)_info.model_clothes;
        lastLoginTime = (int)_info.last_login_time;
        starCount = (int)_info.sum_star;
        // Cleared so only this summary's equipment ids remain, in message order.
        equipTypeList.Clear();
        for (int i = 0; i < _info.equip_id_list.Count; i++)
        {
            equipTypeList.Add((int)_info.equip_id_list[i].equip_id);
        }
    }
    /// <summary>
    /// pt_usr_info_equi_d123
    /// </summary>
    public PlayerBaseData(pt_usr_info_equi_d123 _info)
    {
        headIconId = (int)_info.headid;
        serverInstanceID = _info.pid;
        name = _info.name;
        prof = (int)_info.prof;
        titleID = (int)_info.title;
        cosmeticID = (int)_info.model_clothes;
        achieveLev = (int)_info.achieve_lev;
        camp = (int)_info.camp;
        baseValueDic[ActorBaseTag.MilitaryLv] = _info.military;
        baseValueDic[ActorBaseTag.FightValue] = _info.fighting;
        baseValueDic[ActorBaseTag.VipLevel] = _info.vip_lev;
        equipTypeList.Clear();
        for (int i = 0; i < _info.item_list.Count; i++)
        {
            // Stores each item's type as the equipment id, one per entry of item_list.
            equipTypeList.Add((int)_info.item_list[i].type);
        }
        for (int i = 0; i < _info.other_gem_list.Count; i++)
        {
            // Gems are appended to diamondDataList without clearing it first, one
            // DiamondServerData per gem id and level pair.
            diamondDataList.Add(new DiamondServerData((int)_info.other_gem_list[i].gem_id, (int)_info.other_gem_list[i].gem_lev));
        }
        // Keeps a reference to the message's own list rather than a copy, so later changes to
        // either are seen by both.
        item_list = _info.item_list;
        equipInfoDirty = false;
    }
}
