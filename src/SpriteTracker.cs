using UnityEngine;

public class SpriteTracker : MonoBehaviour {

	public Transform target;
	public GameObject child;
	// Update is called once per frame
	void Update () {
		child.SetActive(target.gameObject.activeSelf);
		transform.localPosition = target.localPosition;
	}
}
