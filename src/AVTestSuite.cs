/*
 * MonoBehaviour that hosts the IMGUI test menu. OnGUI draws the current screen and records any
 * screen it returns, and the next Update swaps to that screen, calling OnHide on the old one and
 * OnShow on the new one before OnUpdate. Screens are created once and cached in a static list that
 * every instance shares.
 */
using UnityEngine;
using System.Collections.Generic;

public class AVTestSuite : MonoBehaviour
{
	private static List<BaseTestScreen> m_Screens;

	private bool m_HasInit = false;
	
	private BaseTestScreen m_CurrentScreen;
	private BaseTestScreen m_NewScreen;

	/// <summary>
	/// Returns the cached screen that is a T, or creates one, calls OnInit on it and caches it.
	/// Because of the 'is' test, a subclass instance also matches.
	/// </summary>
	public static BaseTestScreen GetScreen<T>() where T : BaseTestScreen, new()
	{
		if( m_Screens == null )
		{
			m_Screens = new List<BaseTestScreen>();
		}

		for( int i = 0; i < m_Screens.Count; i++ )
		{
			if( m_Screens[i] is T )
			{
				return m_Screens[i];
			}
		}

		BaseTestScreen newScreen = new T();
		newScreen.OnInit();
		m_Screens.Add(newScreen);
		return newScreen;
	}

	public void Awake()
	{
		Init();
	}

	public void Start()
	{
		Init();
	}

	public void OnGUI()
	{
		DrawCurrentScreen();
	}

	public void Update()
	{
		UpdateScreen();
	}

	private void Init()
	{
		if( m_HasInit == false )
		{
			m_CurrentScreen = GetScreen<MainTestScreen>();
		}
	}

	private void DrawCurrentScreen()
	{
		if( m_CurrentScreen != null )
		{
			BaseTestScreen newScreen = m_CurrentScreen.OnDrawScreen();
			if( newScreen != null )
			{
				m_NewScreen = newScreen;
			}
		}
	}

	private void UpdateScreen()
	{
		// The swap waits for Update because OnGUI can run several times per frame, and switching
		// screens between its passes would break the layout.
		if( m_NewScreen != null )
		{
			m_CurrentScreen.OnHide();

			m_CurrentScreen = m_NewScreen;

			m_CurrentScreen.OnShow();

			m_NewScreen = null; 
		}

		if( m_CurrentScreen != null )
		{
			m_CurrentScreen.OnUpdate();
		}
	}
}
