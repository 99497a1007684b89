/*
 * Loops a tk2d sparkle animation: each time it completes, the renderer is hidden, then shown again
 * and replayed after a random wait of 0.5 to 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Sparkle : MonoBehaviour {

	public tk2dSpriteAnimator sparkle;

	// Use this for initialization
	void Start () {
		sparkle.AnimationCompleted += (animator, clip) => {
			renderer.enabled = false;
			StartCoroutine(PlaySparkle());
		};
	}

	IEnumerator PlaySparkle()
	{
		yield return new WaitForSeconds(Random.Range(0.5f, 1.5f));
		renderer.enabled = true;
		sparkle.Play("sparkle");
	}
}
