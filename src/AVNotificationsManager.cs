/*
 * Local notifications. Instance lazily creates a persistent object named after this class; a
 * notification is scheduled with the native bridge for a given time with a title and message, and
 * CancelNotifications drops every one still pending.
 */
using System;
using UnityEngine;

public class AVNotificationsManager : MonoBehaviour
{
	public static AVNotificationsManager Instance
	{
		get
		{
			if (AVNotificationsManager.m_Instance == null)
			{
				AVNotificationsManager.m_Instance = new GameObject().AddComponent<AVNotificationsManager>();
				AVNotificationsManager.m_Instance.gameObject.name = "AVNotificationsManager";
				UnityEngine.Object.DontDestroyOnLoad(AVNotificationsManager.m_Instance.gameObject);
			}
			return AVNotificationsManager.m_Instance;
		}
	}

	public void CancelNotifications()
	{
		AVAndroidInterface.Notification.CancelNotifications();
	}

	public void SetNotification(DateTime time, string title, string contents)
	{
		AVAndroidInterface.Notification.ScheduleNotification(time, title, contents);
	}

	public static AVNotificationsManager m_Instance;
}
