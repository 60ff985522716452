using System;
using System.Collections.Generic;
using UnityEngine;


public class TargetConfigRefTable : AssetTable
{
        /// <summary>
        /// Holds every target row. No lookup by id or day is built here.
        /// </summary>
        public List<TargetConfigRef> infoList = new List<TargetConfigRef>();
}

[System.Serializable]
public class TargetConfigRef
{
        public int id; // Id
        public int day; // 天数（1-7）
        public string des; // 任务描述
        public bool isHaveGo; // 是否有前往按钮
        /// <summary>
        /// Unity stores sysId and sysIdTwo by their integer value, so renumbering GUIType or
        /// SubGUIType members changes where the go button leads.
        /// </summary>
        public GUIType sysId; // 系统ID,数字根据GuiType系统得到（点击前往用）
        public SubGUIType sysIdTwo; // 系统ID,数字根据GuiType系统得到（点击前往用）
        public int valueId; // 读表id
        public int valueType; // 读表类型（role、item、dungeon、monster、guild、quest某个表）
        public int valueCount; // 需要数量
        public ItemValue reward; // 完成奖励
        public int systemId; // guiType为extend时确认是哪个子界面
}
