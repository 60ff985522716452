using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 在后台管理中设定的好的场景材质贴图连接列表
/// </summary>
[System.Serializable()]
public class SceneConfigData : ScriptableObject {
	public int instanceID;
	/// <summary>
	/// Name is a separate field from the inherited name property; setting one does not change the
	/// other.
	/// </summary>
	public string Name;
	public SceneAsset sceneAsset;
	
	/// <summary>
	/// These lists start empty; Unity saves public List&lt;string&gt; fields of a ScriptableObject
	/// with the asset.
	/// </summary>
	public List<string> materialDataList = new List<string>();
	public List<string> shaderDataList = new List<string>();
	public List<string> textureDataList = new List<string>();
	
	// 贴图 材质 着色器 连接
	
	
	public List<MaterialAsset> materialAssetList = new List<MaterialAsset>();//材质配置列表
}

[System.Serializable()]
public class MaterialRelationship
{
	public string matName;
	public string sdName;
	/// <summary>
	/// Starts empty, so a material with no texture pairs gives an empty list.
	/// </summary>
	public List<PropertyTexturePair> propertyPairList = new List<PropertyTexturePair>();
}

[System.Serializable()]
public class PropertyTexturePair
{
    /// <summary>
    /// 0 贴图   1漫反射   2光泽度   3法线范围   4溶解
    /// </summary>
    public int type;


    /// <summary>
    /// 对 texture的Key（材质贴图属性名称）
    /// </summary>
    public string propertyName;
    /// <summary>
    /// 贴图路径
    /// </summary>
    public string texName;
    /// <summary>
    /// 透明度
    /// </summary>
    public float value;
    /// <summary>
    /// 颜色
    /// </summary>
    public Color color;

    /// <summary>
    /// 备用材质参数
    /// </summary>
    public Vector4 v4;
}
