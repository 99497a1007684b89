/// <summary>
/// iOS variant with no sending at all; LogPageView alone has an effect, storing the page in
/// LastPageView.
/// </summary>
public class FireBaseAnalyticsiOS : FireBaseAnalytics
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
