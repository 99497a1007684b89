/*
 * Menu for testing in-app purchases: buttons to request prices, restore purchases and buy each
 * entry of InAppPurchases, followed by one status label per entry.
 */
using UnityEngine;

public class IAPTestScreen : BaseTestScreen
{
		bool setUp = false;
		int currentScore = 0;
		
		public IAPTestScreen()
		{
				
		}
		
		public override BaseTestScreen OnDrawScreen()
		{
				
				BaseTestScreen.BeginButtonLayoutArea();
				
				BaseTestScreen.LayoutLabel("IAP'S");
				
				if (LayoutButton("Main Menu"))
				{
						return AVTestSuite.GetScreen<MainTestScreen>();
				}
				
				if (LayoutButton("Request Prices"))
				{
						AVInAppUnity.Instance.RequestPurchasePrices();
				}
				
				if (LayoutButton("Restore Purchases"))
				{
						AVInAppUnity.Instance.RestorePurchases();
				}
				
				for(int i=0; i < AVAppConstants.InAppPurchases.Length; i++)
				{
						AVInAppID ID = AVAppConstants.InAppPurchases[i];
						if (LayoutButton("Purchase "+ ID.Display))
						{
								AVInAppUnity.Instance.RequestPurchase(ID);
						}
				}
				
				// A second pass draws the labels after all the buttons. They read Price and
				// AmountBought on every draw, so results from price requests or purchases appear
				// without a refresh step.
				for(int i=0; i < AVAppConstants.InAppPurchases.Length; i++)
				{
						AVInAppID ID = AVAppConstants.InAppPurchases[i];
						LayoutLabel(string.Empty+ ID.Display + ", Price " + ID.Price + " , amount:" + ID.AmountBought);
				}
				
				
				
				BaseTestScreen.EndButtonLayoutArea();
				
				return null;
		}
}
