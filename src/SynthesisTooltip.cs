/*
 * Item tooltip that shows icon, name, a profession, quality and family line, level and
 * description. For items outside the ARMOR and NONE families, it also lists where to obtain the
 * item and what each use costs, and lets the player choose how many to use. Assigning
 * EquipmentInfo runs Refresh for the text, then UseMaterialGuilde, which fills both lists, derives
 * maxNum from inventory and resets buyNum. The add and reduce buttons step buyNum, and
 * RefreshCurState keeps the count label and use button in step with it. The use button passes
 * buyNum to C2S_UseItems and closes every tooltip.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 宝石和材料tip界面
/// </summary>


public class SynthesisTooltip : GUIBase
{
    public GameObject closeButton;
    /// <summary>
    /// 图标
    /// </summary>
    public UISprite icon;
    /// <summary>
    ///  神器名
    /// </summary>
    public UILabel godInstalledNameLab;

    /// <summary>
    /// 神器槽 品质等级
    /// </summary>
    public UILabel godInstalledSlotLab;
    /// <summary>
    /// 等级数字
    /// </summary>
    public UILabel qualityLev;

    /// <summary>
    /// 描述
    /// </summary>
    public UILabel itemDesc;
    /// <summary>
    /// 物品来源
    /// </summary>
    public ObtainTipBox obtainTipBox;
    /// <summary>
    /// 合成消耗
    /// </summary>
    public SynPartTipBox synPartTipBox;

    /// <summary>
    /// 可以使用的次数
    /// </summary>
    public UILabel curMaxUseNumLab;
    /// <summary>
    /// 现在使用的次数
    /// </summary>
    public UILabel curSelecetNumLab;

    /// <summary>
    /// 减
    /// </summary>
    public UIButton reduceBtn;

    /// <summary>
    /// 加
    /// </summary>
    public UIButton addBtn;

    /// <summary>
    /// 使用
    /// </summary>
    public UIButton useBtn;

     /// <summary>
     /// The item shown; it is set only through EquipmentInfo, so the labels and counts follow it.
     /// </summary>
     protected EquipmentInfo curEquipInfo;

     /// <summary>
     /// maxNum caps AddBuyNum. Both values are recomputed by UseMaterialGuilde and stay unchanged
     /// for ARMOR or NONE items, which return before that step.
     /// </summary>
     protected int maxNum = 0;//最大可使用次数
     protected int buyNum = 1;//当前购买的数量
     public EquipmentInfo EquipmentInfo
     {
         get { return curEquipInfo; }
         set
         {
             if (curEquipInfo != value)
             {
                 this.curEquipInfo = value;
             }

             // Both run on every assignment, even of the same item, so re-assigning refreshes the
             // counts against the current inventory.
             Refresh();
             UseMaterialGuilde();

         }
     }

     private void Awake()
     {
         mutualExclusion = false;
         layer = GUIZLayer.COVER;
         if (closeButton != null)
         {
             UIEventListener.Get(closeButton).onClick = Close;
         }

         if (addBtn != null)
         {
             UIEventListener.Get(addBtn.gameObject).onClick = AddBuyNum;
         }

         if (reduceBtn != null)
         {
             UIEventListener.Get(reduceBtn.gameObject).onClick = ReduceBuyNum;
         }

         if (useBtn != null)
         {
             UIEventListener.Get(useBtn.gameObject).onClick = OnClickUseItems;
         }
     }

     protected override void OnOpen()
     {
         base.OnOpen();
         
     }

     protected override void OnClose()
     {
         base.OnClose();
     }


     /// <summary>
     /// 加
     /// </summary>
     /// <param name="go"></param>
     public void AddBuyNum(GameObject go)
     {
         // Below 10 each click adds 1; from 10 on it adds 10 while that stays within maxNum.
         // Example with maxNum 25: 9 goes to 10, 10 to 20, then 20 to 21, since 30 would exceed
         // 25.
         if(maxNum <= 0  || buyNum >= maxNum)
         {
             return;
         }
         
         if(buyNum < maxNum)
         {
             if(buyNum >= 10 && (buyNum + 10) <= maxNum)
             {
                 buyNum += 10;
             }
             else
             {
                 buyNum += 1;
             }
         }

         RefreshCurState();

     }


     /// <summary>
     /// 减
     /// </summary>
     /// <param name="go"></param>
     public void ReduceBuyNum(GameObject go)
     {
         // buyNum stops at 0, which disables the use button; the upper bound is held by AddBuyNum.
         if(buyNum <= 0)
         {
             return;
         }

         buyNum--;
         RefreshCurState();
     }

     private void RefreshCurState()
     {
         this.curSelecetNumLab.text = "[b]" + buyNum.ToString();

         if(this.useBtn != null)
         {
             // A count of 0 removes the collider so the button cannot be clicked, and grays its
             // sprite; any positive count restores both.
             this.useBtn.GetComponent<BoxCollider>().enabled = (buyNum > 0);
             this.useBtn.GetComponent<UISpriteEx>().IsGray = (buyNum > 0) ? UISpriteEx.ColorGray.NORMAL : UISpriteEx.ColorGray.GRAY;
         }

     }

     /// <summary>
     /// 使用
     /// </summary>
     /// <param name="go"></param>
     public void OnClickUseItems(GameObject go)
     {
         GameCenter.inventoryMng.C2S_UseItems(curEquipInfo, buyNum);
         // Closes at once, unlike the close button, which waits 0.1 seconds.
         CloseDelay();

     }

     public void Close(GameObject _go){
         // Invoke looks CloseDelay up by its name, so renaming that method would silently stop the
         // close button from working.
         Invoke("CloseDelay", 0.1f);
     }

     protected void CloseDelay() {
         ToolTipMng.CloseAllTooltip();
     }

     
     /// <summary>
     /// 刷新数据
     /// </summary>
     private void Refresh()
     {
         if (icon != null)
         {
             icon.spriteName = curEquipInfo.IconName;
         }
         if (godInstalledNameLab != null)
         {
             godInstalledNameLab.text = curEquipInfo.ItemName;
         }

         if (godInstalledSlotLab != null)
         {
             // profStr stays empty when the item has no profession requirement; it carries the
             // item's color prefix only when the requirement matches the player's profession.
             string profStr = string.Empty;
             if (curEquipInfo.NeedProf != 0)
             {
                 if (curEquipInfo.NeedProf == GameCenter.curMainPlayer.Prof)
                 {
                     profStr = curEquipInfo.ItemStrColor + ConfigMng.Instance.GetPlayerConfig(curEquipInfo.NeedProf).name;
                 }
                 else
                 {
                     profStr = ConfigMng.Instance.GetPlayerConfig(curEquipInfo.NeedProf).name;
                 }
             }
             // ARMOR and NONE items show profession, quality and family. Other families show
             // profession and family, or family alone when no profession is required.
             if (curEquipInfo.Family == EquipmentFamily.ARMOR || curEquipInfo.Family == EquipmentFamily.NONE)
             {
                 System.Text.StringBuilder stringB = new System.Text.StringBuilder();
                 if (curEquipInfo.NeedProf == GameCenter.curMainPlayer.Prof)
                 {
                     stringB.Append(profStr).Append(curEquipInfo.QualityName).Append(curEquipInfo.FamilyName);
                 }
                 else
                 {
                     stringB.Append(profStr).Append(curEquipInfo.QualityName).Append(curEquipInfo.FamilyName);
                 }
                 godInstalledSlotLab.text = stringB.ToString();
             }
             else
             {
                 if (curEquipInfo.NeedProf == 0)
                 {
                     godInstalledSlotLab.text = curEquipInfo.FamilyName;
                 }
                 else
                 {
                     godInstalledSlotLab.text = profStr + curEquipInfo.FamilyName;
                 }
             }
         }

         if (qualityLev != null)
         {
             qualityLev.text = curEquipInfo.EquipLevel.ToString();
         }

         if (itemDesc != null)
         {
             itemDesc.text = curEquipInfo.Description;
         }
         

     }

     protected void UseMaterialGuilde()
     {
         // ARMOR and NONE items return here, so the source list, cost list and counters keep
         // whatever the previous item left.
         if (curEquipInfo.Family == EquipmentFamily.ARMOR || curEquipInfo.Family == EquipmentFamily.NONE)
         {
             return;
         }

         if (obtainTipBox != null)
         {
             List<int> sourceIds = curEquipInfo.SourceList;
             // The source box shows only when the first source id is nonzero. Ids with no config
             // entry are skipped, so the box can show fewer entries than there are ids.
             if(sourceIds.Count > 0 && sourceIds[0] != 0)
             {
                 List<SourceRef> sourceRefList = new List<SourceRef>();
                 obtainTipBox.gameObject.SetActive(true);
                 for (int i = 0; i < sourceIds.Count; i++)
                 {
                     SourceRef sourceRef = ConfigMng.Instance.GetSourceRef(sourceIds[i]);
                     if (sourceRef != null)
                     {
                         sourceRefList.Add(sourceRef);
                     }
                 }
                 obtainTipBox.FillSourceList(sourceRefList);
             }
             else
             {
                 obtainTipBox.gameObject.SetActive(false);
             }
             
         }

         EquipmentUseExchangeRef equipmentUseExchangeRef = ConfigMng.Instance.GetEquipmentUseExchangeRef(curEquipInfo.EID);

         if (synPartTipBox != null)
         {
             // The exchange entry for this item's EID supplies the cost list for both the display
             // and the count below.
             synPartTipBox.FillCostInfo(equipmentUseExchangeRef.serviceConditions);
         }

         // Both start at 0, so an empty cost list leaves nothing selectable and the use button
         // disabled.
         buyNum = maxNum = 0;
         // The result is the smallest number of uses any single material allows, capped by how many
         // of this item the player owns. Example: owns 7 of A at cost 2 (3 uses) and 10 of B at
         // cost 5 (2 uses), giving 2, or less if fewer than 2 of the item are owned. A cost of
         // zero would divide by zero.
         for(int i = 0; i < equipmentUseExchangeRef.serviceConditions.Count; ++i)
         {
             int tempNum = (int)(GameCenter.inventoryMng.GetNumberByID(equipmentUseExchangeRef.serviceConditions[i].eid) / (ulong)equipmentUseExchangeRef.serviceConditions[i].count);
             // buyNum is set together with maxNum, so the selection starts at the maximum.
             if(i == 0 || tempNum < maxNum)
             {
                 if((int)GameCenter.inventoryMng.GetNumberByID(curEquipInfo.EID) < tempNum)
                 {
                     buyNum = maxNum = (int)GameCenter.inventoryMng.GetNumberByID(curEquipInfo.EID);
                 }
                 else
                 {
                     buyNum = maxNum = tempNum;
                 }
             }
         }

         if(curMaxUseNumLab != null)
         {
             curMaxUseNumLab.text = maxNum.ToString();
         }

         // Runs last so the count label and use button reflect the new buyNum.
         RefreshCurState();

     }
}
