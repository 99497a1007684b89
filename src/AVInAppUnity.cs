using UnityEngine;

public class AVInAppUnity : MonoBehaviour
{
	public static AVInAppUnity Instance { get { return null; } }
	public void RequestPurchasePrices() { }
	public void RestorePurchases() { }
	public AVInAppID GetInAppWithReferenceName(string referenceName) { return null; }
	public void RequestPurchase(AVInAppID id) { }
}
