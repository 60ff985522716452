/*
 * Shows the worn artifact's name and icon on a button, and shows whether speed-up has been bought.
 * GameCenter.artifactMng holds that state. If it has been bought, the remaining time counts down
 * from the manager's TimeCount. If not, a click sends the purchase request.
 */
using UnityEngine;

/// <summary>
/// 主界面的神器加速按钮：显示当前佩戴的神器；未购买加速时点击购买，已购买时显示剩余时间
/// </summary>
public class ArtifactFastItem : MonoBehaviour
{
    public UIButton buyBtn;
    public UISprite icon;
    public UILabel nameLab;
    public GameObject fastObj;
    public UITimer fastTimer;

    void Awake()
    {
        if (buyBtn != null)
        {
            UIEventListener.Get(buyBtn.gameObject).onClick = OnClickBuy;
        }
    }

    public void SetData(ArtifactInfo _info)
    {
        // A null info leaves the name and icon as they were, but the speed-up state below is still
        // refreshed.
        if (_info != null)
        {
            if (nameLab != null)
            {
                nameLab.text = _info.ArtifactName;
            }
            if (icon != null)
            {
                icon.spriteName = _info.PicTexture;
            }
        }
        bool isFast = GameCenter.artifactMng.IsBuyFast;
        if (fastObj != null)
        {
            fastObj.SetActive(isFast);
        }
        // When speed-up is not bought, the timer is not restarted; only fastObj is hidden.
        if (fastTimer != null && isFast)
        {
            fastTimer.StartIntervalTimer(GameCenter.artifactMng.TimeCount);
        }
    }

    protected void OnClickBuy(GameObject _go)
    {
        // The state is checked again at click time, so a click after the purchase sends nothing.
        if (!GameCenter.artifactMng.IsBuyFast)
        {
            GameCenter.artifactMng.C2S_ReqBuyArtifactFast();
        }
    }
}
