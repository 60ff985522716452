/*
 * A prompt whose go button hides it and switches to the limit-boss UI and whose close button only
 * hides it; each time it is enabled it shows the remaining challenge count.
 */
using UnityEngine;

/// <summary>
/// 主界面的限时boss提示：显示剩余挑战次数，点击前往限时boss界面
/// </summary>
public class LimitBossChallengeWnd : MonoBehaviour
{
    public UIButton goBtn;
    public UIButton closeBtn;
    public UILabel timesLab;

    void Awake()
    {
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = (GameObject go) =>
            {
                gameObject.SetActive(false);
                GameCenter.uIMng.SwitchToUI(GUIType.LIMITBOSS);
            };
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => { gameObject.SetActive(false); };
        }
    }

    void OnEnable()
    {
        if (timesLab != null)
        {
            BossTimeLimitInfo info = GameCenter.bossTimeLimitMng.GetCurInfo;
            // Shows 0 when bossTimeLimitMng has no current info.
            timesLab.text = info != null ? info.GetTimes.ToString() : "0";
        }
    }
}
