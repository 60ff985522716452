/*
 * Builds one talent layer row: a numbered title, a lock notice, and a grid of talent toggles kept
 * in togColl and reused across refreshes. A layer counts as open when its cardnum is not above the
 * player's current dungeon id. That flag hides or shows the grid and is also passed to each
 * toggle. TalentSubWnd creates rows with CreatNew and then fills them with SetTalentItemData.
 */
using UnityEngine;
using System.Collections.Generic;


public class SingleTalentItem : MonoBehaviour {

    public UILabel layeNumberLab;//天赋层编号label
    public UILabel unLockObjLab;

    public SingleTalentToggleItem singlePrefab;//单个天赋预设
    public UIGrid point;

    protected List<SingleTalentToggleItem> togColl = new List<SingleTalentToggleItem>();

    public void SetTalentItemData(TalentLayerRef _data)
    {
        if (layeNumberLab != null)
        {
            layeNumberLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(264).textReplace.Replace("#0#", _data.layer.ToString());
        }

        DungeonRef curDungeonRef = ConfigMng.Instance.GetDungeonRef(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID);

        if (unLockObjLab != null)
        {
            // The layer is locked when cardnum exceeds the dungeon id; with cardnum 5 and dungeon
            // 3 the notice shows and the grid below stays hidden.
            unLockObjLab.gameObject.SetActive(_data.cardnum > curDungeonRef.id);

            unLockObjLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(266).textReplace.Replace("#0#", _data.cardnum.ToString());
        }

        if (point != null)
        {
            // Every pooled toggle is hidden first, so a layer with fewer talents than the previous
            // refresh leaves no extra toggles visible.
            for (int i = 0; i < togColl.Count; i++)
			{
                togColl[i].gameObject.SetActive(false);  
			}

            for(int i=0;i<_data.talentid.Count;i++)
            {
                // The pool only grows when it is shorter than this layer's talent list; existing
                // toggles are reused.
                if(togColl.Count <= i)
                {
                    SingleTalentToggleItem _toggleItem = singlePrefab.CreatNew(point.transform);
                    togColl.Add(_toggleItem);
                }
                togColl[i].gameObject.SetActive(true);

                togColl[i].SetTalentToggleItemData(_data.talentid[i], _data.cardnum <= curDungeonRef.id);
            }

            point.Reposition();

            point.gameObject.SetActive(_data.cardnum <= curDungeonRef.id);
        }
    }

    public SingleTalentItem CreatNew(Transform _parent)
    {
        SingleTalentItem newItem = (SingleTalentItem)GameObject.Instantiate(this);
        // Reparenting keeps the world transform, so local position and scale are reset to put the
        // clone at the parent's origin at unit size.
        newItem.transform.parent = _parent;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        return newItem; 
    }
}
