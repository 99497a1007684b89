/*
 * Plays the gift-opening effect: Open hides the closed box, shows the burst object, plays the Open
 * animation and launches a reused set of coin objects, while Update hides the burst once that
 * animation state has run to its end. ResetStuff hides the coins and returns the box to its closed
 * look between uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftBox : MonoBehaviour
{
	public GameObject box;
	public GameObject boxExplode;
	public Animator boxAnimator;
	public GameObject coinPrefab;
	/// <summary>
	/// Pool of spawned coins; it only grows, and entries past the requested amount stay inactive.
	/// </summary>
	public List<GameObject> coins = new List<GameObject>(0);

	void Start()
	{
		boxExplode.SetActive(false);
	}


	public void ResetStuff()
	{
		for (int i = 0; i < coins.Count; i++)
		{
			coins[i].SetActive(false);
		}
		box.SetActive(true);
		boxExplode.SetActive(false);
	}

	public void Open(int amount)
	{
		SpawnCoins(amount);
	}

	void SpawnCoins(int amount)
	{
		MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.coinShower, false, 1);
		MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.boxOpen, false, 1);
		boxExplode.SetActive(true);
		boxAnimator.Play("Open");
		box.SetActive(false);
		for (int i = 0; i < coins.Count; i++)
		{
			coins[i].SetActive(false);
		}
		// Tops the pool up to amount: with 30 pooled and amount 45, 15 new coins are made; with
		// amount 20 none are, and coins 20 to 29 stay hidden by the loop above.
		for (int i = coins.Count; i < amount; i++)
		{
			coins.Add(Instantiate(coinPrefab));
			coins[i].transform.parent = this.transform;
		}
		float force = 500f;
		for (int i = 0; i < amount; i++)
		{
			coins[i].SetActive(true);
			coins[i].transform.position = boxAnimator.transform.position;
			// Each coin gets an upward push of 650 plus a random sideways push of up to 500 on x
			// and z.
			coins[i].rigidbody.AddForce(UnityEngine.Random.Range(-force, force), force * 1.3f, UnityEngine.Random.Range(-force, force));
			coins[i].rigidbody.AddTorque(new Vector3(UnityEngine.Random.Range(-force, force), 
			                                         UnityEngine.Random.Range(-force, force), 
			                                         UnityEngine.Random.Range(-force, force)));
		}

	}

	void Update()
	{
		if (boxAnimator.GetCurrentAnimatorStateInfo(0).IsName("Open"))
		{
			if (boxAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				boxExplode.SetActive(false);
			}
		}
	}
}
