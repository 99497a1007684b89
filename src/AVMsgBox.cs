/*
 * AVMsgBox, a nicer view on a simple message box (OK or YES/NO), the sibling of AVTextInputBox.
 * One box shows at a time and the rest are queued: static Show queues a request on the live
 * instance (set in Awake) and Update shows it when nothing is showing. The panel gets the title and
 * message and either the OK button or the Yes and No buttons. A button, or Escape (No for YES_NO,
 * else OK), calls the request's handler with the answer and moves straight on to the next queued
 * request; with none left the panel is hidden. Requests made while no instance exists are dropped
 * with a warning.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);

public class AVMsgBox : MonoBehaviour
{
	private static AVMsgBox m_Instance;

	//UI fields
	public GameObject panel;
	public tk2dTextMesh titleText;
	public tk2dTextMesh messageText;
	public tk2dUIItem okButton;
	public tk2dUIItem yesButton;
	public tk2dUIItem noButton;

	private class AVMsgBoxMessage
	{
		public string Title;
		public string Message;
		public AVMsgBoxType MsgType;
		public AVMsgBoxHandler CallBack;
	}

	//can only show 1 message at a time, anything else gets queued
	private Queue<AVMsgBoxMessage> m_MessageBoxQueue = new Queue<AVMsgBoxMessage>();
	private AVMsgBoxMessage m_CurrentMessage;

	public static void Show(string title, string message)
	{
		AVMsgBox.Show(title, message, AVMsgBoxType.OK, null);
	}

	public static void Show(string title, string message, AVMsgBoxType type)
	{
		AVMsgBox.Show(title, message, type, null);
	}

	public static void Show(string title, string message, AVMsgBoxType type, AVMsgBoxHandler handler)
	{
		if (AVMsgBox.m_Instance == null)
		{
			Debug.LogWarning("AVMsgBox: Show() - no instance, dropped: " + title);
			return;
		}
		AVMsgBox.m_Instance.m_MessageBoxQueue.Enqueue(new AVMsgBoxMessage
		{
			Title = title,
			Message = message,
			MsgType = type,
			CallBack = handler
		});
	}

	void Awake()
	{
		AVMsgBox.m_Instance = this;
	}

	void OnDestroy()
	{
		AVMsgBox.m_Instance = null;
	}

	void Start()
	{
		this.okButton.OnClick += ButtonOk_OnClick;
		this.yesButton.OnClick += ButtonYes_OnClick;
		this.noButton.OnClick += ButtonNo_OnClick;
	}

	void Update()
	{
		if (this.m_CurrentMessage == null)
		{
			if (this.m_MessageBoxQueue.Count > 0)
			{
				ShowMsgDialog(this.m_MessageBoxQueue.Dequeue());
			}
			else if (this.panel.activeSelf)
			{
				this.panel.SetActive(false);
			}
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		{
			FinishMsgDialog(this.m_CurrentMessage.MsgType == AVMsgBoxType.YES_NO ? AVMsgBoxResponse.NO : AVMsgBoxResponse.OK);
		}
	}

	void ShowMsgDialog(AVMsgBoxMessage message)
	{
		this.m_CurrentMessage = message;
		this.panel.SetActive(true);
		this.titleText.text = message.Title;
		this.messageText.text = message.Message;
		this.okButton.gameObject.SetActive(message.MsgType == AVMsgBoxType.OK);
		this.yesButton.gameObject.SetActive(message.MsgType == AVMsgBoxType.YES_NO);
		this.noButton.gameObject.SetActive(message.MsgType == AVMsgBoxType.YES_NO);
	}

	void FinishMsgDialog(AVMsgBoxResponse response)
	{
		if (this.m_CurrentMessage.CallBack != null)
		{
			this.m_CurrentMessage.CallBack(response);
		}
		if (this.m_MessageBoxQueue.Count > 0)
		{
			ShowMsgDialog(this.m_MessageBoxQueue.Dequeue());
		}
		else
		{
			this.m_CurrentMessage = null;
			this.panel.SetActive(false);
		}
	}

	void ButtonOk_OnClick()
	{
		FinishMsgDialog(AVMsgBoxResponse.OK);
	}

	void ButtonYes_OnClick()
	{
		FinishMsgDialog(AVMsgBoxResponse.YES);
	}

	void ButtonNo_OnClick()
	{
		FinishMsgDialog(AVMsgBoxResponse.NO);
	}
}
