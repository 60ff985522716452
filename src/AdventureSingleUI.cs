/*
 * Shows the current adventure held by searchTreasureMng as a clickable entry with a numbered title
 * and a map-point description. It hides itself when there is no adventure or the adventure has
 * ended. It listens to the manager's update event only while enabled. A click opens the
 * search-treasure window after a short delay.
 */
using UnityEngine;

/// <summary>
/// 冒险_探宝信息
/// </summary>
public class AdventureSingleUI : MonoBehaviour {

    public UILabel title;

    public UILabel des;

    protected SearchTreasureInfo curInfo { get { return GameCenter.searchTreasureMng.curAdventureInfo; } }

    void Awake()
    {
        // The click handler goes on the whole entry object, so any click on the entry triggers it.
        UIEventListener.Get(gameObject).onClick = GotoTreaturePoint;
    }

    void OnEnable()
    {
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += RefreshSearchTreature;
        // Deactivating the object inside OnEnable also runs OnDisable, which removes the handler
        // added just above.
        if (curInfo == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            RefreshSearchTreature();
        }
    }
    void OnDisable()
    {
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshSearchTreature;
    }


    public void RefreshSearchTreature()
    {
        if (curInfo == null || curInfo.isEnd)
        {
            gameObject.SetActive(false);
            return;
        }

        // The title prefix comes from text-replace entry 1. If that entry is missing, the title
        // keeps its previous text while the description still updates.
        TextReplaceConfigRef textReplaceConfigRef = ConfigMng.Instance.GetTextReplaceConfigRef(1);
        if (textReplaceConfigRef != null)
        {
            title.text = textReplaceConfigRef.textReplace + curInfo.CurAdventureNum;
        }

        des.text = curInfo.MapPointDes;
    }

    public void GotoTreaturePoint(GameObject _Obj)
    {
        // Invoke finds the method by its name string, so renaming DelayGotoTreaturePoint silently
        // stops the click from doing anything.
        Invoke("DelayGotoTreaturePoint", 0.1f);

    }
    protected void DelayGotoTreaturePoint()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE, GUIType.NONE);
    }

    public AdventureSingleUI CreateNew(Transform _parent, int _index)
    {
        GameObject _obj = (GameObject)GameObject.Instantiate(gameObject);
        _obj.transform.parent = _parent;
        _obj.transform.localScale = Vector3.one;
        return _obj.GetComponent<AdventureSingleUI>();
    }
}
