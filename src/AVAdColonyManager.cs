/*
 * Same lazy singleton as the Unity ads manager, but videos are chosen by zone index, and the
 * completion callback forwards the zone id it receives to OnVideoWatched. Instance always adds the
 * Android subclass, runs its OnStart, names the object and keeps it across scene loads.
 */
using System;
using UnityEngine;

public abstract class AVAdColonyManager : MonoBehaviour
{
	public static AVAdColonyManager Instance
	{
		get
		{
			if (AVAdColonyManager.m_Instance == null)
			{
				AVAdColonyManager.m_Instance = new GameObject().AddComponent<AVAdColonyManagerAndroid>();
				AVAdColonyManager.m_Instance.OnStart();
				AVAdColonyManager.m_Instance.gameObject.name = "AVAdColonyManager";
				UnityEngine.Object.DontDestroyOnLoad(AVAdColonyManager.m_Instance.gameObject);
			}
			return AVAdColonyManager.m_Instance;
		}
	}

	/// <summary>
	/// Touches Instance only to force the object and its OnStart to exist early; the result is
	/// discarded.
	/// </summary>
	public static void Create()
	{
		AVAdColonyManager instance = AVAdColonyManager.Instance;
	}

	public abstract void OnStart();

	public abstract void ShowVideo(int zoneIndex);

	public abstract bool VideoAvailable(int zoneIndex);

	public void VideoComplete(string zoneId)
	{
		if (this.OnVideoWatched != null)
		{
			this.OnVideoWatched(zoneId);
		}
	}

	public void NoAdAvailable(string param)
	{
		AVMsgBox.Show("Video Advert", "No Video Available", AVMsgBoxType.OK);
	}

	public void VideoShown(string param)
	{
		if (this.OnVideoShown != null)
		{
			this.OnVideoShown();
		}
	}

	public void VideoDismissed(string param)
	{
		if (this.OnVideoDismissed != null)
		{
			this.OnVideoDismissed();
		}
	}

	public Action<string> OnVideoWatched;

	public Action OnVideoShown;

	public Action OnVideoDismissed;

	public static AVAdColonyManager m_Instance;
}
