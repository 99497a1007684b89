/*
 * Lazily creates one persistent ad object, an AVUnityAdsAndroid component, and turns its
 * completion, shown and dismissed callbacks into the OnVideoWatched, OnVideoShown and
 * OnVideoDismissed delegates, while a missing ad shows a message box instead.
 */
using System;
using UnityEngine;

public abstract class AVUnityAdsManager : MonoBehaviour
{
	public static AVUnityAdsManager Instance
	{
		get
		{
			if (AVUnityAdsManager.m_Instance == null)
			{
				// m_Instance is assigned before OnStart runs, and DontDestroyOnLoad keeps the
				// object across scene loads.
				AVUnityAdsManager.m_Instance = new GameObject().AddComponent<AVUnityAdsAndroid>();
				AVUnityAdsManager.m_Instance.OnStart();
				AVUnityAdsManager.m_Instance.gameObject.name = "AVUnityAdsManager";
				UnityEngine.Object.DontDestroyOnLoad(AVUnityAdsManager.m_Instance.gameObject);
			}
			return AVUnityAdsManager.m_Instance;
		}
	}

	public abstract void OnStart();

	public abstract void ShowVideo();

	public abstract bool VideoAvailable();

	/// <summary>
	/// Passes m_lastZone rather than the argument to listeners; nothing happens when no listener is
	/// set.
	/// </summary>
	public void VideoComplete(string param)
	{
		if (this.OnVideoWatched != null)
		{
			this.OnVideoWatched(this.m_lastZone);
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

	public static AVUnityAdsManager m_Instance;

	protected string m_lastZone;
}
