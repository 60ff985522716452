using st.net.NetBase;

/// <summary>
/// Planes (limbo): instanced copies of a scene that the player enters alone.
/// </summary>
public class LimboMng
{
    /// <summary>
    /// Action code of the request to enter a plane (pt_action_int_d003, data = plane id).
    /// </summary>
    public const int ACTION_ENTER_LIMBO = 8017;

    protected int curLimboID = 0;

    public System.Action<int> OnLimboChange;

    public static LimboMng CreateNew()
    {
        return new LimboMng();
    }

    public int CurLimboID
    {
        get { return curLimboID; }
    }

    /// <summary>
    /// Asks the server to put the player into the plane with this id.
    /// </summary>
    public void OnEnterLimbo(int _limboID)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = ACTION_ENTER_LIMBO;
        pt.data = (ulong)_limboID;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// The server loaded a plane scene (0xB104 with is_planes): it is played as a dungeon.
    /// </summary>
    public void C2C_TransToLimbo(pt_req_load_scene_b104 _info)
    {
        curLimboID = (int)_info.is_planes;
        if (OnLimboChange != null)
        {
            OnLimboChange(curLimboID);
        }
        GameCenter.instance.GoInitDungeon();
    }
}
