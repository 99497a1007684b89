/*
 * Shows one-time tutorial messages that pause the game until tapped. Show sets the text for a
 * stage, freezes time and records the stage, so that stage is not shown again until ClearFlags
 * runs. A tap after half a second hides the popup and restores the time scale saved in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialPopup : MonoBehaviour {

	/// <summary>
	/// Set in Start, so Instance is null until this object's Start has run.
	/// </summary>
	private static TutorialPopup m_Instance;
	public tk2dUIItem uiItem;

	public tk2dTextMesh textMesh;

	public GameObject flagSprite;
	public GameObject tapToContinue;

	public enum TutorialStage
	{
		JUMP_RAMP,
		FOLLOW_ARROW,
		TURN,
		COLLECTED_FLAG,
		LOSE_FLAG,
	}

	Dictionary<TutorialStage, bool> stages = new Dictionary<TutorialStage, bool>();

	public HUD hud;

	float startTimeScale;

	public static TutorialPopup Instance
	{
		get
		{
			return m_Instance;
		}
	}

	// Use this for initialization
	void Start () 
	{
		uiItem.OnClick += MeClick;
		m_Instance = this;
		gameObject.SetActive(false);
		startTimeScale = Time.timeScale;
	}

	void MeClick()
	{
		// Taps during the first 0.5 seconds the popup is shown are ignored.
		if(timeShown > 0.5f)
		{
			gameObject.SetActive(false);
			Time.timeScale = startTimeScale;
			if(flashTime < 1f)
				arrow.SetActive(true);
		}
	}

	public bool IsActive()
	{
		return gameObject.activeSelf;
	}

	public void ClearFlags()
	{
		stages.Clear();
	}

	public GameObject arrow;

	float flashTime;

	public bool Show(TutorialStage stage)
	{
		if(!HasCompletedStage(stage))
		{
			// If a popup is already open, nothing new is shown and the stage is not recorded, yet
			// true is still returned.
			if(!gameObject.activeSelf)
			{
				flagSprite.SetActive(false);
				tapToContinue.SetActive(false);
				gameObject.SetActive(true);
				Time.timeScale = 0;
				switch(stage)
				{
					case TutorialStage.JUMP_RAMP: { textMesh.text = "drive over the ramp and head towards the flag"; } break;
					case TutorialStage.FOLLOW_ARROW: 
					{ 
						textMesh.text = "follow arrow to find flag"; 
						flagSprite.SetActive(true); 
						flashTime = 0;
					}	
					break;
					case TutorialStage.TURN: { hud.ReshowTurnButtons(); textMesh.text = "Hold left or right to turn\n hold both to reverse"; }	break;
					case TutorialStage.COLLECTED_FLAG: { textMesh.text = "you got the flag!\n keep hold to score points"; } break;
					case TutorialStage.LOSE_FLAG: { textMesh.text = "hit the flag carrier to get it back"; } break;
				}
				stages.Add(stage, true);
				timeShown = 0;
			}
			return true;
		}
		return false;
	}

	float timeShown;

	void Update()
	{
		// fixedDeltaTime is a fixed setting added once per frame, so these timers advance even
		// though timeScale is 0 while the popup is shown.
		timeShown += Time.fixedDeltaTime;

		if(timeShown < 0.5f)
		{
			tapToContinue.SetActive(false);
		}
		else
		{
			tapToContinue.SetActive(true);
		}

		if(flashTime < 1f)
		{
			flashTime += Time.fixedDeltaTime;
			// During the first second the arrow blinks every 0.25 seconds: flashTime 0.1 gives 0
			// and shows it, while 0.3 gives 1 and hides it.
			arrow.SetActive( (int)(flashTime*4f)%2 == 0);
		}else
		{
			arrow.SetActive(true);
		}
	}

	public bool HasCompletedStage(TutorialStage stage)
	{
		if(stages.ContainsKey(stage) && stages[stage])
			return true;

		return false;
	}
}
