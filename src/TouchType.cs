public enum TouchType
{
    /// <summary>
    /// NONE is 0, so an unset value does nothing.
    /// </summary>
    NONE = 0,           // 只做场景想象，不执行任何操作
    BLOCK = 1,          // 阻挡角色移动
    TOUCH = 2,          // 触碰到角色触发对应的操作
    COLLIDE = 3,        // 角色触碰需要播放动作，播放完便开始操作
    ATK = 4,           // 触碰需要攻击
}
