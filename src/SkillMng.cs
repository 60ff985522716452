/*
 * Keeps the main player's skills for the current profession, keyed by skill id, and tracks which
 * skill the skill screen has selected. CreateNew reuses an existing manager by unregistering and
 * re-initialising it. Init seeds the skills from config and subscribes to packet 0xD00A; that
 * packet's handler updates levels and runes, refreshes the skill red point and fires the change
 * events. Rune setups are saved to and read from PlayerPrefs for each character, and reading one
 * sends rune-switch requests.
 */
using System;
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 主角技能与符文管理
/// </summary>
public class SkillMng
{
    #region 数据
    /// <summary>
    /// 本职业的技能，键为技能id。未学会的技能等级为0
    /// </summary>
    public Dictionary<int, SkillInfo> skillDic = new Dictionary<int, SkillInfo>();

    protected SkillInfo curSkillInfo;
    /// <summary>
    /// 技能界面当前选中的技能
    /// </summary>
    public SkillInfo CurSkillInfo
    {
        get { return curSkillInfo; }
        set { curSkillInfo = value; }
    }

    /// <summary>
    /// 技能列表更新
    /// </summary>
    public Action OnUpdateSkillList;
    /// <summary>
    /// 当前技能使用的符文改变（参数为新符文id）
    /// </summary>
    public Action<int> SelectRuinEvent;

    /// <summary>
    /// 符文配置的本地存储键（按角色区分）
    /// </summary>
    public string RuneConfigID
    {
        // Keyed by ServerInstanceID, so different characters on one device keep separate saved
        // setups.
        get { return "SkillRuneConfig_" + GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID; }
    }
    #endregion

    public static SkillMng CreateNew(MainPlayerMng _main)
    {
        // The first call builds a manager but does not assign _main.skillMng; the caller stores
        // the returned instance.
        if (_main.skillMng == null)
        {
            SkillMng skillMng = new SkillMng();
            skillMng.Init(_main);
            return skillMng;
        }
        // Unregistering first removes the old 0xD00A handler and clears the old skills and
        // selection before Init loads them again.
        _main.skillMng.UnRegist();
        _main.skillMng.Init(_main);
        return _main.skillMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        MsgHander.Regist(0xD00A, S2C_SkillList);
        List<SkillMainConfigRef> list = ConfigMng.Instance.GetProfSkillList(_main.MainPlayerInfo.Prof);
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Indexer assignment means a duplicate skill id in config overwrites the earlier
                // entry instead of throwing.
                skillDic[list[i].skillId] = new SkillInfo(list[i]);
                // The first skill in config order becomes the default selection.
                if (curSkillInfo == null) curSkillInfo = skillDic[list[i].skillId];
            }
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD00A, S2C_SkillList);
        skillDic.Clear();
        curSkillInfo = null;
    }

    #region 符文配置（三套，存本地）
    /// <summary>
    /// 把每个技能当前使用的符文存为第_configID套配置
    /// </summary>
    public void SetSkillConfig(int _configID)
    {
        // Stored as id,rune pairs joined by ';'. For example, skills 101 and 102 using runes 5 and
        // 7 give "101,5;102,7", in dictionary enumeration order.
        StringBuilder stb = new StringBuilder();
        foreach (SkillInfo info in skillDic.Values)
        {
            if (stb.Length > 0) stb.Append(';');
            stb.Append(info.SkillID).Append(',').Append(info.SkillCurRune);
        }
        // The key is RuneConfigID plus "_" and the setup number, so saving under the same number
        // overwrites that setup.
        PlayerPrefs.SetString(RuneConfigID + "_" + _configID, stb.ToString());
    }

    /// <summary>
    /// 读取第_configID套配置，把与当前不同且已获得的符文切换过去
    /// </summary>
    public void GetSkillConfig(int _configID)
    {
        string key = RuneConfigID + "_" + _configID;
        // Nothing happens when this setup was never saved.
        if (!PlayerPrefs.HasKey(key)) return;
        string[] pairs = PlayerPrefs.GetString(key).Split(';');
        for (int i = 0; i < pairs.Length; i++)
        {
            string[] pair = pairs[i].Split(',');
            int skillID, runeID;
            // Malformed pairs are skipped, including the single empty entry that an empty saved
            // string splits into.
            if (pair.Length != 2 || !int.TryParse(pair[0], out skillID) || !int.TryParse(pair[1], out runeID)) continue;
            if (!skillDic.ContainsKey(skillID)) continue;
            SkillInfo info = skillDic[skillID];
            // A request goes out only for a rune that differs from the current one and is owned.
            // SkillInfo itself is not changed here; only the request is sent.
            if (info.SkillCurRune != runeID && info.SkillRuneGet.Contains(runeID))
            {
                C2S_RoneAsk(skillID, runeID, 1014);
            }
        }
    }
    #endregion

    #region S2C
    /// <summary>
    /// 技能列表（登录时为全部技能，升级或换符文后为改变的技能）
    /// </summary>
    protected void S2C_SkillList(Pt _pt)
    {
        pt_skill_list_d00a pt = _pt as pt_skill_list_d00a;
        if (pt == null) return;
        // The selected skill's rune is remembered before the updates, so a change caused by this
        // packet can be reported afterwards.
        int oldRune = curSkillInfo == null ? 0 : curSkillInfo.SkillCurRune;
        for (int i = 0; i < pt.skill_list.Count; i++)
        {
            normal_skill_list data = pt.skill_list[i];
            int id = (int)data.skill_id;
            // Skills not seeded at Init are added from config, and ids with no config are ignored.
            if (!skillDic.ContainsKey(id))
            {
                SkillMainConfigRef refData = ConfigMng.Instance.GetSkillMainConfigRef(id);
                if (refData == null) continue;
                skillDic[id] = new SkillInfo(refData);
            }
            skillDic[id].Update(data);
        }
        // If nothing is selected yet, the first skill in dictionary order is picked.
        if (curSkillInfo == null)
        {
            foreach (SkillInfo info in skillDic.Values)
            {
                curSkillInfo = info;
                break;
            }
        }
        // The order is red point, then the list event, then the rune event, so listeners run after
        // every skill is updated.
        RefreshRedPoint();
        if (OnUpdateSkillList != null)
            OnUpdateSkillList();
        // Only the selected skill's rune is compared. If the selection was null and was chosen
        // just above, oldRune is 0, so any nonzero rune raises the event.
        if (curSkillInfo != null && curSkillInfo.SkillCurRune != oldRune && SelectRuinEvent != null)
            SelectRuinEvent(curSkillInfo.SkillCurRune);
    }
    /// <summary>
    /// 有可升级的技能或可解锁的符文时亮技能红点
    /// </summary>
    protected void RefreshRedPoint()
    {
        // One qualifying skill is enough to add the red point; it is removed only when no skill
        // qualifies.
        foreach (SkillInfo info in skillDic.Values)
        {
            if (info.CanLearn || info.CanClearRune)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Skill);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Skill);
    }
    #endregion

    #region C2S
    public void C2S_SkillReq()
    {
        // Sends action code 1011 with no payload.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1011 });
    }

    public void C2S_SkillUp(int _skillID)
    {
        // Sends action 1012 with the skill id widened to ulong.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1012, data = (ulong)_skillID });
    }

    /// <summary>
    /// 符文请求：_action 1013 解锁符文，1014 切换使用的符文
    /// </summary>
    public void C2S_RoneAsk(int _skillID, int _runeID, int _action)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = _action, data_One = (ulong)_skillID, data_Two = (ulong)_runeID });
    }
    #endregion
}
