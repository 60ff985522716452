/*
 * An asset table of companion hero rows. A row holds display data (name, intro, icons, picture,
 * resource name) and skill, equipment and model id lists. It also holds property lines as
 * EntourageProp, growth and fighting values, and the soul item and count needed. The rest are
 * speeds, scale, name height, the follow, stop, teleport and attack ranges for PvE and PvP, and a
 * preview position and rotation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageRefTable : AssetTable
{
    public List<EntourageRef> infoList = new List<EntourageRef>();
}

[Serializable]
public class EntourageRef
{
    public int id;
    /// <summary>
    /// An int holding EntourageMngType's numbers 1-3, not the enum itself.
    /// </summary>
    public int type;
    public int indexId;
    public int quility;
    public string petname = string.Empty;
    public string petintro = string.Empty;
    public string headIcon = string.Empty;
    public string pic = string.Empty;
    public string res_name = string.Empty;
    public int normalSkill;
    public List<int> skillList = new List<int>();
    public List<int> equipList = new List<int>();
    public List<int> modelList = new List<int>();
    public List<EntourageProp> propList = new List<EntourageProp>();
    public List<EntourageProp> showPropList = new List<EntourageProp>();
    public int hpLimitInc;
    public int atkInc;
    public int defInc;
    public int baseFighting;
    public int starpropFighting;
    public int showGs;
    public int needSoulId;
    public int needSoulNum;
    public float basemoveSpd;
    public float paceSpeed;
    public float modelScale;
    public float nameHeigiht;
    public float followRange;
    public float stopRange;
    public float teleportRange;
    public float pveAtkRange;
    public float pveMasterAtkRange;
    public float pveReturnRange;
    public float pvpAttackRange;
    public float pvpDefenseRange;
    public float pvpMasterAtkRange;
    public Vector3 previewPostion;
    public Vector3 previewRotation;
}
