/// <summary>
/// Sends the main player to where a task is done.
/// </summary>
public static class PathFindUtility
{
    /// <summary>
    /// Walks the main player to the NPC of the task's step in this scene and talks to it there;
    /// nothing happens when that NPC is not in the scene.
    /// </summary>
    public static void TraceToAction(TaskInfo _task)
    {
        MainPlayer player = GameCenter.curMainPlayer;
        if (_task == null || player == null || GameCenter.curGameStage == null || _task.NpcID == 0)
        {
            return;
        }
        // An NPC object's id is its NPC config id.
        NPC npc = GameCenter.curGameStage.GetObject(ObjectType.NPC, (ulong)_task.NpcID) as NPC;
        if (npc == null)
        {
            return;
        }
        player.CancelCommands();
        Command_MoveTo moveTo = new Command_MoveTo();
        moveTo.destPos = npc.transform.position;
        moveTo.maxDistance = 1.0f;
        player.commandMng.PushCommand(moveTo);
        CommandTriggerTaskTarget trigger = new CommandTriggerTaskTarget();
        trigger.target = npc;
        player.commandMng.PushCommand(trigger);
    }
}
