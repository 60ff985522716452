/*
 * Builds the display text for an equipment's attributes. Base attributes come from
 * AttributePairList, and extra attributes come from the four random-property ids EquOne to
 * EquFour. Each attribute becomes one "name: +value" line, and "\n" goes only between lines, so
 * there is no trailing newline. A null info, or a null pair list for base attributes, gives an
 * empty string.
 */
using System.Text;

/// <summary>
/// 物品属性文字
/// </summary>
public static class GameHelper
{
    /// <summary>
    /// 基础属性：每条一行 "属性名: +值"；第一条（初始成长）按强化等级和星级算（EquipmentInfo.ValueBefare，升星界面同样显示），其余为配置值
    /// </summary>
    public static string GetBaseAttrText(EquipmentInfo _info)
    {
        StringBuilder sb = new StringBuilder();
        if (_info == null || _info.AttributePairList == null)
        {
            return string.Empty;
        }
        for (int i = 0; i < _info.AttributePairList.Count; i++)
        {
            AttributePair pair = _info.AttributePairList[i];
            if (sb.Length > 0)
            {
                sb.Append("\n");
            }
            // Only index 0 shows ValueBefare instead of its pair value. For pairs (A,10),(B,5)
            // with ValueBefare 12, the text is "A: +12\nB: +5".
            sb.Append(ConfigMng.Instance.GetAttributeTypeName(pair.tag)).Append(": +").Append(i == 0 ? _info.ValueBefare : pair.value);
        }
        return sb.ToString();
    }

    /// <summary>
    /// 额外（随机）属性：按属性品质着色，每条一行
    /// </summary>
    public static string GetExtraAttrText(EquipmentInfo _info)
    {
        StringBuilder sb = new StringBuilder();
        if (_info == null)
        {
            return string.Empty;
        }
        int[] attrs = { _info.EquOne, _info.EquTwo, _info.EquThree, _info.EquFour };
        for (int i = 0; i < attrs.Length; i++)
        {
            // A zero id marks an empty slot and is not looked up; ids with no config row are
            // skipped the same way, so they leave no blank line.
            RandPropRef randProp = attrs[i] != 0 ? ConfigMng.Instance.GetRandPropRef(attrs[i]) : null;
            if (randProp == null)
            {
                continue;
            }
            if (sb.Length > 0)
            {
                sb.Append("\n");
            }
            // The quality color string is put before the name, so each line is colored on its own.
            sb.Append(EquipmentInfo.ItemColorStr(randProp.quality))
                .Append(ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)randProp.propType))
                .Append(": +")
                .Append(randProp.propVal);
        }
        return sb.ToString();
    }
}
