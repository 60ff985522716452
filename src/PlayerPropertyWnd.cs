/*
 * Shows the main player's model preview in a texture and fills each attribute label on open.
 * Closing clears the texture and the preview model before switching to MAINPLAYER_EQUIPMENT.
 */
using UnityEngine;


public class PlayerPropertyWnd : GUIBase
{
    public GameObject btnBack;
    public UILabel[] attrLabels;

    public UITexture texture;

    protected void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        if( btnBack != null )
        {
            UIEventListener.Get(btnBack).onClick = CloseWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void Refresh()
    {
        if( texture != null)
        {
            GameCenter.previewManager.TryPreviewSinglePlayer(GameCenter.mainPlayerMng.MainPlayerInfo, texture, true);
        }

        if( attrLabels != null )
        {
            for( int i = 0 , cout = attrLabels.Length ; i < cout ; i++ )
            {
                if( attrLabels[i] != null )
                {
                    attrLabels[i].text = ( i * 100 ).ToString();
                }
            }
        }
    }

    protected override void HandEvent(bool _bind )
    {
        base.HandEvent(_bind);
    }

    private void CloseWnd( GameObject go )
    {
        // Clearing the texture reference and then the model ends the preview before the window
        // switches away.
        if (texture != null)
        {
            texture.mainTexture = null;
        }
        GameCenter.previewManager.ClearModel();
        GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, GUIType.NONE);
    }
}
