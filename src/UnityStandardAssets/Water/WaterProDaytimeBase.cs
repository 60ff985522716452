using UnityEngine;
namespace UnityStandardAssets.Water
{
}
