/*
 * One reward row for four rankings: level, warfare, hero and Gs. Each SetData method stores its
 * info, builds reward icons into grid, and fills the labels it uses. It then shows one of three
 * state objects, chosen from the reward state and a condition flag in GameCenter.openServiceMng.
 * Clicking canObj sends a claim request for the kind set in type, passing the info stored by the
 * matching SetData call.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenServiceItemUI : MonoBehaviour {

    /// <summary>
    /// Parent for reward icons; every Ref...Item method creates its icons under it.
    /// </summary>
    public UIGrid grid;

    /// <summary>
    /// One of three state objects (not claimable, claimable and clickable, already received); each
    /// branch that sets them makes exactly one of them active.
    /// </summary>
    public GameObject canNotObj;

    public GameObject canObj;

    public GameObject hasObj;

    public UILabel playerName;

    public UILabel dateLab;

    public UILabel heroName;

    /// <summary>
    /// Chooses which claim request OnClickGetReward sends. No SetData method sets it, so it must
    /// match the SetData call used for this row.
    /// </summary>
    public OpenServiceType type;

    /// <summary>
    /// Each info field is written only by its own SetData method and read only by OnClickGetReward.
    /// </summary>
    protected OpenServiceInfo openServiceInfo;

    protected OpenServiceWarfareInfo openServiceWarfareInfo;

    protected OpenServiceHeroInfo openServiceHeroInfo;

    protected OpenServiceGsInfo openServiceGsInfo;

    /// <summary>
    /// A separate icon map for each kind, keyed by reward index; all four kinds create their icons
    /// under the same grid.
    /// </summary>
    private Dictionary<int, ItemUI> levelItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> warfareItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> heroItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> gsItems = new Dictionary<int, ItemUI>();
    private void Awake()
    {
        if (canObj != null)
        {
             // Only canObj gets a click handler here; canNotObj and hasObj get none.
             UIEventListener.Get(canObj.gameObject).onClick = OnClickGetReward;
        }
    }


    public void LevelSetData(OpenServiceInfo _info)
    {
        if (_info != null)
        {
            // The info is stored first, so a later click claims with this row's data.
            openServiceInfo = _info;
            RefLevelItem(_info);
            if (playerName != null)
            {
                playerName.text = _info.Name;
            }
            if (dateLab != null)
            {
                // For level rows dateLab shows the level; hero and Gs rows show Fighting instead.
                dateLab.text = _info.Level.ToString();
            }
            // Canget with IsLevelEnough shows canObj, Canget without it shows canNotObj, and
            // HasReceive shows hasObj. Any other state leaves all three objects as they were.
            if (GameCenter.openServiceMng.LevelState == OpenServiceReward.Canget)
            {
                if (GameCenter.openServiceMng.IsLevelEnough)
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(false);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(true);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
                else
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(true);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
            }
            else if (GameCenter.openServiceMng.LevelState == OpenServiceReward.HasReceive)
            {
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
            }
        }
        else
        {
            // Null input only logs an error; the stored info, icons and labels stay as they were.
            Debug.LogError("等级排行数据为空");
        }
    }
    private void RefLevelItem(OpenServiceInfo _info)
    {
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            // An index already present keeps its icon and is not refilled, so the icon count only
            // grows. For example, 3 rewards followed by 2 still leave 3 icons.
            if (!levelItems.ContainsKey(i))
            {
                
                ItemUI _ui = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                _ui.FillInfo(info);
                levelItems.Add(i, _ui);
            }
            if (grid != null)
            {
                // Reposition runs once per reward inside the loop, laying out the grid again after
                // each step.
                grid.Reposition();
            }
        }
    }
    public void WarfareSetData(OpenServiceWarfareInfo _info)
    {
        if (_info != null)
        {
            // Warfare rows set no labels; only the icons and the state objects change.
            openServiceWarfareInfo = _info;
            RefWarfareItem(_info);
            // Warfare has no extra condition: Canget alone shows canObj, and the Cannot state is
            // handled explicitly by showing canNotObj.
            if (GameCenter.openServiceMng.WarfareState == OpenServiceReward.Canget)
            {

                if (canObj != null)
                {
                    canObj.SetActive(true);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(false);
                }
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
            }
            else if (GameCenter.openServiceMng.WarfareState == OpenServiceReward.HasReceive)
            {

                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
            }
            else if (GameCenter.openServiceMng.WarfareState == OpenServiceReward.Cannot)
            {

                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(false);
                }
                if (canNotObj != null)
                {
                    canNotObj.SetActive(true);
                }
            }
        }
        else
        {
            Debug.LogError("要塞战争数据为空");
        }
    }
    private void RefWarfareItem(OpenServiceWarfareInfo _info)
    {
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            // Same rule as for level icons: indices already present are left as they are.
            if (!warfareItems.ContainsKey(i))
            {
                ItemUI _ui = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                _ui.FillInfo(info);
                warfareItems.Add(i, _ui);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }


    public void HeroSetData(OpenServiceHeroInfo _info)
    {
        if (_info != null)
        {
            openServiceHeroInfo = _info;
            RefHeroItem(_info);
            if (playerName != null)
            {
                playerName.text = _info.Name;
            }
            if (heroName != null)
            {
                heroName.text = _info.HeroName;
            }
            if (dateLab != null)
            {
                // Hero rows also fill heroName, and dateLab shows Fighting.
                dateLab.text = _info.Fighting.ToString();
            }

            // Canget shows canObj only when HasFourStarHero is true and canNotObj otherwise; any
            // state other than Canget or HasReceive leaves the objects unchanged.
            if (GameCenter.openServiceMng.HeroState == OpenServiceReward.Canget)
            {
                if (GameCenter.openServiceMng.HasFourStarHero)
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(false);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(true);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
                else
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(true);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
            }
            else if (GameCenter.openServiceMng.HeroState == OpenServiceReward.HasReceive)
            {
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
            }
        }
        else
        {
            Debug.LogError("英雄排行数据为空");
        }
    }
    private void RefHeroItem(OpenServiceHeroInfo _info)
    {
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            // Icons are built only for indices not yet in heroItems, and FillInfo runs only when
            // an icon is created.
            if (!heroItems.ContainsKey(i))
            {
                ItemUI _ui = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                _ui.FillInfo(info);
                heroItems.Add(i, _ui);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }


    public void GsSetData(OpenServiceGsInfo _info)
    {
        if (_info != null)
        {
            openServiceGsInfo = _info;
            RefGsItem(_info);
            // Gs rows fill playerName and dateLab (with Fighting) but not heroName.
            if (playerName != null)
            {
                playerName.text = _info.Name;
            }
            if (dateLab != null)
            {
                dateLab.text = _info.Fighting.ToString();
            }
            // Canget together with IsGsEnough shows canObj, Canget alone shows canNotObj, and
            // HasReceive shows hasObj.
            if (GameCenter.openServiceMng.GsState == OpenServiceReward.Canget)
            {
                if (GameCenter.openServiceMng.IsGsEnough)
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(false);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(true);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
                else
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(true);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
            }
            else if (GameCenter.openServiceMng.GsState == OpenServiceReward.HasReceive)
            {
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
            }
        }
        else
        {
            Debug.LogError("战力排行为空");
        }
    }
    private void RefGsItem(OpenServiceGsInfo _info)
    {
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            // Gs icons keep their own map, so their indices never collide with the other kinds'
            // icons on the shared grid.
            if (!gsItems.ContainsKey(i))
            {
                ItemUI _ui = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                _ui.FillInfo(info);
                gsItems.Add(i, _ui);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }
    




    /// <summary>
    /// Handler for canObj's click, bound in Awake. The request changes no state object here; they
    /// change only when a SetData method runs again.
    /// </summary>
    public void OnClickGetReward(GameObject _obj)
    {  

        // A type value other than these four sends nothing.
        switch (type)
        { 
            case OpenServiceType.Level:
                GameCenter.openServiceMng.C2S_AskGetLevelReward(openServiceInfo);
                break;
            case OpenServiceType.Warfare:
                GameCenter.openServiceMng.C2S_AskGetWarfareReward(openServiceWarfareInfo);
                break;
            case OpenServiceType.Hero:
                GameCenter.openServiceMng.C2S_AskGetHerolReward(openServiceHeroInfo);
                break;
            case OpenServiceType.Gs:
                GameCenter.openServiceMng.C2S_AskGetGsReward(openServiceGsInfo);
                break;
        }
    }
    
}
