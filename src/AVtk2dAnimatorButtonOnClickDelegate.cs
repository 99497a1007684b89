/// <summary>
/// Click handler taking a sender and EventArgs, the same shape as .NET's EventHandler.
/// </summary>
public delegate void AVtk2dAnimatorButtonOnClickDelegate(object sender, System.EventArgs e);
