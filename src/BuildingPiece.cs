/*
 * Holds a destructible building piece's starting health and local position so Reset can restore
 * them, writes its name and local transform as one JSON object, and reports its size from its box
 * collider scaled by its local scale.
 */
using System.Text;
using UnityEngine;

public class BuildingPiece : MonoBehaviour
{
    public float health = 100f;
    public float fallDuration = 5f;
    public float threatValue = 0.1f;
    public int score = 100;
    public GameObject boxColliderHolder;
    public BoxCollider boxCollider;
    public GameObject rubble;
    float startHealth;
    bool falling;
    Vector3 startPosition;

    public bool instantSmash;

    /// <summary>
    /// This field, not the GameObject's own name, is what GetJson writes as Name.
    /// </summary>
    public string name;
    void Start()
    {
        startHealth = health;
        startPosition = transform.localPosition;
    }

    /// <summary>
    /// Brings a knocked-down piece back: reactivates its collider holder and object, returns it to
    /// the building layer, clears falling and restores the start position and health captured in
    /// Start.
    /// </summary>
    public void Reset()
    {
        boxColliderHolder.SetActive(true);
        gameObject.layer = GameLayers.BUILDING_LAYER;
        gameObject.SetActive(true);
        falling = false;
        transform.localPosition = startPosition;
        health = startHealth;
    }

    public void EnableCollider()
    {
        boxColliderHolder.SetActive(true);
    }

    public void DisableCollider()
    {
        boxColliderHolder.SetActive(false);
    }

    public object GetJson()
    {
        var stringBuilder = new StringBuilder();
        // Fields are joined by commas inside braces, giving a flat object with keys Name, X, Y, Z,
        // RX, RY, RZ, SX, SY, SZ; rotations are local Euler angles in degrees.
        stringBuilder.Append("{");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Name", name, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("X", transform.localPosition.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Y", transform.localPosition.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Z", transform.localPosition.z, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RX", transform.localEulerAngles.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RY", transform.localEulerAngles.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RZ", transform.localEulerAngles.z, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SX", transform.localScale.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SY", transform.localScale.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SZ", transform.localScale.z, stringBuilder);
        stringBuilder.Append("}");
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Multiplies collider size by local scale only, so a parent's scale is not included; for
    /// example size.x 2 and localScale.x 3 give a width of 6.
    /// </summary>
    public float GetWidth()
    {
        return boxCollider.size.x * transform.localScale.x;
    }

    public float GetDepth()
    {
        return boxCollider.size.z * transform.localScale.z;
    }

    public float GetHeight()
    {
        return boxCollider.size.y * transform.localScale.y;
    }
}
