/*
 * One row of the achievement panel: Refresh shows an entry's description, reward icons and the
 * button that fits its state, and the claim button sends a request for the entry last given to
 * Refresh. Reward icons are created under ItemPoint when first needed and reused by position
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewSingleAchieveItem : MonoBehaviour
{
    public UILabel AchieveNameLab;
    public UIGrid ItemPoint;
    private Dictionary<int, ItemUI> items = new Dictionary<int, ItemUI>();
    public GameObject UnFinishedBtn;
    public UIButton FinishedBtn;

    protected NewAchieveSingleInfo curInfo;

    void Awake()
    {
        if (FinishedBtn != null)
        {
            UIEventListener.Get(FinishedBtn.gameObject).onClick = GetReward;
        }
    }

    public void Refresh(NewAchieveSingleInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        curInfo = _info;

        if (AchieveNameLab != null)
        {
            // [b] makes the NGUI label render the description in bold.
            AchieveNameLab.text = "[b]" + _info.Des;
        }
        if (ItemPoint != null)
        {
            RefItem(_info);
        }

        if (FinishedBtn != null)
        {
            // The claim button shows only for FinishCanGetReward and the unfinished marker only
            // for Process, so NotOpen and FinishGotReward show neither.
            FinishedBtn.gameObject.SetActive(_info.CurState == NewAchieveSingleInfo.State.FinishCanGetReward);
        }

        if (UnFinishedBtn != null)
        {
            UnFinishedBtn.gameObject.SetActive(_info.CurState == NewAchieveSingleInfo.State.Process);
        }
    }


    private void RefItem(NewAchieveSingleInfo _info)
    {
        HideItems();

        // Reward icons are pooled by index. RewardList is null when the config entry is missing,
        // and then no icons are shown.
        if (_info.RewardList == null)
        {
            return;
        }
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo tempdata = new EquipmentInfo(_info.RewardList[i].eid, _info.RewardList[i].count, EquipmentBelongTo.PREVIEW, 0);
            if (!items.ContainsKey(i))
            {
                var childitem = UIUtil.CreateItemUIGame(ItemPoint.gameObject);
                childitem.transform.parent = ItemPoint.transform;
                childitem.transform.localPosition = UnityEngine.Vector3.zero;
                childitem.transform.localScale = UnityEngine.Vector3.one;
                ItemUI item = childitem.GetComponent<ItemUI>();
                item.ShowTooltip = true;
                item.FillInfo(tempdata);
                items.Add(i, item);
            }
            else {
                items[i].FillInfo(tempdata);
                items[i].gameObject.SetActive(true);
            }

            if (ItemPoint != null)
            {
                ItemPoint.Reposition();
            }
        }
    }

    private void HideItems()
    {
        // Keys are added as 0, 1, 2 and so on without gaps, so indexing 0 to Count-1 reaches every
        // pooled icon.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null)
            {
                items[i].gameObject.SetActive(false);
            }
        }
    }

    public void GetReward(GameObject _obj)
    {
        // Sends the config id of the entry set by the last Refresh.
        GameCenter.newachievementMng.C2S_GetAchieveReward((ulong)curInfo.achievementRef.id);
    }
}
