/*
 * Has a pet request pickup of one drop item in a single Tick. The item leaves the pet's wait list
 * first, so a full bag abandons it unless IsReource is set.
 */
using UnityEngine;

public class Command_PetPickUp : ActorCommand
{
    public DropItem dropItem;
    public override bool Exec(Actor _actor)
    {
        Pet _pet = _actor as Pet;

        if (_pet == null || dropItem == null)
        {
            return true;
        }

        _pet.RemoveDropItemInWaitList(dropItem.id);

        if (GameCenter.inventoryMng.IsBagFull && !dropItem.IsReource)
        {
            GameCenter.messageMng.AddClientMsg(502);
            return true;
        }

        GameCenter.sceneMng.C2S_PickUpDropItem(dropItem.id, false);
        _pet.curTargetItem = null;
        return true;
    }
}
