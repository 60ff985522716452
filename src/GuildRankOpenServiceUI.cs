/*
 * Shows a reward preview for one drop id. OnEnable calls GuildSetData with the inspector value
 * paraID, which filters the drop table by the player's profession and turns each match into a
 * preview EquipmentInfo. RefLevelItem then builds one icon per reward in grid.
 */
using UnityEngine;
using System.Collections.Generic;
public class GuildRankOpenServiceUI : MonoBehaviour {

    public UIGrid grid;

    public int paraID;

    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();


    private Dictionary<int, ItemUI> guildItems = new Dictionary<int, ItemUI>();
    private void Awake()
    {
    }

    void OnEnable()
    {
        GuildSetData(paraID);
    }

    void OnDisable()
    {
    }

    public void GuildSetData(int paraID)
    {
  
        // A drop id of 0 leaves both the list and the grid untouched.
        if (paraID != 0)
        {
            rewardList.Clear();
            int _prof = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
            List<DropContentRef> dropList = ConfigMng.Instance.GetDropItemListByDropId(paraID);
            List<DropContentRef> itemList = null;
            if (dropList != null)
            {
                // Keeps entries whose first required profession is the player's or 0; entries with
                // an empty profession list are dropped.
                itemList = dropList.FindAll(temp => { return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == _prof || temp.profNeededList[0] == 0); });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + paraID + " 的掉落id配置。");
            }
            if (itemList != null)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    int _itemId = itemList[j].rewardItemId;
                    int _num = itemList[j].rewardNum;
                    rewardList.Add(new EquipmentInfo(_itemId, _num, EquipmentBelongTo.PREVIEW, 0));
                }
            }
            RefLevelItem(rewardList);
        }
    }


    private void RefLevelItem(List<EquipmentInfo> rewardList)
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo info = rewardList[i];
            // An index already in guildItems keeps the icon created earlier and is not refilled
            // with the new reward.
            if (!guildItems.ContainsKey(i))
            {            
                ItemUI _ui = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                _ui.FillInfo(info);
                guildItems.Add(i, _ui);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
        
    }
    
}
