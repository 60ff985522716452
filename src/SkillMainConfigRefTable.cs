/*
 * Table asset whose infoList holds SkillMainConfigRef rows and starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SkillMainConfigRefTable : AssetTable 
{
	public List<SkillMainConfigRef> infoList = new List<SkillMainConfigRef>();
}
