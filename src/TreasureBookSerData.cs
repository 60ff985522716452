/*
 * Holds a growth type and its progress; UpdataProcess replaces the progress with the server's
 * growth_bible_val, or logs an error and keeps it when given null.
 */
using st.net.NetBase;
using UnityEngine;

//宝典数据类
public class TreasureBookSerData
{
    public GrowthType type;
    public int process;

    public TreasureBookSerData(GrowthType _type, int _process)
    {
        type = _type;
        process = _process;
    }


    //更新经验值
    public void UpdataProcess(growth_bible_info _data)
    {
        if (_data != null)
        {
            process = (int)_data.growth_bible_val;
        }
        else
        {
            Debug.LogError("st.net.NetBase.growth_bible_info为NULL");
        }
    }
}
