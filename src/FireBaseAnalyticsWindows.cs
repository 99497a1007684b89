/// <summary>
/// Windows variant: events, properties and dispatch are dropped, and only LastPageView is kept
/// current by LogPageView.
/// </summary>
public class FireBaseAnalyticsWindows : FireBaseAnalytics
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
