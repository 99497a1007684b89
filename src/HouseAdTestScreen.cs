/*
 * Menu for testing house ads: Init subscribes to OnAdsFetched and requests the ad data, and Show
 * Advert builds a quad carrying an ad renderer only after AdsFetched has set adsFetched. Show and
 * Hide reuse that quad, and it is destroyed when leaving for the main menu.
 */
using UnityEngine;

public class HouseAdTestScreen : BaseTestScreen
{
		GameObject houseAd;
		bool setUp = false;

		string lastResult="not setup";

		bool adsFetched;

		public HouseAdTestScreen()
		{

		}
		
		public override BaseTestScreen OnDrawScreen()
		{
				
				BaseTestScreen.BeginButtonLayoutArea();
				
				BaseTestScreen.LayoutLabel("HOUSE ADS");
				
				if (LayoutButton("Main Menu"))
				{
						// Destroying the quad here stops it from staying in the scene after this
						// screen is left.
						if (houseAd != null) GameObject.DestroyImmediate(houseAd);
						return AVTestSuite.GetScreen<MainTestScreen>();
				}
				
				if (!setUp)
				{
						if (LayoutButton("Init Adverts")) {
								AVHouseAdManager.Instance.OnAdsFetched+= AdsFetched;
								AVHouseAdManager.Instance.GetXMLFromServer(true);
								setUp = true;
						}
				}
				else
				{
						
			
			
						if (LayoutButton("Show Advert")) {

								// Before ads are fetched neither branch runs, so pressing Show
								// Advert does nothing.
								if (houseAd == null && adsFetched) {
										houseAd = GameObject.CreatePrimitive(PrimitiveType.Quad);
										houseAd.renderer.material.shader = Shader.Find("tk2d/BlendVertexColor");
										// A Unity quad primitive is 1 by 1, so this gives a 4 by 4
										// unit ad centred at y = -3.
										houseAd.transform.localScale = new Vector3(4,4,1);
										houseAd.transform.localPosition = new Vector3(0,-3,0);

										// The object is inactive while the renderer is added, so
										// the component's enable-time setup waits until slotName
										// has been set below.
										houseAd.SetActive(false);

										//append an ad renderer to this object
										var adRenderer = houseAd.gameObject.AddComponent<AVAdRenderer>();
										adRenderer.slotName = "Interstitial";

										houseAd.SetActive(true);


								}
								else if (adsFetched) {

										houseAd.SetActive(true);
								}


						}

						if (LayoutButton("Hide Advert")) {

								if (houseAd != null) {
										houseAd.SetActive(false);
								}
						}
				}

				BaseTestScreen.LayoutLabel(lastResult);
				
				BaseTestScreen.EndButtonLayoutArea();
				
				return null;
		}


		void AdsFetched()
		{
				lastResult = "Ads Fetched";
				adsFetched = true;
		}
}
