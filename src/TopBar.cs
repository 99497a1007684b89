/*
 * Shows the saved coin balance with thousands separators, refreshed every frame.
 */
using UnityEngine;

public class TopBar : MonoBehaviour
{
	public tk2dTextMesh coinTxt;
	void Update()
	{
		coinTxt.text = SaveData.Coins.ToString("N0");
	}
}
