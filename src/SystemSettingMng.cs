using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs: render quality, sound, vibration, what to pick
/// up, what to show over the actors, the camera.
/// </summary>
public class SystemSettingMng
{
    public enum RendererQuality
    {
        HIGHT = 3,
    }

    public const string CAMERA_TYPE = "SystemSetting_CameraType";
    const string KQuality = "SystemSetting_Quality";
    const string KMusic = "SystemSetting_Music";
    const string KSoundEffect = "SystemSetting_SoundEffect";
    const string KVibrate = "SystemSetting_Vibrate";
    const string KBlood = "SystemSetting_Blood";
    const string KStateTexts = "SystemSetting_StateTexts";
    const string KPickWhite = "SystemSetting_PickWhite";
    const string KPickGreen = "SystemSetting_PickGreen";
    const string KPickBlue = "SystemSetting_PickBlue";

    /// <summary>
    /// True once the quality has been set by the frame rate measured at start; the FPS count
    /// runs until then.
    /// </summary>
    public static bool HasAutoSetQuality = false;

    public static bool ShowStateTexts
    {
        get { return GetBool(KStateTexts, true); }
        set { SetBool(KStateTexts, value); }
    }

    public bool FirstOpen;
    public int HereCurTime;

    public static SystemSettingMng CreateNew()
    {
        SystemSettingMng mng = new SystemSettingMng();
        mng.SetQualitySettings(mng.CurRendererQuality);
        return mng;
    }

    static bool GetBool(string _key, bool _default)
    {
        return PlayerPrefs.HasKey(_key) ? PlayerPrefs.GetInt(_key) == 1 : _default;
    }

    static void SetBool(string _key, bool _value)
    {
        PlayerPrefs.SetInt(_key, _value ? 1 : 0);
    }

    /// <summary>
    /// The quality the player chose; setting it applies it.
    /// </summary>
    public RendererQuality CurRendererQuality
    {
        get { return (RendererQuality)PlayerPrefs.GetInt(KQuality, (int)RendererQuality.HIGHT); }
        set
        {
            PlayerPrefs.SetInt(KQuality, (int)value);
            SetQualitySettings(value);
        }
    }

    /// <summary>
    /// Applies a quality for now, without changing the player's choice.
    /// </summary>
    public void SetQualitySettings(RendererQuality _quality)
    {
        QualitySettings.SetQualityLevel((int)_quality - 1);
    }

    public int CameraType
    {
        get { return PlayerPrefs.GetInt(CAMERA_TYPE, 0); }
        set { PlayerPrefs.SetInt(CAMERA_TYPE, value); }
    }

    public bool OpenMusic { get { return GetBool(KMusic, true); } set { SetBool(KMusic, value); } }
    public bool OpenSoundEffect { get { return GetBool(KSoundEffect, true); } set { SetBool(KSoundEffect, value); } }
    public bool OpenVibrate { get { return GetBool(KVibrate, true); } set { SetBool(KVibrate, value); } }
    public bool ShowBloodSlider { get { return GetBool(KBlood, true); } set { SetBool(KBlood, value); } }
    public bool IsPickWhiteEq { get { return GetBool(KPickWhite, true); } set { SetBool(KPickWhite, value); } }
    public bool IsPickGreenEq { get { return GetBool(KPickGreen, true); } set { SetBool(KPickGreen, value); } }
    public bool IsPickBlueEq { get { return GetBool(KPickBlue, true); } set { SetBool(KPickBlue, value); } }
}
