/*
 * Holds one entourage's state on top of ActorData, filled first from a list entry and later from a
 * full info packet. The constructor sets the basic fields and a base fight value from config.
 * Update overwrites those fields from the packet, rebuilds skills, merges properties and fetters,
 * and sets hasFixed.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

public class NewEntourageMngData : ActorData {

	// 是否出战
	public bool isUsing = false;

	// 是否在场景战斗中（场景里的仙灵）
	public bool isInFight = false;

	// 是否激活
	public bool isActive = false;

	// 战斗力
	public int fightValue = 0;

	// 星级
	public int curStarNum = 0;
	public int curAwakenStarNum = 0;
	
	// 战斗类型（主战，预备，未上阵）
	public NewEntourageMng.EntourageEntourageFightType fightType;
	public int settle_type = 0;

	public bool hasFixed = false;

	public ulong ownerID = 0;
	public string ownerName;

	public  entourage_rune_list runeInfo;

	public Dictionary<int, skill_list> skillDic = new Dictionary<int, skill_list>();

	public Dictionary<int, entourage_fetter_info> fettersDic = new Dictionary<int, entourage_fetter_info>();

	public NewEntourageMngData(){}
	public NewEntourageMngData( entourage_list_new _data ) {
		prof = (int)_data.etype;
		isActive = (_data.is_active == 1);
		curStarNum = (int)_data.star;
		baseValueDic[ ActorBaseTag.Level ] = (ulong)_data.lev;
		baseValueDic[ ActorBaseTag.Exp ] = (ulong)_data.exp;

		// The fight value starts at the config's baseFighting; if no config exists for this prof
		// it stays 0.
		EntourageRef curRef = ConfigMng.Instance.GetEntourageRef( this.prof );
		if( curRef != null ) {
			this.fightValue = curRef.baseFighting;
			settle_type = 0;
		}
	}

	public void Update( pt_entourage_info_new_f036 _info ) {
		skillDic.Clear();
		prof = (int)_info.eType;
		// fightType 2 and 4 mean deployed, and 1 through 4 all count as active, so 0 or any other
		// value leaves the entourage inactive.
		isUsing = (_info.fightType == 2 || _info.fightType == 4);
		fightType = (NewEntourageMng.EntourageEntourageFightType)(int)_info.fightType;
		isActive = _info.fightType == 1|| isUsing ||_info.fightType == 3;
		this.fightValue = (int)_info.fighting;
		curStarNum = (int)_info.eStar;
		baseValueDic[ ActorBaseTag.Level ] = (ulong)_info.lev;
		baseValueDic[ ActorBaseTag.Exp ] = (ulong)_info.exp;
		settle_type = (int)_info.settle_type;
		// Skills are cleared and rebuilt, and a repeated skillId keeps the last entry. Properties
		// and fetters are only added or overwritten by id, so ids absent from the packet keep
		// their earlier values.
		for (int i = 0; i < _info.skill_list.Count; ++i) {
			if (!skillDic.ContainsKey((int)_info.skill_list[i].skillId)) {
				skillDic.Add((int)_info.skill_list[i].skillId, _info.skill_list[i]);
			} else {
				skillDic[(int)_info.skill_list[i].skillId] = _info.skill_list[i];
			}
		}
		
		for( int i = 0; i < _info.property_list.Count; ++i ) {
			propertyValueDic[ (ActorPropertyTag)(int)_info.property_list[i].propertyId ] = (int)_info.property_list[i].propertyVal;
		}

		// Exactly one rune entry is expected; otherwise an error is logged and the earlier
		// runeInfo is kept.
		if(_info.rune_list.Count == 1) {
			runeInfo = _info.rune_list[0];
		} else {
			Debug.LogError("符文长度出错！！！！");
		}

		for (int i = 0; i < _info.entourage_fetter_info.Count; ++i) {
			if (!fettersDic.ContainsKey((int)_info.entourage_fetter_info[i].entourage_id)) {
				fettersDic.Add((int)_info.entourage_fetter_info[i].entourage_id, _info.entourage_fetter_info[i]);
			} else {
				fettersDic[(int)_info.entourage_fetter_info[i].entourage_id] = _info.entourage_fetter_info[i];
			}
		}
		// Marks that a full info packet has been applied, which the constructor alone does not do.
		hasFixed = true;
	}
}
