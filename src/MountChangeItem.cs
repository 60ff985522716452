/*
 * One row of the mount skin list. SetData fills the row either from a skin config entry or, when
 * given null, from the mount's default skin. It decides which of the use button, in-use marker,
 * activate button and resource counter are shown, and it wires click handlers that set the
 * manager's chosen item or send change and activate requests. The red point shows whether the
 * owned skin can be awakened, and while the row is enabled it follows the manager's awaken
 * updates. CreateNew instantiates the row prefab under a parent and returns its component.
 */
using UnityEngine;

public class MountChangeItem : MonoBehaviour
{
    public UIExGrid uiFather;

    public UILabel nameLab;
    public UIButton ActiveBtn;

    public UIButton useBtn;

    public UILabel notGetObj;

    public GameObject usingObj;

    public GameObject redPoint; 

    /// <summary>
    /// Read from the mount manager on every access, so this is the manager's current MountInfo at
    /// call time, not one captured when SetData ran.
    /// </summary>
    protected MountInfo curMountInfo { get { return GameCenter.mountMng.CurMountInfo; } }

    /// <summary>
    /// Set by each SetData; the awaken refresh below only acts on rows built for the awaken window.
    /// </summary>
    bool isWakenWnd;
    /// <summary>
    /// Owned skin record for this row, taken from OwnSkinDic when the row's skin is owned.
    /// </summary>
    st.net.NetBase.r_skin curSkin;

    protected ItemUI item;

    private void OnEnable()
    {
        GameCenter.mountMng.OnMountAwakenUpdate += OnMountAwakenUpdate;
    }


    private void OnDisable()
    {
        GameCenter.mountMng.OnMountAwakenUpdate -= OnMountAwakenUpdate;
    }

    /// <summary>
    /// Re-reads the skin from OwnSkinDic by its type, so the red point is computed from the record
    /// as it is after the awaken change.
    /// </summary>
    void OnMountAwakenUpdate()
    {
        if (isWakenWnd && curSkin != null)
        {
            curSkin = GameCenter.mountMng.OwnSkinDic[(int)curSkin.type];
            if (redPoint != null)
                redPoint.SetActive(GameCenter.mountMng.IsThisSkillCanAwaken(curSkin));
        }
    }

    public void SetData(MountIllusionRef _refData, bool _isWakenWnd)
    {
        isWakenWnd = _isWakenWnd;
        EquipmentInfo eq = null;

        bool isActive = false;

        // Cleared first and only switched on below when the owned skin can awaken, so a reused row
        // does not keep an earlier red point.
        if (redPoint != null)
            redPoint.SetActive(false);

        if (_refData != null)
        {
            // Preview item for the skin; its color string feeds the name and its EID is compared
            // with the mount's current change item.
            eq = new EquipmentInfo(_refData.illusionltem, EquipmentBelongTo.PREVIEW);
            nameLab.text = "[b]" + eq.ItemStrColor + _refData.illusionName;
            // The row counts as active only when the skin's config id is a key of OwnSkinDic.
            if (GameCenter.mountMng.OwnSkinDic.ContainsKey(_refData.id))
            {
                curSkin = GameCenter.mountMng.OwnSkinDic[_refData.id];
                isActive = true;
                if (redPoint != null && !redPoint.activeSelf)
                {
                    redPoint.SetActive(GameCenter.mountMng.IsThisSkillCanAwaken(curSkin));
                }
            }
            // For an owned skin exactly one of these two shows: the in-use marker when the mount's
            // changeMountItemID equals this item's EID, else the use button; an unowned skin shows
            // neither.
            useBtn.gameObject.SetActive(isActive && eq.EID != curMountInfo.changeMountItemID);
            usingObj.SetActive(isActive && eq.EID == curMountInfo.changeMountItemID);
            // Counter text is held amount of the synthesis resource over the required amount, for
            // example 3/10.
            notGetObj.text = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)_refData.hechengID) + "/" + _refData.hechengNUM;
            if (ActiveBtn != null)
                ActiveBtn.gameObject.SetActive(!isActive && GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)_refData.hechengID) >= (ulong)_refData.hechengNUM);
        }
        else//默认坐骑皮肤
        {
            // The default skin's owned record is kept under key 0.
            if (GameCenter.mountMng.OwnSkinDic.ContainsKey(0))
            {
                if (redPoint != null && !redPoint.activeSelf)
                {
                    curSkin = GameCenter.mountMng.OwnSkinDic[0];
                    redPoint.SetActive(GameCenter.mountMng.IsThisSkillCanAwaken(curSkin));
                }
            }

            // The default row shows the mount's own item and always counts as owned; it is in use
            // when changeMountItemID is 0.
            eq = new EquipmentInfo(curMountInfo.ItemID, EquipmentBelongTo.PREVIEW);
            isActive = true;
            useBtn.gameObject.SetActive(curMountInfo.changeMountItemID != 0);
            usingObj.SetActive(curMountInfo.changeMountItemID == 0);
            ActiveBtn.gameObject.SetActive(false);
            // Default name comes from mount config entry 1.
            nameLab.text = "[b]" + eq.ItemStrColor + ConfigMng.Instance.GetMountRef(1).mountName;
        }

        if (notGetObj != null)
            notGetObj.gameObject.SetActive(!isActive && GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)_refData.hechengID) < (ulong)_refData.hechengNUM);

        // The icon is created once per row and refilled afterwards, so repeated SetData calls do
        // not add more icons.
        if (item == null)
        {
            item = ItemUI.CreatNew(uiFather);
            item.FillInfo(eq);
        }
        else
        {
            item.FillInfo(eq);
        }

        #region 事件处理
        // Handlers are assigned with =, so each SetData replaces the previous closures and only
        // the latest data is acted on. MountChangeWnd reads CurChooseMountInfo when
        // OnCurChooseMountUpdate fires.
        UIEventListener.Get(gameObject).onClick = (x) =>
        {
            GameCenter.mountMng.CurChooseMountInfo = eq;
        };

        UIEventListener.Get(useBtn.gameObject).onClick = (x) =>
        {
            // Id 0 requests the default skin.
            GameCenter.mountMng.C2S_ChangeMount(_refData == null ? 0 : _refData.id);
            GameCenter.mountMng.CurChooseMountInfo = eq;
        };

        UIEventListener.Get(ActiveBtn.gameObject).onClick = (x) =>
        {
            GameCenter.mountMng.C2S_ActiveMount(_refData == null ? 0 : _refData.id);
        };
        #endregion
    }

    /// <summary>
    /// Loads and instantiates the row prefab, parents it and resets local position and scale; adds
    /// the component when the prefab lacks it.
    /// </summary>
    public static MountChangeItem CreateNew(Transform _parent)
    {
        GameObject go = null;
        Object prefab = exResources.GetResource(ResourceType.GUI, "Mount/Single_transmogrify");
        go = Instantiate(prefab) as GameObject;
        prefab = null;
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        MountChangeItem script = go.GetComponent<MountChangeItem>();
        if (script == null)
        {
            script = go.AddComponent<MountChangeItem>();
        }
        return script;
    }
}
