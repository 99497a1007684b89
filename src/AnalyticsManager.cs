/// <summary>
/// Static front for the GoogleAnalytics and FireBaseAnalytics singletons. Start, page views and
/// dispatch go to both services. LogEvent goes only to Google, while LogFireBaseEvent and
/// SetProperty go only to Firebase.
/// </summary>
public class AnalyticsManager
{
  public AnalyticsManager ()
  {
  }

	public static void OnStart()
	{
		GoogleAnalytics.Instance.OnStart();
		FireBaseAnalytics.Instance.OnStart();
	}

  /// <summary>
  /// The label and value are passed through unchanged.
  /// </summary>
  public static void LogEvent(string category, string action = "", string opt_label = "", long opt_value = 0)
  {
    GoogleAnalytics.Instance.LogEvent(category, action, opt_label, opt_value);
  }

  public static void LogFireBaseEvent(string category, params FireBaseAnalytics.AnalyticsEventKey[] parameters)
  {
    FireBaseAnalytics.Instance.LogEvent(category, parameters);
  }

  public static void LogPageView(string page)
  {
    GoogleAnalytics.Instance.LogPageView(page);

    FireBaseAnalytics.Instance.LogPageView(page);
  }

  public static void SetProperty(string key, string value)
  {
    FireBaseAnalytics.Instance.SetProperty(key, value);
  }

	public static void Dispatch()
	{
		GoogleAnalytics.Instance.Dispatch();

		FireBaseAnalytics.Instance.Dispatch();
	}
}
