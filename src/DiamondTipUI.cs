/*
 * Shows one gem slot as locked when given null, or as open with the gem's sprite, name and level.
 */
using UnityEngine;

public class DiamondTipUI : MonoBehaviour
{
    public UISprite diamondSprite;
    public UILabel diamondName;
    public UILabel diamondLv;
    public GameObject openObj;
    public GameObject lockObj;
    private void Awake()
    {
    }
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }
    public void Refresh(DiamondServerData _data)
    {
        openObj.SetActive(_data != null);
        lockObj.SetActive(_data == null);
        if (_data == null) return;

        if (_data.LocalData != null)
        {
            diamondSprite.spriteName = _data.LocalData.picture;
            diamondName.text = _data.LocalData.diamonName;
        }
        else
        {
            Debug.LogError("_data.LocalData=null");
        }
        // The level is still shown when LocalData is missing. The prefix is NGUI bold markup.
        diamondLv.text = "[b]" + _data.Lv.ToString();
    }
}
