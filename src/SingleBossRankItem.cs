/*
 * Fills one row of the boss damage ranking from a RankingInfo, and clones itself when a list needs
 * more rows. Ranks 1 to 3 get a fixed sprite and hide the number label; any other rank hides the
 * icon and shows the number. The name is shown in bold and the damage comes from RankGS.
 */
using UnityEngine;
using st.net.NetBase;

public class SingleBossRankItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel rank;
    public UILabel personName;
    public UILabel damageLab;

    public void SetData(RankingInfo info)
    {
        // Rank 2 sets the second sprite and hides the label; rank 7 hides the icon and writes "7".
        switch (info.Rank)
        {
            case 1:
                if(null != icon)
                {
                    icon.spriteName = "Pic_ui_0163";
                }
                if(null != rank)
                {
                    rank.gameObject.SetActive(false);
                }
                break;
            case 2:
                if (null != icon)
                {
                    icon.spriteName = "Pic_ui_0164";
                }
                if (null != rank)
                {
                    rank.gameObject.SetActive(false);
                }
                break;
            case 3:
                if (null != icon)
                {
                    icon.spriteName = "Pic_ui_0165";
                }
                if (null != rank)
                {
                    rank.gameObject.SetActive(false);
                }
                break;
            default:
                if (null != icon)
                {
                    icon.gameObject.SetActive(false);
                }
                if (null != rank)
                {
                    rank.text = info.Rank.ToString();
                }
                break;
        }
        if(null != personName)
        {
            // "[b]" is NGUI markup that draws the name in bold.
            personName.text = "[b]"+ info.RankName;
        }
        if(null != damageLab)
        {
            damageLab.text = info.RankGS.ToString();
        }
    }
    public SingleBossRankItem CreateNewRankInfoItem(Transform _parent)
    {
        // Cloning the component copies its whole GameObject, including the child labels and
        // sprite.
        SingleBossRankItem tmpInfo = GameObject.Instantiate(this) as SingleBossRankItem;
        tmpInfo.transform.parent = _parent;
        tmpInfo.transform.localPosition = Vector3.zero;
        tmpInfo.transform.localScale = Vector3.one;
        // The clone is activated because callers keep the template hidden.
        tmpInfo.gameObject.SetActive(true);
        return tmpInfo;
    }
}
