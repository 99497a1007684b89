/*
 * Per-object settings: whether to highlight, and the color, which defaults to half-transparent
 * yellow-green.
 */
using UnityEngine;

public class HierarchyHighlighterComponent : MonoBehaviour
{
	public bool highlight = true;

	public Color color = new Vector4(0.7f, 1f, 0f, 0.5f);
}
