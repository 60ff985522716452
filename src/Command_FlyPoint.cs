/*
 * Sends the main player through the teleport point whose config id is type, finishing in a single
 * Tick. A missing config, or an actor that is not the main player, also ends it at once.
 */
using UnityEngine;

public class Command_FlyPoint : ActorCommand
{
    public ulong type;
    public override bool Exec(Actor _actor)
    {
        FlyPointRef flyPointRef = ConfigMng.Instance.GetFlyPointRef((int)type);
        if (flyPointRef == null)
        {
            UnityEngine.Debug.LogError("取不到传送点的配置信息！命令执行中断!");
            return true;
        }

        MainPlayer _mainPlayer = _actor as MainPlayer;

        if (_mainPlayer == null)
        {
            return true;
        }

        FlyPoint point = GameCenter.curGameStage.GetObject(ObjectType.FlyPoint, type) as FlyPoint;
        FlyPoint.OnMainPlayerTriggerFlyPoint(_mainPlayer, point);
        return true;
    }


}
