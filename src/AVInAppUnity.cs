/*
 * In-app purchases of the items in AVAppConstants.InAppPurchases. Instance lazily creates a
 * persistent object named after this class; price requests, purchases and restores go to the native
 * billing bridge by each item's AndroidID, and the bridge answers by message. PurchaseSucceeded
 * (also sent for each item a restore brings back) counts the item bought and runs its OnBought;
 * PurchaseFailed changes nothing, so a car stays locked.
 */
using UnityEngine;

public class AVInAppUnity : MonoBehaviour
{
	public static AVInAppUnity Instance
	{
		get
		{
			if (AVInAppUnity.m_Instance == null)
			{
				AVInAppUnity.m_Instance = new GameObject().AddComponent<AVInAppUnity>();
				AVInAppUnity.m_Instance.gameObject.name = "AVInAppUnity";
				UnityEngine.Object.DontDestroyOnLoad(AVInAppUnity.m_Instance.gameObject);
			}
			return AVInAppUnity.m_Instance;
		}
	}

	public void RequestPurchasePrices()
	{
		string text = string.Empty;
		for (int i = 0; i < AVAppConstants.InAppPurchases.Length; i++)
		{
			text = text + AVAppConstants.InAppPurchases[i].AndroidID + ",";
		}
		AVAndroidInterface.Billing.RequestPrices(text);
	}

	public void RestorePurchases()
	{
		AVAndroidInterface.Billing.RestorePurchases();
	}

	/// <summary>
	/// The item whose Name is referenceName, or null when there is none.
	/// </summary>
	public AVInAppID GetInAppWithReferenceName(string referenceName)
	{
		for (int i = 0; i < AVAppConstants.InAppPurchases.Length; i++)
		{
			if (AVAppConstants.InAppPurchases[i].Name == referenceName)
			{
				return AVAppConstants.InAppPurchases[i];
			}
		}
		return null;
	}

	public void RequestPurchase(AVInAppID id)
	{
		AVAndroidInterface.Billing.Purchase(id.AndroidID, id.Managed);
	}

	public void PurchaseSucceeded(string productId)
	{
		for (int i = 0; i < AVAppConstants.InAppPurchases.Length; i++)
		{
			AVInAppID id = AVAppConstants.InAppPurchases[i];
			if (id.AndroidID == productId)
			{
				id.AmountBought++;
				id.OnBought();
			}
		}
	}

	public void PurchaseFailed(string productId)
	{
		Debug.Log("AVInAppUnity: purchase of " + productId + " failed or was cancelled");
	}

	public static AVInAppUnity m_Instance;
}
