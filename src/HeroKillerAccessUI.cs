/*
 * Detail panel for a hero-killer monster. On enable and on each server data event, it looks up the
 * entry for the current stage and shows either the detail block or the empty block. Refresh can
 * also be called from outside with any entry, and the go button sends the entry last passed to
 * Refresh.
 */
using UnityEngine;
using System;

public class HeroKillerAccessUI : MonoBehaviour
{
    public ItemUIContainer container;
    protected HeroKillerInfo curInfo;
    public UIButton gotoBtn;
    public UILabel des;
    public UILabel nameLabel;
    public UISprite headIcon;

    public GameObject noneObj;
    public GameObject haveObj;

    
    void Awake()
    {
        if (gotoBtn != null)
        {
            UIEventListener.Get(gotoBtn.gameObject).onClick = Access;
        }
    }

    void OnEnable()
    {
        Init();
        // Unsubscribed in OnDisable, so the panel follows server data only while it is active.
        GameCenter.heroKillerMng.GetServerDataEvent +=Init;
    }

    void Init()
    {
        int process = GameCenter.heroKillerMng.CurProcess;
        var dic = GameCenter.heroKillerMng.infoDic;
        HeroKillerInfo info = dic.ContainsKey(process) ? dic[process] : null;
        if (info != null)
        {
            haveObj.SetActive(true);
            noneObj.SetActive(false);
            Refresh(info);
        }
        else
        {
            noneObj.SetActive(true);
            haveObj.SetActive(false);
        }
    }

    public void Refresh(HeroKillerInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info=null");
            return;
        }

        curInfo = _info;
        if (container != null && _info.RewardList != null)
        {
            container.RefreshItems(_info.RewardList, _info.RewardList.Count, _info.RewardList.Count);
        }

        if (gotoBtn != null)
        {
            // The go button appears only for the current stage, so an entry shown from outside for
            // another stage cannot be started from here.
            gotoBtn.gameObject.SetActive(_info.LocalID == GameCenter.heroKillerMng.CurProcess);
        }

        if (des != null)
        {
            des.text = curInfo.MonsterDes;
        }

        if (nameLabel != null)
        {
            nameLabel.text = curInfo.MonsterName;
        }

        if (headIcon != null)
        {
            headIcon.spriteName = curInfo.MonsterHeadIcon;
        }
    }

    void OnDisable()
    {
         GameCenter.heroKillerMng.GetServerDataEvent -= Init;
    }

    public void CloseUI()
    {
        gameObject.SetActive(false);
    }

    public void Access(GameObject _obj)
    {
        // curInfo stays null until Refresh has accepted an entry.
        GameCenter.heroKillerMng. S2C_GoToKillMonster(curInfo);
    }
}
