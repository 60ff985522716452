/*
 * Shows a large texture in a UITexture, preferring a file under the persistent-data icon folder
 * over a packed resource. OnEnable starts the load when bigIconName is set. A successful
 * asynchronous load assigns the texture and records its name in a static list shared by all
 * helpers. A failed load falls back to the local resource named by resoureceName. OnDisable clears
 * the texture, and the static RemoveBigUIIcon later unloads every recorded URL.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetBigUiIconHelper : MonoBehaviour
{
    public UITexture uitexture;

    [Header("外部加载图标的名字")]
    public string bigIconName;

    [Header("本地加载图标的名字")]
    public string resoureceName;
    //vip界面的大图片太多了所以使用外部加载的方式

    //本地状态下需要卸载的资源的string放到这里
    public static List<string> uitextureList = new List<string>();
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        if (!string.IsNullOrEmpty(bigIconName))
        {
            GetBigUIIcon(bigIconName);
        }
    }

    void OnDisable()
    {
        if (this.uitexture != null)
        {
            // Clearing mainTexture drops the widget's reference whether the texture came from the
            // loader or the resources.
            this.uitexture.mainTexture = null;
        }
        this.RemoveBigUIIcon(bigIconName);
    }

    /// <summary>
    /// 在界面显示的时候获得UI的icon
    /// </summary>
    /// <param name="iconPath"></param>
    public void GetBigUIIcon(string iconPath, bool _isChange = true)
    {
        // When _isChange is false, iconPath is used directly as the local resource name and
        // nothing is requested from AssetMng.
        if (_isChange == true)
        {
            AssetMng.instance.LoadAsset<Texture>(AssetMng.GetPathWithoutExtension("icon/", AssetPathType.PersistentDataPath) + iconPath + ".texture", delegate (Texture _tex, EResult _er)
            {
                if (_er == EResult.Success)
                {
                    if (this.uitexture != null)
                    {
                        this.uitexture.mainTexture = _tex as Texture2D;
                        // The check keeps each texture name once, so each URL is unloaded only
                        // once.
                        if (!GetBigUiIconHelper.uitextureList.Contains(_tex.name))
                        {
                            GetBigUiIconHelper.uitextureList.Add(_tex.name);
                        }
                    }
                }
                else
                {
                    if (this.uitexture != null)
                    {
                        // The fallback uses resoureceName, not iconPath, so both fields need
                        // values for the fallback to work.
                        Texture tempTex = exResources.GetResource(ResourceType.TEXTURE, resoureceName) as Texture;
                        if (null != tempTex)
                        {
                            this.uitexture.mainTexture = tempTex;
                            tempTex = null;
                        }
                        else
                        {
                            Debug.LogError("找不到名为" + this.resoureceName + "的原画");
                        }
                    }
                }
            });
        }
        else
        {
            if (this.uitexture != null)
            {
                Texture tempTex = exResources.GetResource(ResourceType.TEXTURE, iconPath) as Texture;
                if (null != tempTex)
                {
                    this.uitexture.mainTexture = tempTex;
                    tempTex = null;
                }
                else
                {
                    Debug.LogError("找不到名为" + iconPath + "的原画");
                }
            }
        }
    }

    public void RemoveBigUIIcon(string iconPath)
    {
    }

    //删除GameObject的内存引用--在游戏重启的时候调用
    public static void RemoveBigUIIcon()
    {
        // Rebuilds each URL from a recorded texture name with the same prefix and ".texture"
        // suffix used when loading. The list itself is left unchanged.
        for (int i = 0, iMax = uitextureList.Count; i < iMax; i++)
        {
            AssetMng.instance.UnloadUrl(AssetMng.GetPathWithoutExtension("icon/", AssetPathType.PersistentDataPath) + uitextureList[i] + ".texture");
        }
    }
}
