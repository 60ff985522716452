/*
 * Mount record built from one of three server messages. The own-mount info (e111) and the ride
 * broadcast (e114) fill the config id, riding flag, current skin and six equipment ids. The user
 * info message (d176) fills opcMountID, the skin id and the opc skin and equipment lists. The
 * parameterless constructor leaves every field at its default.
 */
using System.Collections.Generic;

public class MountData : ActorData
{
    public int configID;

    public int curChangeId;
    public bool isRiding;

    /// <summary>
    /// Set true only by the e111 constructor; the other constructors leave it false.
    /// </summary>
    public bool hasInit = false;

    #region 小马三觉

    /// <summary>
    /// 当前战力
    /// </summary>
    public int fightValue = 0;
    /// <summary>
    /// 坐骑装备id
    /// </summary>
    public int saddle = 0;
    public int horseShoe = 0;
    public int head = 0;
    public int armor = 0;
    public int reins = 0;
    public int foot = 0;

    /// <summary>
    /// 当前坐骑装备品质list
    /// </summary>
    public List<int> eqQualityList = new List<int>();

    /// <summary>
    /// 拥有的坐骑皮肤
    /// </summary>
    public List<st.net.NetBase.illusion_list> opcSkinChangeList = new List<st.net.NetBase.illusion_list>();

    /// <summary>
    /// 坐骑装备列表
    /// </summary>
    public List<st.net.NetBase.mount_equip_list> opcMountEquioList = new List<st.net.NetBase.mount_equip_list>();

    #endregion

    /// <summary>
    /// Filled only by the d176 constructor.
    /// </summary>
    public int opcMountID = 0;

    public MountData(pt_ret_ride_info_e111 _info)
    {
        configID = (int)_info.ride_type;
        serverInstanceID = _info.ride_id;
        // Level is stored from ride_type, the same value as configID: ride_type 3 gives configID 3
        // and Level 3.
        baseValueDic[ActorBaseTag.Level] = (ulong)_info.ride_type;
        baseValueDic[ActorBaseTag.Exp] = (ulong)_info.exp;

        // ride_state 1 means riding; any other value means not riding.
        isRiding = _info.ride_state == 1;

        fightValue = (int)_info.fighting;
        curChangeId = (int)_info.currskin;
        //坐骑装备id
        saddle = (int)_info.eq1;
        horseShoe = (int)_info.eq2;
        head = (int)_info.eq3;
        armor = (int)_info.eq4;
        reins = (int)_info.eq5;
        foot = (int)_info.eq6;

        // Added in slot order, so index 0 is saddle and index 5 is foot; the ints are copied, so
        // later changes to the fields do not reach this list.
        eqQualityList.Add(saddle);
        eqQualityList.Add(horseShoe);
        eqQualityList.Add(head);
        eqQualityList.Add(armor);
        eqQualityList.Add(reins);
        eqQualityList.Add(foot);

        hasInit = true;
    }

    /// <summary>
    /// Unlike the e111 constructor, this one sets no instance id, level, experience or fight value,
    /// and hasInit stays false.
    /// </summary>
    public MountData(pt_broadcast_ride_info_e114 _msg)
    {
        configID = (int)_msg.ride_type;
        //坐骑装备id
        saddle = (int)_msg.eq1;
        horseShoe = (int)_msg.eq2;
        head = (int)_msg.eq3;
        armor = (int)_msg.eq4;
        reins = (int)_msg.eq5;
        foot = (int)_msg.eq6;

        eqQualityList.Add(saddle);
        eqQualityList.Add(horseShoe);
        eqQualityList.Add(head);
        eqQualityList.Add(armor);
        eqQualityList.Add(reins);
        eqQualityList.Add(foot);

        curChangeId = (int)_msg.currskin;
        isRiding = _msg.ride_state == 1;
    }

    public MountData(pt_usr_info_mount_d176 _info)
    {
        opcMountID = (int)_info.mount_id;
        curChangeId = (int)_info.illusion_id;
        // Entries are copied one by one into this object's own lists.
        for (int i = 0; i < _info.illusion.Count; i++)
        {
            opcSkinChangeList.Add(_info.illusion[i]);
        }

        for (int i = 0; i < _info.equip.Count; i++)
        {
            opcMountEquioList.Add(_info.equip[i]);
        }
    }

    public MountData()
    {
    }

}
