/*
 * Shared base for rewarded video. Instance lazily creates a persistent Android subclass and calls
 * OnStart. Subclasses store the requested zone in m_lastZone when showing a video. The public
 * one-string methods pass provider outcomes to the optional callbacks, or show an OK message box
 * when no ad is available.
 */
using System;
using UnityEngine;

public abstract class AVHeyZapManager : MonoBehaviour
{
    //############### CALLBACKS

    public Action<string> OnVideoWatched;
    public Action OnVideoShown;
    public Action OnVideoDismissed;


    //############### INSTANCE

    public static AVHeyZapManager m_Instance;

	public static AVHeyZapManager Instance {
		get {
			if (m_Instance == null) {
				m_Instance = new GameObject().AddComponent<AVHeyZapManagerAndroid> ();
				m_Instance.OnStart ();
				m_Instance.gameObject.name = "AVHeyZapManager";
				DontDestroyOnLoad(m_Instance.gameObject);

			}
			return m_Instance;
		}
	}


	//############### MONO

	
    protected string m_lastZone;

	public abstract void OnStart();

	public abstract void ShowVideo (string videoZone);

    /// <summary>
    /// Reports m_lastZone and ignores param, so listeners get the zone from the latest ShowVideo
    /// call. It is null if nothing has been shown yet.
    /// </summary>
    public void VideoComplete(string param)
    { 
        if (OnVideoWatched != null)
        {
            OnVideoWatched(m_lastZone);
        }
    }

    public void NoAdAvailable(string param)
    {
        AVMsgBox.Show("Video Advert", "No Video Available", AVMsgBoxType.OK);
    }

     public void VideoShown(string param)
    {
         if (OnVideoShown != null)
         {
             OnVideoShown();
         }
     }

     public void VideoDismissed(string param)
     {
         if (OnVideoDismissed != null)
         {
             OnVideoDismissed();
         }
     }
    
	public abstract bool VideoAvailable ();
}
