/*
 * Shows the active buffs in two places: a strip of BuffTitle icons under parentGird and, when
 * isShowDetail is set, a popup of BuffItem rows. Clicking a row puts that buff's description into
 * the BUffDesUI label. Callers pass either an FDictionary, which is filtered down to ClientShow
 * buffs, or a ready list; both reuse child objects by index and clone a template when more are
 * needed.
 */
using System.Collections.Generic;
using UnityEngine;


public class BUffDesUI : MonoBehaviour
{
    public UILabel showLabel;
    public void DesRefresh(string _info)
    {
        // Does nothing when no label is assigned.
        if(null != showLabel)
        {
            showLabel.text = _info;
        }
    }
}
public class BuffGroup : MonoBehaviour
{
    public UIButton showBuffBtn;

    public UIGrid buffParent;

    public BuffItem instanceBuff;
    public BUffDesUI desUI;

    public GameObject buffGroup;

    public BuffTitle toBuffMother;

    public GameObject parentGird;
    public GameObject closeBtn;
    /// <summary>
    /// When false, only the icon strip is refreshed and the popup rows are left as they were.
    /// </summary>
    public bool isShowDetail = true;
    /// <summary>
    /// Pool of popup rows; row i shows buff i, and rows are reused across refreshes.
    /// </summary>
    List<BuffItem> allBuff = new List<BuffItem>();


    void Awake()
    {
        if (null != showBuffBtn)
        {
            UIEventListener.Get(showBuffBtn.gameObject).onClick = ShowBuff;
        }
        if(null != closeBtn)
        {
            UIEventListener.Get(closeBtn).onClick = ShowBUffClose;
        }
    }
    protected void ShowBUffClose(GameObject go)
    {
        buffGroup.SetActive(false);
    }
    public void ShowBuff(GameObject obj)
    {
        // This reads the field, which only the FDictionary overload fills; the list overload's
        // parameter of the same name never updates it.
        if (buffList.Count > 0)
        {
            buffGroup.SetActive(!buffGroup.activeSelf);
            buffParent.Reposition();
        }
    }

    List<BuffInfo> buffList = new List<BuffInfo>();

    public void FillBuffList(FDictionary buffDic)
    {
        buffList.Clear();
        // Only values that are BuffInfo with ClientShow set are kept; the field is cleared first,
        // so each call starts from scratch.
        foreach(object item in buffDic.Values)
        {
            if((item as BuffInfo).ClientShow)
            {
                buffList.Add(item as BuffInfo);
            }
        }
        FillBuffList(buffList);
    }
    public void FillBuffList(List<BuffInfo> buffList)
    {
        RefreshTopBuff(buffList);
        if (isShowDetail)
            RefreshBuffGroup(buffList);
    }



    void RefreshTopBuff(List<BuffInfo> buffs)
    {
        // All existing children are hidden first, so icons beyond the new buff count stay hidden.
        for (int i = 0,imax = parentGird.transform.childCount; i < imax; i++)
        {
            parentGird.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0,imax = buffs.Count; i < imax; i++)
        {
            // An icon is cloned only when the strip has fewer children than the index needs: 3
            // children and 5 buffs clone for i = 3 and 4. The clone goes under the template's
            // parent.
            if (parentGird.transform.childCount < i+1)
            {
                GameObject newBuff = GameObject.Instantiate(toBuffMother.gameObject) as GameObject;
                BuffTitle buff = newBuff.GetComponent<BuffTitle>();
                newBuff.transform.parent = toBuffMother.transform.parent;
                newBuff.transform.localPosition = Vector3.zero;
                newBuff.transform.localScale = Vector3.one;
                newBuff.SetActive(true);
                buff.FillBuff(buffs[i]);
            }
            else
            {
                parentGird.transform.GetChild(i).GetComponent<BuffTitle>().FillBuff(buffs[i]);
                parentGird.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        parentGird.GetComponent<UIGrid>().Reposition();
    }
    void RefreshBuffGroup(List<BuffInfo> buffs)
    {

        // With no buffs the popup is hidden and the method returns, leaving the old rows
        // untouched.
        if (buffs.Count <= 0)
        {
            buffGroup.SetActive(false);
            return;
        }

        List<BuffInfo> tmplist = buffs;
        for (int i = 0; i < allBuff.Count; i++)
        {
            allBuff[i].gameObject.SetActive(false);
        }
        for (int i = 0, imax = tmplist.Count; i < imax; i++)
        {
            if (allBuff.Count < i + 1)
            {
                GameObject effectBuff = GameObject.Instantiate(instanceBuff.gameObject) as GameObject;
                var itemscript = effectBuff.GetComponent<BuffItem>();
                effectBuff.transform.parent = buffParent.transform;
                effectBuff.transform.localPosition = Vector3.zero;
                effectBuff.transform.localScale = Vector3.one;
                allBuff.Add(itemscript);
            }
            allBuff[i].gameObject.SetActive(true);
            // RefBuffDes is the click handler, and it expects the clicked object's listener
            // parameter to hold that row's BuffInfo.
            allBuff[i].FillBuff(tmplist[i], RefBuffDes);
        }
        buffParent.Reposition();
    }

    private void RefBuffDes(GameObject go)
    {
        BuffInfo tmpData = UIEventListener.Get(go).parameter as BuffInfo;
        desUI.gameObject.SetActive(true);
        desUI.DesRefresh(tmpData.BuffDes);
    }

}
