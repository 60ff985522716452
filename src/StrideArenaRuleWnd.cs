/*
 * Shows rule text from activity text entry 5, reloaded each time the object is enabled. The close
 * button only deactivates it.
 */
using UnityEngine;

public class StrideArenaRuleWnd : MonoBehaviour
{
    public UILabel desLab;
    public UIButton closeBtn;

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) => 
            {
                this.gameObject.SetActive(false);
            };
        }
    }

    void OnEnable()
    {
        FillInfo();
    }

    void FillInfo()
    {
        ActivityTextRef strideData = ConfigMng.Instance.GetActivityTextRefTableRefData(5);
        if (desLab != null)
        {
            desLab.text = strideData.des;
        }
    }
}
