/*
 * Facebook manager variant whose setup and showing do nothing.
 */
using UnityEngine;


public class AVFacebookAdManagerEditor : AVFacebookAdManager
{

	//############### MONO

	public override void OnStart ()
	{

	}

	public override void ShowInterstitial ()
	{

	}
}
