/*
 * Static entry points that open a store page, either one app's listing with slot referral or the
 * more-games page.
 */
using UnityEngine;

class AVHouseAdInterface
{
	public static void OpenHouseAdUrl (string urlLink, string fromSlotId)
	{
		AVAndroidInterface.HouseAds.ShowAppLinkInMarketPlaceWithReferral (urlLink, "Pet Run", fromSlotId);
   
	}

    public static void OpenMoreGamesPage()
    {
        AVAndroidInterface.HouseAds.ShowMoreGamesInMarketPlace();
    }
}
