/*
 * Plain holder for a skill's id, level, rune_list and rune_use, without logic.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class SkillServerData
{
	public int id;

	public int Lv;

	public List<int> rune_list;

	public int rune_use;

	public SkillServerData()
	{

	}
}
