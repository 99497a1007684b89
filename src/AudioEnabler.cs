/*
 * Waits for the end of two frames after Start, then unmutes all game sounds through
 * MyAudioManager.
 */
using UnityEngine;
using System.Collections;

public class AudioEnabler : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(UnMute());
	}

	IEnumerator UnMute() 
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		MyAudioManager.Instance.UnMuteAllGameSounds();
	}
}
