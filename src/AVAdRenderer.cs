/*
 * Shows the fetched house ad of its slot (slotName) on this object's renderer whenever the object
 * is enabled, and makes the object a button: a click on the tk2dUIItem it adds to itself calls the
 * ad's AdvertPressed, which opens the ad's store link with the slot id. With no ad fetched for the
 * slot its renderer is off, so it shows nothing, and a click does nothing.
 */
using UnityEngine;

public class AVAdRenderer : MonoBehaviour
{
	public string slotName;

	private AVHouseAd m_Ad;

	void Awake()
	{
		this.gameObject.AddComponent<tk2dUIItem>().OnClick += AdClicked;
	}

	void OnEnable()
	{
		this.m_Ad = AVHouseAdManager.Instance.GetAd(this.slotName);
		this.renderer.enabled = this.m_Ad != null;
		if (this.m_Ad != null)
		{
			this.renderer.material.mainTexture = this.m_Ad.image;
		}
	}

	void AdClicked()
	{
		if (this.m_Ad != null)
		{
			this.m_Ad.AdvertPressed();
		}
	}
}
