/*
 * Entry window for the other-world dungeons of one type. It takes the type from
 * dungeonMng.curDungeonsType and shows that type's name from the adventure config. It lists every
 * DungeonRef of the type as a DungeonAdventureUi and shows the remaining free-run count. Entries
 * are pooled across types and hidden before each rebuild. The count refreshes on open and on every
 * dungeon-info update while the window is bound. The back button returns to the daily adventure
 * window.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 副本入口界面（异界）
/// </summary>
public class DungeonAdverntureWnd : GUIBase{

    public UILabel nameLab;
    public UIButton backBtn;

    /// <summary>
    /// Keyed by DungeonRef.id. It holds entries of every type shown so far, not only the current
    /// one.
    /// </summary>
    protected Dictionary<int, DungeonAdventureUi> objDic = new Dictionary<int, DungeonAdventureUi>();

    //存储异界副本界面的风格
    public UIGrid father;

    //存储异界副本界面的风格
    public DungeonAdventureUi adventureAccessUI;
    public UILabel restCopyTime;
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        if (backBtn != null)
        {
            UIEventListener.Get(backBtn.gameObject).onClick = delegate
            {
                GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE, GUIType.NONE);
            };
        }
        // Requested once, in Awake, rather than on each open; each open shows the cached count
        // and update events refresh it.
        GameCenter.dungeonMng.C2S_RequestDGFreeNum();  
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        CreateMailItem();
        RefreshCopyTime();
    }

    protected override void OnClose()
    {
        
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.dungeonMng.OnDungeonInfoListUpdate += RefreshCopyTime;
        }
        else
        {
            GameCenter.dungeonMng.OnDungeonInfoListUpdate -= RefreshCopyTime;
        }
    }


    private void CreateMailItem()
    {
        AdventureRef ar = ConfigMng.Instance.GetAdventureRefByFunctionType((int)GameCenter.dungeonMng.curDungeonsType);
        if (ar != null)
        {
            // The name label keeps its old text when no adventure config matches the current type.
            nameLab.text = ar.name;
        }
        FDictionary _dungRefs = ConfigMng.Instance.GetDungeonRefTable();
        foreach (DungeonAdventureUi item in objDic.Values)
        {
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }
        foreach (DungeonRef r in _dungRefs.Values)
        {
            // Only dungeons of the current type are shown. Entries already created for other types
            // stay in objDic and are hidden above.
            if (r.dungeonsType != GameCenter.dungeonMng.curDungeonsType)
            {
                continue;
            }
            if (!objDic.ContainsKey(r.id))
            {
                DungeonAdventureUi nItem = InstantiateAdventureItem();

                if (nItem != null)
                {
                    objDic[r.id] = nItem;
                }
            }
            objDic[r.id].gameObject.SetActive(true);
            // Assigning CurRef makes the entry recompute whether the player can enter that
            // dungeon.
            objDic[r.id].CurRef = r;

        }
        father.Reposition();
    }

    

    protected DungeonAdventureUi InstantiateAdventureItem()
    {
        if (father != null)
        {
            DungeonAdventureUi itemAccess = (DungeonAdventureUi)GameObject.Instantiate(adventureAccessUI);
            Transform tranParent = father.gameObject.transform;
            itemAccess.transform.parent = tranParent;
            itemAccess.transform.localScale = Vector3.one;
            // The clone's position is temporary until father.Reposition lays out the active
            // entries.
            itemAccess.transform.localPosition = Vector3.one;
            return itemAccess;
        }
        return null;
    }

    private void RefreshCopyTime()
    {
        if (restCopyTime != null)
        {
            // The current DungeonsType value is the key into the dungeon info dictionary. Only the
            // free count is shown, with no total.
            DungeonInfo curinfo = GameCenter.dungeonMng.GetDungeonInfoById((int)GameCenter.dungeonMng.curDungeonsType);

            if (curinfo != null)
            {
                restCopyTime.text = curinfo.DGFreeNum.ToString();
            }
            else
            {
                Debug.LogError("dungeonInfoDictionary副本剩余次数字典中找不到id为 ：" + GameCenter.dungeonMng.curDungeonsType + "的数据");
            }
        }
    }

}
