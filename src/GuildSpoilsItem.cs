/*
 * Shows one entry of a guild ranking. The rank appears as one of three sprite badges for places 1
 * to 3, or as a number label beyond that. The name and the fighting value also appear. New entries
 * are clones of a template instance made by CreateNew.
 */
using UnityEngine;

public class GuildSpoilsItem : MonoBehaviour 
{
    #region Public UI
    public UILabel nameLab;
    

    public UISprite rankNum1;
    public UISprite rankNum2;
    public UISprite rankNum3;
    public UILabel rankNumLab;
    public UILabel damageCountLab;
   
    #endregion
    #region Public Functions
    public void SetData(st.net.NetBase.guild_ranklist _rankInfo, bool  _isMyselfInRank =false)
    {
        // A null _rankInfo hides all four rank visuals and leaves every text unchanged; a rank of
        // 0 or below also hides all four, though the number label's text is still written.
        if (rankNum1 != null)
        {
            rankNum1.gameObject.SetActive(_rankInfo!=null ? _rankInfo.rank ==1: false);
        }
        if (rankNum2 != null)
        {
            rankNum2.gameObject.SetActive(_rankInfo != null ? _rankInfo.rank == 2 : false);
        }
        if (rankNum3 != null)
        {
            rankNum3.gameObject.SetActive(_rankInfo != null ? _rankInfo.rank == 3 : false);
        }
        if (rankNumLab != null)
        {
            rankNumLab.gameObject.SetActive(_rankInfo != null ? _rankInfo.rank > 3 : false);
        }
        if (rankNumLab != null && _rankInfo != null)
        {
            // _rankInfo is read directly from here on, so the fields below are only set when it
            // is non-null.
            rankNumLab.text = _rankInfo.rank.ToString();
        }
        if (nameLab != null && _rankInfo != null)
        {
            nameLab.text = _rankInfo.name;
        }
        if (damageCountLab != null && _rankInfo != null)
        {
            damageCountLab.text = _rankInfo.fighting.ToString();
        }

    }
    public GuildSpoilsItem CreateNew(Transform _parent)
    {
        GameObject go = null;

        // The clone is made from this object, so GetComponent finds the GuildSpoilsItem copied
        // with it.
        go = GameObject.Instantiate(this.gameObject) as GameObject;
       
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go.GetComponent<GuildSpoilsItem>();
    }
    #endregion
}
