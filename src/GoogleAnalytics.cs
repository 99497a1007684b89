/// <summary>
/// Analytics front end built like FireBaseAnalytics: Instance lazily creates a
/// GoogleAnalyticsAndroid and calls its OnStart on every access.
/// </summary>
public abstract class GoogleAnalytics
{
	public static string LastPageView { get; protected set; }

	public static GoogleAnalytics Instance
	{
		get
		{
			if (GoogleAnalytics.m_Instance == null)
			{
				GoogleAnalytics.m_Instance = new GoogleAnalyticsAndroid();
			}
			GoogleAnalytics.m_Instance.OnStart();
			return GoogleAnalytics.m_Instance;
		}
	}

	public abstract void OnStart();

	/// <summary>
	/// Events carry a category, action, optional label and numeric value.
	/// </summary>
	public abstract void LogEvent(string category, string action, string opt_label, long opt_value);

	public abstract void LogPageView(string page);

	public virtual void Dispatch()
	{
	}

	public static GoogleAnalytics m_Instance;
}
