/*
 * Static binding surface that the iOS ratings manager calls. Every method is a no-op, and
 * GetVersion always returns an empty string.
 */
using UnityEngine;

public class AVRatingsManagerBinding
{
	public static void AskToRate(string appName)
	{
	}

	public static string GetVersion()
	{
		return string.Empty;
	}
    
	public static void OpenEmail(string sendTo, string subject, string contents)
	{
	}

	public static void Share(string subject, string contents)
	{
	}

	public static void ShareImageTwitter(string subject, string file)
	{
	}

	public static void ShareImageFacebook(string subject, string file)
	{
	}

}
