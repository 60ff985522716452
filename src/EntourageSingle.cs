/*
 * One entourage row. FillInfo copies the head icon, in-use flag, level, name and fight value into
 * whichever widgets are assigned, and it lights one star sprite per current star.
 */
using UnityEngine;

public class EntourageSingle : MonoBehaviour
{

    public UISprite icon;

    public GameObject fighting;

    public UILabel level;

    public UILabel entourageName;

    public UISprite[] OpenStarArray;

    public UILabel gsLab;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void FillInfo(NewEntourageInfo _info)
    {
        if (icon != null)
        {
            icon.spriteName = _info.HeadIcon;
        }
        if (fighting != null)
        {
            fighting.SetActive(_info.IsUsing);
        }
        if (level != null)
        {
            level.text = _info.CurLevel.ToString();
        }
        if (entourageName != null)
        {
            entourageName.text = _info.Name;
        }
        // Stars are only switched on here. With CurStarNum 3, entries 0, 1 and 2 are activated and
        // the other entries keep their current state.
        for (int i = 0; i < _info.CurStarNum; i++)
        {
            OpenStarArray[i].gameObject.SetActive(true);
        }
        if (gsLab != null)
        {
            gsLab.text = _info.FightValue.ToString();
        }
    }
}
