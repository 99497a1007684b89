/*
 * Shows one text-input dialog at a time and queues the rest. Static Show enqueues a request on the
 * single live instance, and Update dequeues it when nothing is showing. ShowMsgDialog fills the
 * labels and animates the panel, and the text button edits the input through an on-screen
 * keyboard. OK, close or Escape finish the dialog through FinishMsgDialog, which invokes the
 * request's callback and moves straight to the next queued request.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
/// <summary>
/// AVTextInputBox, 
/// A nicer view on a simple message box (OK/CANCEL)
/// This asks for a text input
/// </summary>
public class AVTextInputBox : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; with several instances the last one awakened wins.
    /// </summary>
    static private AVTextInputBox _Instance;

    //UI fields
    public GameObject PanelParent;
    public GameObject ScaleParent;
    public tk2dTextMesh MainTextLabel;
    public tk2dUIItem ButtonText;
    public tk2dTextMesh InputTextLabel;
    public tk2dUIItem ButtonClose;
    public tk2dUIItem ButtonOk;
    /// <summary>
    /// Overwritten from each shown message; -1 means no limit on the returned text.
    /// </summary>
    public int maxLength;

    //can only show 1 message at a time, anything else gets queued
    private Queue<AVTextInputBoxMessage> m_MessageBoxQueue = new Queue<AVTextInputBoxMessage>();

    /// <summary>
    /// structure to hold messages for showing
    /// </summary>
    public class AVTextInputBoxMessage {
        public string Title;
        public string DefaultText;
        public AVTextInputBoxType MsgType;
        public AVTextInputBoxHandler CallBack;
        public int MaxLength;

    }

    private AVTextInputBoxMessage m_CurrentMessage;

    /// <summary>
    /// Used by other scripts to show messagebox
    /// </summary>
    /// <param name="title">The main text for the message.</param>
    /// <param name="type">The Type of Message box to use</param>
    /// <param name="callbackHandle">Called after user presses a button</param>
    static public void Show(string title, string defaultText, AVTextInputBoxType type, AVTextInputBoxHandler callbackHandle, int maxLength = -1)
    {
        // Requests made while no instance exists are dropped with a warning, and their callback is
        // never called.
        if (_Instance != null) {
            // A request is queued only when the dialog's references are present; its title is
            // uppercased at this point, so title must not be null.
            if (_Instance.CanMsgBoxShow()) {
                //queue message
                _Instance.m_MessageBoxQueue.Enqueue(new AVTextInputBoxMessage()
                {
                    Title = title.ToUpper(),
                    DefaultText = defaultText,
                    MsgType = type,
                    CallBack = callbackHandle,
                    MaxLength = maxLength
                
                });
            } else if (callbackHandle != null) { //immediately invoke error on callback
                // The caller still gets an answer at once: an OK-type request reports OK, any
                // other type reports CANCEL, both with empty text.
                Debug.LogWarning("AVTextInputBox: Show() - Could not show message box so invoking function");
                if (type == AVTextInputBoxType.OK) {
                    callbackHandle(AVTextInputBoxResponse.OK, string.Empty);
                } else {
                    callbackHandle(AVTextInputBoxResponse.CANCEL, string.Empty);
                }
            }
        } else {
            Debug.LogWarning("AVTextInputBox: Show() - _Instance is null!!!");
        }
    }

    static public bool IsShowingDialog()
    {
        if (_Instance != null) {
            // A dialog counts as showing from ShowMsgDialog until FinishMsgDialog empties the
            // queue, even during the opening animation.
            return (_Instance.m_CurrentMessage != null);
        }

        return false;
    }

    void Awake()
    {
        _Instance = this;
    }

    void OnDestroy()
    {
        _Instance = null;
    }

    // Use this for initialization
    void Start()
    {
        // Handlers are attached only if the required references are present, matching the check
        // Show uses.
        if (CanMsgBoxShow()) {
            ButtonClose.OnClick += ButtonNo_OnClick;
            ButtonOk.OnClick += ButtonOk_OnClick;
            ButtonText.OnClick += ButtonText_OnClick;
        }
    }

    private void ButtonText_OnClick()
    {
        StartCoroutine(GetInputText());
    }
    IEnumerator GetInputText()
    {
        // Polls the keyboard once per frame until it reports done, then copies its text into the
        // input label and closes it; opening it passes the input label's current text.
        AVKeyboard keyboard = AVKeyboard.Open(InputTextLabel.text);
        while (!keyboard.IsDone())
            yield return new WaitForEndOfFrame();

        InputTextLabel.text = keyboard.GetText();
        keyboard.Close();
    }

    void Update()
    {
        // The queue only advances when no dialog is active; with an empty queue, a still-visible
        // panel is hidden.
        if (m_CurrentMessage == null) {         //no message being shown
            if (m_MessageBoxQueue.Count > 0) {  //message in queue to be shown?
                ShowMsgDialog(m_MessageBoxQueue.Dequeue());
            } else if (PanelParent != null && PanelParent.activeSelf) {      //nothing in queue? and active make invisible
                PanelParent.SetActive(false);
            }
        }
        else if (UnityEngine.Input.GetKeyDown(KeyCode.Escape)) {
            // Escape answers a YES_NO dialog with CANCEL and any other type with OK.
            switch (m_CurrentMessage.MsgType) {
                case AVTextInputBoxType.OK:
                    ButtonOk_OnClick();
                    break;

                case AVTextInputBoxType.YES_NO:
                    ButtonNo_OnClick();
                    break;
                default:
                    ButtonOk_OnClick();
                    break;
            }
        }
    }

    void ShowMsgDialog(AVTextInputBoxMessage message)
    {
        // If the references are missing, the dequeued message is dropped without its callback.
        if(CanMsgBoxShow()) {
            m_CurrentMessage = message;
            PanelParent.SetActive(true);

            //set main label
            MainTextLabel.text = message.Title;
            InputTextLabel.text = message.DefaultText;
            maxLength = message.MaxLength;
            // Other types leave the buttons as the previous dialog set them.
            switch (message.MsgType) {
                case AVTextInputBoxType.OK:
                    SetMsgBoxAsTypeOK();
                    break;
                case AVTextInputBoxType.YES_NO:
                    SetMsgBoxAsTypeYesNo();
                    break;
            }
            //play animation to show it
            StartCoroutine(AnimateMsgBox());

        }
    }

    void SetMsgBoxAsTypeOK()
    {
        ButtonClose.gameObject.SetActive(false);
        ButtonOk.gameObject.SetActive(true);
    }
    void SetMsgBoxAsTypeYesNo()
    {
        
        ButtonOk.gameObject.SetActive(false);
        ButtonClose.gameObject.SetActive(true);
    }
    IEnumerator AnimateMsgBox()
    {
        //reset scale parent to starting point
        ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);

        // The panel starts at a quarter size and iTween grows it to full size over 0.3 seconds;
        // the coroutine ends at once because the tween runs on its own.
        var hash = new Hashtable();
        hash.Add("x", 1);
        hash.Add("y", 1);
        hash.Add("z", 1);
        hash.Add("time", 0.3f);
        iTween.ScaleTo(ScaleParent, hash);

        yield break;
    }

    void FinishMsgDialog(AVTextInputBoxResponse response)
    {
        //callback to anyone that asked to show it
        if (m_CurrentMessage.CallBack != null) {
            // Text longer than the limit is cut; for example, with maxLength 5 the text PLAYERONE
            // is returned as PLAYE. A limit of -1 returns it whole.
            if (maxLength == -1 || InputTextLabel.text.Length <= maxLength)
                m_CurrentMessage.CallBack (response, InputTextLabel.text);
            else
                m_CurrentMessage.CallBack(response, InputTextLabel.text.Substring(0,maxLength));
        }

        //more messages left to show? show that straight away
        if (m_MessageBoxQueue.Count > 0) {
            // The next queued request replaces the current one directly, so the panel stays open
            // between them.
            ShowMsgDialog(m_MessageBoxQueue.Dequeue());
        }//no messages left to show? reset this queue
        else {
            // Clearing the current message lets Update start the next request that arrives.
            m_CurrentMessage = null;
            if (PanelParent.activeSelf)
                PanelParent.SetActive(false);
        }
    }

    //all buttons basically call FinishMsgDialog with a response
    void ButtonNo_OnClick()
    {
        FinishMsgDialog(AVTextInputBoxResponse.CANCEL);
    }
    void ButtonOk_OnClick()
    {
        FinishMsgDialog(AVTextInputBoxResponse.OK);
    }

    /// <summary>
    /// Simple check to see if this message can show up
    /// </summary>
    /// <returns></returns>
    bool CanMsgBoxShow()
    {
        // Checks the panel, scale parent, main label and the close and OK buttons; every failure
        // logs a warning and returns false.
        if (PanelParent == null) {
            Debug.LogWarning("AVTextInputBox: PanelParent is null");
            return false;
        }
        if (ScaleParent == null) {
            Debug.LogWarning("AVTextInputBox: ScaleParent is null");
            return false;
        }
        if (MainTextLabel == null) {
            Debug.LogWarning("AVTextInputBox: MainTextLabel is null");
            return false;
        }
        if (ButtonClose == null) {
            Debug.LogWarning("AVTextInputBox: ButtonNo is null");
            return false;
        }
        if (ButtonOk == null) {
            Debug.LogWarning("AVTextInputBox: ButtonOk is null");
            return false;
        }
        return true;
    }
}
