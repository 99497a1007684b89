/*
 * Shows how many vehicles of one pack are unlocked, as unlocked/total, refreshing whenever it is
 * enabled, and forwards clicks to the character select screen, which must first be given through
 * SetCharacterScreen.
 */
using UnityEngine;

public class CategoryButton : MonoBehaviour {

    public Motor.Pack pack;
    public tk2dUIItem uiItem;
    CharacterSelectScreen characterSelectScreen;

    public tk2dTextMesh amountTxt;

    public tk2dSlicedSprite backSprite;

    public void SetCharacterScreen(CharacterSelectScreen characterSelectScreen)
    {
        this.characterSelectScreen = characterSelectScreen;
    }

	void Start () {
        
	}

    void UiItem_OnClick()
    {
        characterSelectScreen.SetCategory(this);
    }

    /// <summary>
    /// Counts only prefabs whose pack equals this button's pack, so 3 unlocked of 8 shows 3/8;
    /// without a screen set the text is left unchanged.
    /// </summary>
    public void UpdateContent()
    {
        if (characterSelectScreen != null)
        {
            var vehicles = characterSelectScreen.vehiclePrefabs;
            int total = 0;
            int unlocked = 0;
            for (int i = 0; i < vehicles.Length; i++)
            {
                if (vehicles[i].pack == pack)
                {
                    total++;
                    if (SaveData.CharacterUnlocked(vehicles[i].purchaseReferenceName))
                    {
                        unlocked++;
                    }
                }
            }
            amountTxt.text = unlocked + "/" + total;
        }
    }

    void OnEnable()
    {
        UpdateContent();
    }

    public void SetSelected(bool selected)
    {
        backSprite.SetSprite(selected ? "green-user-box":"vehicles-box");
    }
}
