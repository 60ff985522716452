/*
 * Table asset of serializable head icon rows. Each row has an icon type, occupation, icon and
 * frame names, a sort value, and optional achievement and accessory requirement fields.
 */
using System.Collections.Generic;

public class PlayerHeadIconRefTable : AssetTable
{
    public List<PlayerHeadIconRef> infoList = new List<PlayerHeadIconRef>();

	public PlayerHeadIconRefTable()
	{
	}
}

[System.Serializable()]
public class PlayerHeadIconRef
{
	public int id;
	public PlayerIconType playerIconType;
	public int occupation;
	public string des;
	public string iconName;
	public int sort;
	public string frameIcon;

    //成就特殊需求
	public string text;
	public List<ItemValue> getitm = new List<ItemValue>();
	public int condition;

    //配饰需求
    public int Itemid;
    public int suitid;
}
