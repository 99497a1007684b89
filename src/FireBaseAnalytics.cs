/*
 * Analytics front end: Instance lazily creates a FireBaseAnalyticsAndroid, and callers pass an
 * event category plus key/value pairs that subclasses send on or drop. CompressParametersToString
 * flattens the pairs into one string for a platform bridge, and AnalyticsEventKey strips the two
 * separator characters so values can't break that format. LastPageView records the last page given
 * to LogPageView.
 */
using System;

public abstract class FireBaseAnalytics
{
	public static string LastPageView { get; protected set; }

	public static FireBaseAnalytics Instance
	{
		get
		{
			if (FireBaseAnalytics.m_Instance == null)
			{
				FireBaseAnalytics.m_Instance = new FireBaseAnalyticsAndroid();
			}
			// OnStart runs on every access, not only when the instance is created.
			FireBaseAnalytics.m_Instance.OnStart();
			return FireBaseAnalytics.m_Instance;
		}
	}

	public abstract void OnStart();

	public abstract void LogEvent(string category, FireBaseAnalytics.AnalyticsEventKey[] parameters);

	public abstract void LogPageView(string page);

	public abstract void SetProperty(string key, string value);

	public virtual void Dispatch()
	{
	}

	/// <summary>
	/// Pairs become key#value joined by commas: (level, 3) and (item, sword) give
	/// "level#3,item#sword"; an empty array gives an empty string and a null array throws.
	/// </summary>
	protected string CompressParametersToString(FireBaseAnalytics.AnalyticsEventKey[] parameters)
	{
		string text = string.Empty;
		for (int i = 0; i < parameters.Length; i++)
		{
			if (i != 0)
			{
				text += ",";
			}
			text = text + parameters[i].key + "#" + parameters[i].value;
		}
		return text;
	}

	public static FireBaseAnalytics m_Instance;

	/// <summary>
	/// Parameter name constants; they hold only lowercase letters and underscores, so the
	/// AnalyticsEventKey setters leave them unchanged.
	/// </summary>
	public class Params
	{
		public static string ACHIEVEMENT_ID = "achievement_id";

		public static string CHARACTER = "character";

		public static string TRAVEL_CLASS = "travel_class";

		public static string CONTENT_TYPE = "content_type";

		public static string CURRENCY = "currency";

		public static string COUPON = "coupon";

		public static string START_DATE = "start_date";

		public static string END_DATE = "end_date";

		public static string FLIGHT_NUMBER = "flight_number";

		public static string GROUP_ID = "group_id";

		public static string ITEM_CATEGORY = "item_category";

		public static string ITEM_ID = "item_id";

		public static string ITEM_LOCATION_ID = "item_location_id";

		public static string ITEM_NAME = "item_name";

		public static string LOCATION = "location";

		public static string LEVEL = "level";

		public static string SIGN_UP_METHOD = "sign_up_method";

		public static string NUMBER_OF_NIGHTS = "number_of_nights";

		public static string NUMBER_OF_PASSENGERS = "number_of_passengers";

		public static string NUMBER_OF_ROOMS = "number_of_rooms";

		public static string DESTINATION = "destination";

		public static string ORIGIN = "origin";

		public static string PRODUCT_CATEGORY = "product_category";

		public static string PRODUCT_ID = "product_id";

		public static string PRODUCT_NAME = "product_name";

		public static string PRICE = "price";

		public static string QUANTITY = "quantity";

		public static string SCORE = "score";

		public static string SHIPPING = "shipping";

		public static string TRANSACTION_ID = "transaction_id";

		public static string SEARCH_TERM = "search_term";

		public static string TAX = "tax";

		public static string VALUE = "value";

		public static string VIRTUAL_CURRENCY_NAME = "virtual_currency_name";
	}

	public class AnalyticsEventKey
	{
		/// <summary>
		/// Both values go through the property setters, so the stripping applies from construction
		/// on.
		/// </summary>
		public AnalyticsEventKey(string key, string value)
		{
			this.key = key;
			this.value = value;
		}

		public string key
		{
			get
			{
				return this.m_Key;
			}
			set
			{
				// Removing commas and hashes keeps each pair parseable, for example "a,b" becomes
				// "ab"; a null argument throws when Replace is called.
				this.m_Key = value.Replace(",", string.Empty).Replace("#", string.Empty);
			}
		}

		public string value
		{
			get
			{
				return this.m_Value;
			}
			set
			{
				this.m_Value = value.Replace(",", string.Empty).Replace("#", string.Empty);
			}
		}

		private string m_Key;

		private string m_Value;
	}
}
