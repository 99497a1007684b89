using UnityEngine;

public class AVNotificationsManager : MonoBehaviour
{
	public static AVNotificationsManager Instance { get { return null; } }
	public void CancelNotifications() { }
	public void SetNotification(System.DateTime time, string title, string contents) { }
}
