/*
 * Shows the arena inspire level with the current and next level's bonus text and the item cost of
 * the next step, and sends the buy-inspire request. Start wires the buttons; Refresh, called with
 * a level and a type, reads two config rows and switches the window between the upgrade view and
 * the maxed view.
 */
using UnityEngine;

public class ArenaInspireWnd : MonoBehaviour
{
    public UIButton closeBtn;
    public UILabel inspiringLevLab;
    public UILabel curDesLab;
    public UILabel nextDesLab;
    public GameObject fullMaxObj;
    public UIButton inspiringBtn;
    public UISprite costIcon;
    public UILabel costLab;


    void Start ()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (a) => { this.gameObject.SetActive(false); };
        }

        if (inspiringBtn != null)
        {
            UIEventListener.Get(inspiringBtn.gameObject).onClick = AskInspire;
        }
	}

    /// <summary>
    /// Reads the rows for _inspireLev and _inspireLev + 1 of the same _type; for level 3, rows 3
    /// and 4 are read.
    /// </summary>
    public void Refresh(int _inspireLev, int _type)
    {
        if(inspiringLevLab != null)
        {
            inspiringLevLab.text = _inspireLev.ToString();
        }
        SummaryInspireTypeRef cur = ConfigMng.Instance.GetSummaryInspireTypeRef(_inspireLev, _type);
        SummaryInspireTypeRef next = ConfigMng.Instance.GetSummaryInspireTypeRef((_inspireLev + 1 ), _type);

        if (curDesLab != null)
        {
            curDesLab.text = cur.addGs;
        }

        // A missing next-level row means the top level, so the else branch shows fullMaxObj and
        // hides the next-level text and the inspire button.
        if(next != null)
        {
            if (nextDesLab != null)
            {
                nextDesLab.text = next.addGs;
            }
            if (fullMaxObj != null)
            {
                fullMaxObj.SetActive(false);
            }
            if (inspiringBtn != null)
            {
                inspiringBtn.gameObject.SetActive(true);
            }
            if (nextDesLab != null)
            {
                nextDesLab.gameObject.SetActive(true);
            }

            // The cost shown is the current row's cost, the price of going up one level; the
            // EquipmentInfo only supplies the icon sprite.
            EquipmentInfo costInfo = new EquipmentInfo(cur.cost.eid, EquipmentBelongTo.PREVIEW, 0);
            if (costInfo != null)
            {
                if (costIcon != null)
                {
                    costIcon.spriteName = costInfo.ImageMap;
                }
                if (costLab != null)
                {
                    costLab.text = cur.cost.count.ToString();
                }
            }
        }
        else
        {
            if (fullMaxObj != null)
            {
                fullMaxObj.SetActive(true);
            }
            if (nextDesLab != null)
            {
                nextDesLab.gameObject.SetActive(false);
            }
            if (inspiringBtn != null)
            {
                inspiringBtn.gameObject.SetActive(false);
            }
        }
    }

    void AskInspire(GameObject go)
    {
        GameCenter.arenaMng.C2S_AskBuyNewArenaInspire();
    }
}
