using UnityEngine;

public class AVAdRenderer : MonoBehaviour
{
	public string slotName;
}
