/*
 * Holds one artifact's config ID, level and active and in-use flags, filled from a server property
 * entry.
 */
using st.net.NetBase;

public class ArtifactData : ActorData
{
	public int configID;
	public int lev = 1;
	
	public bool isUsing;
	public bool isActive;
	
	public ArtifactData()
	{
	}
	
	public ArtifactData(property_list _data,bool _isUse)
	{
		configID = (int)_data.propertyId;
		lev = (int)_data.propertyVal;
		isActive = true;
		isUsing = _isUse;
	}
	
}
