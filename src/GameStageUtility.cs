using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lookups of a stage's objects by kind, and the ground checks and paths the actors use.
/// </summary>
public static class GameStageUtility
{
    public static List<NPC> GetNPCs(GameStage _stage)
    {
        List<NPC> list = new List<NPC>();
        if (_stage == null)
        {
            return list;
        }
        foreach (InteractiveObject obj in _stage.GetObjects(ObjectType.NPC))
        {
            NPC npc = obj as NPC;
            if (npc != null)
            {
                list.Add(npc);
            }
        }
        return list;
    }

    /// <summary>
    /// Another player of the stage by server id; null when it is not there (or is the main player).
    /// </summary>
    public static OtherPlayer GetOtherPlayer(GameStage _stage, ulong _id)
    {
        return _stage == null ? null : _stage.GetObject(ObjectType.Player, _id) as OtherPlayer;
    }

    public static DropItem GetDropItem(GameStage _stage, ulong _id)
    {
        return _stage == null ? null : _stage.GetObject(ObjectType.DropItem, _id) as DropItem;
    }

    /// <summary>
    /// Whether an actor at _from can stand at _pos: no object of the stage stands in the sector
    /// there, other than in the sector of _from itself.
    /// </summary>
    public static bool CheckPosition(Vector3 _from, Vector3 _pos)
    {
        GameStage stage = GameCenter.curGameStage;
        if (stage == null)
        {
            return false;
        }
        GameStage.Sector sector = stage.GetSector(_pos, false);
        if (sector == null || sector.objects.Count == 0)
        {
            return true;
        }
        return sector == stage.GetSector(_from, false) && sector.objects.Count == 1;
    }

    /// <summary>
    /// A straight path from _from to _to, cut into legs of at most _maxStep; the last point is _to.
    /// </summary>
    public static Vector3[] StartPath(Vector3 _from, Vector3 _to, float _maxStep)
    {
        float distance = (_to - _from).magnitude;
        int legs = _maxStep > 0f ? Mathf.Max(1, Mathf.CeilToInt(distance / _maxStep)) : 1;
        Vector3[] path = new Vector3[legs];
        for (int i = 1; i <= legs; i++)
        {
            path[i - 1] = Vector3.Lerp(_from, _to, i / (float)legs);
        }
        return path;
    }
}
