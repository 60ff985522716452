/*
 * Popup for the current dungeon that previews its drop list, offers a sweep request and shows how
 * many items of type 8001 the player holds. Enabling it refreshes the view and subscribes to
 * backpack updates so the count follows inventory changes; disabling unsubscribes.
 */
using UnityEngine;

public class MapDungeonInfoWnd : MonoBehaviour
{

    public ItemUI[] items;
    public UIButton sweepBtn;
    public UIButton closeBtn;
    public UIButton closeBtn1;

    public UILabel SweptVolumeLab;                      //扫荡仪数量

    void Awake()
    {
        if (sweepBtn != null) UIEventListener.Get(sweepBtn.gameObject).onClick = OnClickSweep;
        // Both close buttons only deactivate this object, which triggers OnDisable.
        if (closeBtn != null) UIEventListener.Get(closeBtn.gameObject).onClick = _go => gameObject.SetActive(false);
        if (closeBtn1 != null) UIEventListener.Get(closeBtn1.gameObject).onClick = _go => gameObject.SetActive(false);
    }
    void OnEnable()
    {
        Refresh();
        GameCenter.inventoryMng.OnBackpackUpdate += RefreshSweepItem;
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshSweepItem;
    }

    private void OnClickSweep(GameObject go)
    {
        // A sweep needs at least one item of type 8001. Without one, client message 12 is shown
        // with that item's name filled in.
        if (GameCenter.inventoryMng.GetNumberByType(8001) > 0)
        {
            if (GameCenter.dungeonMng.curDungeonRef != null)
            {
                //扫荡请求
                GameCenter.dungeonMng.C2S_RequestDgSweep(GameCenter.dungeonMng.curDungeonRef.id);
            }
        }
        else
        {
            string itemname = new EquipmentInfo(8001, EquipmentBelongTo.PREVIEW).ItemName;
            MessageST mst = new MessageST();
            mst.messID = 12;
            mst.words = new string[] { itemname };
            GameCenter.messageMng.AddClientMsg(mst);
        }

    }

    void Refresh()
    {
        if (GameCenter.dungeonMng.curDungeonRef != null)
        {
            DungeonRef info = GameCenter.dungeonMng.curDungeonRef;
            // Slot i shows dropListShow[i] while the list is long enough. For example, 5 slots and
            // 3 drops show slots 0–2 and hide slots 3–4.
            for (int i = 0, max = items.Length; i < max; i++)
            {
                if (info.dropListShow.Count > i)
                {
                    items[i].gameObject.SetActive(true);
                    items[i].FillInfo(new EquipmentInfo(info.dropListShow[i].eid, EquipmentBelongTo.PREVIEW));
                }
                else
                {
                    items[i].gameObject.SetActive(false);
                }
            }
            // Sweep is offered only for dungeons below the player's DungeonID. A DungeonID of 5
            // shows it for dungeon 3 but not for dungeon 5.
            if (sweepBtn !=null)
                sweepBtn.gameObject.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID > info.id);

        }
        else
        {
            Debug.LogError("当前副本信息为空");
        }

        if (SweptVolumeLab != null)
            RefreshSweepItem();
    }

    private void RefreshSweepItem()
    {
        if (SweptVolumeLab != null)
        {
            string temp = null;
            // A count of at least one gets one colour tag and zero gets the other, prefixed to the
            // number.
            if (GameCenter.inventoryMng.GetNumberByType(8001) > 0)
            {
                temp = "[00FF5AFF]";
            }
            else
            {
                temp = "[FF0000FF]";
            }

            SweptVolumeLab.text = temp + GameCenter.inventoryMng.GetNumberByType(8001).ToString();
        }
    }
}
