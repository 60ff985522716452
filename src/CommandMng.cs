/*
 * Keeps one actor's queue of commands and runs them one at a time. Each Tick executes only the
 * head command and removes it once Exec reports it finished. PushCommand appends a command, while
 * InsertCommand puts one ahead of all the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandMng
{
    private Actor actor;
    private List<ActorCommand> cmdList = new List<ActorCommand>();

    public CommandMng(Actor _actor)
    {
        actor = _actor;
    }

    public void Tick()
    {
        if(cmdList.Count == 0)
        {
            return;
        }

        ActorCommand cmd = cmdList[0];
        bool _isComplete = cmd.Exec(actor);

        // If the queue was cleared or reordered while Exec ran, the finished command is removed by
        // identity rather than by position.
        if(_isComplete && cmdList.Count > 0)
        {
            if (ReferenceEquals(cmdList[0],cmd))
            {
                cmdList.RemoveAt(0);
            }
            else
            {
                cmdList.Remove(cmd);
            }
        }
    }
    //清除掉所有的命令
    public void CancelCommands()
    {
        if (cmdList.Count > 0)
        {
            // Only the head has been executing, so only it gets OnCancel; the queued ones are
            // dropped without notice.
            cmdList[0].OnCancel(actor);
            cmdList.Clear();
        }
    }

    public ActorCommand PopCommand()
    {
        if(cmdList.Count > 0)
        {
            ActorCommand _cmd = cmdList[0];
            cmdList.RemoveAt(0);
            return _cmd;
        }
        return null;
    }

    public void PushCommand(ActorCommand _cmd){
        cmdList.Add(_cmd);
    }

    /// <summary>
    /// 给角色命令列表的首位插入一个命令(目前需求:用于AI命令，AI的命令应该永远在玩家操作命令的前面)
    /// </summary>
    public void InsertCommand(ActorCommand _cmd)
    {
        cmdList.Insert(0, _cmd);
    }

    public ActorCommand CurrentCommand(){
        if(cmdList.Count > 0){
            return cmdList[0];
        }
        return null;
    }

    public bool HasCommand(){
        return cmdList.Count > 0;
    }    

}
