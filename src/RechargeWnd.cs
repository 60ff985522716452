/*
 * Lists recharge options two per row. RechargeItem fills its left and right halves and hides any
 * half whose info is null. RechargeWnd sorts the manager's list, keeps the entries whose Sort is
 * 0, and hands them out in pairs. It refreshes on enable, on a double-recharge update and on a
 * successful recharge, and shows a tip when a row's left entry has a double record with ResetType
 * 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class RechargeItem : MonoBehaviour
{
    public SingleRecharge leftSingleRecharge;
    public SingleRecharge rightSingleRecharge;

    /// <summary>
    /// Each half is shown only when its info is non-null; a half whose object is unassigned is
    /// skipped entirely.
    /// </summary>
    public void SetData(RechargeInfo _info1, RechargeInfo _info2)
    {
        if (leftSingleRecharge != null)
        {
            leftSingleRecharge.gameObject.SetActive(_info1 != null);
            if (_info1 != null)
            {
                leftSingleRecharge.SetData(_info1);
            }
        }
        if (rightSingleRecharge != null)
        {
            rightSingleRecharge.gameObject.SetActive(_info2 != null);
            if (_info2 != null)
            {
                rightSingleRecharge.SetData(_info2);
            }
        }
    }
}


public class RechargeWnd : SubWnd
{
    private Dictionary<int, RechargeItem> allItems = new Dictionary<int, RechargeItem>();
    public UIGrid grid;

    public Action OnOpenVipEvent;

    public RechargeItem prefab;

    public UnityEngine.GameObject threebleTip;

    private void Awake()
    {
    }

    private void OnEnable()
    {
        Refresh();
        GameCenter.rechargeMng.OnRechargeDoubleUpdate += Refresh;
        GameCenter.rechargeMng.OnRechargeSuccEvent += Refresh;
    }

    private void OnDisable()
    {
        GameCenter.rechargeMng.OnRechargeDoubleUpdate -= Refresh;
        GameCenter.rechargeMng.OnRechargeSuccEvent -= Refresh;
    }

    void Refresh()
    {
        // Sorts the manager's shared list in place before filtering, so rows follow
        // RechargeComparer order.
        GameCenter.rechargeMng.rechargeInfoList.Sort(RechargeComparer.Instance);
        List<RechargeInfo> rechargeInfoList = GameCenter.rechargeMng.rechargeInfoList;
        List<RechargeInfo> normalList = new List<RechargeInfo>();
        for (int i = 0; i < rechargeInfoList.Count; i++)
        {
            if (rechargeInfoList[i].Sort == 0)
            {
                normalList.Add(rechargeInfoList[i]);
            }
        }
        bool _hasth = false;
        // Steps by two, and each row is keyed by the index of its left entry. With 5 normal
        // entries the rows are keys 0, 2 and 4, holding (0,1), (2,3) and (4, null).
        for (int i = 0; i < normalList.Count; i+=2)
        {
            // Only left entries are checked, and once one has ResetType 4 the lookups stop.
            if (!_hasth &&GameCenter.rechargeMng.GetRechargeDoubleById(normalList[i].ID)!=null)
            {
                _hasth = GameCenter.rechargeMng.GetRechargeDoubleById(normalList[i].ID).ResetType == 4;
            }
            if (!allItems.ContainsKey(i))
            {
                RechargeItem singleItem = CreateNew(normalList[i], grid.transform);
                if (normalList.Count > i + 1)
                {
                    singleItem.SetData(normalList[i], normalList[i + 1]);
                }
                else
                {
                    singleItem.SetData(normalList[i], null);
                }
                allItems.Add(i, singleItem);
            }
            else
            {
                if (normalList.Count > i + 1)
                {
                    allItems[i].SetData(normalList[i], normalList[i + 1]);
                }
                else
                {
                    allItems[i].SetData(normalList[i], null);
                }
                // Reused rows are activated again; new ones are already active from CreateNew.
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        if (threebleTip != null)
        {
            // Shown only when the check above found a ResetType 4 record.
            threebleTip.SetActive(_hasth);
        }
    }

    /// <summary>
    /// Resets local position and scale after parenting, because the parent setter keeps the world
    /// transform. _info is not read; Refresh fills the row.
    /// </summary>
    public RechargeItem CreateNew(RechargeInfo _info, Transform _parent)
    {
        RechargeItem singleItem = (RechargeItem)UnityEngine.Object.Instantiate(prefab);
        singleItem.transform.parent = _parent;
        singleItem.transform.localPosition = UnityEngine.Vector3.zero;
        singleItem.transform.localScale = UnityEngine.Vector3.one;
        singleItem.gameObject.SetActive(true);
        return singleItem;
    }
}
