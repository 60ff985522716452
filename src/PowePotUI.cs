/*
 * Shows one power pot of an equipment item in one state chosen in Init: player level too low,
 * unlocked, or ready to open with its cost. A separate panel shows when the item's PropLv is below
 * the required level. Init stores the pot and equipment info that InitOpenObj, InitCloseObj and
 * UpdateMaterialNum read, so Init must run before those handlers fire. The level-up and open
 * buttons send requests to the inventory manager, and AfterUpdateLevelRefresh takes new info and
 * redraws the unlocked view. Awake and OnEnable subscribe to backpack and power-UI refresh events,
 * and OnDisable removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PowePotUI : MonoBehaviour
{
    public UILabel nameLabel;
    public UIButton updateLevel;
    public UILabel powerValue;          //魔炉power

    public UILabel needMaterial;        //升级材料名
    public UILabel neddMaterialNum;     //升级材料数量
    public UILabel needCoinNum;         //升级金币数量
    public UILabel curLv;               //魔炉等级

    public UILabel openLv;              //开启人物等级
    public UILabel openNeedMaterial;    //开启材料名
    public UILabel openNeedMaterialNum; //开启材料数量
    public UILabel openNeedCoinNum;     //开启金币数量

    public UIButton openBtn;            //开启按钮

    public GameObject openLvObj;        //人物等级不足时的显示
    public GameObject openObj;          //开启时显示
    public GameObject closeObj;         //关闭时显示
    public GameObject canUpLevelObj;    //升级状态的显示
    public GameObject maxLevelObj;      //满级时的显示
    public GameObject openEPLvObj;      //插光槽不满足的显示


    /// <summary>
    /// Set by Init and AfterUpdateLevelRefresh and cleared in OnDestroy.
    /// </summary>
    protected PowePotUIInfo curInfo;    //当前的魔炉信息
    protected EquipmentInfo curEqInfo;  //魔炉所属装备信息
    /// <summary>
    /// Zeroed on each level-up click and added to by UpdateLv.
    /// </summary>
    protected float UpdateLvCD;         //cd计时


    void Awake()
    {
        UIEventListener.Get(updateLevel.gameObject).onClick = UpdateLevel;
        UIEventListener.Get(openBtn.gameObject).onClick = Open;
        // Only components with a powerDef label subscribe InitOpenObj to the scene manager's
        // refresh event.
        if (powerDef != null)
        {
            GameCenter.sceneMng.RefPowerUI -= InitOpenObj;
            GameCenter.sceneMng.RefPowerUI += InitOpenObj;          //必须这样写,因为要先取消掉再添加上去.不然会重复添加
        }
    }
    void OnEnable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= UpdateMaterialNum;
        // Removing before adding keeps a single UpdateMaterialNum handler however often the
        // component is enabled.
        GameCenter.inventoryMng.OnBackpackUpdate += UpdateMaterialNum;
        if (powerDef != null)
        {
            GameCenter.sceneMng.RefPowerUI -= InitOpenObj;
            GameCenter.sceneMng.RefPowerUI += InitOpenObj;
        }
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= UpdateMaterialNum;
        GameCenter.sceneMng.RefPowerUI -= InitOpenObj;
        //如果时间短也可以支持点击。为了避免按钮和点击效果有点不同步，所以不进行取消协程操作
    }


    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_info"></param>
    public void Init(PowePotUIInfo _info,EquipmentInfo _eq)
    {
        // Null info logs an error and leaves the stored pot and the views as they were.
        if (_info == null)
        {
            Debug.LogError("_info==null");
            return;
        }
        curInfo = _info;
        curEqInfo = _eq;

        //状态显示
        openObj.SetActive(curInfo.PlayerLevelIsEnough && curInfo.IsOpen);
        // The ready-to-open view needs PropLv to reach RequireEpLv, enough player level and a pot
        // not yet opened; the unlocked view does not look at PropLv.
        closeObj.SetActive(curEqInfo.PropLv >= curInfo.RequireEpLv && curInfo.PlayerLevelIsEnough && !curInfo.IsOpen);
        openLvObj.SetActive(!curInfo.PlayerLevelIsEnough);
        openEPLvObj.SetActive((curEqInfo.PropLv < curInfo.RequireEpLv));
        // When the player level is too low, only the level requirement is shown, so the PropLv
        // panel is turned off again.
        if (openLvObj.activeSelf)
        {
            InitOpenLvObj();
            openEPLvObj.SetActive(false);
        }
        if (openObj.activeSelf)
        {
            InitOpenObj();
        }
        if (closeObj.activeSelf)
        {
            InitCloseObj();
        }

    }

    void InitOpenLvObj()
    {
        //如果玩法等级不够，开启的时候始终显示开启魔炉等级
        openLv.text = curInfo.NeedPlayerLv.ToString();
    }
    /// <summary>
    /// 初始化开启时的界面
    /// </summary>
    public void InitOpenObj()
    {
        // Redraws the unlocked view; at max level the cost block is hidden and the max marker
        // shown.
        bool isMax = curInfo.IsMaxLevel;
        canUpLevelObj.SetActive(!isMax);                      //可升级的对象
        maxLevelObj.SetActive(isMax);
        powerValue.text = curInfo.Attribution;
        nameLabel.text = curInfo.Name;
        curLv.text = " Lv." + curInfo.Level;

        if (canUpLevelObj.activeSelf)
        {
            needMaterial.text = curInfo.NeedItemName;
            neddMaterialNum.text = curInfo.LevelUpNeedItemNumText;
            needCoinNum.text = curInfo.LevelUpNeedCoinNum.ToString();
            // The level-up button is enabled only when the info reports enough material.
            updateLevel.isEnabled = curInfo.UpLevelMaterialIsEnough;
        }
        if(powerDef!=null)
        {
            // Each of the three professions gets its own description text and attack formula; any
            // other value leaves powerDef unchanged.
            switch (curEqInfo.NeedProf)
            {
                case (int)basic.PROFESSION.HUNTER: powerDef.text = ConfigMng.Instance.GetParaRef(918).des; ShowPowerPotDef((int)basic.PROFESSION.HUNTER); break;
                case (int)basic.PROFESSION.TRANCER: powerDef.text = ConfigMng.Instance.GetParaRef(917).des; ShowPowerPotDef((int)basic.PROFESSION.TRANCER); break;
                case (int)basic.PROFESSION.WARRIOR: powerDef.text = ConfigMng.Instance.GetParaRef(916).des; ShowPowerPotDef((int)basic.PROFESSION.WARRIOR); break;
            } 
        }
        if(canUpLevelObj.activeSelf)
        {
            // Material text is read as "have/need": "3/5" parses to 3 and 5, and since 3 < 5 the
            // red color tag is added, while "5/5" stays as is; text without a slash is left alone.
            string[] tmp = neddMaterialNum.text.Split('/');
            if (tmp.Length>= 2)
            {
                if (int.Parse(tmp[0]) < int.Parse(tmp[1]))
                {
                    neddMaterialNum.text = "[ff0000]" + neddMaterialNum.text;
                } 
            }
        }

        // A cost above the player's gold count turns the coin text red.
        if ((ulong)curInfo.LevelUpNeedCoinNum > GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
        {
            Utils.DebugLog("222222");
            needCoinNum.text = "[ff0000]" + curInfo.LevelUpNeedCoinNum;
        }

    }
    /// <summary>
    /// 初始化关闭时的界面
    /// </summary>
    void InitCloseObj()
    {
        openNeedMaterial.text = curInfo.NeedItemName;
        openNeedMaterialNum.text = curInfo.OpenNeedItemNumText;
        openNeedCoinNum.text = curInfo.OpenNeedCoinNum.ToString();

        // The def object is shown only while the open button is enabled, that is while the open
        // material is enough.
        openBtn.isEnabled = curInfo.OpenMaterialIsEnough;
        def.SetActive(openBtn.isEnabled);
        // Uses the same red marking as the level-up cost, with the open cost instead.
        if ((ulong)curInfo.OpenNeedCoinNum > GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
        {
            openNeedCoinNum.text = "[ff0000]" + curInfo.OpenNeedCoinNum;
        }


    }

    /// <summary>
    /// 刷新材料数量
    /// </summary>
    void UpdateMaterialNum()
    {
        // Runs on each backpack update and rewrites only the level-up material name and count
        // text, without the red marking done in InitOpenObj.
        needMaterial.text = curInfo.NeedItemName;
        neddMaterialNum.text = curInfo.LevelUpNeedItemNumText;
    }

    /// <summary>
    /// 升级当前魔炉
    /// </summary>
    /// <param name="_obj"></param>
    void UpdateLevel(GameObject _obj)
    {
        UpdateLvCD = 0;

        StartCoroutine(DelayUpdateLv());

        if (curInfo != null && !curInfo.IsMaxLevel)
        {
             // Sends the level-up request with the id of the pot's current config entry; missing
             // info or max level sends nothing.
             GameCenter.inventoryMng.C2S_UpPowerPotLevel(curInfo.CurPowerFurnRef.id);
             StopCoroutine(DelayUpdateLv());
        }
        else
        {
             StopCoroutine(DelayUpdateLv());
        }
    }

    IEnumerator DelayUpdateLv()
    {
        yield return UpdateLv();
    }
    /// <summary>
    /// UpdateLvCD is shared with UpdateLevel, which zeroes it before each coroutine starts.
    /// </summary>
    float UpdateLv()
    {
        UpdateLvCD += Time.deltaTime;
        if (UpdateLvCD >= 0.3f || Time.deltaTime <= 0f) { return UpdateLvCD; }
        // Time.deltaTime does not change inside one frame, so this recursion keeps adding the same
        // value until it reaches 0.3; a zero deltaTime returns at once.
        UpdateLv();
        return UpdateLvCD;
    }

    /// <summary>
    /// 升级之后刷新界面
    /// </summary>
    /// <param name="_info"></param>
    public void AfterUpdateLevelRefresh(PowePotUIInfo _info)
    {
        // Uses the same null guard as Init, and keeps the equipment info stored by Init.
        if (_info == null)
        {
            Debug.LogError("_info==null");
            return;
        }
        curInfo = _info;        
        InitOpenObj();
    }
    
    /// <summary>
    /// 开启魔炉
    /// </summary>
    /// <param name="_obj"></param>
    void Open(GameObject _obj)
    {
        // Sends the open request with the current config id; missing info only logs an error.
        if (curInfo != null)
            GameCenter.inventoryMng.C2S_OpenPowerPot(curInfo.CurPowerFurnRef.id);
        else
            Debug.LogError("curInfo == null");
    }

  
    void OnDestroy()
    {
        curEqInfo = null;
        curInfo = null;
    }

    /// <summary>
    /// Toggled with the open button in InitCloseObj.
    /// </summary>
    public GameObject def;
    /// <summary>
    /// Filled per profession in InitOpenObj; when it is null, the description and the refresh
    /// subscription are skipped.
    /// </summary>
    public UILabel powerDef;
    /// <summary>
    /// 刷新魔炉描述
    /// </summary>
    public void ShowPowerPotDef(int id)
    {
        
        // Fills placeholders in the text already in powerDef: #0# with intelligence, #1# with
        // intelligence times 0.01 (250 gives 2.5), and #2# with the computed pot attack.
        int intelligence = GameCenter.curMainPlayer.actorInfo.Intelligence;
        double luck = 0.01 * intelligence;
        int attact = GameCenter.mainPlayerMng.MainPlayerInfo.Attack;
        int powerpotAttack = 0;
        switch (id)
        {
            case (int)basic.PROFESSION.WARRIOR:
                // Warrior pot attack is intelligence times powerOne, plus powerTwo from
                // skill-level entry 9981, plus 0.3 of attack. Example: intelligence 100, powerOne
                // 2, powerTwo 50 and attack 1000 give 200 + 50 + 300 = 550, and Convert.ToInt32
                // rounds to the nearest integer.
                powerpotAttack = System.Convert.ToInt32(intelligence * ConfigMng.Instance.GetSkillLvDataRef(9981).powerOne + ConfigMng.Instance.GetSkillLvDataRef(9981).powerTwo + 0.3 * attact); break;
            case (int)basic.PROFESSION.TRANCER:
                // Trancer uses entry 9982 and adds the full attack; hunter uses entry 9983 and
                // adds 0.25 of it.
                powerpotAttack = System.Convert.ToInt32(intelligence * ConfigMng.Instance.GetSkillLvDataRef(9982).powerOne + ConfigMng.Instance.GetSkillLvDataRef(9982).powerTwo + attact); break;
            case (int)basic.PROFESSION.HUNTER:
                powerpotAttack = System.Convert.ToInt32(intelligence * ConfigMng.Instance.GetSkillLvDataRef(9983).powerOne + ConfigMng.Instance.GetSkillLvDataRef(9983).powerTwo + 0.25 * attact); break;
        }
        // Replace swaps every occurrence, so a second call finds no placeholders; InitOpenObj
        // therefore resets powerDef.text before each call.
        if (powerDef.text.Contains("#0#"))
        {
            powerDef.text = powerDef.text.Replace("#0#", intelligence.ToString());
        }
        if (powerDef.text.Contains("#1#"))
        {
            powerDef.text = powerDef.text.Replace("#1#", luck.ToString());
        }
        if (powerDef.text.Contains("#2#"))
        {
            powerDef.text = powerDef.text.Replace("#2#", powerpotAttack.ToString());
        }
    }
}
