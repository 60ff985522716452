/*
 * Fills one hero slot: its name, quality frame, grey state and hint labels, chosen by the
 * reincarnation count and whether an entourage entry is given. Awake only logs which serialized
 * references are missing; SetData then sets every widget and wires the close button to send an
 * activate request and report back through the callback.
 */
using System;
using UnityEngine;

public class HeroFigthItem : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel activeLab;
    public GameObject tipHeroFightLab;
    public UISprite frameSpr;
    public UISpriteEx iconSpr;
    public UIButton closeBtn;


    void Awake()
    {
        if (nameLab == null)
        {
            Debug.LogError("nameLab的引用为 null  !!!");
        }
        if (activeLab == null)
        {
            Debug.LogError("activeLab的引用为 null  !!!");
        }
        if (tipHeroFightLab == null)
        {
            Debug.LogError("tipHeroFightLab的引用为 null  !!!");
        }
        if (frameSpr == null)
        {
            Debug.LogError("frameSpr的引用为 null  !!!");
        }
        if (iconSpr == null)
        {
            Debug.LogError("iconSpr的引用为 null  !!!");
        }
    }

    public void SetData(NewEntourageInfo _info, Action<NewEntourageInfo> _callback)
    {
        // Above one reincarnation the slot shows the hero or an empty-slot hint; otherwise only
        // activeLab shows and the icon is greyed.
        if (GameCenter.reincarnationMng.GetTime > 1)
        {
            if (_info != null)
            {
                nameLab.gameObject.SetActive(true);
                activeLab.gameObject.SetActive(false);
                tipHeroFightLab.SetActive(false);
                iconSpr.IsGray = UISpriteEx.ColorGray.normal;
                // Quality picks the frame sprite and the name color tag: 3, 4 and 5 each have
                // their own, 6 shares 5's frame with a different tag, and any other value uses the
                // default pair.
                switch (_info.quility)
                {
                    case 3:
                        frameSpr.spriteName = "Icon_Quality_lan";
                        nameLab.text = "[76f2f3]" + _info.Name;
                        break;
                    case 4:
                        frameSpr.spriteName = "Icon_Quality_zi";
                        nameLab.text = "[cf70e0]" + _info.Name;
                        break;
                    case 5:
                        frameSpr.spriteName = "Icon_Quality_cheng";
                        nameLab.text = "[ff9000]" + _info.Name;
                        break;
                    case 6:
                        frameSpr.spriteName = "Icon_Quality_cheng";
                        nameLab.text = "[ff0000]" + _info.Name;
                        break;
                    default:
                        frameSpr.spriteName = "Icon_Quality_White";
                        nameLab.text = "[30ff00]" + _info.Name;
                        break;
                }
                if (closeBtn != null)
                {
                    // Assigned with =, so reusing the item replaces the previous handler; the
                    // click sends the entry's config ID with ASKACTIVE and then passes the entry
                    // to the callback.
                    UIEventListener.Get(closeBtn.gameObject).onClick = (go) =>
                    {
                        GameCenter.newentourageMng.C2S_Entourage(_info.ConfigID, NewEntourageActionType.ASKACTIVE);
                        _callback(_info);
                    };
                }
            }
            else
            {
                // No entry: only the hint is shown and the icon greyed.
                nameLab.gameObject.SetActive(false);
                activeLab.gameObject.SetActive(false);
                tipHeroFightLab.SetActive(true);
                iconSpr.IsGray = UISpriteEx.ColorGray.Gray;
            }
        }
        else
        {
            nameLab.gameObject.SetActive(false);
            activeLab.gameObject.SetActive(true);
            tipHeroFightLab.SetActive(false);
            iconSpr.IsGray = UISpriteEx.ColorGray.Gray;
        }
    }
}
