/*
 * Moves the object in a straight line to destLocalPos with uniform acceleration, then destroys it.
 */
using UnityEngine;

public class UIEffectFly : MonoBehaviour 
{
	public Vector3 destLocalPos = Vector3.one;
	public float speed = 50;
	public float acceleratedSpeed = 0;
	private Vector3 sourcePos = Vector3.one;
	private Vector3 normalDirectVector = Vector3.one;
	private float usedTime = 0;
	private float allDistance = 0;
	private bool needDestroy = false;
	
	private Vector3 DestLocalPos
	{
		get;set;
	}
	
	// Use this for initialization
	void Start () 
	{
	
		gameObject.SetActive(true);
		sourcePos= gameObject.transform.localPosition;
		allDistance = Vector3.Magnitude(destLocalPos - sourcePos);
		normalDirectVector = Vector3.Normalize(destLocalPos - sourcePos);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(needDestroy) 
		{	Destroy(gameObject);
			return ;
		}
		usedTime +=Time.deltaTime;
		// Distance travelled is speed·t + ½·a·t²; at speed 50 with no acceleration that is 100
		// after 2 s.
		float distance= speed*usedTime+0.5f*acceleratedSpeed*usedTime*usedTime;
		if( distance>=allDistance)
		{
			gameObject.transform.localPosition = destLocalPos;
			// The object is snapped onto the destination and destroyed on the next frame; a
			// zero-length path finishes on the first Update.
			needDestroy = true;
			return ;
		}
		transform.localPosition = sourcePos + normalDirectVector * distance;
	}
	
}
