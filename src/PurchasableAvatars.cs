/*
 * Store item that lists the avatars it grants by index, not by id.
 */
using RenvaTra.Modules.StoreModules;

public class PurchasableAvatars : PurchasableItem
{
    public int[] AvatarIndexesNotIds;
}
