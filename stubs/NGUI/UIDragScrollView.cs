// Stand-in for NGUI: UIDragScrollView, which hands the drags on its object to a scroll view. There is no
// input device, so no drag comes.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
}
