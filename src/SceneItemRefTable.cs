/*
 * Table asset whose infoList holds SceneItemRef rows and starts empty.
 */
using System.Collections.Generic;

public class SceneItemRefTable : AssetTable 
{
	public List<SceneItemRef> infoList = new List<SceneItemRef>();
}
