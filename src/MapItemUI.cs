/*
 * Shows one dungeon entry on the map. FillItemInfo stores the DungeonRef and sets the name, the
 * icon and the progress tags from the main player's DungeonID. A click on the object passes the
 * stored ref to the dungeon manager to open its window, and a click before FillItemInfo does
 * nothing because the ref is still null.
 */
using UnityEngine;
using st.net.NetBase;


public class MapItemUI : MonoBehaviour
{
    //显示的图片资源
    public UISprite itemIcon;
    //显示的名称
    public UILabel itemName;
    //未通关标签
    public GameObject nopass;
    //通关标签
    public GameObject pass;
    //战斗中标签
    public GameObject figting;

    public UISprite icon;
    //关卡Ref
    protected DungeonRef dungeonRef;
    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OpenDungeonInfo;
    }

    public void FillItemInfo(DungeonRef _dungeonRef)
    {
        dungeonRef = _dungeonRef;
        if (itemName != null)
        {
            itemName.text = _dungeonRef.dungenName;
        }
        if (nopass != null)
        {
            // The three tags compare the player's DungeonID with this dungeon's id, so at most one
            // is active: lower means not passed, higher means passed, and equal means this is the
            // current dungeon.
            nopass.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID < _dungeonRef.id);
        }
        if (pass != null)
        {
            pass.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID > _dungeonRef.id);
        }
        if (figting != null)
        {
            figting.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID == _dungeonRef.id);
        }
        if (icon != null)
        {
            icon.spriteName = _dungeonRef.dungeonIcon;
            // Hides the icon object when the config gives no icon name, so an empty sprite is
            // never shown.
            icon.gameObject.SetActive(!string.IsNullOrEmpty(dungeonRef.dungeonIcon));
        }
    }

    void OpenDungeonInfo(GameObject go)
    {
        // The ref is only set by FillItemInfo, so this guard ignores clicks on an unfilled entry.
        if (dungeonRef != null)
        {
            GameCenter.dungeonMng.OpenMapDungeonWnd(dungeonRef);
        }
    }



}
