/*
 * Holds the UI, preview and scene cameras. Each LateUpdate it moves the scene camera around
 * currentCtrl's target at the stored yaw (x), pitch (y) and distance. FocusOn changes these values
 * and starts a timed glide to the new spot. With no target or no scene camera, nothing moves.
 */
using UnityEngine;

/// <summary>
/// 摄像机管理，挂在启动物体上（与GameCenter、UIMng同一物体）
/// </summary>
public class CameraMng : MonoBehaviour
{
    /// <summary>
    /// 场景摄像机的跟随参数：目标、距离、绕目标的角度
    /// </summary>
    public class CameraCtrl
    {
        public Transform target;
        public float distance = 20f;
        public float x = 0f;
        public float y = 45f;
    }

    public Camera uiCamera;
    public Camera previewCamera;
    public Camera sceneCamera;
    /// <summary>
    /// 全屏黑色遮罩
    /// </summary>
    public GameObject blackCover;

    public CameraCtrl currentCtrl = new CameraCtrl();

    /// <summary>
    /// Only stored by CameraSwitch and returned by GetCurCameraType.
    /// </summary>
    protected CameraSwitchType curCameraType = CameraSwitchType.NORMAL;
    /// <summary>
    /// Seconds left in the current glide; zero or less means the camera is placed directly.
    /// </summary>
    protected float focusLeft = 0f;

    public void BlackCoverAll(bool _cover)
    {
        if (blackCover != null)
        {
            blackCover.SetActive(_cover);
        }
    }

    /// <summary>
    /// 锁住UI摄像机：锁住时界面不响应点击
    /// </summary>
    public void LockUICamera(bool _lock)
    {
        if (uiCamera != null)
        {
            UICamera input = uiCamera.GetComponent<UICamera>();
            if (input != null)
            {
                // Turning off the UICamera component stops all UI input through this camera.
                input.enabled = !_lock;
            }
        }
    }

    public void CameraSwitch(CameraSwitchType _type)
    {
        curCameraType = _type;
    }

    public CameraSwitchType GetCurCameraType()
    {
        return curCameraType;
    }

    public void FocusOn(InteractiveObject _target, float _time)
    {
        FocusOn(_target, currentCtrl.x, currentCtrl.y, currentCtrl.distance, _time);
    }

    /// <summary>
    /// 在_time秒内把场景摄像机移到以目标为中心、距离与角度给定的位置
    /// </summary>
    public void FocusOn(InteractiveObject _target, float _x, float _y, float _distance, float _time)
    {
        currentCtrl.target = _target != null ? _target.transform : null;
        currentCtrl.x = _x;
        currentCtrl.y = _y;
        currentCtrl.distance = _distance;
        // A time of 0 places the camera on the next LateUpdate with no glide.
        focusLeft = _time;
    }

    void LateUpdate()
    {
        if (sceneCamera == null || currentCtrl.target == null)
        {
            return;
        }
        Quaternion look = Quaternion.Euler(currentCtrl.y, currentCtrl.x, 0f);
        // The camera sits distance units back along the view direction. For example, pitch 45, yaw
        // 0 and distance 20 put it about 14.1 above and 14.1 behind the target.
        Vector3 aim = currentCtrl.target.position + look * new Vector3(0f, 0f, -currentCtrl.distance);
        if (focusLeft > 0f)
        {
            focusLeft -= Time.deltaTime;
            // Each frame covers its share of what remains. With 1 s left and 0.25 s frames, t is
            // 0.25, then 0.25/0.75, and so on, which is linear for a still target. The last frame
            // uses 1 and snaps into place.
            float t = focusLeft > 0f ? Time.deltaTime / (focusLeft + Time.deltaTime) : 1f;
            sceneCamera.transform.position = Vector3.Lerp(sceneCamera.transform.position, aim, t);
        }
        else
        {
            sceneCamera.transform.position = aim;
        }
        // The rotation is set at once and does not glide.
        sceneCamera.transform.rotation = look;
    }
}
