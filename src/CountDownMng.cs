/*
 * Turns f12a copy-data messages into countdown UI. A start or relive countdown stores the seconds,
 * opens the TIMER window and raises its event. A relive-now message zeroes the time and hides both
 * the timer and death windows. The current stage's scene type is captured with each message.
 * CreateNew reuses the instance, unregistering and then registering again, and Init zeroes the
 * time.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 倒计时系统(副本开战倒计时,复活倒计时)
/// </summary>
public class CountDownMng
{
    /// <summary>
    /// 副本数据类型(pt_copy_data_f12a.data_type)
    /// </summary>
    protected enum CopyDataType
    {
        /// <summary>
        /// 开战倒计时
        /// </summary>
        StartCountDown = 1,
        /// <summary>
        /// 复活倒计时
        /// </summary>
        ReliveCountDown = 2,
        /// <summary>
        /// 立即复活
        /// </summary>
        ReliveNow = 3,
    }

    #region 事件

    /// <summary>
    /// 复活倒计时开始,时长见CountdownTime
    /// </summary>
    public Action OnStartTimerUpdate;
    /// <summary>
    /// 开战倒计时开始(秒)
    /// </summary>
    public Action<int> OnCountDownEvent;

    #endregion

    #region 字段

    protected int countdownTime = 0;
    protected SceneType curSceneType;

    #endregion

    #region 属性

    public int CountdownTime
    {
        get { return countdownTime; }
    }

    /// <summary>
    /// 倒计时开始时所在场景的类型
    /// </summary>
    public SceneType CurSceneType
    {
        get { return curSceneType; }
    }

    #endregion

    #region 构造

    public static CountDownMng CreateNew()
    {
        if (GameCenter.countDownMng == null)
        {
            CountDownMng countDownMng = new CountDownMng();
            countDownMng.Init();
            return countDownMng;
        }
        GameCenter.countDownMng.UnRegist();
        GameCenter.countDownMng.Init();
        return GameCenter.countDownMng;
    }

    protected void Init()
    {
        //61738 f12a 副本数据返回
        MsgHander.Regist(0xF12A, S2C_GotCopyData);
        countdownTime = 0;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF12A, S2C_GotCopyData);
    }

    #endregion

    #region S2C

    protected void S2C_GotCopyData(Pt _info)
    {
        pt_copy_data_f12a pt = _info as pt_copy_data_f12a;
        if (pt == null)
        {
            return;
        }
        if (GameCenter.curGameStage != null)
        {
            // With no current stage, the scene type from the previous message is kept.
            curSceneType = GameCenter.curGameStage.SceneType;
        }
        // A data_type other than 1, 2 or 3 changes nothing but the stored scene type.
        switch ((CopyDataType)pt.data_type)
        {
            case CopyDataType.StartCountDown:
                countdownTime = (int)pt.data;
                GameCenter.uIMng.GenGUI(GUIType.TIMER, true);
                if (OnCountDownEvent != null)
                {
                    OnCountDownEvent(countdownTime);
                }
                break;
            case CopyDataType.ReliveCountDown:
                // The relive event passes no value; listeners read CountdownTime, which is already
                // set here.
                countdownTime = (int)pt.data;
                GameCenter.uIMng.GenGUI(GUIType.TIMER, true);
                if (OnStartTimerUpdate != null)
                {
                    OnStartTimerUpdate();
                }
                break;
            case CopyDataType.ReliveNow:
                // Zeroing the time tells later readers that no countdown is running.
                countdownTime = 0;
                GameCenter.uIMng.HideGUI(GUIType.TIMER);
                GameCenter.uIMng.HideGUI(GUIType.DEADWND);
                break;
        }
    }

    #endregion
}
