/*
 * Emits pooled trail objects for a short burst. Each frame for about one second, one object is
 * placed at every emission point, reusing a deactivated object when the pool has one. Two seconds
 * after the burst, every active object is deactivated and returned to the pool. Because the
 * objects are instantiated unparented, OnDestroy destroys both lists itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TravellerSpecial : CarSpecial
{
	public GameObject particlePrefab;
	public GameObject[] emmisionPoints;

	private List<GameObject> activeParticles = new List<GameObject>();
	private List<GameObject> inActiveParticles = new List<GameObject>();

	public override void TriggerSpecial()
	{
		StartCoroutine(SpawnParticles());
	}

	private IEnumerator SpawnParticles()
	{
		float time = 0;

		while (time < 1)
		{
			time += Time.deltaTime;
			// The spawn runs after the wait, so the final spawn still happens in the frame where
			// time passes 1.
			yield return new WaitForEndOfFrame();
			SpawnTrail();
		}

		// The last objects spawned stay visible for two more seconds before they are pooled.
		yield return new WaitForSeconds(2);

		for (int i = 0; i < activeParticles.Count; i++)
		{
			inActiveParticles.Add(activeParticles[i]);
			activeParticles[i].SetActive(false);
		}
		activeParticles.Clear();
	}

	void OnDestroy()
	{
		for (int i = 0; i < activeParticles.Count; i++)
		{
			Destroy(activeParticles[i]);
		}
		for (int i = 0; i < inActiveParticles.Count; i++)
		{
			Destroy(inActiveParticles[i]);
		}
	}

	private void SpawnTrail()
	{
		for (int i = 0; i < emmisionPoints.Length; i++)
		{
			if (inActiveParticles.Count == 0)
			{
				GameObject particle = Instantiate(particlePrefab);
				particle.transform.position = emmisionPoints[i].transform.position;
				activeParticles.Add(particle);
			}
			else
			{
				// The pool is taken from its end, so the most recently returned object is reused
				// first.
				GameObject particle = inActiveParticles[inActiveParticles.Count - 1];
				inActiveParticles.RemoveAt(inActiveParticles.Count - 1);
				particle.SetActive(true);
				particle.transform.position = emmisionPoints[i].transform.position;
				activeParticles.Add(particle);
			}

		}
	}
}
