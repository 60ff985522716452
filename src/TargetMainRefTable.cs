using System;
using System.Collections.Generic;
using UnityEngine;


public class TargetMainRefTable : AssetTable
{
        /// <summary>
        /// Holds every cumulative-day row. No lookup by days is built here.
        /// </summary>
        public List<TargetMainRef> infoList = new List<TargetMainRef>();
}

[System.Serializable]
public class TargetMainRef
{
        public int id; // Id
        public int days; // 累计天数
        public string dayDes; // 累计描述
        public int ipmItem; // 红点判断（若personalinformation.bitem中存在这个id不显示红点）
        public string pic; // 图片（若配置则替换为图片，没有则依旧显示文本）
        public List<ItemValue> rewards = new List<ItemValue>();
        public bool isShowEffect; // 点击后是否显示特效
}
