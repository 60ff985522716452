/*
 * Displays the talent awakening upgrade panel: the item and count needed to advance from the
 * current awakening level, the talent requirement text, and one row per attribute comparing the
 * current level's value with the next level's. FillInfo reads both levels' config rows when the
 * panel is enabled, and again on every talent info event while it stays enabled. The upgrade
 * button only sends a request, so the panel updates when the manager raises that event.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalentUpLvPanel : MonoBehaviour 
{
    protected AwakenRef curData = null;
    protected AwakenRef nextData = null;

    public UIButton closeBtn;

    public UIGrid attrPoint;

    public PropUpUI singlePrefab;

    protected List<PropUpUI> attrItemList = new List<PropUpUI>();

    public ItemUI ui;

    public UILabel upStageCostNumLab;
    public UILabel needUpStageNumLab;

    public UIButton upStageBtn;

    public GameObject unMaxObj;
    public GameObject maxObj;

    void Awake()
    {
        if ( closeBtn != null )
        {
            // Closing only deactivates the panel, which runs OnDisable and drops the event
            // subscription.
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject go)
            {
                this.gameObject.SetActive(false);
            };
        }
        if ( upStageBtn != null )
        {
            UIEventListener.Get(upStageBtn.gameObject).onClick = OnClickUpStage;
        }
    }

    void OnEnable()
    {
        // Filling before subscribing shows the current data at once rather than waiting for the
        // next event.
        FillInfo();
        GameCenter.talentMng.OnTalentInfoEvent += FillInfo;
    }

    void OnDisable()
    {
        GameCenter.talentMng.OnTalentInfoEvent -= FillInfo;
    }

    void OnClickUpStage(GameObject _game)
    {
        GameCenter.talentMng.C2S_AskTalentUpAwaken();
    }

    void FillInfo()
    {
        List<AttributePair> pList1 = new List<AttributePair>();
        List<AttributePair> nList1 = new List<AttributePair>();

        curData = ConfigMng.Instance.GetTalentAwakenRefTable( GameCenter.talentMng.GetCurTalentInfo.GetCurAwakenLv );
        // A missing row for the next level marks the maximum awakening level, which turns unMaxObj
        // off and maxObj on.
        nextData = ConfigMng.Instance.GetTalentAwakenRefTable(GameCenter.talentMng.GetCurTalentInfo.GetCurAwakenLv + 1 );

        if ( curData != null )
        {
            pList1 = curData.attribute;
        }

        if ( nextData != null )
        {
            nList1 = nextData.attribute;
        }

        if ( unMaxObj != null && maxObj != null )
        {
            unMaxObj.SetActive( nextData != null );
            maxObj.SetActive( nextData == null );
        }
        if ( ui != null && curData != null )
        {
            ui.FillInfo(new EquipmentInfo( curData.awakeningitems.eid, curData.awakeningitems.count, EquipmentBelongTo.PREVIEW, 0 ));
        }
        
        if ( upStageCostNumLab != null && curData != null )
        {
            string colorStr = null;

            // The label is green when the inventory holds at least the required count and red
            // otherwise, and it reads held/required; for example, 3 held of 5 gives a red "3/5".
            if ( GameCenter.inventoryMng.GetNumberByID( curData.awakeningitems.eid ) >= (ulong)curData.awakeningitems.count )
            {
                colorStr = "[00FF5AFF]";
            }
            else
            {
                colorStr = "[FF0000FF]";
            }
            upStageCostNumLab.text = colorStr + GameCenter.inventoryMng.GetNumberByID( curData.awakeningitems.eid ) + "/" +  curData.awakeningitems.count;
        }

        if ( needUpStageNumLab != null && curData != null )
        {
            // Text template 267 has its "#0#" placeholder replaced by the current level's talent
            // requirement.
            needUpStageNumLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(267).textReplace.Replace("#0#", curData.talent.ToString());
        }

        if ( attrPoint != null )
        {
            for (int i = 0; i < nList1.Count; i++)
            {
                // Rows are pooled: a row is instantiated under the grid only when the pool is
                // shorter than the next level's attribute list, and existing rows are reused
                // otherwise.
                if (attrItemList.Count <= i)
                {
                    GameObject soulItem = UnityEngine.Object.Instantiate(singlePrefab.gameObject) as GameObject;
                    PropUpUI ps = soulItem.GetComponent<PropUpUI>();
                    soulItem.transform.parent = attrPoint.transform;
                    soulItem.transform.localPosition = Vector3.zero;
                    soulItem.transform.localScale = Vector3.one;
                    attrItemList.Add(ps);
                }
                attrItemList[i].gameObject.SetActive(true);
                ProperSinger ps2 = null;
                {
                    if( curData == null && nextData != null )
                    {
                        // With no current-level row, each attribute is shown rising from 0 to the
                        // next level's value.
                        ps2 = new ProperSinger( nList1[ i ].tag, 0, nList1[ i ].value );
                    }
                    else if( curData != null && nextData != null )
                    {
                        // pList1[i] is read by position, so the current level's attribute list
                        // must be at least as long as the next level's and list the same
                        // attributes in the same order.
                        ps2 = new ProperSinger( nList1[ i ].tag, pList1[ i ].value, nList1[ i ].value );
                    }
                    else if( curData != null )
                    {
                        ps2 = new ProperSinger( pList1[ i ].tag, pList1[ i ].value, 0 );
                    }
                    attrItemList[i].FillInfo( ps2, 0);
                }
            }
            // Lays out any rows that were just added along with the reused ones.
            attrPoint.Reposition();
        }
    }


}
