using UnityEngine;

/// <summary>
/// The player's own character in the scene.
/// </summary>
public class MainPlayer : PlayerBase
{
    public enum AttackType
    {
        NORMAL = 0,
        AUTOFIGHT = 1,
    }

    public enum EventType
    {
        NORMAL = 1001,
        AUTOFIGHT = 1002,
        ALONGDARK = 1003,
    }

    [System.NonSerialized]
    public MainPlayerInfo actorInfo;

    protected InteractiveObject curTarget;
    protected AttackType attakType = AttackType.NORMAL;
    protected EventType curFSMState = EventType.NORMAL;

    public System.Action OnTargetChange;

    public static MainPlayer CreateDummy(MainPlayerInfo _info)
    {
        GameObject newObj = new GameObject("MainPlayer[" + _info.ServerInstanceID + "]");
        newObj.tag = "Player";
        GameObject.DontDestroyOnLoad(newObj);
        MainPlayer player = newObj.AddComponent<MainPlayer>();
        player.actorInfo = _info;
        player.id = _info.ServerInstanceID;
        player.typeID = ObjectType.Player;
        player.moveFSM = newObj.AddComponent<ActorMoveFSM>();
        player.moveFSM.OnMoveStart += player.MoveStarted;
        return player;
    }

    public int Prof
    {
        get { return actorInfo.Prof; }
    }

    public int Camp
    {
        get { return actorInfo.Camp; }
    }

    public InteractiveObject CurTarget
    {
        get { return curTarget; }
        set
        {
            if (curTarget != value)
            {
                curTarget = value;
                if (OnTargetChange != null)
                {
                    OnTargetChange();
                }
            }
        }
    }

    public AttackType AttakType
    {
        get { return attakType; }
    }

    public EventType CurFSMState
    {
        get { return curFSMState; }
    }

    public void GoAutoFight()
    {
        attakType = AttackType.AUTOFIGHT;
        curFSMState = EventType.AUTOFIGHT;
    }

    public void GoNormal()
    {
        attakType = AttackType.NORMAL;
        curFSMState = EventType.NORMAL;
    }

    public void StopMovingTowards()
    {
        StopMovingTo();
    }

    public void StopForCheckMsg()
    {
        StopMovingTo();
    }
}
