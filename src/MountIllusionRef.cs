/*
 * Describes a mount appearance: name and model, the illusionltem, hechengID and hechengNUM ids,
 * front, back and ride attach points, center height, preview scales, sort order and an
 * EntourageProp list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MountIllusionRef
{  
    public String illusionName;
    
    public String mountModel;
	
    public Int32 id;
    
    public Int32 illusionltem;
    
    public Vector3 frontPoint;//坐骑上前挂点
    
    public Vector3 backPoint;//坐骑上后挂点
    
    public RecastType recastType;
    
    public Boolean haveEffect;
    
    public Int32 gs;
    
    public Int32 hechengID;
    
    public Int32 hechengNUM;
    
    public Int32 sort;
    
    public Vector3 ridePoint;//乘坐点
    
    public float centerHeight  ;//中心点高度
    
    /// <summary>
    /// Starts as Vector3.zero, the same as the default for a Vector3 field, so an unset preview
    /// scale reads as zero on every axis.
    /// </summary>
    public Vector3 previewPscale  = Vector3.zero;//预览小精灵大小
    
    public Vector3 previewRscale  = Vector3.zero;//预览特殊模型大小
    
    public List<EntourageProp> propertyList = new List<EntourageProp>();
}

public class MountIllusionRefTable : AssetTable
{
	public List<MountIllusionRef> infoList = new List<MountIllusionRef>();
}
