/*
 * Table asset whose infoList holds SceneItemDisRef rows and starts empty.
 */
using System.Collections.Generic;

public class SceneItemDisRefTable : AssetTable
{
	public List<SceneItemDisRef> infoList = new List<SceneItemDisRef>();
}
