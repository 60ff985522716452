/*
 * Voice settings panel in which each VoiceToggle stands for a chat type whose self-play flag lives
 * in the chat manager, and the wifi toggle shows the inverse of IsAutoPlayVoice. Awake wires the
 * callbacks and then loads the toggles from the manager, so the panel opens with the stored
 * settings. Clicks write back immediately, and clicking the background sprite hides the panel.
 */
using UnityEngine;

public class VoiceSettingUI : MonoBehaviour
{
    public VoiceToggle[] toggles;
    public UIToggle wifi;

    public UISprite boxcollide;

    private void Awake()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null && toggles[i].toggle != null)
            {
                toggles[i].OnSelectToggle = SetSelfVoicePlay;
            }
        }
        if (wifi != null)
        {
            UIEventListener.Get(wifi.gameObject).onClick = SetWifiSelfVoicePlay;
        }

        if (boxcollide != null)
        {
            UIEventListener.Get(boxcollide.gameObject).onClick = CloseWnd;
        }

        InitToggle();
        InitWiFiToggel();
    }

    private void SetSelfVoicePlay(UIToggle _toggle,ChatInfo.Type _type)
    {
        if (_toggle != null)
        {
            // Stores the toggle's current value for its chat type in the manager.
            SelectToggle(_type, _toggle.value);
        }
    }

    private void SelectToggle(ChatInfo.Type _type, bool _select)
    {
        GameCenter.chatMng.SetChatTypeVoiceSelfPlaying(_type, _select);
    }

    private void SetWifiSelfVoicePlay(GameObject _obj)
    {
        Utils.DebugLog(!wifi.value);
        // A checked wifi toggle means auto-play is off, the same inversion InitWiFiToggel uses.
        GameCenter.chatMng.IsAutoPlayVoice = !wifi.value;
    }

    private void CloseWnd(GameObject _obj)
    {
        gameObject.SetActive(false);
    }

    private void InitToggle()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null && toggles[i].toggle != null)
            {
                toggles[i].toggle.value = GameCenter.chatMng.GetChatTypeVoiceSelfPlaying(toggles[i].type);
            }
        }
    }

    private void InitWiFiToggel()
    {
        if (wifi != null)
        {
            wifi.value = !GameCenter.chatMng.IsAutoPlayVoice;
        }
    }
}
