/*
 * Shows one line of the guild operation log. It shows a description built from a text template
 * chosen by the operation type, resizes the collider to the description's height, and shows how
 * long ago the operation happened. Depending on the type, the #0# and #1# placeholders are
 * replaced by the actor's name, the affected member's name or a blessing description.
 */
using UnityEngine;

public class SingleRecrodsItem : MonoBehaviour
{
    #region Public Functions
    public UILabel desLab;
    public UILabel timeLab;
    public BoxCollider box;//注意！ 重排table位置时，需要把BOXCOLLOOER高 设置成和描述的高度同步才能正常工作
    #endregion
    #region Public Functions
    public void SetData(st.net.NetBase.guild_operation_list _data)
    {
        if (desLab != null)
        {
            // A type with no case here, such as 4, leaves desLab's text as it was.
            switch (_data.type)
            {
                case 1://ADD
                    {
                        TextReplaceConfigRef tempdata = ConfigMng.Instance.GetTextReplaceConfigRef(218);
                        desLab.text = tempdata.textReplace.Replace("#0#", _data.be_name);//加入
                    }
                    break;
                case 2://Leavel
                    {
                        TextReplaceConfigRef tempdata = ConfigMng.Instance.GetTextReplaceConfigRef(219);
                        desLab.text = tempdata.textReplace.Replace("#0#", _data.name);//退出
                    }
                    break;
                case 3:
                    {
                        TextReplaceConfigRef tempdata = ConfigMng.Instance.GetTextReplaceConfigRef(220);
                        desLab.text = tempdata.textReplace;//帮会被解散
                    }
                    break;
                case 5:
                    {
                        TextReplaceConfigRef tempdata = ConfigMng.Instance.GetTextReplaceConfigRef(221);
                        desLab.text = tempdata.textReplace.Replace("#0#", _data.be_name);//被踢出
                    }
                    break;
                case 6://Promote
                    {
                        TextReplaceConfigRef tempdata = ConfigMng.Instance.GetTextReplaceConfigRef(222);
                        desLab.text = tempdata.textReplace.Replace("#0#", _data.name);//升职
                    }
                    break;
                case 7://Blessing
                    {
                        TextReplaceConfigRef tempdata = ConfigMng.Instance.GetTextReplaceConfigRef(223);
                        // For blessings be_name holds a number, which is parsed and shifted to a
                        // zero-based index: "3" selects blessing entry 2.
                        BlessingRef bless = ConfigMng.Instance.GetBlessing(int.Parse(_data.be_name)-1);
                        desLab.text = tempdata.textReplace.Replace("#0#", _data.name).Replace("#1#", bless.describe);//祝福
                    }
                    break;
                case 8://Impreach
                    {
                        TextReplaceConfigRef tempdata = ConfigMng.Instance.GetTextReplaceConfigRef(224);
                        desLab.text = tempdata.textReplace.Replace("#0#", _data.name).Replace("#1#", _data.be_name);//弹劾
                    }
                    break;
            }
            
        }

        if(box!=null)
        {
            // Only the height follows the label; the collider's width and depth are kept.
            box.size = new Vector3(box.size.x, desLab.height, box.size.z);
        }

        if (timeLab != null)
        {
            int time=0;
            // subTime is the number of seconds from the record's time to the player's CurTime. At
            // 24 hours or more it shows whole days (90000 s is 25 h, so 1). Above one hour it
            // shows whole hours (7200 s gives 2). Otherwise, including exactly 3600 s, it shows 1
            // with the unit text of parameter 1165.
            int subTime = GameCenter.mainPlayerMng.CurTime-(int)_data.time;
            if (subTime / 3600f >= 24)
            {
                time = (int)(subTime / 3600f / 24f);
                timeLab.text = time + ConfigMng.Instance.GetParaRef(1047).des;
            }
            else if (subTime / 3600f > 1)
            {
                time = (int)(subTime / 3600f);
                timeLab.text = time + ConfigMng.Instance.GetParaRef(1046).des;
            }
            else
            {
                time = 1;
                timeLab.text = time + ConfigMng.Instance.GetParaRef(1165).des;
            }
        }
    }
    #endregion
   
}
