/// <summary>
/// Handler called with a text input box's response and its text.
/// </summary>
public delegate void AVTextInputBoxHandler(AVTextInputBoxResponse response, string text);
