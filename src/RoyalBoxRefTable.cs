/*
 * Table asset of serializable royal box rows holding name, icon, type, needed time, reward id and
 * preview model settings. Preview position and rotation default to Vector3.zero.
 */
using System.Collections.Generic;

public class RoyalBoxRefTable : AssetTable 
{
	public List<RoyalBoxRef> infoList = new List<RoyalBoxRef>();
}

[System.Serializable()]

public class RoyalBoxRef
{
    public int id;
    public string boxname;
    public string icon;
    public int type;
    public int needtime;
    public int rewardID;
    public int itemType;
    public string des;

    public string showModel;
    public float previewScale;
			public UnityEngine.Vector3 previewPostion = UnityEngine.Vector3.zero;
			public UnityEngine.Vector3 previewRotation = UnityEngine.Vector3.zero;
}
