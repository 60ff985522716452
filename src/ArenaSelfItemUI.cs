/*
 * Fills the player's own arena summary: head icon and frame, rank or a no-rank marker, both fight
 * values, and either a countdown or a tips object depending on whether timed activity 5 is open.
 * The [b] prefix is NGUI bold markup.
 */
using UnityEngine;

public class ArenaSelfItemUI : MonoBehaviour
{
	public UILabel rankLab;
	public GameObject noRank;
	public UISprite headIcon;
    public UISprite headBgIcon;
	public UILabel fightLab;
	public UILabel entouragefightLab;
	public UITimer reTime;
	public GameObject tipsDes;

    public void SetData(ArenaData _info)
    {
        if (_info != null)
        {
            if (headIcon != null)
            {
                headIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
            }
            if (headBgIcon != null)
            {
                headBgIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.frameIcon;
            }
            // Rank 0 means unranked, so the rank label is swapped for the noRank object.
            if (_info.rank != 0)
            {
                if (rankLab != null)
                {
                    rankLab.gameObject.SetActive(true);
                    rankLab.text = "[b]" + _info.rank;
                }
                if (noRank != null)
                {
                    noRank.SetActive(false);
                }
            }
            else
            {
                if (rankLab != null)
                {
                    rankLab.gameObject.SetActive(false);
                }
                if (noRank != null)
                {
                    noRank.SetActive(true);
                }
            }
            if (fightLab != null)
            {
                fightLab.text = "[b]" + _info.fightValue;
            }
            if (entouragefightLab != null)
            {
                entouragefightLab.text = "[b]" + _info.entouragefightValue;
            }
            // While the activity is open, the countdown runs to the end time given by
            // ActivityTime(5) and the tips stay hidden. Otherwise the tips show and the timer is
            // hidden.
            if (GameCenter.bossTimeLimitMng.InOpenTime(5))
            {
                if (tipsDes != null) tipsDes.SetActive(false);
                if (reTime != null)
                {
                    reTime.gameObject.SetActive(true);
                    reTime.StartIntervalTimer(GameCenter.bossTimeLimitMng.ActivityTime(5));
                    // The handler is reassigned on each SetData call, so only the latest one runs.
                    // On timeout it returns the view to its closed-activity layout.
                    reTime.onTimeOut = (GameObject x) =>
                    {
                        if (tipsDes != null) tipsDes.SetActive(true);
                        if (reTime != null) reTime.gameObject.SetActive(false);
                    };
                }
            }
            else
            {
                if (tipsDes != null) tipsDes.SetActive(true);
                if (reTime != null) reTime.gameObject.SetActive(false);
            }
        }
    }
}
