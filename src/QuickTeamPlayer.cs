using UnityEngine;

public class QuickTeamPlayer : MonoBehaviour {

    public UILabel level;
    public UILabel playerName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Fills one team member's level and name; info must not be null.
    /// </summary>
    public void SetInfo( SingleMember info )
    {
        if (level != null)
        {
            level.text = info.Level.ToString();
        }
        if (playerName != null)
        {
            playerName.text = info.Name;
        }
    }
}
