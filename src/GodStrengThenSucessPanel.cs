/*
 * Shows the result of a successful level raise. The info passed in already carries the new level,
 * so the previous level is taken as LV - 1. Each attribute row shows the old value and the new
 * value. The three tween parts are reset and played again, so every fill replays the opening
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodStrengThenSucessPanel : MonoBehaviour
{
    public TweenScale topPart;
    public TweenScale midPart;
    public TweenScale bottomPart;
    public UILabel godEquipNameLab;
    public UITexture godEquipIcon;
    public UISpriteAnimation aniIcon;   // 神器进阶特效
    public UILabel beforeGodEquipLvLab;
    public UILabel curGodEquipLvLab;
    public PropUpUI singleAttrPrefab;
    public UIGrid attrPoint;

    protected GodInstalledStrengThenRef curStrengThendata;
    protected GodInstalledArmConfigRef armdata;
    protected GodInstalledSuitRef suitdata;

    protected List<PropUpUI> curlist = new List<PropUpUI>();

    public void FillInfo(EquipmentInfo _info)
    {
        // With LV 5 passed in, this reads the level 4 row for the before values and the level 5
        // row for the after values.
        GodInstalledStrengThenRef oldStrengThendata = ConfigMng.Instance.GetGodInstalledStrengThenRef(_info.EID, _info.LV - 1);  // 和服务器交互改身份之后传回来的LV已变成升阶之后的等级数据
        curStrengThendata = ConfigMng.Instance.GetGodInstalledStrengThenRef(_info.EID, _info.LV);
        armdata = ConfigMng.Instance.GetGodInstalledArmConfigRef(_info.EID);
        // A missing arm config leaves suitdata null, so the check below returns.
        suitdata = armdata != null ? ConfigMng.Instance.GetGodInstalledSuitConfigRef(armdata.ascription) : null;
        if (curStrengThendata == null || armdata == null || suitdata == null)
            return;
        // 绘制信息
        if (godEquipNameLab != null)
        {
            godEquipNameLab.text = _info.ItemName;
        }
        if (beforeGodEquipLvLab != null)
        {
            // The before label shows LV - 1 without looking up config, so it appears even when the
            // old row is missing.
            beforeGodEquipLvLab.text = (_info.LV - 1).ToString();
        }
        if (curGodEquipLvLab != null)
        {
            curGodEquipLvLab.text = _info.LV.ToString();
        }
        if (godEquipIcon != null)
        {
            Texture tex = exResources.GetResource(ResourceType.TEXTURE, armdata.icon) as Texture;
            godEquipIcon.mainTexture = tex;
        }
        if (aniIcon != null)
        {
            GodInstalledStrengThenRef nextStrengThendata = ConfigMng.Instance.GetGodInstalledStrengThenRef(_info.EID, _info.LV);
            aniIcon.gameObject.SetActive(!string.IsNullOrEmpty(nextStrengThendata.eff));
            aniIcon.namePrefix = nextStrengThendata.eff;
        }
        if (attrPoint != null)
        {
            for (int i = 0; i < curlist.Count; i++)
            {
                curlist[i].gameObject.SetActive(false);
            }
            // Rows are created lazily and reused. All rows are disabled first, so leftover rows
            // from a longer earlier list stay hidden.
            for (int i = 0; i < curStrengThendata.attribute.Count; i++)
            {
                if (curlist.Count <= i)
                {
                    PropUpUI go = Instantiate(singleAttrPrefab);
                    go.transform.parent = attrPoint.transform;
                    go.transform.localScale = Vector3.one;
                    curlist.Add(go);
                }
                curlist[i].gameObject.SetActive(true);
                // Without data for the old level, or for an attribute missing there, its values show
                // as 0; it assumes the old level lists attributes in the same order.
                ProperSinger properSinger = new ProperSinger(curStrengThendata.attribute[i].tag, oldStrengThendata != null && i < oldStrengThendata.attribute.Count ? oldStrengThendata.attribute[i].value : 0, curStrengThendata.attribute[i].value);
                curlist[i].FillInfo(properSinger, 0);
            }
            attrPoint.Reposition();
        }

        // 生成动画
        if (topPart != null && midPart != null && bottomPart != null)
        {
            // Resetting before PlayForward starts each tween from its beginning again when the
            // panel is filled a second time.
            topPart.ResetToBeginning();
            midPart.ResetToBeginning();
            bottomPart.ResetToBeginning();
            topPart.PlayForward();
            midPart.PlayForward();
            bottomPart.PlayForward();
        }
    }
}
