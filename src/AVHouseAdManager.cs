/*
 * House adverts. Instance lazily creates a persistent object named after this class.
 * GetXMLFromServer fetches the Android house-ad list with WWW and reads it into AVHouseAds, then
 * (when asked to) loads each ad's image from its imageURL, and raises OnAdsFetched. The list is one
 * root element holding an element per ad, whose child elements are named after AVHouseAd's fields:
 *   <HouseAds><AVHouseAd><slotId>Interstitial</slotId><active>true</active>
 *     <adURL>market://details?id=...</adURL><imageURL>http://.../ad.png</imageURL></AVHouseAd></HouseAds>
 * (HD, defaultAd, updateTime, x and y may be given too; an ad is shown only when active is true).
 * A failed download is logged and OnAdsFetched is not raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using UnityEngine;

public delegate void AVHouseAdsFetchedHandler();

public class AVHouseAdManager : MonoBehaviour
{
	public static AVHouseAdManager Instance
	{
		get
		{
			if (AVHouseAdManager.m_Instance == null)
			{
				AVHouseAdManager.m_Instance = new GameObject().AddComponent<AVHouseAdManager>();
				AVHouseAdManager.m_Instance.gameObject.name = "AVHouseAdManager";
				UnityEngine.Object.DontDestroyOnLoad(AVHouseAdManager.m_Instance.gameObject);
			}
			return AVHouseAdManager.m_Instance;
		}
	}

	public List<AVHouseAd> ads = new List<AVHouseAd>();

	public event AVHouseAdsFetchedHandler OnAdsFetched;

	public void GetXMLFromServer(bool loadImages)
	{
		StartCoroutine(FetchAds(loadImages));
	}

	/// <summary>
	/// The active ad for the slot, or null when none was fetched.
	/// </summary>
	public AVHouseAd GetAd(string slotId)
	{
		for (int i = 0; i < this.ads.Count; i++)
		{
			if (this.ads[i].slotId == slotId && this.ads[i].active)
			{
				return this.ads[i];
			}
		}
		return null;
	}

	IEnumerator FetchAds(bool loadImages)
	{
		WWW www = new WWW(AVAppConstants.AndroidHouseAdLink);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogWarning("AVHouseAdManager: could not fetch the house ads: " + www.error);
			yield break;
		}
		List<AVHouseAd> fetched = new List<AVHouseAd>();
		XmlDocument document = new XmlDocument();
		document.LoadXml(www.text);
		foreach (XmlNode node in document.DocumentElement.ChildNodes)
		{
			AVHouseAd ad = new AVHouseAd();
			foreach (XmlNode field in node.ChildNodes)
			{
				FieldInfo info = typeof(AVHouseAd).GetField(field.Name);
				info.SetValue(ad, Convert.ChangeType(field.InnerText, info.FieldType, CultureInfo.InvariantCulture));
			}
			fetched.Add(ad);
		}
		for (int i = 0; loadImages && i < fetched.Count; i++)
		{
			WWW image = new WWW(fetched[i].imageURL);
			yield return image;
			fetched[i].image = image.texture;
		}
		this.ads = fetched;
		if (this.OnAdsFetched != null)
		{
			this.OnAdsFetched();
		}
	}

	public static AVHouseAdManager m_Instance;
}
