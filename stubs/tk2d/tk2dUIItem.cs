// Stand-in for 2D Toolkit: tk2dUIItem, a touchable UI item; the host presses, releases and clicks it.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnClick;
    public event Action OnDown;
    public event Action OnUp;

    public void Press() { if (OnDown != null) OnDown(); }
    public void Release() { if (OnUp != null) OnUp(); }
    public void Click() { if (OnClick != null) OnClick(); }
}
