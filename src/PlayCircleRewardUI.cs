/*
 * Displays one wheel slot. Assigning CurRef redraws it, turning on exactly one of the rewardObj
 * children according to the sign of the config's item.
 */
using UnityEngine;

public class PlayCircleRewardUI : MonoBehaviour {

    public GameObject[] rewardObj;

    protected NewBigLuckWheelRef curRef;

    public NewBigLuckWheelRef CurRef
    {
        get { return curRef; }
        set 
        {
            curRef =value;
            Refresh();
        }
    }

    private void Awake()
    {
    }

    private void OnEnable()
    {
       
    }

    private void OnDisable()
    {    
    }

    private void Refresh()
    {
        if(CurRef==null)
        {
            Debug.LogError("CurRef为空");
            return;
        }
        // item > 0 is a real item shown in child 0 with itemNum as its count; item < 0 shows child
        // 2 with itemNum as a percent (0.05 gives 5%); item 0 shows child 1 alone.
        if(CurRef.item>0)
        {
            SetRewardObj(0);
            if(rewardObj[0].GetComponent<ItemUI>()!=null)
            {
                rewardObj[0].GetComponent<ItemUI>().FillInfo(new EquipmentInfo(CurRef.item, (int)CurRef.itemNum, EquipmentBelongTo.PREVIEW, 0));
            }
        }
        else if(CurRef.item<0)
        {
            SetRewardObj(2);
            if(rewardObj[2].GetComponent<UILabel>()!=null)
            {
                rewardObj[2].GetComponent<UILabel>().text = CurRef.itemNum * 100f + "%";
            }
        }
        else if (CurRef.item == 0)
        {
            SetRewardObj(1);
        }
    }

    protected void SetRewardObj(int _select)
    {
        for (int i = 0; i < rewardObj.Length; ++i)
        {
            if(rewardObj[i] != null)
            {
                // Null entries are skipped; every other entry is off unless its index is the
                // selection.
                rewardObj[i].SetActive(i == _select);
            }
        }
    }
}
