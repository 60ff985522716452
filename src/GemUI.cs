/*
 * Drives one gem slot. FillInfo stores the new GemInfo and compares it with the previous one to
 * decide whether to play an opening or level-up effect. Refresh then picks which state object is
 * visible and fills its labels from config lookups. Clicks on the locked Disable object are
 * forwarded to this object's own onClick handler, so both routes reach the same selection logic.
 */
using UnityEngine;

/// <summary>
/// 单个宝石的UI控制脚本
/// </summary>
public class GemUI : MonoBehaviour
{
    public UISprite gemIcon;        //宝石头像
    public UILabel gemProp;         //属性名字
    public UILabel propValue;       //宝石属性
    public UILabel gemName;         //宝石名称
    public UILabel gemexpLable;     //宝石等级进度
    public UISprite gemLvProgress;  //宝石经验条
    public GameObject Disable;      //未开启状态
    public GameObject Useable;      //开启未解锁状态
    public GameObject Lvable;       //钻石等级未达到开启条件
    public UILabel LvUnlock;        //钻石等级未达到开启条件

    public UIToggle tog;           //选择开关

    public GameObject itemLvUpEffect;
    public GameObject itemEffect;

    public UILabel gemLv;           //钻石等级
    public GameObject unlockRedPoint;

    public GemInfo gemInfo;

 
    void Start()
    {
        if (Disable != null)
        {
            UIEventListener.Get(Disable).onClick = OnClickDisable;
        }
        
    }
    /// <summary>
    /// 填充宝石UI信息
    /// </summary>
    /// <param name="info"></param>
    public void FillInfo(GemInfo _info)
    {
        // The previous info is kept so the change can be classified. With no previous info or a
        // different ID, neither effect plays and only the display is refreshed.
        GemInfo temp = gemInfo;
        gemInfo = _info;

        // Only an opening from level 0 of the same ID plays this and selects the slot; the
        // level-up effect below does not play for an opening.
        if (temp != null && temp.ID == _info.ID && temp.LV == 0 && temp.LV < _info.LV)
        {
            //开启新钻石特效
            if (itemEffect != null)
            {
                // A copy of the template is placed under the template's parent, at its position
                // and scale, leaving the template itself untouched.
                GameObject effect = GameObject.Instantiate(itemEffect) as GameObject;
                effect.transform.parent = itemEffect.transform.parent;
                effect.transform.position = itemEffect.transform.position;
                effect.transform.localScale = itemEffect.transform.localScale;
                effect.SetActive(true);
            }
            //自动选中开启的钻石

            tog.value = true;
            // Invokes this object's onClick directly, so a handler must be assigned before an
            // opening from level 0 arrives.
            UIEventListener.Get( gameObject).onClick( gameObject);
        }

        // A rise from a nonzero level, such as 2 to 3, plays the level-up clone. That clone is
        // positioned from itemEffect's transform, so itemEffect must also be assigned.
        if (temp != null && temp.ID == _info.ID && temp.LV != 0 && temp.LV < _info.LV)
        {
            //钻石升级特效
            if (itemLvUpEffect != null)
            {
                GameObject effect = GameObject.Instantiate(itemLvUpEffect) as GameObject;
                effect.transform.parent = itemEffect.transform.parent;
                effect.transform.position = itemEffect.transform.position;
                effect.transform.localScale = itemEffect.transform.localScale;
            
                effect.SetActive(true);
            }
        }
        if (gemInfo != null)
        {

            Refresh();
			
        }
    }

    /// <summary>
    /// 根据宝石等级显示不同界面
    /// </summary>
    void Refresh()
    {
        // All three state objects are hidden first so that exactly one of them, if assigned, ends
        // up visible.
        if (Useable != null)
            Useable.gameObject.SetActive(false);
        if (Disable != null)
            Disable.gameObject.SetActive(false);
        if (Lvable != null)
            Lvable.gameObject.SetActive(false);

        if (gemInfo.LV > 0)
        {
            if (Useable != null)
                Useable.gameObject.SetActive(true);
            if (gemexpLable != null)
                gemexpLable.text = ConfigMng.Instance.GetTextReplaceConfigRef(144).textReplace + gemInfo.Exp + "/" + gemInfo.MaxExp + ConfigMng.Instance.GetTextReplaceConfigRef(145).textReplace;
            if (gemLvProgress != null)
                gemLvProgress.fillAmount = (float)gemInfo.Exp / gemInfo.MaxExp;

            if (gemIcon != null)
            {
                // The icon depends on position, order and level together, so it changes as the gem
                // levels up.
                DiamondIconRef diamondUIInfo = ConfigMng.Instance.GetDiamondIconRef(gemInfo.Postion, gemInfo.Order, gemInfo.LV);
                gemIcon.spriteName = diamondUIInfo.icon;
            }

            if (gemName != null)
            {
                gemName.text = gemInfo.Name;
                gemName.gameObject.SetActive(true);
            }
            if (gemLv != null)
                gemLv.text = ConfigMng.Instance.GetTextReplaceConfigRef(146).textReplace + gemInfo.LV;
            if (gemProp != null)
                gemProp.text = ConfigMng.Instance.GetAttributeTypeRef(gemInfo.Property).stats;
            if (propValue != null)
                propValue.text = gemInfo.PropertyValue.ToString();
        }
        else
        {
            if (gemName != null)
                gemName.gameObject.SetActive(false);
            // An unopened gem of order 1 shows the level it needs to open. Any other unopened
            // order shows the plain locked state.
            if (gemInfo.Order == 1)
            {
                if (Lvable != null)
                    Lvable.gameObject.SetActive(true);
                if (LvUnlock != null)
                    LvUnlock.text = gemInfo.OpenLv.ToString();

            }
            else
            {
                if (Disable != null)
                    Disable.gameObject.SetActive(true);
            }
        }
        if (unlockRedPoint != null)
        {
            // The red point shows whenever the gem can be unlocked or upgraded, whatever its level
            // state.
            unlockRedPoint.SetActive(gemInfo.IsCanUnLock || gemInfo.IsCanUpgrade);
        }
       
    }



    protected void OnClickDisable(GameObject obj)
    {
        UIEventListener.Get(gameObject).onClick(gameObject);
    }
}
