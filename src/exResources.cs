using UnityEngine;

/// <summary>
/// 资源加载：按资源类型从Resources里取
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
}
