/*
 * Shows one nearby team in a list row: the leader's name tinted by camp, the member count against
 * the team's capacity, and the team's fight value. It keeps the shown NearTeamInfo so a caller can
 * read it back through GetInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickTeamSingle : MonoBehaviour {

    public UILabel leadName;
    public UILabel number;
    public UILabel fight;

    NearTeamInfo curInfo = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetInfo( NearTeamInfo info )
    {
        curInfo = info;
        // Camp 2 gets one NGUI colour prefix and every other camp gets the other; the prefix is
        // put in front of the leader name.
        string colorStr = info.teamCamp == 2 ? "[95d8e8]" : "[f2c875]";
        if (leadName != null)
        {
            string name = string.Empty;
            List<SingleMember> list = info.memberList;
            // The leader is found by matching serverInstanceID to leaderID; if no member matches,
            // only the colour prefix is shown.
            for (int i = 0; i < list.Count; ++i )
            {
                SingleMember tempMemb = list[i];
                if (tempMemb.serverInstanceID == info.leaderID)
                {
                    name = tempMemb.Name;
                    break;
                }
            }
            leadName.text = colorStr + name;
        }
        if (number != null)
        {
            number.text = info.memberList.Count + "/" + info.maxPlayer;
        }
        if (fight != null)
        {
            fight.text = info.fight.ToString();
        }
    }

    public NearTeamInfo GetInfo()
    {
        return curInfo;
    }
}
