/// <summary>
/// Sends events, page views and dispatch requests to the native Google Analytics bridge, recording
/// the page before it is sent, as FireBaseAnalyticsAndroid does.
/// </summary>
public class GoogleAnalyticsAndroid : GoogleAnalytics
{
	public override void OnStart()
	{
	}

	public override void LogEvent(string category, string action, string opt_label, long opt_value)
	{
		AVAndroidInterface.GoogleAnalytics.SendEvent(category, action, opt_label, opt_value);
	}

	public override void LogPageView(string page)
	{
		GoogleAnalytics.LastPageView = page;
		AVAndroidInterface.GoogleAnalytics.SendPageView(page);
	}

	public override void Dispatch()
	{
		AVAndroidInterface.GoogleAnalytics.DispatchTracker();
	}
}
