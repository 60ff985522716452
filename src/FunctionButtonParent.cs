using UnityEngine;

/// <summary>
/// Start and Update are empty. The component holds no state.
/// </summary>
public class FunctionButtonParent : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
