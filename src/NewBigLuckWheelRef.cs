/// <summary>
/// Holds one wheel entry with an id, wheel type, item id and item amount, all set by the
/// constructor, which takes item before wheel type.
/// </summary>
public class NewBigLuckWheelRef
{
	public int id;
	public int wheelType;
	public int item;
	public float itemNum;

	public NewBigLuckWheelRef(int _id,int _item,int _wheelType,float _itemNum)
	{
		id = _id;
		item = _item;
		wheelType = _wheelType;
		itemNum = _itemNum;
	}
}
