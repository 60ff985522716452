/*
 * Fills one hero slot of a home building view with portrait, level, name and fighting value, from
 * either of two sources. SetDataMain takes a server help_work_list entry and looks up its display
 * data in the entourage config by hero_id. It wires the unload button to ask the server to remove
 * a hero from the building currently selected in newhomePlayMng. SetData takes a NewEntourageInfo
 * that already holds display fields, and wires the enter button to ask that this entourage be
 * added to the selected building.
 */
using UnityEngine;
using st.net.NetBase;

public class HomeMatirailHeroItem : MonoBehaviour
{
    public UISprite heroSp;
    public UILabel heroLev;
    public UILabel heroName;
    public UILabel heroGs;
    public UIButton heroEnterBtn;
    //供自己家入驻使用
    public UIButton heroUnloadBtn;

    public void SetDataMain(help_work_list _info)
    {
        // A level of 0 marks an empty slot, so the whole item is hidden and nothing else is
        // filled.
        if(_info.hero_lev == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        EntourageRef enRef = ConfigMng.Instance.GetEntourageRef((int)_info.hero_id);
        if (_info != null)
        {
            if (enRef == null)
            {
                Debug.LogError("佣兵表找不到id为" + _info.hero_id + "的数据");
                return;
            }
            if (heroLev != null)
            {
                heroLev.text = _info.hero_lev.ToString();
            }
            if (heroName != null)
            {
                heroName.text = enRef.petname;
            }
            if (heroSp != null)
            {
                heroSp.spriteName = enRef.headIcon;
            }
            if (heroGs != null)
            {
                heroGs.text = _info.fighting.ToString();
            }
            if (heroUnloadBtn != null)
            {
                // The unload button shows only while the home being viewed belongs to the main
                // player.
                bool isMe = GameCenter.newhomePlayMng.curChackHomeOwnerId == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
                heroUnloadBtn.gameObject.SetActive(isMe);
            }
            if (heroUnloadBtn != null)
            {
                // The handler is assigned with = so refilling the item replaces the click action
                // rather than stacking it, and the building id is read at click time.
                UIEventListener.Get(heroUnloadBtn.gameObject).onClick = delegate (GameObject go) { GameCenter.newhomePlayMng.C2S_AskRemoveHero(GameCenter.newhomePlayMng.GetCurSelectInfo.ServerceId); };
            }
        }
    }

    public void SetData(NewEntourageInfo _info)
    {
        if (heroLev != null)
        {
            heroLev.text = _info.CurLevel.ToString();
        }
        if (heroName != null)
        {
            heroName.text = _info.Name;
        }
        if (heroSp != null)
        {
            heroSp.spriteName = _info.HeadIcon;
        }
        if (heroGs != null)
        {
            heroGs.text = _info.FightValue.ToString();
        }
        if (heroEnterBtn != null)
        {
            // The entourage's Prof is captured by the closure, while the selected building is read
            // only when the button is clicked.
            UIEventListener.Get(heroEnterBtn.gameObject).onClick = delegate(GameObject go) { GameCenter.newhomePlayMng.C2S_AskAddHeroIn((ulong)GameCenter.newhomePlayMng.GetCurSelectInfo.ServerceId, (ulong)_info.Prof); };
        }
    }
}
