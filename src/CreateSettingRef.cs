using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CreateSettingRefTable : AssetTable 
{
    public List<CreateSettingRef> infoList = new List<CreateSettingRef>();
}
[Serializable]
public class CreateSettingRef 
{
	public int id;
    public List<int> baseEquipList = new List<int>();
    public List<int> choseEquipOneList = new List<int>();
    public List<int> choseEquipTwoList = new List<int>();
    public List<int> choseEquipThreeList = new List<int>();
    public List<int> choseEquipFourList = new List<int>();
}
