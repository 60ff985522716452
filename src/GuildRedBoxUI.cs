/*
 * One red box choice. SetData writes the box's count and diamond cost in bold and wires a send
 * button. That button checks RedBoxTimes and the player's diamonds before requesting the send and
 * closing GuildRedBoxWnd.
 */
using UnityEngine;

public class GuildRedBoxUI : MonoBehaviour
{
    public UILabel redBoxName;
    public UILabel diamondNum;
    public GameObject sendBtn;

    public void SetData(GuildRedBoxRef _refData) 
    {
        if (_refData != null)
        {
            if (redBoxName != null)
            {
                // The "[b]" prefix is NGUI bold markup.
                redBoxName.text = "[b]"+_refData.giveNumVal.ToString();
            }

            if (diamondNum != null)
            {
                diamondNum.text = "[b]" + _refData.spend.ToString();
            }

            if (sendBtn != null) 
            {
                // Assigning with = replaces any previous handler, so repeated SetData calls leave
                // just one handler.
                UIEventListener.Get(sendBtn.gameObject).onClick = (x) =>
                {
                    // While RedBoxTimes is above zero, the button is hidden and a click does
                    // nothing.
                    if (GameCenter.guildMng.RedBoxTimes<= 0) 
                    {
                        // The cost is compared as an unsigned value; with too few diamonds, the
                        // recharge prompt is shown and nothing is sent.
                        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (ulong)(long)_refData.spend)
                        {
                            GameCenter.guildMng.C2S_RequestSendRedBox(_refData.id);
                            GuildRedBoxWnd redBoxWnd = GameCenter.uIMng.GetGui<GuildRedBoxWnd>();
                            if (redBoxWnd != null) 
                            {
                                redBoxWnd.CloseUI();
                            }
                        }
                        else
                        {
                            GameCenter.rechargeMng.TipRechargeDiamond();
                        }
                    }
                }; 

                if (GameCenter.guildMng.RedBoxTimes > 0)
                {
                    sendBtn.SetActive(false);
                }
                else 
                {
                    sendBtn.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Loads the GUI resource and parents it with zero position and unit scale. It adds
    /// GuildRedBoxUI if the prefab lacks it, then fills it via SetData.
    /// </summary>
    public static GuildRedBoxUI CreateNew(GuildRedBoxRef _refData, Transform _parent)
    {
        GameObject tempUI = null;

        Object resource = exResources.GetResource(ResourceType.GUI, "Dungeon/Single_Dungen");
        tempUI = Object.Instantiate(resource) as GameObject;
        tempUI.transform.parent = _parent;
        tempUI.SetActive(true);
        tempUI.transform.localPosition = Vector3.zero;
        tempUI.transform.localScale = Vector3.one;

        GuildRedBoxUI script = tempUI.GetComponent<GuildRedBoxUI>();
        if (script == null)
        {
            script = tempUI.AddComponent<GuildRedBoxUI>();
        }

        script.SetData(_refData);

        resource = null;
        return script;
    }
}
