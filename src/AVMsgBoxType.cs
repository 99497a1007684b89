/// <summary>
/// Which buttons a message box shows: OK alone, or Yes and No.
/// </summary>
public enum AVMsgBoxType
{
	OK,
	YES_NO
}
