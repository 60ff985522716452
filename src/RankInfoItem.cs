/*
 * Fills one ranking row from any of five record types through SetData overloads, each writing
 * whichever labels are assigned on the prefab. The treasure, limit-summon and maze overloads turn
 * on a medal icon for ranks 1 to 3 and show the numeric rank label only above 3. The world boss
 * and RankingInfo overloads only set text. CreateNewRankInfoItem clones this component's object to
 * make further rows.
 */
using UnityEngine;

public class RankInfoItem : MonoBehaviour {

    public GameObject firstIcon;
    public GameObject twoIcon;
    public GameObject threeIcon;

    public UILabel rankLab;
    public UILabel playerName;
    public UILabel prof;
    public UILabel countLab;
    public UILabel damageLab;
    public UILabel inspireLevLab;
    /// <summary>
    /// Rank 2, for example, turns on only twoIcon and hides rankLab, though rankLab's text is still
    /// set to 2. A rank of 0 or below shows no icon and no label.
    /// </summary>
    public void SetData(st.net.NetBase.treasure_ranking_des _info)
    {
        if (_info != null)
        {
            if (firstIcon != null)
            {
                firstIcon.SetActive(_info.rank == 1);
            }
            if (twoIcon != null)
            {
                twoIcon.SetActive(_info.rank == 2);
            }
            if (threeIcon != null)
            {
                threeIcon.SetActive(_info.rank == 3);
            }
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(_info.rank > 3);
            }
            if (rankLab != null)
            {
                rankLab.text = _info.rank.ToString();
            }
            if (playerName != null)
            {
                playerName.text = _info.name;
            }
            if (prof != null)
            {
                // The profession label is the name from the player config, looked up by prof cast
                // to int.
                prof.text = ConfigMng.Instance.GetPlayerConfig((int)_info.prof).name;
            }
            if (countLab != null)
            {
                // countLab shows times here; the maze overload puts lucky into it instead.
                countLab.text = _info.times.ToString();
            }
        }
        else
        {
            Debug.LogError("数据为空");
        }
    }

    /// <summary>
    /// Same layout as the treasure overload, for limit-summon ranking records.
    /// </summary>
    public void SetData(st.net.NetBase.limit_summon_ranking_des _info)
    {
        if (_info != null)
        {
            if (firstIcon != null)
            {
                firstIcon.SetActive(_info.rank == 1);
            }
            if (twoIcon != null)
            {
                twoIcon.SetActive(_info.rank == 2);
            }
            if (threeIcon != null)
            {
                threeIcon.SetActive(_info.rank == 3);
            }
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(_info.rank > 3);
            }
            if (rankLab != null)
            {
                rankLab.text = _info.rank.ToString();
            }
            if (playerName != null)
            {
                playerName.text = _info.name ;
            }
            if (prof != null)
            {
                prof.text = ConfigMng.Instance.GetPlayerConfig((int)_info.prof).name;
            }
            if (countLab != null)
            {
                countLab.text = _info.times.ToString() ;
            }
        }
        else
        {
            Debug.LogError("数据为空");
        }
    }

    /// <summary>
    /// No null check and no icon handling: only rank, name, damage and inspire level are written.
    /// </summary>
    public void SetData(st.net.NetBase.worldboss_damage_info _info)
    {
        if (rankLab != null)
        {
            rankLab.text = _info.rank.ToString();
        }
        if (playerName != null)
        {
            playerName.text = _info.name;
        }
        if (damageLab != null)
        {
            damageLab.text = _info.damage.ToString();
        }
        if (inspireLevLab != null)
        {
            inspireLevLab.text = _info.inspire_lv.ToString();
        }
    }

    /// <summary>
    /// Writes RankGS into damageLab, so a RankingInfo row reuses the damage column for that value.
    /// </summary>
    public void SetData(RankingInfo _info)
    {
        if (rankLab != null)
        {
            rankLab.text = _info.Rank.ToString();
        }
        if (playerName != null)
        {
            playerName.text = _info.RankName;
        }
        if (damageLab != null)
        {
            damageLab.text = _info.RankGS.ToString();
        }
    }

    public void SetData(st.net.NetBase.maze_ranklist _info)
    {
        if (firstIcon != null)
        {
            firstIcon.SetActive(_info.rank == 1);
        }
        if (twoIcon != null)
        {
            twoIcon.SetActive(_info.rank == 2);
        }
        if (threeIcon != null)
        {
            threeIcon.SetActive(_info.rank == 3);
        }
        if (rankLab != null)
        {
            rankLab.gameObject.SetActive(_info.rank > 3);
            rankLab.text = _info.rank.ToString();
        }

        if (playerName != null)
        {
            playerName.text = _info.name;
        }
        if (countLab != null)
        {
            countLab.text = _info.lucky.ToString();
        }
    }

    /// <summary>
    /// Clones this instance with its object and parents it under _parent. It resets local position
    /// and scale so the grid decides placement, and activates the clone so a copy of an inactive
    /// template still shows.
    /// </summary>
    public RankInfoItem CreateNewRankInfoItem(Transform _parent)
    {
        RankInfoItem rankInfoItem = Instantiate<RankInfoItem>(this);
        rankInfoItem.transform.parent = _parent;
        rankInfoItem.transform.localPosition = Vector3.zero;
        rankInfoItem.transform.localScale = Vector3.one;
        rankInfoItem.gameObject.SetActive(true);
        return rankInfoItem;
    }

}
