/*
 * Keeps a set of toggle buttons mutually exclusive: Start links every button to this group and,
 * when there are at least two, selects the first.
 */
using UnityEngine;

/// <summary>
/// Class to manage AVtk2dToggleButtons that need to work together
/// </summary>


public class AVtk2dToggleButtonGroup : MonoBehaviour {

	public AVtk2dToggleButton[] buttons;
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<buttons.Length;i++)
			buttons[i].SetGroup(this);
		if (buttons.Length > 1) {		
			buttons[0].SetSelected(true);
		}
	}
	
	public void SetSelectedItem (AVtk2dToggleButton aVtk2dToggleButton) {
		// Radio behaviour: with three buttons, selecting the second sets them to off, on, off.
		for(int i=0;i<buttons.Length;i++)
			buttons[i].SetSelected(buttons[i] == aVtk2dToggleButton);
	}

	public void SetUnSelectedItem(AVtk2dToggleButton aVtk2dToggleButton)
	{
		if (buttons.Length == 1) {
			aVtk2dToggleButton.SetSelected(false);
		}

		
	}
}
