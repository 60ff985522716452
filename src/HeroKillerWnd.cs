/*
 * Main hero-killer window. Binding its events subscribes to the go-to-monster and server data
 * events, then requests the entourage list and monster data; when the data arrives, Refresh
 * repaints the counters. A go-to-monster event opens the embedded access panel with the chosen
 * entry, and closing the window clears the next window type.
 */
using UnityEngine;

public class HeroKillerWnd : GUIBase
{
     public UILabel process;
     public UILabel killCount;
     public HeroKillerAccessUI accessUI;

     public UIButton heroChallengeBtn;
     public UILabel heroChallengeLabel;
     void Awake()
     {
         mutualExclusion = true;
         layer = GUIZLayer.TOPWINDOW;
     }
     void OnEnable()
     {
     }

     void OnDisable()
     {
         // Removing a handler that is not subscribed does nothing for a C# event, so this is
         // harmless after HandEvent(false) has already removed it.
         GameCenter.heroKillerMng.GoToKillMonsterEvent -= OpenAccessUI;
     }

     protected override void OnOpen()
     {
         base.OnOpen();
         Refresh();
     }

     void Refresh()
     {
         if (heroChallengeBtn != null)
         {
             // The challenge button and its label share one condition, RemainTimesIsEnough, so
             // they appear and hide together.
             heroChallengeBtn.gameObject.SetActive(GameCenter.heroKillerMng.RemainTimesIsEnough);
         }

         if (heroChallengeLabel != null)
         {
             heroChallengeLabel.gameObject.SetActive(GameCenter.heroKillerMng.RemainTimesIsEnough);
         }
         if (process != null)
         {
             // Both labels take the manager's strings as they are, with no formatting here.
             process.text = GameCenter.heroKillerMng.RemainReloadTimes;
         }

         if (killCount != null)
         {
             killCount.text = GameCenter.heroKillerMng.ChallengeProcess;
         }
     }
 
     protected override void OnClose()
     {
         base.OnClose();
         InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
     }

     protected override void HandEvent(bool _bind)
     {
         base.HandEvent(_bind);
         if (_bind)
         {
             GameCenter.heroKillerMng.GoToKillMonsterEvent +=OpenAccessUI;
             GameCenter.heroKillerMng.GetServerDataEvent += Refresh;

             GameCenter.newentourageMng.C2S_EntourageAllList(NewEntourageActionType.ASKALLDETEILS);
             GameCenter.heroKillerMng.C2S_AskMonsterData();
         }
         else
         {
             GameCenter.heroKillerMng.GoToKillMonsterEvent -= OpenAccessUI;
             GameCenter.heroKillerMng.GetServerDataEvent -= Refresh;
         }
     }

     public void Reload()
     {
         GameCenter.heroKillerMng.C2S_Reload();
     }

     public void OpenShop()
     {
         GameCenter.heroKillerMng.OpenShop();
     }

     protected void OpenAccessUI(HeroKillerInfo _info)
     {
         if (accessUI != null && _info != null)
         {
             accessUI.gameObject.SetActive(true);
             accessUI.Refresh(_info);
         }
         else
         {
             Debug.LogError("accessUI=null,或者_info=null");
         }
     }
}
