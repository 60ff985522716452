public class ActorCommand
{

    //exec（执行） 如果 return ture ，则这个命令已经做完了
    public virtual bool Exec(Actor _actor)
    {
        // Base command finishes at once, so it is dropped on its first Tick.
        return true;
    }

    public virtual void OnCancel(Actor _actor)
    {

    }

}

public class Command_SceneItem : ActorCommand
{

}
