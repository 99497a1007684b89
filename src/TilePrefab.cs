using UnityEngine;

public class TilePrefab : MonoBehaviour
{
	public object GetJson() { return null; }
}
