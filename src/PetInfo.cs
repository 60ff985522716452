/// <summary>
/// A pet following its owner in the scene: its config row (by Prof, the pet's config id), the
/// look in use (the cosmetic id, a pet row too; 0 keeps the pet's own) and its owner.
/// </summary>
public class PetInfo : ActorInfo
{
    protected ulong ownerInstanceID;

    public PetInfo(ActorData _data, ulong _ownerInstanceID)
    {
        od = _data;
        ownerInstanceID = _ownerInstanceID;
    }

    public ulong OwnerInstanceID
    {
        get { return ownerInstanceID; }
    }

    public PetRef PetRefData
    {
        get { return ConfigMng.Instance.GetPetRef(od.prof); }
    }

    public PetRef CurUsePetRefData
    {
        get
        {
            PetRef cur = od.cosmeticID > 0 ? ConfigMng.Instance.GetPetRef(od.cosmeticID) : null;
            return cur == null ? PetRefData : cur;
        }
    }

    public float BaseMoveSpeed
    {
        get
        {
            PetRef petRef = PetRefData;
            return petRef == null ? 0f : petRef.base_move_spd;
        }
    }
}
