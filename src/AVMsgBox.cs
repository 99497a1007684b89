using UnityEngine;

public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);

public class AVMsgBox : MonoBehaviour
{
	public static void Show(string title, string message) { }
	public static void Show(string title, string message, AVMsgBoxType type) { }
	public static void Show(string title, string message, AVMsgBoxType type, AVMsgBoxHandler handler) { }
}
