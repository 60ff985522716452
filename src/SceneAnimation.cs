/*
 * Declares three enums for scene animations: how a clip may be interrupted or queued (four
 * values), what it targets (six values from None to MainCamera), and which kind of action it is
 * (32 kinds, written in hex). All values are set explicitly, so reordering the lines does not
 * change any number.
 */
using UnityEngine;
using LitJson;
//  场景动画播放类型
public enum SceneAnimBreakType
{
    End = 0, // 完整播放
    CanBreak = 1, // 可被打断
    Sequence = 2, // 队列播放
    HoldOn = 3, // 等待上一个动作播完
}
// 动画目标类型
public enum SceneAnimTargetType
{
    None = 0, // 无目标物体
    MainPlayer = 1, // 自己
    OtherPlayer = 2, // 其他玩家
    NPC = 3, // NPC
    Monster = 4, // 怪物
    MainCamera = 5, // 主相机
}
// 动画类型
public enum SceneAnimationType
{
    /// <summary>
    /// The values run without gaps from 0x00 to 0x1F, so the next free one is 0x20.
    /// </summary>
    None = 0x00000000,
    AddInterActiveObj = 0x00000001,
    DelInterActiveObj = 0x00000002,
    ActorMove = 0x00000003,
    ActorAction = 0x00000004,
    ActorTransfer = 0x00000005,
    ActorExpression = 0x00000006,
    NPCDialog = 0x00000007,
    BubbleText = 0x00000008,
    ActionEffect = 0x00000009,
    Flash = 0x0000000A,
    AudioAction = 0x0000000B,
    ArtistShow = 0x0000000C,
    BackToScene = 0x0000000D,
    ScreenChange = 0x0000000E,
    CameraMove = 0x0000000F,
    CameraShake = 0x00000010,
    OpenUI = 0x00000011,
    /// <summary>
    /// This is a separate constant from SceneAnimBreakType.HoldOn: this one is 0x12, that one is 3.
    /// </summary>
    HoldOn = 0x00000012,
    FilmFrame = 0x00000013,
    LensBinding = 0x00000014,
    HiddenMonster = 0x00000015,
    Translation = 0x00000016,
    StandbyState = 0x00000017,
    DigitalDisplay = 0x00000018,
    ActorDead = 0x00000019,
    ActionCycle = 0x0000001A,
    BlackWhite = 0x0000001B,
    FreeCamera = 0x0000001C,
    DisplayUI = 0x0000001D,
    SingleClick = 0x0000001E,  // 单击
    DoubleClick = 0x0000001F,  // 双击
}
