// Stand-in for NGUI: UIAnchor, which keeps its object at the centre of what uiCamera sees. With
// runOnlyOnce it places the object once and then disables itself.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
    public bool runOnlyOnce = true;

    void Update()
    {
        if (uiCamera != null)
        {
            Vector3 pos = uiCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
            pos.z = transform.position.z;
            transform.position = pos;
        }
        if (runOnlyOnce)
        {
            enabled = false;
        }
    }
}
