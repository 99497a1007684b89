/*
 * Ratings, store links, e-mail and sharing front end. Instance lazily adds an
 * AVRatingsManagerAndroid to a persistent object named after this class and runs its OnStart once;
 * subclasses send each request to their platform. The base OpenStoreToRate records that the player
 * has rated (SaveData.Rated), so the end screen stops asking; the other base methods do nothing.
 */
using UnityEngine;

public class AVRatingsManager : MonoBehaviour
{
	public static AVRatingsManager Instance
	{
		get
		{
			if (AVRatingsManager.m_Instance == null)
			{
				AVRatingsManager.m_Instance = new GameObject().AddComponent<AVRatingsManagerAndroid>();
				AVRatingsManager.m_Instance.OnStart();
				AVRatingsManager.m_Instance.gameObject.name = "AVRatingsManager";
				UnityEngine.Object.DontDestroyOnLoad(AVRatingsManager.m_Instance.gameObject);
			}
			return AVRatingsManager.m_Instance;
		}
	}

	protected virtual void OnStart()
	{
	}

	public virtual void OpenStoreToRate()
	{
		SaveData.Rated = true;
	}

	public virtual void OpenEmail(string sendTo, string subject, string contents)
	{
	}

	public virtual string GetVersion()
	{
		return string.Empty;
	}

	public virtual void OpenStoreToOurGames()
	{
	}

	public virtual void Share(string subject, string contents)
	{
	}

	public virtual void ShareImageTwitter(string subject, string file)
	{
	}

	public virtual void ShareImageFacebook(string subject, string file)
	{
	}

	public static AVRatingsManager m_Instance;
}
