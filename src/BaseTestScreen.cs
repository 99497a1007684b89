/*
 * Base class for test-menu screens. It supplies virtual lifecycle hooks that AVTestSuite calls,
 * plus static IMGUI helpers that lay out a full-screen scrolling column of labels and buttons
 * sized against a 480x800 reference resolution.
 */
using UnityEngine;

public class BaseTestScreen 
{
	const float ResolutionTargetWidth = 480.0f;
	const float ResolutionTargetHeight = 800.0f;
	
	const float ButtonTargetWidth = 240.0f;
	const float ButtonTargetHeight = 80.0f;
	const float VerticalPadding = 10.0f;

	static GUIStyle guiStyle = new GUIStyle();

	public virtual void OnInit()
	{
	}
	
	public virtual void OnShow()
	{
	}
	
	public virtual void OnHide()
	{
	}
	
	/// <summary>
	/// Returning a screen asks AVTestSuite to switch to it, and returning null keeps the current
	/// one.
	/// </summary>
	public virtual BaseTestScreen OnDrawScreen()
	{
		return null;
	}
	
	public virtual void OnUpdate()
	{
	}
	
	public virtual string GetScreenName()
	{
		return "Base Test Screen";
	}

	/// <summary>
	/// Scales the 240-unit width by the screen width over 480; on a 1080-wide screen that gives 240
	/// * 2.25 = 540 pixels.
	/// </summary>
	static private float GetAppropriateButtonWidth()
	{
		return ButtonTargetWidth * (Screen.width / ResolutionTargetWidth);
	}

	static private float GetAppropriateButtonHeight()
	{
		return ButtonTargetHeight * (Screen.height / ResolutionTargetHeight);
	}

	static private float GetAppropriateVerticalPadding()
	{
		return VerticalPadding *( Screen.height / ResolutionTargetHeight );
	}

	static protected void LayoutLabel(string label)
	{
		guiStyle.fontSize  = 20;
		GUILayout.Label(label, guiStyle);
	}

	static protected bool LayoutButton(string title)
	{
		return GUILayout.Button(title,GUILayout.Width(GetAppropriateButtonWidth()), GUILayout.Height(GetAppropriateButtonHeight()));
	}

	static Vector2 scrollVector;

	static protected void BeginButtonLayoutArea()
	{
		GUILayout.BeginArea(new Rect(0,0, Screen.width, Screen.height));

		// The scroll position is static, so every screen shares it.
		scrollVector = GUILayout.BeginScrollView(scrollVector, guiStyle );

		GUILayout.BeginVertical();

	}


	static protected void EndButtonLayoutArea()
	{
		GUILayout.EndHorizontal();

		GUILayout.EndScrollView();

		GUILayout.EndArea();
	}


}
