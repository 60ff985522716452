/*
 * Loads resources by type: textures as Texture, TEXT and FONT both as TextAsset, anything else
 * untyped, all from Resources, which gives null when nothing matches; GetPet instead asks AssetMng
 * for a callback load from the persistent data path.
 */
using UnityEngine;

/// <summary>
/// 资源加载：界面、贴图等按资源类型从Resources里取；宠物模型经AssetMng加载
/// </summary>
public static class exResources
{
    public static Object GetResource(ResourceType _type, string _name)
    {
        switch (_type)
        {
            case ResourceType.TEXTURE:
                return Resources.Load(_name, typeof(Texture));
            case ResourceType.TEXT:
            case ResourceType.FONT:
                return Resources.Load(_name, typeof(TextAsset));
            default:
                return Resources.Load(_name);
        }
    }

    /// <summary>
    /// 加载宠物模型（骨骼名即资源名），加载完成后回调；卸载用同一路径
    /// </summary>
    public static AssetMng.DownloadID GetPet(string _bone, System.Action<GameObject, EResult> _callback)
    {
        return AssetMng.instance.LoadAsset<GameObject>(AssetMng.GetPathWithExtension(_bone, AssetPathType.PersistentDataPath), _callback);
    }
}
