/*
 * Shrinks an object evenly from full size to zero over lifeTime seconds. The owner calls MyUpdate
 * each frame until it returns false, then calls Reset to reuse it.
 */
using UnityEngine;

public class TrailParticle : MonoBehaviour {


	public float lifeTime = 1;
	private float life;

	public bool MyUpdate()
	{

		// Example: with lifeTime 2, life gains half of deltaTime per frame.
		life += Time.deltaTime/lifeTime;

		this.transform.localScale = new Vector3(1-life, 1-life, 1-life);

		if(life >= 1)
		{
			return false;
		}
		else
		{
			return true;
		}

	}

	public void Reset()
	{
		life = 0f;
		this.transform.localScale = Vector3.one;
	}

}
