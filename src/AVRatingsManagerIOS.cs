/*
 * iOS ratings manager that sends rating, version and sharing through the static
 * AVRatingsManagerBinding, while email is built as a mailto URL that Unity opens.
 */
using UnityEngine;

public class AVRatingsManagerIOS : AVRatingsManager
{
	protected override void OnStart()
	{
		base.OnStart();
	}

	public override void OpenStoreToRate ()
	{
		AVRatingsManagerBinding.AskToRate("YOUR_ITUNES_APP_ID");
		base.OpenStoreToRate ();
	}

	public override void OpenEmail (string sendTo, string subject, string contents)
	{
		// Subject and body are escaped, but sendTo is inserted unchanged.
		Application.OpenURL("mailto:" + sendTo + "?subject=" + 
		                    MyEscapeURL(subject) + "&body=" + MyEscapeURL(contents));
	}
	
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}


	public override string GetVersion ()
	{
		return AVRatingsManagerBinding.GetVersion();
	}

	public override void Share (string subject, string contents)
	{
		Debug.Log( "Ratings manager share" );
		AVRatingsManagerBinding.Share(subject, contents);
	}
	
	public override void ShareImageTwitter(string subject, string file) {
		AVRatingsManagerBinding.ShareImageTwitter(subject, file);
	}
	
	public override void ShareImageFacebook(string subject, string file) {
		AVRatingsManagerBinding.ShareImageFacebook(subject, file);
	}
}
