/*
 * Store module whose override supplies the Google Play license key string to the StoreModule base.
 */
using UnityEngine;
using RenvaTra.Modules.StoreModules;

public class TKDStore : StoreModule
{
    protected override string GetGooglePlayKey()
    {
        return "GOOGLE_PLAY_LICENSE_KEY";
    }
}
