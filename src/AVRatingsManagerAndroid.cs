/*
 * Android ratings manager that forwards each store, email, version and share request to
 * AVAndroidInterface, mostly through its Notification member, and otherwise leaves the rest of the
 * behaviour to the AVRatingsManager base.
 */
using UnityEngine;

public class AVRatingsManagerAndroid : AVRatingsManager
{
	protected override void OnStart()
	{
		base.OnStart();
	}

	public override void OpenStoreToRate ()
	{
		// Rating passes an empty first argument and a package-name string.
		AVAndroidInterface.RateGame(string.Empty, "YOUR_ANDROID_PACKAGE_NAME");
		// The base OpenStoreToRate runs only after the platform call has been made.
		base.OpenStoreToRate ();
	}

	public override void OpenEmail (string sendTo, string subject, string contents)
	{
		AVAndroidInterface.Notification.OpenEmail(sendTo, subject, contents);
	}

	public override string GetVersion ()
	{
		return AVAndroidInterface.Notification.GetVersion();
	}

	public override void OpenStoreToOurGames ()
	{
		AVAndroidInterface.Notification.OpenToOurGames();
	}
	
	public override void Share(string subject, string contents)
	{
		AVAndroidInterface.Notification.Share(subject, contents);
	}
	
	public override void ShareImageTwitter(string subject, string file)
	{
		AVAndroidInterface.Notification.ShareImageTwitter(subject, file);
	}
	
	public override void ShareImageFacebook(string subject, string file)
	{
		AVAndroidInterface.Notification.ShareImageFacebook(subject, file);
	}
}
