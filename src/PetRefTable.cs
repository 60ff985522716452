/*
 * Defines a table asset whose infoList holds serializable pet rows. Each row carries naming,
 * preview transform, movement and model values, with preview position and rotation defaulting to
 * Vector3.zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetRefTable : AssetTable
{
    public List<PetRef> infoList = new List<PetRef>();

	public PetRefTable()
	{
	}
}

[System.Serializable()]
public class PetRef
{
	public int id;
	public string name;
	public int item_id;
	public Vector3 preview_postion = Vector3.zero;
	public Vector3 preview_rotation = Vector3.zero;
	public int preview_scale;
	public string bone;
	public string bone_name;
	public int base_move_spd;
	public int pace_speed;
	public int follow_range;
	public int idle_times;
	public int model_scale;
	public string fun_action;
	public ItemValue advanced_item;
	public string petDes;
	public int stage;
}
