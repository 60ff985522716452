/*
 * Table asset whose infoList holds SkillBuffRef rows and starts empty.
 */
using System.Collections.Generic;

public class SkillBuffRefTable : AssetTable 
{
	public List<SkillBuffRef> infoList = new List<SkillBuffRef>();
}
