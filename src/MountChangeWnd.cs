/*
 * Sub-window showing the skin currently chosen in the mount manager. While bound it listens to
 * OnCurChooseMountUpdate, and ShowModel writes the chosen item's name and lists the matching
 * skin's properties. Property rows are MountPropUI instances created from propPrefab under
 * AttrPoint when needed and kept in AttrList for reuse; rows past the current skin's count are
 * hidden, not destroyed. Choosing the mount's own item sets changeId to 0 and shows the
 * no-attribute description instead of a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountChangeWnd : SubWnd
{
    public UILabel nameLab;
    public UIGrid AttrPoint;
    public GameObject propPrefab;
    public UILabel NoAttrDesc;
    protected ItemUI itemUI;

    /// <summary>
    /// Captured once in Awake, so a MountInfo the manager holds later is not seen here.
    /// </summary>
    protected MountInfo curMountInfo;
    protected EquipmentInfo curSelectEq;
    /// <summary>
    /// Skin config id of the chosen item, 0 when the mount's own item is chosen.
    /// </summary>
    protected int changeId;
    protected int gs;

    /// <summary>
    /// Pool of property rows; row i shows property i of the current skin.
    /// </summary>
    protected List<MountPropUI> AttrList = new List<MountPropUI>();

    #region 初始化
    private void Awake()
    {
        if (nameLab == null)
        {
            Debug.LogError("nameLab 预制引用为空");
        }
        curMountInfo = GameCenter.mountMng.CurMountInfo;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

    #region 界面事件处理
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
            GameCenter.mountMng.OnCurChooseMountUpdate += ShowModel;
        else
            GameCenter.mountMng.OnCurChooseMountUpdate -= ShowModel;
    }
    #endregion

    #region 刷新数据
    void ShowModel()
    {
        // Reference comparison: a notification carrying the same EquipmentInfo object redraws
        // nothing, which covers clicking the same row again.
        if (curSelectEq == GameCenter.mountMng.CurChooseMountInfo)
            return;
        curSelectEq = GameCenter.mountMng.CurChooseMountInfo;

        if (nameLab != null)
        {
            nameLab.text = "[b]" + curSelectEq.ItemName;
        }

        //Prop list
        MountIllusionRef curSkin = null;
        if (curMountInfo != null && curSelectEq != null)
        {
            // The mount's own item is the default skin; curSkin stays null, so the description
            // branch below is taken.
            if (curSelectEq.EID == curMountInfo.ItemID)
            {
                changeId = 0;
            }
            else
            {
                curSkin = ConfigMng.Instance.GetMountIllusionRefByItemID(curSelectEq.EID);
                changeId = curSkin.id;
            }

            if (curSkin != null && curSkin.id != 0)
            {
                // All pooled rows are hidden first: with 5 rows left from a previous skin and 3
                // properties now, rows 0 to 2 are refilled and shown and rows 3 and 4 stay hidden.
                HideAll();
                if (AttrPoint != null && NoAttrDesc != null)
                {
                    if (curSkin.propertyList.Count > 0)
                    {
                        AttrPoint.gameObject.SetActive(true);
                        NoAttrDesc.gameObject.SetActive(false);

                        for (int i = 0, length = curSkin.propertyList.Count; i < length; i++)
                        {
                            // An existing pooled row is reused; a new one is instantiated only
                            // when the pool is too short.
                            if (AttrList.Count > i)
                            {
                                AttrList[i].gameObject.SetActive(true);
                                AttrList[i].FillInfo(curSkin.propertyList[i]);
                            }
                            else if (propPrefab != null)
                            {
                                GameObject obj = GameObject.Instantiate(propPrefab) as GameObject;
                                Transform tra = AttrPoint.transform;
                                obj.transform.parent = tra;
                                obj.transform.localPosition = Vector3.zero;
                                obj.transform.localScale = Vector3.one * 1f;
                                obj.SetActive(true);
                                MountPropUI propUI = obj.GetComponent<MountPropUI>();
                                propUI.FillInfo(curSkin.propertyList[i]);
                                AttrList.Add(propUI);
                            }
                        }
                        // Re-lays out the grid after rows were shown or added.
                        AttrPoint.Reposition();
                    }
                    else
                    {
                        AttrPoint.gameObject.SetActive(false);
                        NoAttrDesc.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                AttrPoint.gameObject.SetActive(false);
                NoAttrDesc.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Deactivates every pooled row but keeps it in AttrList for reuse.
    /// </summary>
    void HideAll()
    {
        for (int i = 0; i < AttrList.Count; i++)
        {
            AttrList[i].gameObject.SetActive(false);
        }
    }
    #endregion
}
