/*
 * Table asset whose infoList holds SceneRef rows and starts empty.
 */
using System.Collections.Generic;

public class SceneRefTable : AssetTable 
{
	public List<SceneRef> infoList = new List<SceneRef>();
}
