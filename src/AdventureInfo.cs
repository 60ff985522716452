/*
 * Wraps one adventure's config record, looked up once by id in the constructor. It exposes the
 * record's name, picture and lock text.
 */
using UnityEngine;

public class AdventureInfo 
{
	public enum State{
		None = 0,
		Process = 1,
		AlwaysProcess = 2,
		NotOpen = 3,
		Finish = 4,
	};
	
	protected State curState;
	protected AdventureRef curRef;
	
	
	public AdventureInfo(int _id)
	{
		curRef = ConfigMng.Instance.GetAdventureRef(_id);
	}
	
	public string Name 
	{ 
		// If the lookup returned null, this and the other text getters return string.Empty instead
		// of throwing.
		get { return curRef == null ? string.Empty : curRef.name; }
	}
	
	public string PicName 
	{ 
		get { return curRef == null ? string.Empty : curRef.pic; }
	}
	
	public State CurState
	{
		get { return curState; }
	}
	
	public string LockDes
	{
		get { return curRef == null ? string.Empty : curRef.opendes; }
	}

}
