/*
 * Static holder for text strings shown during update checks, loading and failed network retries.
 */
using UnityEngine;

public class UpdateHelper 
{
    public static string secondComfirmText; //二次确认提示文字
    public static string loadText;          //切换界面时提示检测更新文字
    public static string netFaildText;      //新数据获取失败提示文字
    public static string loadNetFaildText;  //资源加载失败重试提示文字
}
