/// <summary>
/// The answer a text input box gives its handler: OK or CANCEL.
/// </summary>
public enum AVTextInputBoxResponse
{
	OK,
	CANCEL
}
