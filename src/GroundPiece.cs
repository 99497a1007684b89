/*
 * Serialises a ground piece's name, local position, whole-degree local rotation and local scale as
 * one JSON object, and realigns any active ripple effects beneath it.
 */
using System.Text;
using UnityEngine;

public class GroundPiece : MonoBehaviour
{
    /// <summary>
    /// Written as Name by GetJson instead of the GameObject's own name.
    /// </summary>
    public string name;

    public object GetJson()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("{");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Name", name, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("X", transform.localPosition.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Y", transform.localPosition.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Z", transform.localPosition.z, stringBuilder);
        stringBuilder.Append(",");
        // Rotations are truncated to whole degrees, for example 89.99 becomes 89, while position
        // and scale keep their float values.
        REUtility.JSONParsing.AppendKeyValueJSONPair("RX", (int)transform.localEulerAngles.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RY", (int)transform.localEulerAngles.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RZ", (int)transform.localEulerAngles.z, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SX", transform.localScale.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SY", transform.localScale.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SZ", transform.localScale.z, stringBuilder);
        stringBuilder.Append("}");
        return stringBuilder.ToString();
    }

    public void CorrectRipples()
    {
        // GetComponentsInChildren without arguments skips inactive children and includes this
        // object itself, so only active ripples are corrected.
        RippleRotator[] ripples = this.gameObject.GetComponentsInChildren<RippleRotator>();
        for (int i = 0; i < ripples.Length; i++)
        {
            ripples[i].CorrectRotation();
        }
    }
}
