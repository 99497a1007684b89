/*
 * Serializable settings for one house-ad slot. Pressing the ad opens its adURL, tagged with its
 * slotId, through AVHouseAdInterface.
 */
using System;
using UnityEngine;

[Serializable]
public class AVHouseAd
{
	public bool HD;
	public bool active;
	public bool defaultAd;
	public int updateTime;
	public float x;
	public float y;
	public string slotId;
	public string adURL;
	public string imageURL;
	public Texture2D image;
	
	
	public void AdvertPressed ()
	{
		AVHouseAdInterface.OpenHouseAdUrl (adURL, slotId);
	}
}
