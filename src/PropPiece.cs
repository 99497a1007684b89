/*
 * Handles a destructible prop: an attack, immediate or delayed by distance from a blast, disables
 * its collider, moves it to the destroyed-props layer and squashes it flat over about a fifth of a
 * second. Reset puts back the collider, position, scale and a layer chosen from its flags, and
 * GetJson writes its name and transform as a JSON object.
 */
using System.Collections;
using UnityEngine;

public class PropPiece : MonoBehaviour
{
    public float health = 100f;
    public float fallDuration = 5f;
    public float threatValue = 0.1f;
    public int score = 100;
    public bool collidable;
    public bool destructable = true;
    public int rampageValue = 50000;

    bool falling;
    Vector3 startPosition;

    public BoxCollider boxCollider;
    public AudioClip destroySound;

    Vector3 startScale;
    public bool IsCow;
    public string name;
    void Start()
    {
        startPosition = transform.localPosition;
        startScale = transform.localScale;
    }

    public void AttackWithMissile()
    {
        Attack(false, null);
    }

    /// <summary>
    /// Starts the fall only if the prop is not already falling and returns whether it did, so
    /// repeated attacks on one prop succeed once until Reset.
    /// </summary>
    public bool Attack(bool fromPlayer = true, GameObject beamTo = null)
    {
        if (!falling)
        {
            StartCoroutine(FallDown(fromPlayer, beamTo));
            return true;
        }
        else
        {
            return false;
        }
    }

    IEnumerator FallDown(bool fromPlayer, GameObject beamTo)
    {
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }
        gameObject.layer = GameLayers.DESTROYED_PROPS_LAYER;
        falling = true;
        StartCoroutine(Squish());
        yield return null;
    }
    IEnumerator Squish()
    {
        float time = 0f;
        while (time < 1f)
        {
            // Time grows five times faster than real time and the y scale is set to 1 - time, not
            // relative to the starting scale; at 50 frames per second time rises by 0.1 a frame,
            // so the squash takes about 10 frames.
            time += Time.deltaTime * 5;
            gameObject.transform.localScale = new Vector3(transform.localScale.x, 1f - time, transform.localScale.z);
            yield return new WaitForEndOfFrame();
        }
        // The loop can leave y at or below zero on its last step, so it is pinned to a thin 0.003.
        gameObject.transform.localScale = new Vector3(transform.localScale.x, 0.003f, transform.localScale.z);
    }
    public void BlowUp(Vector3 position)
    {
        float distance = (position - transform.position).magnitude;
        StartCoroutine(BlowUp(position, distance));
    }

    /// <summary>
    /// Delays by distance / 100 seconds, for example 250 units away waits 2.5 seconds, then attacks
    /// with the default arguments.
    /// </summary>
    IEnumerator BlowUp(Vector3 position, float distance)
    {
        yield return new WaitForSeconds(distance / 100f);
        Attack();
    }

    public void DisableCollider()
    {
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }
    }

    public void Reset()
    {
        if (boxCollider != null)
        {
            boxCollider.enabled = true;
        }
        gameObject.SetActive(true);
        falling = false;
        transform.localPosition = startPosition;
        transform.localScale = startScale;
        // collidable takes priority over destructable when choosing the layer.
        if (collidable)
        {
            gameObject.layer = GameLayers.COLLIDABLE_PROP_LAYER;
        }
        else if (destructable)
        {
            gameObject.layer = GameLayers.PROPS_LAYER;
        }
        else
        {
            gameObject.layer = GameLayers.NON_DESTRUCTABLE_PROPS_LAYER;
        }
    }

    public object GetJson()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append("{");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Name", name, stringBuilder);
        stringBuilder.Append(",");
        // Position and rotation here are world values while scale stays local, unlike
        // BuildingPiece and GroundPiece, which write local position and rotation.
        REUtility.JSONParsing.AppendKeyValueJSONPair("X", transform.position.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Y", transform.position.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("Z", transform.position.z, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RX", transform.eulerAngles.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RY", transform.eulerAngles.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("RZ", transform.eulerAngles.z, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SX", transform.localScale.x, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SY", transform.localScale.y, stringBuilder);
        stringBuilder.Append(",");
        REUtility.JSONParsing.AppendKeyValueJSONPair("SZ", transform.localScale.z, stringBuilder);
        stringBuilder.Append("}");
        return stringBuilder.ToString();
    }
}
