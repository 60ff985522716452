public enum SystemSettingType
{
    /// <summary>
    /// Values 0 to 3 are contiguous, one per setting.
    /// </summary>
    Music = 0,  // 音乐
    SoundEffect = 1,    // 音效
    FastMode = 2,   // 快速模式
    Vibrate = 3,    // 震动
}
