/*
 * Table asset whose infoList holds SceneNPCRef rows and starts empty.
 */
using System.Collections.Generic;

public class SceneNPCRefTable : AssetTable 
{
	public List<SceneNPCRef> infoList = new List<SceneNPCRef>();
}
