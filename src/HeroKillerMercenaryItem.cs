/*
 * List cell for one hero-killer player. Refresh shows the head icon, greyed unless the player is
 * alive, and the level, and keeps the entry for GetCurInfo.
 */
using UnityEngine;

public class HeroKillerMercenaryItem : MonoBehaviour
{
    public UISpriteEx icon;
    public UILabel lv;
    public UIToggle toggle;

    protected HeroKillerPlayerInfo curInfo;

    
    void Awake()
    {
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    public void Refresh(HeroKillerPlayerInfo _info)
    {
        curInfo = _info;
        icon.spriteName = _info.headIcon;
        icon.IsGray = (_info.playerState == HeroKillerPlayerInfo.PlayerState.Live) ? UISpriteEx.ColorGray.NORMAL : UISpriteEx.ColorGray.GRAY;
        lv.text = _info.lv.ToString();
    }


    public HeroKillerPlayerInfo GetCurInfo()
    {
        return curInfo;
    }
}
