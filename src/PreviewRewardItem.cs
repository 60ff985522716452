/*
 * One row of the reward preview list: SetData fills the item icon, the name and a quality frame
 * sprite, and CreatNew clones this row as a template under a parent.
 */
using UnityEngine;

public class PreviewRewardItem : MonoBehaviour {

    public ItemUI item;
    public UILabel nameLab;
    public UISprite qualitySp;

    public void SetData(EquipmentInfo _info)
    {
        if(item!=null)
        {
            item.FillInfo(_info);
        }

        if(nameLab!=null)
        {
            nameLab.text = _info.ItemName;
        }

        if(qualitySp!=null)
        {
            qualitySp.spriteName = GetQualitySp(_info.Quality);
        }
    }

    public string GetQualitySp(int _quality)
    {
        // Qualities 1 to 6 map to their own sprites, 7 reuses the sprite of 6, and any other value
        // falls back to the sprite of 1.
        switch (_quality)
        {
            case 1:
                return "Pic_ui_0049";
            case 2:
                return "Pic_ui_0050";
            case 3:
                return "Pic_ui_0051";
            case 4:
                return "Pic_ui_0052";
            case 5:
                return "Pic_ui_0053";
            case 6:
                return "Pic_ui_0054";
            case 7:
                return "Pic_ui_0054";
            default:
                return "Pic_ui_0049";
        }        
    }

    public PreviewRewardItem CreatNew(Transform _parent)
    {
        // Clones this object itself, then resets the copy to the parent's origin at unit scale and
        // activates it.
        PreviewRewardItem _temp = GameObject.Instantiate(this) as PreviewRewardItem;
        _temp.transform.parent = _parent;
        _temp.transform.localPosition = Vector3.zero;
        _temp.transform.localScale = Vector3.one;
        _temp.gameObject.SetActive(true);
        return _temp;
    }
}
