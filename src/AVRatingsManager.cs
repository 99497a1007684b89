using UnityEngine;

public class AVRatingsManager : MonoBehaviour
{
	public static AVRatingsManager Instance { get { throw new System.NotImplementedException(); } }

	protected virtual void OnStart() { }

	public virtual void OpenStoreToRate() { }

	public virtual void OpenEmail(string sendTo, string subject, string contents) { }

	public virtual string GetVersion() { return ""; }

	public virtual void OpenStoreToOurGames() { }

	public virtual void Share(string subject, string contents) { }

	public virtual void ShareImageTwitter(string subject, string file) { }

	public virtual void ShareImageFacebook(string subject, string file) { }
}
