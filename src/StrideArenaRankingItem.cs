/*
 * Fills one row of the current ranking from a server rank entry: wins, VIP level, dan name and
 * icon, head icon, level with name, honor, server name and rank number. Labels left unassigned are
 * skipped.
 */
using UnityEngine;
using st.net.NetBase;
public class StrideArenaRankingItem : MonoBehaviour
{
    public UILabel winNumLab;
    public UILabel danNumLab;
    public UISprite danIcon;
    public UILabel vipLab;
    public UISprite headIcon;
    public UILabel playerNameLab;

    public UILabel progressValLab;

    public UILabel serverLab;
    public UILabel rankLab;

  
    public void SetData(global_arena_ranklist_info _data)
    {
        if (_data == null)
            return;
        if (winNumLab != null)
        {
            winNumLab.text = _data.win_time.ToString();
        }
        if(vipLab != null)
        {
            // For example, a vip_lev of 3 shows as "VIP.3".
            vipLab.text = "VIP."+_data.vip_lev.ToString();
        }
        // rank is the dan level key; when no config exists, the dan label and icon keep their
        // previous values.
        StrideArenadanlevelRef dan = ConfigMng.Instance.GetStrideArenadanlevelRef((int)_data.rank);
        if (danNumLab != null&& dan != null)
        {
            danNumLab.text = dan.name;
        }
        if (danIcon != null&& dan != null)
        {
            danIcon.spriteName = dan.item;
        }
        if (headIcon != null)
        {
            PlayerHeadIconRef headConfig = ConfigMng.Instance.GetPlayerHeadIconRef((int)_data.head_id);
            headIcon.spriteName = headConfig.iconName;
        }
        if (playerNameLab != null)
        {
            // A lev of 45 gives "Lv.45" followed by two spaces and then the name.
            playerNameLab.text = "Lv."+_data.lev+"  "+_data.name;
        }
        if (progressValLab != null)
        {
            progressValLab.text = _data.honor.ToString();
        }
        if (serverLab != null)
        {
            serverLab.text = _data.server_name;
        }
        if(rankLab != null)
        {
            rankLab.text = _data.rank_num.ToString();
        }
    }
}
