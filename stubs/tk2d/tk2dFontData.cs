// Stand-in for 2D Toolkit: tk2dFontData, a font asset (a plain holder).
using UnityEngine;

public class tk2dFontData : MonoBehaviour
{
}
