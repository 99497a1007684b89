/// <summary>
/// WP8 variant that sends nothing; LogPageView still updates LastPageView, and every other member,
/// Dispatch included, does nothing.
/// </summary>
public class FireBaseAnalyticsWP8 : FireBaseAnalytics
{
	public override void OnStart()
	{
	}

	public override void LogEvent(string category, FireBaseAnalytics.AnalyticsEventKey[] parameters)
	{
	}

	public override void LogPageView(string page)
	{
		FireBaseAnalytics.LastPageView = page;
	}

	public override void Dispatch()
	{
	}

	public override void SetProperty(string key, string value)
	{
	}
}
