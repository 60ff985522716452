/*
 * Fills the boss arrival banner from the player's current dungeon ID and the given monster row,
 * and replays a one-second scale tween on every refresh.
 */
using UnityEngine;

public class BossComingItemUi : MonoBehaviour
{

    public TweenScale step2scale;

    public UILabel dungeonDes;

    public UISprite bossIcon;
    public UILabel bossName;

    public UISprite bossTag1;
    public UISprite bossTag2;


    public void Refresh(MonsterRef _monsterRef)
    {
        if (dungeonDes != null)
        {
            dungeonDes.text = GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID.ToString();
        }

        // Example: DungeonID 20 shows only bossTag2, 15 shows only bossTag1, and 7 shows neither.
        bool bossStage = GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID % 5 == 0;//每隔5关的头目
        bool bossGroup = GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID % 10 == 0;//每隔10关的头目组
        if (bossTag2 != null)
        {
            bossTag2.gameObject.SetActive(bossGroup);//当达到BOSS组时开启
        }
        if (bossTag1 != null)
        {
            if (!bossGroup)//不要在头目组切换时出现冲突
            {
                bossTag1.gameObject.SetActive(bossStage);//当达到BOSS单体时开启
            }
            else
            {
                bossTag1.gameObject.SetActive(false);//不要在头目组切换时出现冲突
            }  
        }
        if (bossIcon != null)
        {
            bossIcon.spriteName = _monsterRef.res;
        }
        if (step2scale != null)
        {
            // Restarting from the beginning lets the tween play again on each refresh.
            step2scale.ResetToBeginning();
            step2scale.duration = 1;
            step2scale.style = UITweener.Style.Once;
            step2scale.PlayForward();
        }
        if (bossName != null)
        {
            bossName.text = _monsterRef.name;
        }
    }
}
