/// <summary>
/// An NPC of the scene: its config row (SceneNPCRef) and server id.
/// </summary>
public class NPCInfo : ActorInfo
{
    protected SceneNPCRef refData;

    public NPCInfo(NpcData _data, SceneNPCRef _ref)
    {
        od = _data;
        refData = _ref;
    }

    public SceneNPCRef RefData
    {
        get { return refData; }
    }

    /// <summary>
    /// What talking to the NPC opens (the config's function id).
    /// </summary>
    public int Function
    {
        get { return refData == null ? 0 : refData.function; }
    }
}
