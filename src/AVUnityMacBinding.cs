/*
 * Static entry points for alerts and in-app purchase requests, and every method here returns
 * without doing anything.
 */
using UnityEngine;

public class AVUnityMacBinding
{
	public static void ShowAlert(string title, string message)
	{
	}
	
	public static void RequestInAppPurchase(string purchaseID)
	{
	}
	
	public static void RequestRestorePurchases()
	{
	}
	
	public static void RequestTestPurchase(string id)
	{
	}
	
	public static void FlushPurchases()
	{
	}
}
