/*
 * An empty ActorData subclass whose constructor sets no fields.
 */
using UnityEngine;

public class NpcData : ActorData {

	public NpcData () {
	
	}
}
