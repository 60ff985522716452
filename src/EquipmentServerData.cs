/*
 * Holds one item's server state, copied from the network item_des message: instance and config
 * ids, count, position, level, star, bind flag, four random attribute values, a count time and a
 * break state.
 */
using st.net.NetBase;

/// <summary>
/// The server's data of one item (item_des), as EquipmentInfo keeps it.
/// </summary>
public class EquipmentServerData
{
    public int eid;         //实例ID
    public int etype;       //配置ID
    public int num;
    public int epos;
    public int Lev;         //强化等级
    public int star;
    public int ebind;       //1为绑定
    public int equOne;      //随机属性
    public int equTwo;
    public int equThree;
    public int equFour;
    public uint countTime;
    public int breakState;

    /// <summary>
    /// The parameterless constructor leaves every field at zero.
    /// </summary>
    public EquipmentServerData()
    {
    }

    /// <summary>
    /// Each field of _info except count_time is cast to int; count_time is stored without a cast.
    /// </summary>
    public EquipmentServerData(item_des _info)
    {
        eid = (int)_info.id;
        etype = (int)_info.type;
        num = (int)_info.num;
        epos = (int)_info.pos;
        Lev = (int)_info.lev;
        star = (int)_info.star;
        ebind = (int)_info.bind;
        equOne = (int)_info.equ_one;
        equTwo = (int)_info.equ_two;
        equThree = (int)_info.equ_three;
        equFour = (int)_info.equ_four;
        countTime = _info.count_time;
        breakState = (int)_info.break_state;
    }
}
