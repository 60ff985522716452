/*
 * Fills one stat row for a player or an entourage member. Each public overload sets the head icon
 * from its own source, then calls the shared protected SetData for the name, the value and the
 * damage or healing marker. CreateNew clones the row under a parent with zero position and unit
 * scale.
 */
using UnityEngine;

/// <summary>
/// 竞技场结算中一名战斗者（玩家或其随从）的伤害或治疗统计；类型0为伤害，其它为治疗
/// </summary>
public class SinglePvpValItem : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel valLab;
    public UISprite headIcon;
    public GameObject damageObj;
    public GameObject treatObj;

    public void SetData(OtherPlayerInfo _info, int _count, int _type)
    {
        if (headIcon != null)
        {
            PlayerHeadIconRef iconRef = ConfigMng.Instance.GetPlayerHeadIconRef(_info.HeadIconId);
            // A missing head-icon config leaves an empty sprite name instead of failing.
            headIcon.spriteName = iconRef != null ? iconRef.iconName : string.Empty;
        }
        SetData(_info.Name, _count, _type);
    }

    public void SetData(NewEntourageInfo _info, int _count, int _type)
    {
        if (headIcon != null)
        {
            headIcon.spriteName = _info.HeadIcon;
        }
        SetData(_info.Name, _count, _type);
    }

    protected void SetData(string _name, int _count, int _type)
    {
        if (nameLab != null)
        {
            nameLab.text = _name;
        }
        if (valLab != null)
        {
            valLab.text = _count.ToString();
        }
        if (damageObj != null)
        {
            // Exactly one of the two markers is on. Type 0 shows damage; any other value,
            // negatives included, shows healing.
            damageObj.SetActive(_type == 0);
        }
        if (treatObj != null)
        {
            treatObj.SetActive(_type != 0);
        }
    }

    public SinglePvpValItem CreateNew(Transform _parent)
    {
        SinglePvpValItem item = Instantiate(this) as SinglePvpValItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
