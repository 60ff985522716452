/*
 * Guild spoils panel with toggles and two sections, total damage and boss-kill rewards, each with
 * a grid and a template item. Awake hides both sections and binds the two one-key reward buttons
 * and the close button. Closing only deactivates the panel's own GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildSpoilsUi : MonoBehaviour 
{
    #region Public UI
    public UIToggle[] togs;
    public UIButton closeUi;
    public GameObject allDamage;
    public GameObject killBossrewards;
    public UILabel allDamageLab;
    public GuildSpoilsItem damageItem;
    public UIGrid damageParent;
    public UIButton oneKeyGetDamageReawad;
    public GuildSpoilsItem killBossItem;
    public UIGrid killBossParent;
    public UIButton oneKeyGetKillReward;
    #endregion
    #region Protected Data
    protected List<GuildSpoilsItem> damageItems = new List<GuildSpoilsItem>();
    protected List<GuildSpoilsItem> killBossItems = new List<GuildSpoilsItem>();
    #endregion
    #region Unity Functions
    void Awake()
    {
        // Awake runs once per instance, so both sections start hidden only the first time; later
        // reopenings keep whatever state the sections were left in.
        if (killBossrewards != null)
        {
            killBossrewards.SetActive(false);
        }
        if (allDamage != null)
        {
            allDamage.SetActive(false);
        }
        if (oneKeyGetDamageReawad != null)
        {
            UIEventListener.Get(oneKeyGetDamageReawad.gameObject).onClick = OneKeyGetDamageReawad;
        }
        if (oneKeyGetKillReward != null)
        {
            UIEventListener.Get(oneKeyGetKillReward.gameObject).onClick = OneKeyGetKillReward;
        }
        if(closeUi!=null)
        {
            UIEventListener.Get(closeUi.gameObject).onClick = (GameObject a) =>
            {
                // Deactivating rather than destroying keeps the panel and its item lists alive
                // until it is shown again.
                gameObject.SetActive(false);
            };
        }
    }
    #endregion
    #region Private Functions
    private void OneKeyGetDamageReawad(GameObject go)
    {
       
    }
    private void OneKeyGetKillReward(GameObject go)
    {
      
    }
    #endregion
}
