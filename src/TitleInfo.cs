/*
 * Describes one title from three sources. One is a config-only entry not yet owned, another an
 * owned entry from the server's title list, and the last a just-acquired title, the only kind
 * flagged as new. Every display property looks up the config row again through TitleRef and falls
 * back to empty values when the ID is unknown.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 一个称号：配置（TitlesRef）加上是否拥有与剩余时间
/// </summary>
public class TitleInfo
{
    protected int id;
    protected bool isOwn;
    protected int time;
    protected bool isNew;

    /// <summary>
    /// 配置里的称号，还没有获得
    /// </summary>
    public TitleInfo(int _id)
    {
        id = _id;
        // Unowned: time keeps the configured value in days, with no conversion.
        time = TitleRef == null ? 0 : TitleRef.time;
    }

    /// <summary>
    /// 服务端称号列表里的一项（已拥有，lasttime 为剩余秒数，0为永久）
    /// </summary>
    public TitleInfo(title_obj _data)
    {
        id = _data.title;
        isOwn = true;
        time = (int)_data.lasttime;
    }

    /// <summary>
    /// 刚获得的称号：有效期为配置的天数，显示红点
    /// </summary>
    public TitleInfo(pt_acquire_new_title_e10a _data)
    {
        id = (int)_data.title;
        isOwn = true;
        isNew = true;
        // Days converted to seconds; for example, 7 days gives 7 * 3600 * 24 = 604800.
        time = TitleRef == null ? 0 : TitleRef.time * 3600 * 24;
    }

    public TitlesRef TitleRef
    {
        // Not cached: each access asks ConfigMng again, so reading several properties repeats the
        // lookup.
        get { return ConfigMng.Instance.GetTitlesRef(id); }
    }

    public int ID
    {
        get { return id; }
    }

    public string Name
    {
        get { return TitleRef == null ? string.Empty : TitleRef.name; }
    }

    /// <summary>
    /// 获得条件
    /// </summary>
    public string Describe
    {
        get { return TitleRef == null ? string.Empty : TitleRef.conditionDes; }
    }

    public string IconName
    {
        get { return TitleRef == null ? string.Empty : TitleRef.titleIcon; }
    }

    public List<TitlesProp> PropList
    {
        get { return TitleRef == null ? new List<TitlesProp>() : TitleRef.propList; }
    }

    public bool IsOwn
    {
        get { return isOwn; }
    }

    /// <summary>
    /// 0为永久；已拥有时为剩余秒数，未拥有时为配置的有效天数
    /// </summary>
    public int Time
    {
        get { return time; }
    }

    /// <summary>
    /// 新获得的称号（到下次刷新称号列表为止）
    /// </summary>
    public bool IsRedPoint
    {
        get { return isNew; }
    }
}
