/*
 * Builds a horizontal row of spinning vehicle previews for character selection and handles touch
 * input on it. AddCharacter places each vehicle two units right of the previous one and grows the
 * scroll area's content length; MyUpdate spins every entry and marks the one nearest world x = 0
 * as selected. Update raycasts touches from the camera set by SetCharCamera, and a short tap
 * ending on a character scrolls the list to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarScrollList : MonoBehaviour
{
    private const float ROW_WIDTH = 2f;

    public GameObject carHolder;
    public List<CharacterSelecter> characters;
    public tk2dUIScrollableArea scrollArea;
    private int row;

    private Camera charCamera;
    private bool touching;
    private Vector3 downPos;
    private Vector3 lastMouse;
    private bool scrolling;
    private Vector3 lastTouch;

    public CarScrollList()
    {
        characters = new List<CharacterSelecter>();
    }

    public void MyUpdate()
    {
        var current = GetCurrentCar();
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].UpdateRotation();
            characters[i].SetSelected(characters[i] == current);
        }
    }

    public void SetCharCamera(Camera cam)
    {
        charCamera = cam;
    }

    /// <summary>
    /// Matches on prefabName and scrolls to index over last index, for example index 2 of 5 entries
    /// gives 0.5, the same value as x / ContentLength; with fewer than two entries nothing happens,
    /// repeated names leave the last match, and any exception is swallowed.
    /// </summary>
    public void ScrollToVehicle(string currentChar)
    {
        try
        {
            if (characters.Count > 1)
            {
                for (int i = 0; i < characters.Count; i++)
                {
                    if (characters[i].prefabName == currentChar)
                    {
                        Debug.Log("Scroll to " + currentChar + " found");
                        scrollArea.SetScrollPercentWithoutEvent((float)i / (float)(characters.Count - 1));
                    }
                }
            }
        }
        catch (Exception)
        {
            //swallow
        }
    }

    /// <summary>
    /// Destroys every container and resets row so the next entry starts at x = 0; ContentLength
    /// keeps its old value until the next add.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < characters.Count; i++)
        {
            Destroy(characters[i].gameObject);
        }
        characters.Clear();
        row = 0;
    }

    /// <summary>
    /// Picks the entry whose world x is closest to zero, keeping the earlier one on ties;
    /// characters[0] is read first, so the list must not be empty.
    /// </summary>
    public CharacterSelecter GetCurrentCar()
    {
        CharacterSelecter current = characters[0];
        float dist = Mathf.Abs(current.transform.position.x);
        for (int i = 1; i < characters.Count; i++)
        {
            float newDist = Mathf.Abs(characters[i].transform.position.x);
            if (newDist < dist)
            {
                dist = newDist;
                current = characters[i];
            }
        }
        return current;
    }

    public void AddCharacter( Motor motor, GameObject textPrefab)
    {
        var container = new GameObject();
        container.transform.parent = carHolder.transform;
        var selecter = container.AddComponent<CharacterSelecter>();
        container.layer = GameLayers.CHARACTER_SELECT_LAYER;
        selecter.SetClick(this);
        selecter.purchaseId = motor.purchaseReferenceName;

        container.transform.localPosition = new Vector3(row * ROW_WIDTH, -0.15f, 0);

        var text = Instantiate(textPrefab);
        text.transform.parent = container.transform;
        text.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        text.transform.localPosition = new Vector3(0, -1.2f, 0);

        var txtMesh = text.GetComponent<tk2dTextMesh>();
        if (txtMesh != null)
        {
            txtMesh.text = motor.characterName;
        }

        SetLayerRecursively(text.gameObject, GameLayers.CHARACTER_SELECT_LAYER);

        selecter.prefabName = motor.prefabName;
        selecter.characterName = motor.characterName;
        selecter.characterSelectLines = motor.characterSelectLines;
        selecter.rarity = motor.rarity;
        selecter.purchaseOnly = motor.purchaseOnly;

        // The motor is copied so this preview owns its materials and renderers; physics and
        // network are turned off before it is parented.
        var realMotor = Instantiate(motor);
        selecter.startMaterial = realMotor.material;
        selecter.lockedMaterial = realMotor.lockedMaterial;
        selecter.renderers = realMotor.renderers;

        var car = realMotor.gameObject;
        realMotor.DisablePhysicsAndNetwork(true);
        car.transform.parent = container.transform;
        car.transform.localPosition = Vector3.zero;
        car.transform.Translate(0f, -1f, 0f);
        car.transform.localRotation = Quaternion.Euler(0, 180, 0);
        car.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);

        SetLayerRecursively(car.gameObject, GameLayers.CHARACTER_SELECT_LAYER);

        container.name = car.name;

        selecter.SetUp();
        // Set before row is incremented, so after n entries ContentLength is (n - 1) × 2, the x of
        // the last entry; with one entry it is 0.
        scrollArea.ContentLength = row * ROW_WIDTH;
        // SetText records the container's current local position as the base SetSelected offsets
        // from, so it must follow the position assignment above.
        selecter.SetText(text);
        row++;
        characters.Add(selecter);
    }

    /// <summary>
    /// Reapplies each entry's unlocked or locked material when the list is shown again, since
    /// unlock state may have changed meanwhile.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].SetUp();
        }
    }

    void SetLayerRecursively(GameObject obj, int newLayer)
    {
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    /// <summary>
    /// A frame counts as touching only if some touch ray hits a collider tagged MenuCharacter or
    /// CharacterSelectBack; downPos is taken on the first such frame, while lastMouse follows any
    /// hit.
    /// </summary>
    void Update()
    {
        bool inputSeen = false;
        for (int i = 0; i < Input.touches.Length && !inputSeen; i++)
        {
            var touch = Input.touches[i];
            Ray ray = charCamera.ScreenPointToRay(touch.position);

            var hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit, 1000))
            {
                if (hit.collider.tag == "MenuCharacter")
                {
                    if (!touching)
                    {
                        downPos = touch.position;
                    }

                    inputSeen = true;
                    HandleTouch(hit, touch.position);
                    scrolling = false;
                }
                else if (hit.collider.tag == "CharacterSelectBack")
                {
                    inputSeen = true;
                    HandleTouch(hit, touch.position);
                    scrolling = false;
                }
                lastMouse = touch.position;
            }
        }

        // The first frame without a qualifying touch ends the gesture; total movement under 10
        // pixels, such as (100,200) to (106,205) at about 7.8, counts as a tap.
        if (touching && !inputSeen)
        {
            if ((downPos - lastMouse).magnitude < 10f)
            {
                // It was a click, so let's see if we clicked on a Character and scroll to it's place
                Ray ray = charCamera.ScreenPointToRay(lastMouse);
                var hit = new RaycastHit();
                if (Physics.Raycast(ray, out hit, 1000))
                {
                    if (hit.collider.tag == "MenuCharacter")
                    {
                        CheckIfTappedOnCurrent(hit.collider.gameObject);
                    }
                }
            }
            touching = false;
        }
        touching = inputSeen;
    }

    /// <summary>
    /// Aligns the tapped entry using its local x over ContentLength, for example x = 4 with
    /// ContentLength 8 gives 0.5; skipped when ContentLength is 0.
    /// </summary>
    private void CheckIfTappedOnCurrent(GameObject clickedOn)
    {
        var character = clickedOn.GetComponent<CharacterSelecter>();
        if ( scrollArea.ContentLength != 0 )
        {
            scrollArea.SetScrollPercentWithoutEvent(character.transform.localPosition.x / scrollArea.ContentLength);
        }
    }

    private void HandleTouch(RaycastHit hit, Vector2 position)
    {
        scrolling = false;
        Vector3 currentTouch = charCamera.ScreenToWorldPoint(position);
        touching = true;
        lastTouch = currentTouch;
    }
}
