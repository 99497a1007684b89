/*
 * Lazily created singleton for interstitial ads. The first read of Instance builds a persistent
 * GameObject and runs OnStart before returning it.
 */
using UnityEngine;

public abstract class AVFacebookAdManager : MonoBehaviour
{
	//############### INSTANCE

	private static AVFacebookAdManager m_Instance;

	public static AVFacebookAdManager Instance {
		get {
			if (m_Instance == null) {
				// This getter always creates the Android subclass.
				m_Instance = new GameObject().AddComponent<AVFacebookAdManagerAndroid> ();
				m_Instance.OnStart ();
				m_Instance.gameObject.name = "AVFacebookAdManager";
				DontDestroyOnLoad(m_Instance.gameObject);

			}
			return m_Instance;
		}
	}

	//############### MONO

	

	public abstract void OnStart();

    public abstract void ShowInterstitial();

	
}
