/// <summary>
/// Button layouts for a text input box, named as in AVMsgBoxType.
/// </summary>
public enum AVTextInputBoxType
{
	OK,
	YES_NO
}
