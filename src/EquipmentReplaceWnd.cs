/*
 * Drives a small tip window that either offers an item from the bag or points to a living world
 * boss. Refresh fills the item view and name from an EquipmentInfo. RefreshBossInfo clears the
 * item and shows the boss name and level, or it hides the window when no boss is given. Both store
 * a shared list that several tip windows use as a queue. Closing an item tip removes this window
 * from that list, shows the next window and destroys this one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 主界面右下角的提示框：背包里有更好的装备（或可用的头像道具）时提示一键穿戴；
/// 世界boss存活时提示前往挑战。装备提示排成队列，关闭或穿戴后显示下一个
/// </summary>
public class EquipmentReplaceWnd : MonoBehaviour
{
    public GameObject itemPoint;
    public UILabel nameLab;
    public UIButton useBtn;
    public UIButton closeBtn;

    [Header("世界boss")]
    public GameObject bossObj;
    public UILabel bossNameLab;
    public UILabel bossLevLab;
    public UIButton goBtn;

    protected EquipmentInfo curInfo;
    protected List<GameObject> tipList;
    protected ItemUI itemUI;

    void Awake()
    {
        if (useBtn != null)
        {
            UIEventListener.Get(useBtn.gameObject).onClick = OnClickUse;
        }
        if (closeBtn != null)
        {
            // CloseTip takes no argument, so the clicked object is ignored.
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => { CloseTip(); };
        }
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickGo;
        }
    }

    /// <summary>
    /// 装备提示，_tipList为提示队列（第一个显示）
    /// </summary>
    public void Refresh(EquipmentInfo _info, List<GameObject> _tipList)
    {
        curInfo = _info;
        tipList = _tipList;
        if (bossObj != null)
        {
            bossObj.SetActive(false);
        }
        // The item view is created only once under itemPoint, and later Refresh calls reuse it.
        if (itemUI == null && itemPoint != null)
        {
            itemUI = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);
        }
        if (itemUI != null)
        {
            itemUI.FillInfo(_info);
        }
        if (nameLab != null)
        {
            nameLab.text = _info.ItemName;
        }
    }

    /// <summary>
    /// 世界boss提示；没有存活的boss时隐藏
    /// </summary>
    public void RefreshBossInfo(WorldBossDungeonInfo _info, List<GameObject> _tipList)
    {
        // Clearing curInfo makes the use button do nothing, and it makes CloseTip only hide a boss
        // tip instead of taking it off the queue.
        curInfo = null;
        tipList = _tipList;
        gameObject.SetActive(_info != null);
        if (_info == null)
        {
            return;
        }
        if (bossObj != null)
        {
            bossObj.SetActive(true);
        }
        if (bossNameLab != null)
        {
            MonsterRef monster = ConfigMng.Instance.GetMonsterRef(_info.BossID);
            // A boss id with no monster row shows an empty name.
            bossNameLab.text = monster != null ? monster.name : string.Empty;
        }
        if (bossLevLab != null)
        {
            bossLevLab.text = _info.BossLev.ToString();
        }
    }

    protected void OnClickUse(GameObject _go)
    {
        if (curInfo == null)
        {
            return;
        }
        // Equipment goes through the replace request; any other item is used directly. In both
        // cases the tip then closes.
        if (curInfo.IsEquip)
        {
            GameCenter.inventoryMng.C2S_ReplaceItem(curInfo);
        }
        else
        {
            GameCenter.inventoryMng.C2S_UseItem(curInfo);
        }
        CloseTip();
    }

    protected void OnClickGo(GameObject _go)
    {
        gameObject.SetActive(false);
        GameCenter.uIMng.SwitchToUI(GUIType.WORLDBOSS);
    }

    /// <summary>
    /// 装备提示出队并销毁，显示下一个；boss提示只隐藏
    /// </summary>
    protected void CloseTip()
    {
        // A boss tip, a missing list or a window that is not in the list is only hidden and never
        // destroyed.
        if (curInfo == null || tipList == null || !tipList.Contains(gameObject))
        {
            gameObject.SetActive(false);
            return;
        }
        tipList.Remove(gameObject);
        // The next window is shown before this one is destroyed. For example, with a queue of
        // three windows, closing the first leaves two and activates the new first.
        if (tipList.Count > 0 && tipList[0] != null)
        {
            tipList[0].SetActive(true);
        }
        Destroy(gameObject);
    }
}
