/// <summary>
/// Action numbers of the companion-hero requests sent through the generic action messages.
/// </summary>
public enum NewEntourageActionType
{
    ASKALL = 11040,             //全部仙灵状态
    ASKALLDETEILS = 11041,      //全部仙灵详细信息
    ASKACTIVE = 11042,          //激活（召唤）仙灵
    ASKSINGLEENTOURAGE = 11043, //单个仙灵信息
    ASKUPGRADE = 11044,         //升星
    ASKSKILLUP = 11045,         //技能升级
}
