using UnityEngine;

public class TrailEmitter : MonoBehaviour
{
	public void NewTrail(int a, int b) { }
}
