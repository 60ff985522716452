/*
 * Lets the player choose which acquired entourages fight. OnEnable loads the unused list and the
 * in-use list from GameCenter.newentourageMng, then draws the top slots from curUsinglist and the
 * bottom grid from list. Clicking a bottom item adds the hero, and a top slot's remove button
 * takes it off. Both go through RefreshCurInfo, which moves the info between the two lists and
 * redraws both halves. Confirm sends the chosen professions, or cancels fighting when none are
 * chosen. The window closes itself when the manager raises OnEntourageFightFinished.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultipleHerosSubWnd : MonoBehaviour
{
    public MultipleHeroFightItem[] heroBtnColl = new MultipleHeroFightItem[3];
    public UIButton closeBtn;
    public UIButton confirmFightBtn;
    public UIGrid canFightPoint;
    public MultipleHeroSingleItem singlePrefab;
    public GameObject cantHeroObj;
    /// <summary>
    /// Local selection; the server learns of it only when confirm is pressed.
    /// </summary>
    private List<NewEntourageInfo> curUsinglist = new List<NewEntourageInfo>();
    protected List<NewEntourageInfo> list = new List<NewEntourageInfo>();
    protected List<MultipleHeroSingleItem> items = new List<MultipleHeroSingleItem>();
    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate (GameObject a)
            {
                gameObject.SetActive(false);
            };
        }
        if (confirmFightBtn != null)
        {
            UIEventListener.Get(confirmFightBtn.gameObject).onClick = ClickFight;
        }
    }

    void OnEnable()
    {
        list = GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist();
        curUsinglist.Clear();
        foreach (NewEntourageInfo item in GameCenter.newentourageMng.CurUsingNewEntourageInfoDic.Values)
        {
            if (item.IsUsing) { curUsinglist.Add(item); }
        }
        TopRefresh();
        BottomRefresh();
        GameCenter.newentourageMng.OnEntourageFightFinished += SetObjIsActive;
    }

    void OnDisable()
    {
        GameCenter.newentourageMng.OnEntourageFightFinished -= SetObjIsActive;
    }

    private void SetObjIsActive()
    {
        gameObject.SetActive(false);
    }

    public void BottomRefresh()
    {
        if (cantHeroObj != null) { cantHeroObj.SetActive(list.Count <= 0); }
        for (int i = 0, max = items.Count; i < max; i++)
        {
            items[i].gameObject.SetActive(false);
            // Toggles are cleared so a reused item does not keep its earlier checked state.
            items[i].GetComponent<UIToggle>().value = false;
        }
        for (int i = 0, max = list.Count; i < max; i++)
        {
            // Pooled items grow to the list size and are reused on later refreshes.
            if (items.Count <= i)
            {
                MultipleHeroSingleItem _item = singlePrefab.CreatNew(canFightPoint.transform);
                if (_item != null)
                {
                    items.Add(_item);
                }
            }
            items[i].SetData(list[i], RefreshCurInfo);
            items[i].gameObject.SetActive(true);
            // The first item gets a UIInstanceCtrl with id 9999, registered through AddToMng.
            if (i == 0)
            {
                UIInstanceCtrl instanceCtrl = items[i].gameObject.AddComponent<UIInstanceCtrl>();
                if (instanceCtrl != null)
                {
                    instanceCtrl.instanceID = 9999;
                    if (instanceCtrl.instanceID != 0)
                    {
                        instanceCtrl.AddToMng();
                    }
                }
                else
                {
                    Debug.logger.Log("该物体上不含instanceCtrl!");
                }
            }
        }
        if (canFightPoint != null)
        {
            canFightPoint.Reposition();
        }
    }

    public void TopRefresh()
    {
        for (int i = 0; i < heroBtnColl.Length; i++)
        {
            // All slots are reset first, so slots past the selection show as open or locked.
            heroBtnColl[i].SetData(null, null);
        }
        // Slots are filled only when the selection fits both 3 and the slot array length.
        if (curUsinglist.Count <= 3 && curUsinglist.Count <= heroBtnColl.Length)
        {
            for (int i = 0; i < curUsinglist.Count; i++)
            {
                heroBtnColl[i].SetData(curUsinglist[i], RefreshCurInfo);
            }
        }
    }

    protected void RefreshCurInfo(NewEntourageInfo _info, bool _isAdd)
    {
        if (_isAdd)
        {
            // The cap comes from the reincarnation config for the current reincarnation count and
            // the player's profession; for example, heronum 2 with 2 already chosen shows message
            // 636 instead.
            int nums = ConfigMng.Instance.GetReincarnationNumRef(GameCenter.reincarnationMng.GetTime, GameCenter.curMainPlayer.Prof).heronum;
            if (curUsinglist.Count < nums && nums > 0)
            {
                curUsinglist.Add(_info);
                list.Remove(_info);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(636);  
            }
        }
        else
        {
            // The removed hero is appended to the end of the bottom list, so its position there
            // changes.
            curUsinglist.Remove(_info);
            list.Add(_info);
        }
        TopRefresh();
        BottomRefresh();
    }

    private void ClickFight(GameObject go)
    {
        if (curUsinglist.Count > 0)
        {
            // Heroes are sent by profession, in the order they were chosen.
            List<int> tempPofList = new List<int>();
            for (int i = 0; i < curUsinglist.Count; i++)
            {
                tempPofList.Add(curUsinglist[i].Prof);
            }
            GameCenter.newentourageMng.C2S_Entourage(tempPofList);
        }
        else
        {
            GameCenter.newentourageMng.C2S_CancelFightInfo();
        }
    }
}
