/*
 * Plays MyAudioManager's positive or negative click sound whenever the required tk2dUIItem is
 * clicked. The handler is attached in Start, and the positive flag picks which sound plays.
 */
using UnityEngine;

[RequireComponent (typeof(tk2dUIItem))]
public class ButtonClickSound : MonoBehaviour
{
  public bool positive = true;

  public ButtonClickSound ()
  {
  }

	void Start () 
	{
		tk2dUIItem item = GetComponent<tk2dUIItem>();

		item.OnClick += UiItem_OnClick;

	}

	void UiItem_OnClick()
	{
	  if (positive)
      MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.clickPos, false, 1);
    else
      MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.clickNeg, false, 1);
	}
}
