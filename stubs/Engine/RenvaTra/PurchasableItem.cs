// Stands in for the store module library's PurchasableItem (RenvaTra.Modules.StoreModules): an
// asset naming a store product by its id.
using UnityEngine;

namespace RenvaTra.Modules.StoreModules
{
    public class PurchasableItem : ScriptableObject
    {
        public string id;
    }
}
