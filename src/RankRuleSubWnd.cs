/*
 * Rule panel that fills its label from the activity text row textReeplaceId each time it is
 * enabled; the close button only deactivates it.
 */
using UnityEngine;

public class RankRuleSubWnd : MonoBehaviour
{
     public UILabel desLab;
    public UIButton closeBtn;
    public int textReeplaceId = 1;


    void Awake()
    {
        if (null != closeBtn)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (go =>
               {
                   gameObject.SetActive(false);
               });
        }
    }


    void OnEnable()
    {

        FillInfo();
    }

    void FillInfo()
    {
        ActivityTextRef curRef = ConfigMng.Instance.GetActivityTextRefTableRefData(textReeplaceId);
        if (null != desLab)
        {
            // The config uses the literal "/n" for line breaks, which is turned into a real
            // newline here.
            desLab.text = curRef.des.Replace("/n", "\n");
        }
    }
}
