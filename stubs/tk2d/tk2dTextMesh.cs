// Stand-in for 2D Toolkit: tk2dTextMesh, a text label keeping its text, color and font.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public Color color { get; set; } = Color.white;
    public tk2dFontData font { get; set; }
    public string text { get; set; }

    // Rebuilds the mesh in 2D Toolkit; there is no mesh here.
    public void Commit() { }
}
