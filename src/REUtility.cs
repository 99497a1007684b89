using System.Text;

public static class REUtility
{
	public static class JSONParsing
	{
		public static void AppendKeyValueJSONPair(string key, string value, StringBuilder sb) { }
		public static void AppendKeyValueJSONPair(string key, float value, StringBuilder sb) { }
		public static void AppendKeyValueJSONPair(string key, int value, StringBuilder sb) { }
	}
}
