/*
 * Sub-window that lists the outfits for the player's profession and previews them on a model drawn
 * into dressRoom. Awake asks the server for outfit data. OnEnable subscribes to FashionMng events
 * and builds the items from AllActiveDic. Clicking an item runs Show, which selects it, fills the
 * property labels and previews it; the wear button sends C2S_AskWear, and RefreshView re-previews
 * when the worn outfit changes. OnDisable unsubscribes, clears the preview and keeps the selection
 * in lasteFashion so the next refresh can show it again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
public partial class FashionWnd : SubWnd
{
    #region NewStructure
    /// <summary>
    /// propLab and propNameLab are used by the same index i, so both must be at least as long as
    /// the property list being shown.
    /// </summary>
    public UILabel[] propLab;//属性值
    public UILabel[] propNameLab;//属性名字
    public UITexture dressRoom;//模型相机
    /// <summary>
    /// When this is null, RefreshData shows base properties from curFashion instead.
    /// </summary>
    protected FashionInfo curInfo = null;//当前是否有选中任何时装

    public UIGrid parent;//容器
    protected bool firstOpen;

    /// <summary>
    /// Set in OnDisable from curFashion. RefreshItem uses it to re-preview the last selection after
    /// the first open.
    /// </summary>
    protected DressConfigRef lasteFashion = null;
    protected DressConfigRef curFashion = null;

    private PlayerBaseInfo myCurInfo;
    #endregion

    #region  系统函数
    /// <summary>
    /// Index i here matches key i in allItem.
    /// </summary>
    protected List<FashionInfo> activeList = new List<FashionInfo>();

    void Awake()
    {
        // Cached actor info that every preview call passes in.
        myCurInfo = GameCenter.curMainPlayer.actorInfo;

        
        GameCenter.fashionMng.C2S_AskAllCosmetic();

        if (propLab == null)
        {
            Debug.LogError("propLab未指定");
        }
        if (parent == null)
        {
            Debug.LogError("parent未指定");
        }

        // RefreshItem builds activeList until it has an item to select first. Later calls only
        // rebind the items and re-preview.
        firstOpen = true;
    }

    protected void OnEnable()
    {
        GameCenter.fashionMng.OnChangeFashionEvent += RefreshView;
        GameCenter.fashionMng.OnGetFashionEvent += RefreshItem;
        GameCenter.fashionMng.OnGetFashionEvent += RefreshData;

        if (curInfo != null)
        {
            // Matches the removal in OnDisable, so reopening the window keeps the selected
            // outfit's label updates.
            curInfo.OnFashionChangeEvent += RefreshData;
        }

        // Builds right away from the data FashionMng already holds, without waiting for the next
        // packet.
        RefreshItem();
    }

    void OnDisable()
    {
        GameCenter.fashionMng.OnChangeFashionEvent -= RefreshView;
        GameCenter.fashionMng.OnGetFashionEvent -= RefreshItem;
        GameCenter.fashionMng.OnGetFashionEvent -= RefreshData;

        if (curInfo != null)
        {
            curInfo.OnFashionChangeEvent -= RefreshData;
        }

        GameCenter.previewManager.ClearModel();

        if (dressRoom != null)
        {
            if (GameCenter.cameraMng != null && GameCenter.cameraMng.previewCamera != null)
            {
                // Detaches the preview camera from the texture before dressRoom drops it.
                GameCenter.cameraMng.previewCamera.targetTexture = null;
            }
            dressRoom.mainTexture = null;
        }

        // Keeps the current selection for RefreshItem to preview on the next open.
        lasteFashion = curFashion;
    }
    #endregion

    #region UIEvent
    private void RefreshData()
    {
        // Unowned or unselected case: values and names come from the config's baseProp.
        if (curInfo == null)
        {
            if (curFashion != null)
            {
                for (int i = 0; i < curFashion.baseProp.Count; i++)
                {
                    int value = curFashion.baseProp[i].value;
                    string str = (ConfigMng.Instance.GetAttributeTypeName(curFashion.baseProp[i].tag) + " :");

                    if (propLab != null)
                    {
                        propLab[i].text = "[b]" + value;
                        propNameLab[i].text = "[b]" + str;
                    }
                }
            }
            return;
        }

        // Owned case: values come from curInfo.Prop and names from curFashion.baseProp at the same
        // index, so the two lists must line up.
        for (int i = 0; i < curInfo.Prop.Count; i++)
        {
            int value = curInfo.Prop[i].value;
            string str = (ConfigMng.Instance.GetAttributeTypeName(curFashion.baseProp[i].tag) + " :");

            if (propLab != null)
            {
                propLab[i].text = "[b]" + value;
                propNameLab[i].text = "[b]" + str;
            }
        }
    }

    /// <summary>
    /// Items are cached by list position and reused, so a refresh rebinds existing items instead of
    /// creating new ones.
    /// </summary>
    Dictionary<int, FashionItem> allItem = new Dictionary<int, FashionItem>();
    private List<FashionItem> list = new List<FashionItem>();
    FDictionary dic = null;
    private void RefreshItem()
    {
        dic = ConfigMng.Instance.GetCosmeticRefTable();
        if (firstOpen)
        {
            // activeList is rebuilt until a first item has been selected. Later outfit packets do
            // not change which outfits are listed.
            activeList.Clear();
            foreach (int key in dic.Keys)
            {

                DressConfigRef dressConfigRef = dic[key] as DressConfigRef;

                //表示该时装不属于本职业
                if (dressConfigRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
                {
                    continue;
                }

                if (GameCenter.fashionMng.AllActiveDic.ContainsKey(dressConfigRef.id))
                {
                    FashionInfo fashionInfo = GameCenter.fashionMng.AllActiveDic[dressConfigRef.id] as FashionInfo;
                    activeList.Add(fashionInfo);
                }
            }
        }


        if (dic == null)
        {
            Debug.LogError("获取时装数据失败，请检查时装数据的初始化");
        }
        else
        {
            for (int i = 0; i < activeList.Count; i++)
            {
                // Creates an item only for a position that has none yet; positions that already
                // exist are rebound with SetData.
                if (!allItem.ContainsKey(i))
                {
                    FashionItem fashion = FashionItem.CreateNew(parent.transform);
                    fashion.SetData(activeList[i], activeList[i].FashionRef, Show, ClickWear);
                    allItem[i] = fashion;
                    list.Add(fashion);
                }
                else
                {
                    allItem[i].SetData(activeList[i], activeList[i].FashionRef, Show, ClickWear);
                }
            }

            parent.Reposition();
        }

        if (firstOpen)
        {
            if (allItem.Count > 0)
            {
                // Sends OnClick to the first item, the same route a player tap takes. firstOpen is
                // cleared only once an item exists, so an empty list is rebuilt again on the next
                // refresh.
                allItem[0].SendMessage("OnClick", allItem[0], SendMessageOptions.DontRequireReceiver);
                firstOpen = false;
            }
        }
        else
        {
            if (lasteFashion != null)
            {
                // Re-previews the outfit that was selected when the window was last disabled.
                ViewFashion(lasteFashion.id);
            }
        }
    }

    protected void Show(DressConfigRef info)
    {
        curFashion = ConfigMng.Instance.GetCosmeticRef(info.id);
        curInfo = GameCenter.fashionMng.FashionDic[info.id] as FashionInfo;

        if (curInfo != null)
        {
            // Subscribes so later updates to this outfit refresh the labels.
            curInfo.OnFashionChangeEvent += RefreshData;
        }

        RefreshData();
        ViewFashion(info.id);
    }
    public void ClickWear(DressConfigRef info)
    {
        FashionInfo wearInfo = GameCenter.fashionMng.FashionDic[info.id] as FashionInfo;
        if (wearInfo == null)
        {
            Debug.LogError("当前引用数据：curInfo 为空");
            return;
        }
        // Only sends the request. The worn change comes back through OnChangeFashionEvent, which
        // runs RefreshView.
        GameCenter.fashionMng.C2S_AskWear(wearInfo.ConfigID);
    }

    private void RefreshView()
    {
        // Does nothing until an outfit is selected and dressRoom is assigned. Shows the worn
        // outfit, or the default look with the Idle animation when nothing is worn.
        if (curInfo != null && dressRoom != null)
        {
            if(GameCenter.fashionMng.CurWearCosInfo != null){
                GameCenter.previewManager.TryPreviewSinglePlayer(myCurInfo,dressRoom,GameCenter.fashionMng.CurWearCosInfo.ConfigID);
                
            }
            else
            {
                GameCenter.previewManager.TryPreviewSinglePlayer(myCurInfo,dressRoom,null, ActorAnimFSM.EventType.Idle);
            }
        }
    }
    private void ViewFashion(int configID)
    {
        GameCenter.previewManager.TryPreviewSinglePlayer(myCurInfo,dressRoom,configID);
    }
    #endregion

    /// <summary>
    /// Lazily created single instance with a private constructor.
    /// </summary>
    public class FashionNotGetComparer : System.Collections.Generic.IComparer<FashionInfo>
    {
        private static FashionNotGetComparer instance;
        private FashionNotGetComparer() { }

        public static FashionNotGetComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FashionNotGetComparer();
                }
                return instance;
            }
        }

        /// <summary>
        /// Orders by CanActive, highest first. With x.CanActive 2 and y.CanActive 1, 1.CompareTo(2)
        /// gives -1, so x sorts first. A null argument logs an error and counts as equal.
        /// </summary>
        public int Compare(FashionInfo _x, FashionInfo _y)
        {
            if (_x == null || _y == null)
            {
                Debug.LogError("排序失败");
                return 0;
            }

            if (_x != null && _y != null)
            {

                int result = _y.CanActive.CompareTo(_x.CanActive);
                if (result != 0)
                {
                    return result;
                }
                else
                {
                    return result;
                }
            }

            return 0;
        }
    }
}
