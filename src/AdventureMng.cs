/*
 * Keeps one AdventureInfo per entry of the adventure config table and hooks the main player's
 * open-function event. CreateNew builds a fresh manager only when GameCenter.adventureMng is null;
 * otherwise it unhooks and re-runs Init on that existing one, so its list is rebuilt.
 */
using System.Collections.Generic;

public class AdventureMng
{
    public List<AdventureInfo> infoList = new List<AdventureInfo>();

    public static AdventureMng CreateNew(MainPlayerMng _father)
    {
        if (GameCenter.adventureMng == null)
        {
            AdventureMng tmpMng = new AdventureMng();
            tmpMng.Init(_father);
            return tmpMng;
        }
        // Removing first stops a repeated call with the same player from adding the handler twice,
        // since Init adds it again.
        GameCenter.adventureMng.UnRegist(_father);
        GameCenter.adventureMng.Init(_father);
        return GameCenter.adventureMng;
    }

    protected void Init(MainPlayerMng _father)
    {
        InitAcitiveLocalData(_father);
        _father.UpdateOpenFun += new System.Action<int>(SysOpenFunction);
    }

    protected void UnRegist(MainPlayerMng _father)
    {
        _father.UpdateOpenFun -= new System.Action<int>(SysOpenFunction);
    }



    private void InitAcitiveLocalData(MainPlayerMng _father)
    {
        FDictionary acTable = ConfigMng.Instance.GetAdventureRefTable();
        // Clearing makes each Init a full rebuild; a null table leaves the list empty, and values
        // that are not AdventureRef are skipped.
        infoList.Clear();
        if (acTable != null)
        {
            foreach(object acRef in acTable.Values) 
            {
                AdventureRef tmpTNRef = acRef as AdventureRef;
                if (tmpTNRef != null)
                {
                    AdventureInfo tmpInfo = new AdventureInfo(tmpTNRef.id);
                    if (tmpInfo != null)
                        infoList.Add(tmpInfo);
                }
            }
        }
    }

    public void SysOpenFunction(int ID)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
        }
    }
}
