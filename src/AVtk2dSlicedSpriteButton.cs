/*
 * Runs a sliced-sprite button that swaps to a pressed sprite while held, restores the previous
 * sprite on release and raises a parameterless OnClick. One canPress flag gates all three
 * handlers. SetEnabled both sets that flag and dims the whole button, so a disabled button ignores
 * input and looks faded.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(tk2dSlicedSprite))]
[RequireComponent(typeof(tk2dUIItem))]
[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
public class AVtk2dSlicedSpriteButton : MonoBehaviour
{
	tk2dUIItem m_UIItem;
	tk2dSlicedSprite m_SlicedSprite;
	public int PressedID;
	string normName;
	tk2dSlicedSprite m_Sprite;
    bool canPress = true;

    void Start()
    {
        UIItem.OnClick += OnClicked;
        UIItem.OnDown += OnDown;
        UIItem.OnUp += OnUp;
    }

    /// <summary>
    /// Sets alpha to 1 or 0.5 on the sliced sprite, then on every tk2dSprite and tk2dTextMesh found
    /// on this object and its active children; for example a white label (1,1,1,1) becomes
    /// (1,1,1,0.5) when disabled. Only alpha changes, so any tint is kept.
    /// </summary>
    public void SetEnabled(bool enable)
    {
        this.canPress = enable;
		Color temp = this.SlicedSprite.color;
		if(enable)
		{
			temp.a = 1f;
		} else {
			temp.a = 0.5f;
		}
		this.SlicedSprite.color = temp;
		tk2dSprite[] sprites = this.GetComponentsInChildren<tk2dSprite>();
		for(int i =0;i<sprites.Length;i++)
		{
			temp = sprites[i].color;
			if(enable)
			{
				temp.a = 1f;
			} else {
				temp.a = 0.5f;
			}
			sprites[i].color = temp;
		}
		tk2dTextMesh[] labels = this.GetComponentsInChildren<tk2dTextMesh>();
		for(int i=0;i<labels.Length;i++)
		{
			temp = labels[i].color;
			if(enable)
			{
				temp.a = 1f;
			} else {
				temp.a = 0.5f;
			}
			labels[i].color = temp;
		}
    }

    public void OnClicked()
    {
        if (OnClick != null && canPress) {
            OnClick();
        }
    }

    public void OnDown()
    {
        if (canPress) {
            // The current sprite name is saved here so OnUp can restore whatever sprite was
            // showing before the press, rather than a fixed one.
            normName = m_Sprite.CurrentSprite.name;
            Sprite.SetSprite(PressedID);
        }
    }

    public void OnUp()
    {
        if (canPress) {
            Sprite.SetSprite(normName);
        }
    }

    void Awake()
    {
        m_Sprite = GetComponent<tk2dSlicedSprite>();
        m_UIItem = GetComponent<tk2dUIItem>();
    }

    public tk2dSlicedSprite Sprite
    {
        get
        {
            if (m_Sprite == null)
            {
                m_Sprite = GetComponent<tk2dSlicedSprite>();
            }
            return m_Sprite;
        }
    }

    public tk2dUIItem UIItem
    {
        get
        {
            if (m_UIItem == null)
            {
                m_UIItem = GetComponent<tk2dUIItem>();
            }
            return m_UIItem;
        }
    }

    public tk2dSlicedSprite SlicedSprite
    {
        get
        {
            if (m_SlicedSprite == null)
            {
                m_SlicedSprite = GetComponent<tk2dSlicedSprite>();
            }
            return m_SlicedSprite;

        }
    }

    public event System.Action OnClick;

    internal void EnablePress()
    {
        canPress = true;
    }

    internal void DisablePress()
    {
        canPress = false;
    }
}
