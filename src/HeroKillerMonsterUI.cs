/*
 * Map node for one hero-killer monster, picked by the inspector id. The entry is looked up in the
 * manager's dictionary on each access, so it reflects the dictionary at that moment. While
 * enabled, the node repaints on each server data event and on a monster-init event carrying its
 * own id. Clicking it asks the manager to go to that monster.
 */
using UnityEngine;

public class HeroKillerMonsterUI : MonoBehaviour
{
    public int id;
    protected HeroKillerInfo CurInfo
    {
        // Returns null when the dictionary has no entry for id. Refresh then logs and leaves the
        // node untouched.
        get { var dic = GameCenter.heroKillerMng.infoDic; return dic.ContainsKey(id) ? dic[id] : null; }
    }

    public UISpriteEx monsterIcon;
    public UISprite finistIcon;
    public UISprite lockIcon;
    public GameObject processPath;
    public GameObject finishPath;
    void Awake()
    {
       UIEventListener.Get(gameObject).onClick = Access;
    }

    void Access(GameObject _obj)
    {
         GoToKillMonster();
    }

    void OnEnable()
    {
        Refresh();
        GameCenter.heroKillerMng.GetServerDataEvent += RefreshMonsterIcon;
        GameCenter.heroKillerMng.InitMonsterSuccessEvent += Refresh;
    }

    void OnDisable()
    {
        GameCenter.heroKillerMng.GetServerDataEvent -= RefreshMonsterIcon;
        GameCenter.heroKillerMng.InitMonsterSuccessEvent -= Refresh;
    }

    void Refresh(int _id)
    {
        if (_id == id)
        {
            Refresh();
        }
    }

    void Refresh()
    {
        if(CurInfo ==null)
        {
            Debug.LogError("curinfo=null");
            return;
        }
        if (monsterIcon!=null)
        {
            // Only the current stage's icon is in full colour; every other node is grey whatever
            // its state.
            monsterIcon.IsGray = (CurInfo.LocalID == GameCenter.heroKillerMng.CurProcess) ? UISpriteEx.ColorGray.NORMAL : UISpriteEx.ColorGray.GRAY;
            monsterIcon.gameObject.SetActive(true);
        }

        if (finistIcon != null)
        {
            finistIcon.gameObject.SetActive(CurInfo.monsterState == HeroKillerInfo.MonsterState.Dead);
        }

        if (lockIcon != null)
        {
            lockIcon.gameObject.SetActive(CurInfo.monsterState == HeroKillerInfo.MonsterState.NoOneKillMe);
        }

        if (processPath != null)
        {
            // The progress path and the finish path are exact opposites, switching on Dead.
            processPath.SetActive(!(CurInfo.monsterState == HeroKillerInfo.MonsterState.Dead));
        }

        if (finishPath != null)
        {
            finishPath.SetActive(CurInfo.monsterState == HeroKillerInfo.MonsterState.Dead);
        }

        if (monsterIcon!=null)
        {
            monsterIcon.spriteName = CurInfo.MonsterHeadIcon;
        }
    }


    protected void GoToKillMonster()
    {
        GameCenter.heroKillerMng.GoToKillMonster(CurInfo);
    }

    protected void RefreshMonsterIcon()
    {
        Refresh();
    }
}
