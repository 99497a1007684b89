/*
 * Small helpers shared by the studio's code. JSONParsing writes one "key":value pair into a JSON
 * object being built: strings are quoted, numbers are written bare in the invariant culture, so
 * 1.5 is always written 1.5 and TileData reads it back with float.Parse.
 */
using System.Globalization;
using System.Text;

public static class REUtility
{
	public static class JSONParsing
	{
		public static void AppendKeyValueJSONPair(string key, string value, StringBuilder sb)
		{
			sb.Append("\"").Append(key).Append("\":\"").Append(value).Append("\"");
		}

		public static void AppendKeyValueJSONPair(string key, float value, StringBuilder sb)
		{
			sb.Append("\"").Append(key).Append("\":").Append(value.ToString(CultureInfo.InvariantCulture));
		}

		public static void AppendKeyValueJSONPair(string key, int value, StringBuilder sb)
		{
			sb.Append("\"").Append(key).Append("\":").Append(value.ToString(CultureInfo.InvariantCulture));
		}
	}
}
