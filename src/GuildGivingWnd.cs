/*
 * Guild soul-stone donation window. On open it asks the server for donation data and rebuilds a
 * pooled list of SingleGuildGiving rows from guildMng's list, and it rebuilds again whenever
 * OnGuildDonationInfoUpdate fires. The request button opens OperationPanel, where
 * RefreshHeroSoulStone sorts entourage config entries by quality into containers and fills them
 * with clickable items. A click on one of those items stores it in
 * inventoryMng.CurSelectDonateInfo. ConfirmBtn then shows ConfirmPanel describing that choice, and
 * OkBtn sends the donation request and closes both panels. The selection is shared state read by
 * both confirm steps, so each step shows message 535 until it is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 公会捐赠窗口
/// </summary>
public class GuildGivingWnd : SubWnd
{
    public UILabel RequestsNumLab;
    public UIButton RequestsNumBtn;
    /// <summary>
    /// Containers for soul groups, indexed by group key; RefreshHeroSoulStone only fills indices 2
    /// to 4 and reads a UISprite on each to grow it.
    /// </summary>
    public GameObject[] Obj = new GameObject[5];

    public SingleGuildGiving SinglePrefab;
    public UIGrid InfoGrid;
    /// <summary>
    /// Row pool reused across refreshes; rows are hidden rather than destroyed, so its count only
    /// grows.
    /// </summary>
    protected List<SingleGuildGiving> PrfabCollection = new List<SingleGuildGiving>();

    public GameObject OperationPanel;
    public UIButton CloseBtn;
    public UITable OperationGrid;

    //=============================consume operation===================
    public UIButton ConfirmBtn;
    public GameObject ConfirmPanel;
    public GameObject ItemPoint;
    public UILabel DesLab;
    public UILabel ItemName;
    public UIButton OkBtn;
    public UIButton CancleBtn;

    //get entourages cost
    protected List<EquipmentRef> EntourageList = new List<EquipmentRef>();
    /// <summary>
    /// Maps a group key to the entourage entries shown in Obj at that index; it is rebuilt on each
    /// RefreshHeroSoulStone.
    /// </summary>
    public Dictionary<int, List<EquipmentRef>> SingleEntourageListInfoDic = new Dictionary<int, List<EquipmentRef>>();
    /// <summary>
    /// Row count of the last group laid out, at four items per row; it is not reset between groups.
    /// </summary>
    private int k = 0;
    /// <summary>
    /// True until the first RefreshHeroSoulStone finishes; items are created and containers grown
    /// only while it is true.
    /// </summary>
    private bool IsFirst = true;

    private void Awake()
    {
        // Loaded once per window instance; later config changes are not seen.
        EntourageList = ConfigMng.Instance.GetEntourageCollection(EquipmentFamily.ENTOURAGE);

        if (RequestsNumBtn != null)
        {
            UIEventListener.Get(RequestsNumBtn.gameObject).onClick = RequestsWnd;
        }

        if (CloseBtn != null)
        {
            UIEventListener.Get(CloseBtn.gameObject).onClick = CloseConfirmSelectWnd;
        }

        if (ConfirmBtn != null)
        {
            UIEventListener.Get(ConfirmBtn.gameObject).onClick = ConfirmSelectWnd;
        }

        if (OkBtn != null)
        {
            UIEventListener.Get(OkBtn.gameObject).onClick = ConfirmWnd;
        }

        if (CancleBtn != null)
        {
            UIEventListener.Get(CancleBtn.gameObject).onClick = CloseWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Refresh below shows whatever guildMng holds now; the event bound in HandEvent runs it
        // again on updates.
        GameCenter.guildMng.C2S_RequestSendSoulStoneInfo();
        Refresh();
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
            GameCenter.guildMng.OnGuildDonationInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGuildDonationInfoUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        // Example: with a pool of 3 rows and 5 entries, the 3 rows are reused and 2 are
        // instantiated; with 2 entries, the third pooled row stays hidden.
        HideAll();

        if (RequestsNumLab != null)
        {
            // A GetIsRequest of 0 shows "1" and leaves the button usable; any other value shows
            // "0".
            if (GameCenter.guildMng.GetIsRequest == 0)
            {
                RequestsNumLab.text = "1";
            }
            else
            {
                RequestsNumLab.text = "0";
            }
        }
        if (GameCenter.guildMng.GetIsRequest != 0)
        {
            // The button is only ever disabled here; nothing in this class enables it again.
            RequestsNumBtn.isEnabled = false;
        }

        for (int i = 0; i < GameCenter.guildMng.GetLisatCollection.Count; i++)
        {
            if (PrfabCollection.Count > i)
            {
                PrfabCollection[i].gameObject.SetActive(true);
                PrfabCollection[i].SetData(GameCenter.guildMng.GetLisatCollection[i]);
            }
            else
            {
                // Without a prefab, entries beyond the pool are not shown.
                if (SinglePrefab != null)
                {
                    SingleGuildGiving obj = Instantiate(SinglePrefab) as SingleGuildGiving;
                    obj.transform.parent = InfoGrid.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    obj.gameObject.SetActive(true);
                    obj.SetData(GameCenter.guildMng.GetLisatCollection[i]);
                    PrfabCollection.Add(obj);
                }
            }
        }

        // Reposition runs after all rows are set, so it lays out only the active ones.
        InfoGrid.Reposition();
    }

    private void HideAll()
    {
        for (int i = 0; i < PrfabCollection.Count; i++)
        {
            PrfabCollection[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新英魂石需求列表，每行最多四个
    /// </summary>
    private void RefreshHeroSoulStone()
    {
        SingleEntourageListInfoDic.Clear();
        for (int i = 0; i < EntourageList.Count; i++)
        {
            switch (EntourageList[i].quality)
            {
                case 3:
                    if (!SingleEntourageListInfoDic.ContainsKey(2))
                    {
                        SingleEntourageListInfoDic[2] = new List<EquipmentRef>();
                    }
                    SingleEntourageListInfoDic[2].Add(EntourageList[i]);
                    Obj[2].SetActive(true);
                    break;
                case 4:
                    if (!SingleEntourageListInfoDic.ContainsKey(3))
                    {
                        SingleEntourageListInfoDic[3] = new List<EquipmentRef>();
                    }
                    SingleEntourageListInfoDic[3].Add(EntourageList[i]);
                    Obj[3].SetActive(true);
                    break;
                case 5:
                    if (!SingleEntourageListInfoDic.ContainsKey(4))
                    {
                        SingleEntourageListInfoDic[4] = new List<EquipmentRef>();
                    }
                    SingleEntourageListInfoDic[4].Add(EntourageList[i]);
                    Obj[4].SetActive(true);
                    break;
                default:
                    break;
            }
        }

        for (int i = 0; i < Obj.Length; i++)
        {
            // Groups are built on every call, but items are only added on the first. Reopening the
            // panel therefore neither duplicates items nor grows the sprites again.
            if (SingleEntourageListInfoDic.ContainsKey(i) && IsFirst)
            {
                // Each soul of the group is listed in it; a click chooses it for the ask.
                foreach (EquipmentRef soul in SingleEntourageListInfoDic[i])
                {
                    // info is declared inside the loop body, so each item's click lambda captures
                    // its own soul.
                    EquipmentInfo info = new EquipmentInfo(soul.id, EquipmentBelongTo.PREVIEW);
                    ItemUI item = ItemUI.CreatNew(Obj[i].transform, Vector3.zero, Vector3.one);
                    item.FillInfo(info);
                    UIEventListener.Get(item.gameObject).onClick = (GameObject go) => GameCenter.inventoryMng.CurSelectDonateInfo = info;
                }
                if (SingleEntourageListInfoDic[i].Count > 0)
                {
                    // k is the row count rounded up. For example, 9 souls give 9 / 4 + 1 = 3 rows
                    // and 360 extra height, while 8 give exactly 2 rows and 240.
                    if (SingleEntourageListInfoDic[i].Count % 4 == 0)
                    {
                        k = (SingleEntourageListInfoDic[i].Count) / 4;
                    }
                    else
                    {
                        k = (SingleEntourageListInfoDic[i].Count) / 4 + 1;
                    }
                }

                Obj[i].GetComponent<UISprite>().height = Obj[i].GetComponent<UISprite>().height + k * 120;
                Obj[i].GetComponent<UISprite>().autoResizeBoxCollider = true;
            }
        }
        IsFirst = false;
        // The table re-lays out the containers after their heights change.
        OperationGrid.repositionNow = true;
    }

    private void RequestsWnd(GameObject obj)
    {
        OperationPanel.SetActive(true);
        RefreshHeroSoulStone();
    }

    private void CloseConfirmSelectWnd(GameObject obj)
    {
        OperationPanel.SetActive(false);
    }

    /// <summary>
    /// 二次确认
    /// </summary>
    private void ConfirmSelectWnd(GameObject obj)
    {
        // While nothing is selected, message 535 is shown and no panel opens.
        if (GameCenter.inventoryMng.CurSelectDonateInfo == null)
        {
            GameCenter.messageMng.AddClientMsg(535);
            return;
        }
        ConfirmPanel.SetActive(true);

        if (ItemPoint != null)
        {
            // A new item UI is created under ItemPoint on each confirm click.
            GameObject item = UIUtil.CreateItemUIGame(ItemPoint);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            ItemUI tempItem = item.GetComponent<ItemUI>();
            tempItem.FillInfo(GameCenter.inventoryMng.CurSelectDonateInfo);
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(113);
            if (textRef != null)
            {
                // Text 113 has its "#0#" marker replaced by the selected item's name; if the
                // config entry is missing, DesLab keeps its old text.
                DesLab.text = textRef.textReplace.Replace("#0#", GameCenter.inventoryMng.CurSelectDonateInfo.ItemName);
            }
            ItemName.color = GameCenter.inventoryMng.CurSelectDonateInfo.ItemColor;
            ItemName.text = GameCenter.inventoryMng.CurSelectDonateInfo.ItemName;
        }
    }


    private void ConfirmWnd(GameObject obj)
    {
        if (GameCenter.inventoryMng.CurSelectDonateInfo != null)
        {
            ConfirmPanel.SetActive(false);
            OperationPanel.SetActive(false);
            // The selection's EID is sent as an unsigned 64-bit id; the selection itself is not
            // cleared here.
            GameCenter.guildMng.C2S_RequestSendSoulStoneDonation((UInt64)GameCenter.inventoryMng.CurSelectDonateInfo.EID);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(535);
        }
    }

    private void CloseWnd(GameObject obj)
    {
        // Both panels close, and the current selection stays in inventoryMng.
        ConfirmPanel.SetActive(false);
        OperationPanel.SetActive(false);
    }
}
