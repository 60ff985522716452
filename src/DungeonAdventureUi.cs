/*
 * One dungeon entry in the other-world entry list. Assigning CurRef stores the dungeon config and
 * its type, then redraws the entry. The entry is open unless the player's level or cleared
 * DungeonID falls short of the config. A locked entry shows its level requirement, its description
 * and a blocking overlay.
 */
using UnityEngine;


/// <summary>
/// 异世界入口具体副本的显示 
/// </summary>
public class DungeonAdventureUi : MonoBehaviour {
    public UILabel preStage;
    public UILabel levLab;
    protected bool flag;
    protected DungeonRef curRef;
    protected DungeonsType type;

    public UISprite notOpen;

    protected int instanceId;

    public DungeonRef CurRef
    {
        get
        {
            return this.curRef;
        }
        // The open state is worked out only here. A later change in the player's level or progress
        // shows up only after CurRef is assigned again.
        set
        {
            this.curRef = value;
            this.type = curRef.dungeonsType;
            FillInfo();
        }
    }
    /// <summary>
    /// Copy of the open state from the last FillInfo, readable from outside.
    /// </summary>
    public bool isOpen;
    void Awake()
    {
        if (notOpen != null)
        {
            // The overlay covers a locked entry and answers a click with message 528, the same
            // message the daily window's entry check shows.
            UIEventListener.Get(notOpen.gameObject).onClick = a =>
            {
                GameCenter.messageMng.AddClientMsg(528);
            };
        }
    }


    protected void FillInfo()
    {
        if (curRef == null)
        {
            Debug.LogError("curRef为空");
            return;
        }
        flag = JugeIsDungeonOpen();
        isOpen = flag;
        if (levLab != null)
        {
            levLab.gameObject.SetActive(!flag);
            levLab.text = curRef.dungeonLvl.ToString();
        }
        if (preStage != null)
        {
            preStage.gameObject.SetActive(!flag);
            preStage.text = curRef.dungeonDes;
        }
        if (notOpen != null)
        {

            notOpen.gameObject.SetActive(!flag);
        }
    }

    protected bool JugeIsDungeonOpen()
    {
        if (curRef != null)
        {
            // Locked when the level is below dungeonLvl, or when front is above 0 and DungeonID
            // has not reached it. For example, with dungeonLvl 30 and front 0, a level-29 player
            // is locked and a level-30 player is open.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < curRef.dungeonLvl || (curRef.front > 0 && GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID < curRef.front))
            {
                return false;
            }
            return true;
        }
        else
        {
            Debug.LogError("curRef为空:此时默认返回TRUE,如果出错不至于产生阻碍性BUG");
            return true;
        }
    }
}
