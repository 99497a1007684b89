/*
 * Offers one text-entry interface. On devices that support a touch-screen keyboard it reads the
 * system keyboard; otherwise it records key presses itself. Callers get an object from Open, poll
 * IsDone, read GetText and then call Close. A non-null tsk selects the system path, while done and
 * text hold the state of the key-press path.
 */
using System;
using UnityEngine;
using Random=UnityEngine.Random;

public class AVKeyboard : MonoBehaviour
{
	private TouchScreenKeyboard tsk;
    private bool done = false;
    
    private string text = string.Empty;
    
    /// <summary>
    /// Only Open uses this, on the touch-keyboard path, storing the system keyboard and clearing
    /// the text.
    /// </summary>
    private AVKeyboard(TouchScreenKeyboard tsk) 
    {
        this.tsk = tsk;
        text = string.Empty;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Backspace))
        {
            // This guard stops Substring from getting a negative length when the text is empty.
            if(text.Length > 0)
                text = text.Substring(0, text.Length - 1);
        }
        else if(Input.GetKeyDown(KeyCode.A))
        {
            text += "a";
        }
        else if(Input.GetKeyDown(KeyCode.B))
        {
            text += "b";
        }
        else if(Input.GetKeyDown(KeyCode.C))
        {
            text += "c";
        }
        else if(Input.GetKeyDown(KeyCode.D))
        {
            text += "d";
        }
        else if(Input.GetKeyDown(KeyCode.E))
        {
            text += "e";
        }
        else if(Input.GetKeyDown(KeyCode.F))
        {
            text += "f";
        }
        else if(Input.GetKeyDown(KeyCode.G))
        {
            text += "g";
        }
        else if(Input.GetKeyDown(KeyCode.H))
        {
            text += "h";
        }
        else if(Input.GetKeyDown(KeyCode.I))
        {
            text += "i";
        }
        else if(Input.GetKeyDown(KeyCode.J))
        {
            text += "j";
        }
        else if(Input.GetKeyDown(KeyCode.K))
        {
            text += "k";
        }
        else if(Input.GetKeyDown(KeyCode.L))
        {
            text += "l";
        }
        else if(Input.GetKeyDown(KeyCode.M))
        {
            text += "m";
        }
        else if(Input.GetKeyDown(KeyCode.N))
        {
            text += "n";
        }
        else if(Input.GetKeyDown(KeyCode.O))
        {
            text += "o";
        }
        else if(Input.GetKeyDown(KeyCode.P))
        {
            text += "p";
        }
        else if(Input.GetKeyDown(KeyCode.Q))
        {
            text += "q";
        }
        else if(Input.GetKeyDown(KeyCode.R))
        {
            text += "r";
        }
        else if(Input.GetKeyDown(KeyCode.S))
        {
            text += "s";
        }
        else if(Input.GetKeyDown(KeyCode.T))
        {
            text += "t";
        }
        else if(Input.GetKeyDown(KeyCode.U))
        {
            text += "u";
        }
        else if(Input.GetKeyDown(KeyCode.V))
        {
            text += "v";
        }
        else if(Input.GetKeyDown(KeyCode.W))
        {
            text += "w";
        }
        else if(Input.GetKeyDown(KeyCode.X))
        {
            text += "x";
        }
        else if(Input.GetKeyDown(KeyCode.Y))
        {
            text += "y";
        }
        else if(Input.GetKeyDown(KeyCode.Z))
        {
            text += "z";
        }
        else if(Input.GetKeyDown(KeyCode.Return))
        {
            done = true;
        }
    }

    /// <summary>
    /// initialText becomes the system keyboard's starting text. In the key-press case a new GameObject is
    /// made only to host this component, so Update runs on it and Close can destroy it.
    /// </summary>
    public static AVKeyboard Open(string initialText)
    {
        if(TouchScreenKeyboard.isSupported)
            return new AVKeyboard(TouchScreenKeyboard.Open(initialText));
        else
        {
            return new GameObject().AddComponent<AVKeyboard>();
        }
    }
    
    /// <summary>
    /// Reports the system keyboard's done flag when one exists; otherwise it reports the flag that
    /// Return sets in Update.
    /// </summary>
    public bool IsDone()
    {
		if(tsk != null)
			return tsk.done;
		else
			return done;
    }

    /// <summary>
    /// Reads from the same source that IsDone checks, so both calls describe the same entry.
    /// </summary>
    public string GetText()
    {
        if(tsk != null)
            return tsk.text;
        else
        {
            Debug.Log("returning (" + text + ")");
            return text;
        }
    }

    /// <summary>
    /// Destroying the host object ends the key-press polling in Update; the system keyboard, which
    /// has no host object, is hidden instead.
    /// </summary>
    public void Close()
    {
        if(tsk != null)
            tsk.active = false;
        else if(gameObject != null)
            Destroy(gameObject);
    }
}
