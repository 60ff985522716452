/*
 * One requirement row for raising the peak level. The curItemType set in the inspector picks which
 * field of the level config is compared with which player or manager value. The row colors its
 * labels green when the requirement is met and red when it is not, and shows the finish mark only
 * when met. It hides itself when the required amount is 0 or less, and reports the result to the
 * caller only while it is visible.
 */
using System.Collections.Generic;
using UnityEngine;

public class LegendaryUpNeedItem : MonoBehaviour
{
    public UpType curItemType;

    public UILabel needNameLab;
    public UILabel needNumLab;

    public UILabel finishGo;

    /// <summary>
    /// Holds the label's first text, with its #0# and #1# placeholders; it stays null until the
    /// first NeedEqu fill.
    /// </summary>
    private string equNumTemplate;

    /// <summary>
    /// 设置升阶条件
    /// </summary>
    public void SetLegendaryUpNeedItemData(LegendaryLevelRef _data, System.Action<bool> _callBack)
    {
        // A null config leaves the row untouched and skips the callback.
        if (_data != null)
        {
            int curNumber = 0;
            bool isFinish = false;
            switch (curItemType)
            {
                case UpType.NeedLv:
                    curNumber = _data.needLv;
                    isFinish = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= curNumber;
                    if(needNumLab != null)
                    {
                        needNumLab.text = _data.needLv.ToString();
                    }
                    break;
                case UpType.NeedGs:
                    curNumber = _data.needGs;
                    isFinish = GameCenter.mainPlayerMng.MainPlayerInfo.FightValue >= curNumber;
                    if (needNumLab != null)
                    {
                        // Example: a needGs of 2500000 shows as "2.5m".
                        needNumLab.text = (_data.needGs / 1000000.0f).ToString("0.0") + "m";
                    }
                    break;
                case UpType.NeedExp:
                    curNumber = _data.needExp;
                    // Without exchange data in the manager, the exp requirement counts as unmet.
                    if(GameCenter.legendaryLevelMng.curLegendaryExpChangeData != null)
                    {
                        isFinish = GameCenter.legendaryLevelMng.curLegendaryExpChangeData.exp >= curNumber;
                    }
                    else
                    {
                        isFinish = false;
                    }
                    
                    if (needNumLab != null)
                    {
                        // Example: a needExp of 1500 shows as "1.5k".
                        needNumLab.text = (_data.needExp / 1000.0f).ToString("0.0") + "k";
                    }
                    break;
                case UpType.NeedPeakPoint:
                    curNumber = _data.needLegendaryPoint;
                    isFinish = GameCenter.legendaryLevelMng.totalPoint >= curNumber;
                    
                    if (needNumLab != null)
                    {
                        needNumLab.text = _data.needLegendaryPoint.ToString();
                    }
                    break;
                case UpType.NeedEqu:
                    // needLegendaryEquList is read as [level, count], and a short list yields 0
                    // for the missing values. Example: [3, 2] needs two god-equipment items whose
                    // LV is 3, while a count of 0 hides the row.
                    int needId = _data.needLegendaryEquList.Count > 0 ? _data.needLegendaryEquList[0] : 0;
                    int number = _data.needLegendaryEquList.Count > 1 ? _data.needLegendaryEquList[1] : 0;

                    // Counts the items in the god-equipment dictionary whose LV equals needId.
                    List<EquipmentInfo> godEquList = new List<EquipmentInfo>(GameCenter.inventoryMng.GodEquipDictionary.Values);

                    int curCount = 0;

                    for (int i = 0; i < godEquList.Count; i++)
                    {
                        if(godEquList[i].LV == needId)
                        {
                            curCount += 1;
                        }
                    }

                    if(curCount >= number)
                    {
                        isFinish = true;
                    }

                    curNumber = number;
                    if (needNumLab != null)
                    {
                        // Placeholders are replaced in the label's first text, kept as a template,
                        // so every call shows the current values.
                        if (equNumTemplate == null)
                        {
                            equNumTemplate = needNumLab.text;
                        }
                        needNumLab.text = equNumTemplate.Replace("#0#", needId.ToString()).Replace("#1#", number.ToString());
                    }
                    break;
            }

            Color curColor = isFinish ? Color.green : Color.red;
            if (needNameLab != null)
            {
                needNameLab.color = curColor;
            }
            if (needNumLab != null)
            {
                needNumLab.color = curColor;
            }
            if (finishGo != null)
            {
                finishGo.color = curColor;
                finishGo.gameObject.SetActive(isFinish);
            }

            // A curNumber of 0 or less hides the row, so a level without this requirement drops
            // out of the grid; a curItemType with no matching case also leaves 0.
            gameObject.SetActive(curNumber > 0);
            // Hidden rows never call back, so they cannot mark the upgrade as blocked.
            if (gameObject.activeSelf && _callBack != null)
            {
                _callBack(isFinish);
            }
        }
    }
}
