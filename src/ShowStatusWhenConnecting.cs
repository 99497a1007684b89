/*
 * Draws a centred box each GUI pass with an animated Connecting label and the detailed Photon
 * state. Once that state is Joined, it disables itself so OnGUI stops drawing.
 */
using UnityEngine;

public class ShowStatusWhenConnecting : MonoBehaviour
{
    public GUISkin Skin;

    private void OnGUI()
    {
        if (Skin != null)
        {
            GUI.skin = Skin;
        }
        float width = 400;
        float height = 100;
        // Centres a 400x100 box, so on a 1280x720 screen it starts at (440, 310).
        Rect rect = new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);

        GUILayout.BeginArea(rect, GUI.skin.box);

        GUILayout.Label("Connecting" + this.GetConnectingDots(), GUI.skin.customStyles[0]);
        GUILayout.Label("Status: " + PhotonNetwork.connectionStateDetailed);
        
        GUILayout.EndArea();
        
        if (PhotonNetwork.connectionStateDetailed == PeerState.Joined)
        {
           this.enabled = false;
        }
    }
    
	private string GetConnectingDots() {
		// Three steps a second, wrapping at 4: at 1.0 s, floor(3.0) % 4 = 3 gives three dots.
		int dots = Mathf.FloorToInt(Time.timeSinceLevelLoad*3)%4;
		string str = string.Empty;
		for (int i=0; i<dots; i++) {
			str += " .";
		}
		
		return str;
	}
}
