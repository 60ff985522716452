/*
 * Fills one recharge entry from a RechargeInfo and wires its button. SetData copies name, amount
 * and picture onto the widgets and picks a badge sprite from the doubling type that
 * GameCenter.rechargeMng holds for the entry's ID. It then binds a click that sets
 * GameCenter.recharging, sends the recharge request, and blocks further clicks for three seconds
 * through ForbidContinueClick and delay.
 */
using UnityEngine;

public class SingleRecharge : MonoBehaviour{

    public UIButton rechargeBtn;
    public UILabel rmb;
    public UILabel rechargeName;
    public UILabel des;
    public UISprite rechargePic;
    public UISprite doublePic;

    protected int isDouble;

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="_info"></param>
    public void SetData(RechargeInfo _info)
    {
        if (_info != null)
        {
            // 充值名字
            if(rechargeName != null)
                rechargeName.text = _info.ChargeName;
            //充值钱
            if (rmb != null)
                rmb.text = _info.ChargeAmount.ToString();
            //充值图片
            if (rechargePic != null)
                rechargePic.spriteName = _info.ChargePic;
            //翻倍类型
            if (GameCenter.rechargeMng.GetRechargeDoubleById(_info.ID) != null)
            {
                isDouble = GameCenter.rechargeMng.GetRechargeDoubleById(_info.ID).ResetType;
            }
            // isDouble keeps ResetType when a doubling entry exists. 0 hides the badge, and 1, 4
            // and 5 choose its sprite below. Any other nonzero value shows the badge with the
            // sprite it already has.
            if (doublePic != null)
                doublePic.gameObject.SetActive(isDouble != 0);
            UISprite spite = rechargePic.GetComponent<UISprite>();
            if (spite != null)
                spite.MakePixelPerfect();

            if (doublePic != null)
            {
                switch (isDouble)
                {
                    case 1:
                        doublePic.spriteName = _info.TitlePic;
                        break;
                    case 4:
                        doublePic.spriteName = _info.TitlePicThree;
                        break;
                    case 5:
                        doublePic.spriteName = ConfigMng.Instance.GetParaRef(1175).des;
                        break;
                }
            }
            //翻倍描述
            if(des != null)
                des.text = "[b]"+_info.TitleLabel;
            //添加充值按钮
            UIEventListener.Get(rechargeBtn.gameObject).onClick = (x) =>
            {
                //标记充值中
                GameCenter.recharging = true;
                //向服务器发送请求
                GameCenter.rechargeMng.C2S_RequestRecharge(_info.ID);
                // onClick is assigned, not added to, so calling SetData again replaces this
                // handler rather than stacking a second request.
                ForbidContinueClick();
            };
        }
    }

    private void ForbidContinueClick()
    {
        BoxCollider collder = rechargeBtn.GetComponent<BoxCollider>();
        if (collder != null)
        {
            collder.enabled = false;
            // Invoke finds delay by its name string, so renaming delay silently stops the
            // re-enable. Until it fires, the button ignores clicks.
            Invoke("delay", 3f);
        }
    }

    private void delay()
    {
        BoxCollider collder = rechargeBtn.GetComponent<BoxCollider>();
        if (collder != null)
        {
            collder.enabled = true;
        }
    }
}
