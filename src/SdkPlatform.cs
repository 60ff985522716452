/*
 * Enumerates seven SDK platforms, 0 to 6, with UnKown as zero.
 */
using UnityEngine;
using LitJson;
public enum SdkPlatform
{
    UnKown = 0,
    f360 = 1,
    XiaoMi = 2,
    UC = 3,
    DangLe = 4,
    YiDong = 5,
    IOS = 6,
	
}
