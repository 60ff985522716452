/*
 * Holds story reward rows, each pairing a task count threshold and an ending flag with an item
 * reward list, popup texts and icon, sort and step values, and a target given by uiType,
 * subGuiType and systemId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StoryRewardRefTable : AssetTable
{
        public List<StoryRewardRef> infoList = new List<StoryRewardRef>();
}

[System.Serializable]
public class StoryRewardRef
{
        public int id; // 故事id
        public int needTaskNum; // 完成任务数
        public bool isEnd; // 是否是大结局
        public List<ItemValue> rewards = new List<ItemValue>();
        public string plan; // 文本
        public string systemName; // 弹窗系统名字
        public string systemDes; // 弹窗系统描述
        public string icon; // 奖励弹窗功能按钮
        public string title;
        public string des;
        public int functionType; // 功能类型
        public int sort; // 排序
        public int step; // 子步骤星级数量
        public bool isShowGoBtn; // 是否显示前往按钮
        public GUIType uiType; // 弹窗类型
        public SubGUIType subGuiType; // 子界面系统功能类型
        public int systemId; // guiType为extend时确认是哪个子界面
}
