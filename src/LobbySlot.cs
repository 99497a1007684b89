/*
 * Draws one lobby slot either for a player, coloured green when ready and red otherwise, or as an
 * open slot with the preview hidden.
 */
using UnityEngine;

public class LobbySlot : MonoBehaviour
{
    public tk2dSprite window;
    public tk2dSprite panel;
    public tk2dTextMesh userName;
    public tk2dTextMesh userReady;
    public MeshRenderer previewMesh;
    public tk2dFontData blueFont;
    public tk2dFontData redFont;
    public tk2dFontData greenFont;
    public LobbySlot()
    {
    
    }

    public void ClearInfo()
    {
        SetNoPlayer();
    }

    public void UpdateInfo(LobbyInfo lobbyInfo)
    {
        // The name is passed through the profanity filter first; a null or empty result shows as a
        // dash.
        userName.text = ProfanityFilter.FilterString(lobbyInfo.userName);
        if( userName.text == null || userName.text.Length == 0 )
        {
            userName.text = "-";
        }
        userReady.text = lobbyInfo.isReady ? "ready" : "not ready";

        if (lobbyInfo.isReady)
        {
            window.SetSprite("green-user-box");
            panel.SetSprite("green-panel");
            userName.font = greenFont;
            // Each font swap is followed by Commit so the text mesh is rebuilt with the new font.
            userName.Commit();
            userReady.font = greenFont;
            userReady.Commit();
        }
        else
        {
            window.SetSprite("red-user-box");
            panel.SetSprite("red-panel");
            userName.font = redFont;
            userName.Commit();
            userReady.font = redFont;
            userReady.Commit();
        }

        previewMesh.gameObject.SetActive(true);
        // Shows the player's carImage, the material whose texture LobbyInfo renders its vehicle
        // into.
        previewMesh.material = lobbyInfo.carImage;
    }

    public void SetNoPlayer() 
    {
        userName.text = "open slot";
        userReady.text = string.Empty;
        window.SetSprite("openslot-user-box");
        panel.SetSprite("openslot-panel");
        userName.font = blueFont;
        userName.Commit();
        userReady.font = blueFont;
        userReady.Commit();
        previewMesh.gameObject.SetActive(false);
    }
}
