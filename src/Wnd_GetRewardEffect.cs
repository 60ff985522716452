/*
 * Plays the reveal for chest draw results and lays out the resulting items. GetRewardEffectUi
 * reads randomChestMng.infoList, using the single-reward layout below 10 entries and the
 * ten-reward layout at 10 or more. ShowEffect starts the intro, Show fills the cells after 3
 * seconds and ShowBtn reveals the buttons after 4, unless a tap on the fading panel runs both at
 * once. Each GetRewardEffectItem shows a spinning placeholder, then swaps in the item cell and,
 * when animated, spawns a copy of its effect object. Both buttons just hide the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetRewardEffectItem : MonoBehaviour
{
    public TweenRotation tweenRotation;
    public ItemUI item;
    public GameObject effect;
    EquipmentInfo curInfo;
    /// <summary>
    /// Holds whether this cell was last filled with the animated reveal; ShowItem spawns the effect
    /// only when it is true.
    /// </summary>
    protected bool isShowEffect = true;

    public void SetData(EquipmentInfo _info, bool _isShowEffect = true)
    {
        curInfo = _info;
        isShowEffect = _isShowEffect;
        gameObject.SetActive(true);
        if (item != null)
        {
            item.gameObject.SetActive(false);
        }
        if (effect != null)
        {
            effect.SetActive(false);
        }
        if (tweenRotation != null)
        {
            tweenRotation.gameObject.SetActive(true);
            if (_isShowEffect)
            {
                tweenRotation.ResetToBeginning();
                tweenRotation.PlayForward();
            }
        }
        // Cancelling first keeps only one pending reveal, so refilling a cell within the second
        // does not reveal it twice.
        CancelInvoke("ShowItem");
        if (_isShowEffect)
        {
            // With the effect, the spin plays and the item appears after 1 second. Without it, the
            // item is shown at once.
            Invoke("ShowItem", 1f);
        }
        else
        {
            ShowItem();
        }
    }

    void ShowItem()
    {
        if (item != null)
        {
            // The hero card effect is set only for a stack of exactly 10 in the ENTOURAGE or
            // HERORUNE family. It is cleared in every other case, since cells are reused.
            if (curInfo.StackCurCount == 10 && (curInfo.Family == EquipmentFamily.ENTOURAGE || curInfo.Family == EquipmentFamily.HERORUNE)) {
                item.IsShowHeroCardEffect = true;
            } else {
                item.IsShowHeroCardEffect = false;
            }
            item.FillInfo(curInfo);
            item.gameObject.SetActive(true);
        }
        if (tweenRotation != null)
        {
            tweenRotation.gameObject.SetActive(false);
        }
        if (effect != null && isShowEffect )
        {
            // The effect object stays a template. Each reveal clones it under the same parent, at
            // the same position and scale.
            GameObject go = (GameObject)Instantiate(effect);
            if (go != null)
            {
                go.transform.parent = effect.transform.parent;
                go.transform.position = effect.transform.position;
                go.transform.localScale = effect.transform.localScale;
                go.SetActive(true);
            }
        }

    }

    public GetRewardEffectItem CreatNew(Transform _parent)
    {
        // Clones this cell's whole object, so any cell can serve as the template for new cells
        // under a given parent.
        GetRewardEffectItem temp = GameObject.Instantiate(this) as GetRewardEffectItem;
        temp.transform.parent = _parent;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.gameObject.SetActive(true);
        return temp;
    }

}

public class GetRewardEffectUi : MonoBehaviour
{


    public TweenAlpha tweenalpha;
    public GameObject effectOne;
    public GameObject effectTen;
    public GameObject oneReward;
    public GetRewardEffectItem[] oneRewardItem;
    public GameObject tenReward;
    public GetRewardEffectItem TenRewardItemSingle;
    public UIGrid father;
    public UIGrid father2;
    public UIButton okBtn;
    public UIButton againBtn;
    public UILabel tenTimesAginCost;
    public UILabel oneTimeAginCost;
    /// <summary>
    /// Ten-layout cells are created on demand from TenRewardItemSingle and reused on later draws.
    /// </summary>
    protected List<GetRewardEffectItem> TenRewardItem = new List<GetRewardEffectItem>();
    /// <summary>
    /// True from ShowEffect until the first Show. Later Show calls in the same round fill the cells
    /// without animation.
    /// </summary>
    protected bool isShowEffect = true;
    void Awake()
    {
        if (okBtn != null)
        {
            UIEventListener.Get(okBtn.gameObject).onClick = ConfirmWnd;
        }
        if (againBtn != null)
        {
            // Removing before adding leaves exactly one AgainWnd handler, even if the listener
            // already held one.
            UIEventListener.Get(againBtn.gameObject).onClick -= AgainWnd;
        }
        if (againBtn != null)
        {
            UIEventListener.Get(againBtn.gameObject).onClick += AgainWnd;
        }
        if (tweenalpha != null)
        {
            UIEventListener.Get(tweenalpha.gameObject).onClick = this.ShowFaster;
        }
    }

    void ShowFaster(GameObject go)
    {
        CancelInvoke("Show");
        CancelInvoke("ShowBtn");
        Show();
        ShowBtn();
    }

    public void ShowCost(RandomChestInfo _info)
    {
        if (tenTimesAginCost != null)
        {
            // Only one cost label is visible: the ten-draw label at 10 or more results, and the
            // one-draw label otherwise.
            tenTimesAginCost.transform.parent.gameObject.SetActive(GameCenter.randomChestMng.infoList.Count >= 10);
        }
        if (oneTimeAginCost != null)
        {
            oneTimeAginCost.transform.parent.gameObject.SetActive(GameCenter.randomChestMng.infoList.Count < 10);
        }

        if (GameCenter.randomChestMng.infoList.Count >= 10)
        {
            if (tenTimesAginCost != null)
            {
                // Half price applies when CanHalfPrice is set, using integer division, so a
                // TemNeedItemNum of 301 gives 150. The player's diamond count follows in red when
                // it is below that.
                int needNum = GameCenter.randomChestMng.CanHalfPrice ? _info.TemNeedItemNum / 2 : _info.TemNeedItemNum;
                bool showColor = GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (uint)needNum;
                tenTimesAginCost.text = "[FFFDFFFF]" + needNum + (showColor ? "/[FFFDFFFF]" : "/[FF0000FF]") + GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount;
            }
        }
        else
        {
            if (oneTimeAginCost != null)
            {
               
                // Shows the single-draw item count needed against how many of that item type the
                // bag holds, in red when IsEnough is false.
                oneTimeAginCost.text = "[FFFDFFFF]" + _info.OneTimeNeedItem.count + (_info.IsEnough ? "/[FFFDFFFF]" : "/[FF0000FF]") + GameCenter.inventoryMng.GetNumberByType(_info.OneTimeNeedItem.eid);

            }
        }
    }

    public void ShowEffect()
    {
        gameObject.SetActive(true);
        int count = GameCenter.randomChestMng.infoList.Count;
        oneReward.SetActive(count < 10);
        tenReward.SetActive(count >= 10);
        effectOne.SetActive(count < 10);
        effectTen.SetActive(count >= 10);
        tweenalpha.ResetToBeginning();
        tweenalpha.PlayForward();
        // All cells are hidden before the delayed Show, so results from the previous draw don't
        // appear during the intro.
        for (int j = 0, jmax = oneRewardItem.Length; j < jmax; j++)
        {
            oneRewardItem[j].gameObject.SetActive(false);
        }
        for (int j = 0, jmax = TenRewardItem.Count; j < jmax; j++)
        {
            TenRewardItem[j].gameObject.SetActive(false);
        }
        isShowEffect = true;
        CancelInvoke("Show");
        // Cancelling first stops a timer from an earlier ShowEffect from firing early.
        Invoke("Show", 3f);
        CancelInvoke("ShowBtn");
        Invoke("ShowBtn", 4f);
    }




    protected void ShowBtn()
    {
        if (okBtn != null)
        {
            okBtn.gameObject.SetActive(true);
        }
        if (againBtn != null)
        {
            againBtn.gameObject.SetActive(true);
        }
    }

    protected void Show()
    {
        effectOne.SetActive(false);
        effectTen.SetActive(false);
        List<EquipmentInfo> temlist = GameCenter.randomChestMng.infoList;
        if (temlist.Count >= 10)
        {
            tenReward.SetActive(true);
            GetRewardEffectItem temItem = null;
            for (int i = 0, max = temlist.Count; i < max; i++)
            {
                if (TenRewardItem.Count <= i)
                {
                    // The first five cells go under father and the rest under father2, so ten
                    // results split into two grids of five.
                    if (i >= 5)
                    {
                        temItem = TenRewardItemSingle.CreatNew(father2.transform);
                    }
                    else
                    {
                        temItem = TenRewardItemSingle.CreatNew(father.transform);
                    }
                    TenRewardItem.Add(temItem);
                }
                // If ShowFaster runs after the timer has already fired, Show runs again with
                // isShowEffect false, and the cells are filled at once without the spin.
                TenRewardItem[i].SetData(temlist[i], isShowEffect);
            }
            if (father != null)
            {
                father.repositionNow = true;
            }
            if (father2 != null)
            {
                father2.repositionNow = true;
            }
        }
        else
        {
            oneReward.SetActive(true);
            for (int i = 0, max = oneRewardItem.Length; i < max; i++)
            {
                if (temlist.Count > i)
                {
                    oneRewardItem[i].SetData(temlist[i], isShowEffect);
                }
            }
        }
        isShowEffect = false;
    }

    /// <summary>
    /// 确认
    /// </summary>
    /// <param name="go"></param>
    void ConfirmWnd(GameObject go)
    {
        CloseRewardEffectEnd();

    }

    /// <summary>
    /// 再来一次
    /// </summary>
    /// <param name="go"></param>
    void AgainWnd(GameObject go)
    {
        CloseRewardEffectEnd();
    }

    void CloseRewardEffectEnd()
    {
        againBtn.gameObject.SetActive(false);
        okBtn.gameObject.SetActive(false);
        effectOne.SetActive(false);
        effectTen.SetActive(false);
        //防止关闭动画还在播而上一个界面被删了
        gameObject.SetActive(false);
    }

}
