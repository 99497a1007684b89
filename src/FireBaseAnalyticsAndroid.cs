/// <summary>
/// Sends events, screen names, user properties and dispatch requests to the native Firebase bridge,
/// with event parameters packed by CompressParametersToString.
/// </summary>
public class FireBaseAnalyticsAndroid : FireBaseAnalytics
{
	public override void OnStart()
	{
	}

	public override void LogEvent(string category, FireBaseAnalytics.AnalyticsEventKey[] parameters)
	{
		string value = this.CompressParametersToString(parameters);
		AVAndroidInterface.FireBaseAnalytics.SendEvent(category, value);
	}

	public override void LogPageView(string page)
	{
		// Recorded before the native call, so LastPageView is set even if sending throws.
		FireBaseAnalytics.LastPageView = page;
		AVAndroidInterface.FireBaseAnalytics.SendCurrentScreenName(page);
	}

	public override void Dispatch()
	{
		AVAndroidInterface.FireBaseAnalytics.DispatchTracker();
	}

	public override void SetProperty(string key, string value)
	{
		AVAndroidInterface.FireBaseAnalytics.SetProperty(key, value);
	}
}
