/*
 * Wraps one artifact's server state (an ArtifactData kept in the base class field od) and the
 * owning player, and derives display and rule values from two config records looked up through
 * ConfigMng. ArtifactRef, keyed by config id, supplies names, texts, pictures, cooldowns and
 * unlock cost. ArtifactTrainRef, keyed by config id and the level held by GameCenter.artifactMng,
 * supplies power values and upgrade costs, so every instance reports that same shared level. Both
 * records are cached and reloaded lazily whenever their key no longer matches. When a record is
 * missing, most getters fall back to an empty string, null, zero or false.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class ArtifactInfo : ActorInfo
{
    /// <summary>
    /// Set by both constructors and by Update, but not read by any member here.
    /// </summary>
    protected PlayerBaseInfo ownerInfo;

    /// <summary>
    /// Written only through UpdateCDstate and exposed read-only as IsCD.
    /// </summary>
    protected bool IsInCD;

    /// <summary>
    /// Caches filled lazily by the ArtifactRef and ArtifactTrainRef properties below.
    /// </summary>
    protected ArtifactRef artifactRef;
    protected ArtifactTrainRef artifactTrainRef;

    public ArtifactInfo(ArtifactData _actorData, PlayerBaseInfo _info)
    {
        serverData = _actorData;
        ownerInfo = _info;
    }

    /// <summary>
    /// Builds state for an artifact the server has not sent: a new ArtifactData holding only the
    /// config id, inactive and not in use, with the given record already cached.
    /// </summary>
    public ArtifactInfo(ArtifactRef _actorData, PlayerBaseInfo _info)
    {
        artifactRef = _actorData;
        serverData = new ArtifactData();
        serverData.configID = _actorData.id;
        serverData.isActive = false;
        serverData.isUsing = false;
        ownerInfo = _info;
    }

    /// <summary>
    /// Typed view over od; reads give null if od holds anything other than an ArtifactData.
    /// </summary>
    protected ArtifactData serverData
    {
        get
        {
            return od as ArtifactData;
        }
        set
        {
            od = value;
        }
    }

    /// <summary>
    /// Swaps in new server data on the same instance, so existing holders see the change; the
    /// config caches are rechecked against the new configID on their next read.
    /// </summary>
    public void Update(ArtifactData _actorData, PlayerBaseInfo _info)
    {
        serverData = _actorData;
        ownerInfo = _info;
    }

    public void UpdateCDstate(bool _iscd)
    {
        IsInCD = _iscd;
    }

    public bool IsCD
    {
        get { return IsInCD; }
    }

    protected ArtifactRef ArtifactRef
    {
        get
        {
            // Reloads when nothing is cached or configID has changed since the last load, e.g.
            // after Update points this instance at another artifact.
            if (artifactRef == null || artifactRef.id != serverData.configID)
            {
                artifactRef = ConfigMng.Instance.GetArtifactRef(serverData.configID);
            }
            return artifactRef;
        }
    }

    protected ArtifactTrainRef ArtifactTrainRef
    {
        get
        {
            // Three-part key: the shared level also invalidates the cache, so a level-up from 4 to
            // 5 makes the next read fetch the row for level 5.
            if (artifactTrainRef == null || 
                artifactTrainRef.id != serverData.configID || 
                artifactTrainRef.lev != GameCenter.artifactMng.curLev)
            {
                artifactTrainRef = ConfigMng.Instance.GetArtifactTrainRef(serverData.configID, GameCenter.artifactMng.curLev);
            }
            return artifactTrainRef;
        }
    }

    public int ConfigId
    {
        get
        {
            return serverData.configID;
        }
    }

    public int CurLev
    {
        get
        {
            return GameCenter.artifactMng.curLev;
        }
    }

    public bool IsCanAutomactic
    {
        get
        {
            // AutomaticLev returns 0, so this holds for any non-negative shared level.
            return GameCenter.artifactMng.curLev >= AutomaticLev;
        }
    }

    public bool IsCanUplev
    {
        get
        {
            // Two level rules: the player must be at least NeedLev and strictly above the artifact
            // level; a level 30 player with a level 30 artifact fails the second even when NeedLev
            // is 20.
            bool CondWithLev = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= NeedLev;
            bool CondWithPlayerLev = GameCenter.mainPlayerMng.MainPlayerInfo.Level > CurLev;
            // Also requires the artifact to be in use and below MaxLev, and the inventory to hold
            // enough of both Consume entries, compared as ulong.
            return IsUsing && CurLev < MaxLev && CondWithLev && CondWithPlayerLev
                && GameCenter.inventoryMng.GetNumberByID(Consume[0].eid) >= (ulong)Consume[0].count
                && GameCenter.inventoryMng.GetNumberByID(Consume[1].eid) >= (ulong)Consume[1].count;
        }
    }

    public int MaxLev
    {
        get
        {
            // 500 is the cap reported when no ArtifactRef is found.
            return ArtifactRef != null ? ArtifactRef.maxLev : 500;
        }
    }

    public bool IsActive
    {
        get
        {
            return serverData.isActive;
        }
    }

    public string GetDes
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.getDes : string.Empty;
        }
    }

    public bool IsCanActive
    {
        get
        {
            // Requires not yet active and an inventory count of the unlock item at least its
            // required count.
            return !IsActive &&
                GameCenter.inventoryMng.GetNumberByID(ArtifactItem.eid) >= (ulong)ArtifactItem.count;
        }
    }

    public bool IsUsing
    {
        get
        {
            return serverData.isUsing;
        }
    }

    public string ArtifactName
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.artifactName : string.Empty;
        }
    }

    public string ArtifactSkillName
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.skillName : string.Empty;
        }
    }

    public string ArtifactSkillDes
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.skillDes : string.Empty;
        }
    }

    public ItemValue ArtifactItem
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.unlockItem : null;
        }
    }

    public bool IsChangePlayerModel
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.isChangePlayerModle : false;
        }
    }

    public int ItemId
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.itemId : 0;
        }
    }

    public int AutomaticLev
    {
        get
        {
            return 0;
        }
    }

    public int MinCD
    {
        get
        {
            // powercd is read as a pair: index 0 is MinCD, index 1 MaxCD; a one-entry list gives
            // MinCD but MaxCD 0.
            return ArtifactRef != null && ArtifactRef.powercd.Count > 0 ? ArtifactRef.powercd[0] : 0;
        }
    }

    public int MaxCD
    {
        get
        {
            return ArtifactRef != null && ArtifactRef.powercd.Count > 1 ? ArtifactRef.powercd[1] : 0;
        }
    }

    public string PicTexture
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.pic : null;
        }
    }

    public List<Vector2> PosArtiFact
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.pos : null;
        }
    }

    public int PowerOne
    {
        get
        {
            return ArtifactTrainRef != null ? ArtifactTrainRef.powerone : 0;
        }
    }

    public int PowerTwo
    {
        get
        {
            return ArtifactTrainRef != null ? ArtifactTrainRef.powertwo : 0;
        }
    }

    public int NeedLev
    {
        get
        {
            return ArtifactTrainRef != null ? ArtifactTrainRef.needlev : 0;
        }
    }

    public List<ItemValue> Consume
    {
        get
        {
            // Only a list of exactly two entries is returned; any other length gives null.
            return ArtifactTrainRef != null && ArtifactTrainRef.consume.Count == 2 ? ArtifactTrainRef.consume : null;
        }
    }

    public int SkillRange
    {
        get
        {
            return ArtifactRef != null ? ArtifactRef.range : 0;
        }
    }
}
