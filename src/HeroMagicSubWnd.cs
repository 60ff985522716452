using UnityEngine;
/// <summary>
/// 英雄对决合作界面
/// </summary>
public class HeroMagicSubWnd : SubWnd 
{

    void Awake()
    {

    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }
}
/// <summary>
/// 魔法阵界面
/// </summary>
public class MagicArraySlot : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/// <summary>
/// Shows the warning object when health is at or below 30% of max, and only outside city scenes.
/// </summary>
public class HpWarning : MonoBehaviour 
{
    public GameObject hp;
	// Use this for initialization
	void OnEnable () {
        if (hp != null && GameCenter.curMainPlayer != null)
        {
            hp.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (hp != null && GameCenter.curMainPlayer != null)
		{
            if (GameCenter.curGameStage.SceneType != SceneType.CITY)
			{
                int maxHp = GameCenter.curMainPlayer.MaxHp;
                int curHp = GameCenter.curMainPlayer.curHp;
                // Clamp01 keeps the ratio in 0 to 1 even if current health goes above max.
                float per = Mathf.Clamp01(curHp / (float)maxHp);
                hp.SetActive(per <= 0.3);
			}
			else
			{
                if (hp.activeSelf)
                {
                    hp.SetActive(false);
                }
			}
		}
	}
}
