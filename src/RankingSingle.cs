/*
 * Binds one RankingInfo to a ranking row. SetData picks the name and value labels by ranking type
 * and shows the rank as a medal sprite for the top three or as a number otherwise. It marks the
 * local player's own row and installs a click handler that can open a menu for that entry. Rows
 * are reused across pages and updates, so SetData resets every element it may have changed before.
 * CreateNewUnion instantiates the row prefab and places it under a parent.
 */
using UnityEngine;
/// <summary>
/// 单个排行榜预制
/// </summary>
public class RankingSingle : MonoBehaviour
{
	public UISprite icon;
	public UILabel rank;
	public UILabel personName;
    public GameObject rankingTag;
	public UILabel  fighting;
	public GameObject entourobj;

	public UILabel entourName;

	public UILabel entourStart;

	public UILabel entourLev;

	public GameObject myself;
	public GameObject rankingObj;//排行榜主显示区

	public void SetData(RankingInfo info)
	{
		// Hidden on every call so a reused row does not keep the companion panel from an earlier
		// EntourageFight entry.
		if (entourobj != null)
		{
			entourobj.SetActive(false);
		}
		// Types not listed here leave the name and value labels as they were.
		switch (info.myRankingDataType)
		{
		case RankingDataType.WorldFight:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankGS;
			}
			break;
		case RankingDataType.CampFightTwo://阵营排位赛
			if (personName != null)
			{
				personName.text = "[b][95d8e8]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b][95d8e8]" + info.RankGS.ToString();
			}
			break;
		case RankingDataType.CampFightThree://阵营战功
			if (personName != null)
			{
				personName.text = "[b][f2c875]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b][f2c875]" + info.RankGS.ToString();
			}
			break;
		case RankingDataType.Lev:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankLev.ToString();
			}
			break;
		case RankingDataType.EntourageFight:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (entourName != null)
			{
				entourName.text = "[b]" + info.RankHeroName;
			}
			if (entourStart != null)
			{
				// The star and level labels join the entry's values with text taken from config
				// entries 1076 and 1075.
				entourStart.text = "[b]" + info.RankHeroStart + ConfigMng.Instance.GetParaRef(1076).des;
			}
			if (entourLev != null)
			{
				entourLev.text="[b]"+ConfigMng.Instance.GetParaRef(1075).des+info.RankHeroLev;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankGS.ToString();
			}
			if (entourobj != null)
			{
				entourobj.SetActive(true);
			}
			break;
		case RankingDataType.Achievement:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankLev.ToString();
			}
			break;
		case RankingDataType.Warrior:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankGS.ToString();
			}
			break;
		case RankingDataType.Knight:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankGS.ToString();
			}

			break;
		case RankingDataType.Mage:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankGS.ToString();
			}
			break;
		case RankingDataType.Arena:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankGS;
			}
			break;
		// All of these types show the name with RankDungon as the value.
		case RankingDataType.Dungon:
		case RankingDataType.KillBoss:
		case RankingDataType.KillLittleBoss:
		case RankingDataType.AllDungeonDamage:
		case RankingDataType.DungeonBossWave:
        case RankingDataType.Hero:
		case RankingDataType.HERORUNE:
			
            if (personName != null)
            {
                personName.text = "[b]" + info.RankName;
            }
            if (fighting != null)
            {
                fighting.text = "[b]" + info.RankDungon.ToString();
            }
			break;
		case RankingDataType.GUILDFIGHT:
			if (personName != null)
			{
				personName.text = "[b]" + info.RankGuild;
			}
			if (fighting != null)
			{
				fighting.text = "[b]" + info.RankDungon.ToString();
			}
			break;
		}

        if (rankingTag != null)
        {
            // The tag is hidden for guild fight rows and for any RankID above that threshold.
            if (info.RankID > 9999999999ul || info.myRankingDataType == RankingDataType.GUILDFIGHT)
            {
                rankingTag.SetActive(false);
            }
            else
            {
                rankingTag.SetActive(true);
            }
        }

		// Both elements are re-enabled first because the rank switch below hides one of them
		// depending on the rank.
		if (icon != null)
		{
			icon.gameObject.SetActive(true);
		}
		if (rank != null)
		{
			rank.gameObject.SetActive(true);
		}

		// Ranks 1 to 3 show a sprite and hide the number, while any other rank hides the sprite
		// and prints the number.
		switch (info.Rank)
		{
		case 1:
			if (icon != null)
			{
				icon.spriteName = "Pic_ui_0163";
			}
			if (rank != null)
			{
				rank.gameObject.SetActive(false);
			}
			break;
		case 2:
			if (icon != null)
			{
				icon.spriteName = "Pic_ui_0164";
			}
			if (rank != null)
			{
				rank.gameObject.SetActive(false);
			}
			break;
		case 3:
			if (icon != null)
			{
				icon.spriteName = "Pic_ui_0165";
			}
			if (rank != null)
			{
				rank.gameObject.SetActive(false);
			}
			break;
		default:
			if (icon != null)
			{
				icon.gameObject.SetActive(false);
			}
			if (rank != null)
			{
				rank.text = info.Rank.ToString();
			}
			break;
		}

		// Compares the entry's ID with the local player's server instance ID to show the self
		// highlight.
		if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == info.RankID)
		{
			if (myself != null)
			{
				myself.SetActive(true);
			}
		}
		else
		{
			if (myself != null)
			{
				myself.SetActive(false);
			}
		}
        // The handler is assigned with "=", so each SetData replaces the previous handler and the
        // click always uses the latest info.
        UIEventListener.Get(rankingObj.gameObject).onClick = x =>
            {
                if (info.myRankingDataType != RankingDataType.MilitaryHonorTwo 
                    && info.myRankingDataType != RankingDataType.MilitaryHonorThree 
                    && GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID != info.RankID)
                {
                    Vector3 position;
                    // The vertical offset repeats every seven ranks in steps of 78; for example,
                    // rank 9 gives 9 % 7 = 2 and a y of -78, and rank 7 gives 0 and a y of -468. A
                    // negative rank gives a negative remainder and falls to Vector3.zero.
                    int tmpIndex = info.Rank % 7;

                    switch (tmpIndex)
                    {
                        case 1:
                            position = new Vector3(176, 0, 0);
                            break;
                        case 2:
                            position = new Vector3(176, -78, 0);
                            break;
                        case 3:
                            position = new Vector3(176, -156, 0);
                            break;
                        case 4:
                            position = new Vector3(176, -234, 0);
                            break;
                        case 5:
                            position = new Vector3(176, -312, 0);
                            break;
                        case 6:
                            position = new Vector3(176, -390, 0);
                            break;
                        case 0:
                            position = new Vector3(176, -468, 0);
                            break;
                        default:
                            position = Vector3.zero;
                            break;
                    }

                    // The menu opens only for IDs above the same threshold used for the tag, so
                    // rows below it do nothing on click.
                    if (info.RankID > 9999999999ul)
                    {
                        CheckMenuWnd.OpenMenuByRankingWnd(info, position);
                    }
                }
            };
	}

    /// <summary>
    /// Loads the row prefab, parents it, places it at slot _index, ensures it has a RankingSingle
    /// component and binds the data.
    /// </summary>
    public static RankingSingle CreateNewUnion(RankingInfo info, int _index, Transform _parent)
    {
        GameObject obj = null;
        var tmp = exResources.GetResource(ResourceType.GUI, "AutoCraft/Single_union-AutoCraft");
        obj = Instantiate(tmp) as GameObject;
        tmp = null;
		obj.transform.parent = _parent;
        obj.SetActive(true);
        // Rows are spaced 76 units apart downward; the grid's Reposition in Refresh may later lay
        // them out again.
        obj.transform.localPosition = new Vector3(0, -76 * _index, 0);
        obj.transform.localScale = Vector3.one;
        RankingSingle tmp1 = obj.GetComponent<RankingSingle>();
        if (tmp1 == null)
        {
            tmp1 = obj.AddComponent<RankingSingle>();
        }
        tmp1.SetData(info);
        return tmp1;
    }
}
