/// <summary>
/// 场景摄像机视角：自由、45度俯视、跟随身后
/// </summary>
public enum CameraSwitchType
{
    NORMAL = 0,
    TOP = 1,
    BEHIND = 2,
}
