/*
 * Represents one entry in the vehicle scroll list: it adds its own box collider, tags itself
 * MenuCharacter so touch raycasts find it, swaps its renderers between a normal and a locked
 * material by unlock state, spins in place, and moves toward negative z the nearer it is to world
 * x = 0.
 */
using UnityEngine;

public class CharacterSelecter : MonoBehaviour
{
    public int id;
    public string purchaseId;
    public Material startMaterial;
    public Material lockedMaterial;
    public Vector3 rotationOffset;
    public MeshRenderer[] renderers;

    private bool currentlySelected;
    private CarScrollList list;
    private BoxCollider box;
    private GameObject text;
    private Vector3 startPosition;

    public string prefabName;
    public string characterName;
    public Motor.Rarity rarity;
    public string[] characterSelectLines;
    public bool purchaseOnly;

    void Awake()
    {
        box = gameObject.AddComponent<BoxCollider>();
        box.center = new Vector3(0, -0.5f, 0);
    }

    void Clicked()
    {
        Debug.Log("clicked on " + purchaseId);
        list.ScrollToVehicle(purchaseId);
    }

    public void SetClick(CarScrollList list)
    {
        this.list = list;
    }

    public void SetText(GameObject text)
    {
        this.text = text;
        startPosition = transform.localPosition;
    }

    public void ResetShader()
    {
        SetUp();
    }

    public void SetUp()
    {
        gameObject.tag = "MenuCharacter";
        if (lockedMaterial == null)
        {
            // Built only when none was supplied, reusing the normal material's texture with a
            // different shader.
            lockedMaterial = new Material(Shader.Find("TorriRo/Mobile/DiffuseBlackWhite"));
            lockedMaterial.mainTexture = startMaterial.mainTexture;
            lockedMaterial.name = "Locked Material " + gameObject.name;
        }

        if (SaveData.CharacterUnlocked(purchaseId))
        {
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].material = startMaterial;
            }
        }
        else
        {
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].material = lockedMaterial;
            }
        }
    }

    public void UpdateRotation()
    {
        // Spins 90 degrees per second about y; the label's world y rotation is then zeroed so it
        // does not turn with its parent.
        transform.Rotate(0, (Time.deltaTime * 90), 0);
        text.transform.rotation = Quaternion.Euler(
            text.transform.rotation.eulerAngles.x,
            0,
            text.transform.rotation.eulerAngles.z);
    }

    public void SetSelected(bool selected)
    {
        // localX is half the world x distance clamped to 0.5..3, and the offset shrinks as it
        // grows: x = 0 gives 1.65, lifting 0.41 and moving 4.95 toward negative z, while x = 6 or
        // more gives about 0.47, moving only 1.41.
        float localX = Mathf.Min(Mathf.Max(Mathf.Abs(transform.position.x / 2), 0.5f), 3);
        float newscaleX = (1f / (localX + 0.5f)) * 1.65f;
        transform.localPosition = startPosition + new Vector3(0, newscaleX / 4, -newscaleX * 3);
        if (selected && !currentlySelected)
        {
            currentlySelected = true;
        }
        else if (!selected)
        {
            currentlySelected = false;
        }
    }
}
