using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The scene's data on the client: the infos of the other players, monsters, NPCs and pets the
/// server has put in it, and the requests about the scene.
/// </summary>
public class SceneMng
{
    /// <summary>
    /// Action code of the generic request this manager sends.
    /// </summary>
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
        sceneMng.Regist();
        return sceneMng;
    }

    protected void Regist()
    {
        MsgHander.Regist(0xC001, S2C_ObjMove);
        MsgHander.Regist(0xC003, S2C_ObjDec);
    }

    /// <summary>
    /// The stage is left: this scene's messages are no longer taken.
    /// </summary>
    public void UnRegist()
    {
        MsgHander.UnRegist(0xC001, S2C_ObjMove);
        MsgHander.UnRegist(0xC003, S2C_ObjDec);
    }

    /// <summary>
    /// The server moves an object of the scene (the main player too, when it puts it somewhere):
    /// along the points, or straight onto the last one when it is not a path move.
    /// </summary>
    protected void S2C_ObjMove(Pt _info)
    {
        pt_scene_move_c001 pt = _info as pt_scene_move_c001;
        if (pt == null || pt.point_list.Count == 0 || GameCenter.curGameStage == null)
        {
            return;
        }
        InteractiveObject obj = GameCenter.curMainPlayer != null && pt.oid == GameCenter.curMainPlayer.id
            ? GameCenter.curMainPlayer
            : GameCenter.curGameStage.GetObject((ObjectType)pt.obj_sort, pt.oid);
        if (obj == null)
        {
            return;
        }
        Actor actor = obj as Actor;
        if (pt.is_path_move != 0 && actor != null && actor.GetMoveFSM() != null)
        {
            UnityEngine.Vector3[] path = new UnityEngine.Vector3[pt.point_list.Count];
            for (int i = 0; i < path.Length; i++)
            {
                path[i] = new UnityEngine.Vector3(pt.point_list[i].x, pt.point_list[i].y, pt.point_list[i].z);
            }
            actor.GetMoveFSM().MoveTo(path);
            return;
        }
        point3 last = pt.point_list[pt.point_list.Count - 1];
        if (actor != null)
        {
            actor.StopMovingTo();
        }
        GameCenter.curGameStage.PlaceGameObjectFromServer(obj, (int)last.x, (int)last.z, pt.dir, last.y);
    }

    /// <summary>
    /// An object left the scene: its info and its object go.
    /// </summary>
    protected void S2C_ObjDec(Pt _info)
    {
        pt_scene_dec_c003 pt = _info as pt_scene_dec_c003;
        if (pt == null || (GameCenter.curMainPlayer != null && pt.oid == GameCenter.curMainPlayer.id))
        {
            return;
        }
        RemoveObjectInfo(pt.oid);
        if (GameCenter.curGameStage == null)
        {
            return;
        }
        foreach (ObjectType type in System.Enum.GetValues(typeof(ObjectType)))
        {
            InteractiveObject obj = GameCenter.curGameStage.GetObject(type, pt.oid);
            if (obj != null)
            {
                GameCenter.curGameStage.RemoveObject(obj);
                UnityEngine.Object.Destroy(obj.gameObject);
            }
        }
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
    /// The loot filter: 1 for each item quality not picked up automatically, 0 for those picked up.
    /// </summary>
    public void C2S_PickUpChooseSet(int _white, int _green, int _blue)
    {
        pt_req_setting_pick_item_c102 pt = new pt_req_setting_pick_item_c102();
        pt.setting_white = (uint)_white;
        pt.setting_green = (uint)_green;
        pt.setting_blue = (uint)_blue;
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
