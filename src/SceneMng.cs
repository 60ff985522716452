using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The scene's data on the client: the infos of the other players, monsters, NPCs and pets the
/// server has put in it, and the requests about the scene.
/// </summary>
public class SceneMng
{
    /// <summary>
    /// Action codes of the generic requests this manager sends.
    /// </summary>
    public const int ACTION_PICKUP_SET = 1101;
    public const int ACTION_PICKUP_ITEM = 1102;

    protected bool enterSucceed = false;

    protected FDictionary opcInfoDictionary = new FDictionary();
    protected FDictionary mobInfoDictionary = new FDictionary();
    protected FDictionary npcInfoDictionary = new FDictionary();
    protected FDictionary petInfoDictionary = new FDictionary();
    protected FDictionary arenaOPCInfoDictionary = new FDictionary();
    protected FDictionary arenaEntourageInfoDictionary = new FDictionary();

    /// <summary>
    /// Raised with true when the scene has been entered (the loading screens close on it).
    /// </summary>
    public System.Action<bool> SceneStateChange;
    public System.Action RefPowerUI;
    public System.Action OnChangeSceneSelectToggle;
    public System.Action OnBossComingEvent;

    public static SceneMng CreateNew()
    {
        SceneMng sceneMng = new SceneMng();
        return sceneMng;
    }

    public bool EnterSucceed
    {
        get { return enterSucceed; }
    }

    public FDictionary PetInfoDictionary
    {
        get { return petInfoDictionary; }
    }

    public FDictionary ArenaOPCInfoDictionary
    {
        get { return arenaOPCInfoDictionary; }
    }

    public FDictionary ArenaEntourageInfoDictionary
    {
        get { return arenaEntourageInfoDictionary; }
    }

    public SceneType GetSceneType()
    {
        return GameCenter.curGameStage == null ? SceneType.NONE : GameCenter.curGameStage.SceneType;
    }

    public OtherPlayerInfo GetOPCInfo(ulong _id)
    {
        return opcInfoDictionary.ContainsKey(_id) ? opcInfoDictionary[_id] as OtherPlayerInfo : null;
    }

    public MonsterInfo GetMobInfo(ulong _id)
    {
        return mobInfoDictionary.ContainsKey(_id) ? mobInfoDictionary[_id] as MonsterInfo : null;
    }

    public NPCInfo GetNPCInfo(ulong _id)
    {
        return npcInfoDictionary.ContainsKey(_id) ? npcInfoDictionary[_id] as NPCInfo : null;
    }

    public void AddOPCInfo(OtherPlayerInfo _info)
    {
        opcInfoDictionary[_info.ServerInstanceID] = _info;
    }

    public void AddNPCInfo(NPCInfo _info)
    {
        npcInfoDictionary[_info.ServerInstanceID] = _info;
    }

    public void RemoveObjectInfo(ulong _id)
    {
        opcInfoDictionary.Remove(_id);
        mobInfoDictionary.Remove(_id);
        npcInfoDictionary.Remove(_id);
        petInfoDictionary.Remove(_id);
    }

    /// <summary>
    /// The scene is loaded and the player placed: tell the server (pt_usr_enter_scene_b003), which
    /// then sends the scene's objects.
    /// </summary>
    public void C2S_EnterSceneSucceed()
    {
        enterSucceed = true;
        NetMsgMng.SendMsg(new pt_usr_enter_scene_b003());
        if (SceneStateChange != null)
        {
            SceneStateChange(true);
        }
    }

    /// <summary>
    /// Which item qualities are picked up automatically (1 picks, 0 leaves).
    /// </summary>
    public void C2S_PickUpChooseSet(int _white, int _green, int _blue)
    {
        pt_action_tri_int_f025 pt = new pt_action_tri_int_f025();
        pt.action = ACTION_PICKUP_SET;
        pt.data_One = (uint)_white;
        pt.data_Two = (uint)_green;
        pt.data_Three = (uint)_blue;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_PickUpDropItem(ulong _dropID, bool _byPet)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = ACTION_PICKUP_ITEM;
        pt.data = _dropID;
        NetMsgMng.SendMsg(pt);
    }
}
