/*
 * Settings menu that binds toggle buttons to saved preferences and applies them at once: quality
 * sets shadows and frame rate, and music sets the global listener volume. Region buttons only
 * record a choice in newRegion; BackBtn_OnClick reconnects when it differs from oldRegion, which
 * MyEnable reads from the network manager on each visit. Username edits are saved, pushed to the
 * Photon player and shown through the profanity filter.
 */
using UnityEngine;

public class SettingsScreen : Menu
{
	public tk2dUIItem backBtn;

	public AVtk2dToggleButton musicBtn;
	public AVtk2dToggleButton notifBtn;
	public AVtk2dToggleButton batteryBtn;
	public Light gameLight;
	public AudioListener audioListenerInstance;
	public tk2dUIItem nameBtn;
	public tk2dUIItem restoreBtn;


	public AVtk2dToggleButton europe;
	public AVtk2dToggleButton usa;
	public AVtk2dToggleButton asia;
	public AVtk2dToggleButton japan;
	public AVtk2dToggleButton australia;

	public tk2dTextMesh userName;

	public override void MyStart ()
	{
		backBtn.OnClick += BackBtn_OnClick;
		musicBtn.UIItem.OnClick += MusicBtn_OnClick;
		notifBtn.UIItem.OnClick += NotifBtn_OnClick;
		batteryBtn.UIItem.OnClick += BatteryBtn_OnClick;
		nameBtn.OnClick += NameBtn_OnClick;
		restoreBtn.OnClick += RestoreBtn_OnClick;

		// The battery toggle is inverted: selected means battery saving, so HighQuality is false.
		batteryBtn.SetSelected(!SaveData.HighQuality);

		SetQuality();

		notifBtn.SetSelected(SaveData.Notifications);
		musicBtn.SetSelected(SaveData.Music);

		SetSounds();

		europe.UIItem.OnClick += Europe_OnClick;
		usa.UIItem.OnClick += USA_OnClick;
		asia.UIItem.OnClick += Asia_OnClick;
		japan.UIItem.OnClick += Japan_OnClick;
		australia.UIItem.OnClick += Australia_OnClick;
	}

	void RestoreBtn_OnClick()
	{
		AVInAppUnity.Instance.RestorePurchases();
	}

	public CloudRegionCode newRegion;
	public CloudRegionCode oldRegion;
	void Europe_OnClick()
	{
		newRegion = CloudRegionCode.eu;
	}
	void USA_OnClick()
	{
		newRegion = CloudRegionCode.us;
	}
	void Asia_OnClick()
	{
		newRegion = CloudRegionCode.asia;
	}
	void Japan_OnClick()
	{
		newRegion = CloudRegionCode.jp;
	}
	void Australia_OnClick()
	{
		newRegion = CloudRegionCode.au;
	}

	void BatteryBtn_OnClick()
	{
		// A selected battery toggle stores low quality, as in MyStart.
		SaveData.HighQuality = !batteryBtn.isSelected;
		Debug.Log("battery click " + SaveData.HighQuality);
		SetQuality();
	}

	void NameBtn_OnClick()
	{
		AVTextInputBox.Show("Set Username", SaveData.UserName, AVTextInputBoxType.OK, delegate(AVTextInputBoxResponse response, string text) {
			if (response == AVTextInputBoxResponse.OK)
			{
				SaveData.SetUserName = true;
				SaveData.UserName = text;
				PhotonNetwork.player.name = SaveData.UserName;
				// The shown name goes through the profanity filter; the stored name is the raw
				// text.
				userName.text = ProfanityFilter.FilterString(PhotonNetwork.playerName);
			}
		}, 15);
	}

	void NotifBtn_OnClick()
	{
		SaveData.Notifications = notifBtn.isSelected;
	}

	void MusicBtn_OnClick()
	{
		SaveData.Music = musicBtn.isSelected;
		SetSounds();
	}

	void BackBtn_OnClick()
	{
		// Only a changed region triggers a reconnect; reopening settings resets both fields to the
		// current region.
		if (oldRegion != newRegion)
		{
			// reconnect to region

			NetworkManager.Instance.ConnectToRegion(newRegion);
		}
		MenuManager.Instance.ShowStartScreen();
	}

	void SetQuality()
	{
		Debug.Log("quality = " + SaveData.HighQuality);
		if (SaveData.HighQuality)
		{
			// High quality means hard shadows at 60 frames per second; otherwise there are no
			// shadows, at 30.
			gameLight.shadows = LightShadows.Hard;
			Application.targetFrameRate = 60;
		}
		else
		{
			gameLight.shadows = LightShadows.None;
			Application.targetFrameRate = 30;
		}
	}

	public override void MyEnable ()
	{
		base.MyEnable ();
		SetQuality();
		AnalyticsManager.LogPageView("Settings Screen");
		// Both region fields start equal, so leaving without a choice does not reconnect.
		oldRegion = NetworkManager.Instance.GetCurrentRegion();
		newRegion = oldRegion;
		switch(NetworkManager.Instance.GetCurrentRegion())
		{
		case CloudRegionCode.eu:
			// FakeClick goes to the button matching the current region; other regions match no
			// case.
			europe.FakeClick();
			break;
		case CloudRegionCode.us:
			usa.FakeClick();
			break;
		case CloudRegionCode.asia:
			asia.FakeClick();
			break;
		case CloudRegionCode.jp:
			japan.FakeClick();
			break;
		case CloudRegionCode.au:
			australia.FakeClick();
			break;
		}
		userName.text = ProfanityFilter.FilterString(PhotonNetwork.playerName);
	}

	void SetSounds()
	{
		Debug.Log("Set Sounds " + SaveData.Music);
		if (!SaveData.Music)
		{
			// Music off mutes every sound through the global AudioListener volume, not only music.
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}
	}
}
