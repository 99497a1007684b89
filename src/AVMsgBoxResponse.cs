/// <summary>
/// The answer a message box gives its handler; Escape gives NO on YES_NO boxes, otherwise OK.
/// </summary>
public enum AVMsgBoxResponse
{
	OK,
	YES,
	NO
}
