/*
 * Table asset that keeps PlayerConfig rows in infoList, which starts empty.
 */
using System.Collections.Generic;

public class PlayerConfigRefTable : AssetTable 
{
    public List<PlayerConfig> infoList = new List<PlayerConfig>();
}
