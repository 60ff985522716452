/*
 * Fills a row of DiamondTipUI slots with the gem data for an equipment piece's slot. Refresh takes
 * the data from the previewed player's info, and RefreshMainPlayer takes it from gemMng.
 */
using UnityEngine;

public class DiamondTip : MonoBehaviour
{
    public DiamondTipUI[] diamondTipUI;
    private void Awake()
    {
    }
    private void OnEnable()
    {

    }
    private void OnDisable()
    {
    }
    public void Refresh(EquipmentInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info=null");
            return;
        }
        //情报查看人玩家信息
        if (GameCenter.previewManager.CurAskPlayerInfo == null)
        {
            Debug.LogError("GameCenter.previewManager.CurAskPlayerInfo=null");
            return;
        }
        //根据装备的部位取到<部位，宝石信息>列表
        var diamondData = GameCenter.previewManager.CurAskPlayerInfo.GetDiamondDataAlongSlot(_info.Slot);
        // When no list comes back, the slots keep their previous display. Otherwise slot i gets
        // entry i, and slots past the list's end get null and show as locked, so 4 slots with 2
        // entries lock slots 2 and 3.
        if (diamondData != null)
            //填充宝石滚动列表
            for (int i = 0; i < diamondTipUI.Length; i++)
            {
                if (diamondTipUI[i] != null)
                {
                    diamondTipUI[i].Refresh(i < diamondData.Count ? diamondData[i] : null);
                }
            }
    }
    public void RefreshMainPlayer(EquipmentInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info=null");
            return;
        }
        var diamondData = GameCenter.gemMng.GetDiamondDataAlongSlot(_info.Slot);
        if (diamondData != null)
            //填充宝石滚动列表
            for (int i = 0; i < diamondTipUI.Length; i++)
            {
                if (diamondTipUI[i] != null)
                {
                    diamondTipUI[i].Refresh(i < diamondData.Count ? diamondData[i] : null);
                }
            }
    }
}
