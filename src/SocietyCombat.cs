using UnityEngine;

/// <summary>
/// 结算界面中公会战的部分（公会战结束时由结算界面显示）
/// </summary>
public class SocietyCombat : MonoBehaviour
{
}
