/*
 * Implements one button of a toggle group: a click asks its AVtk2dToggleButtonGroup to select or
 * unselect it, and the group decides by calling SetSelected on each member. SetSelected shows the
 * SelectedID sprite when on and the sprite captured in Awake when off. The group must call
 * SetGroup before any click arrives. OnSelected fires each time the button is set on, including
 * selections triggered by FakeClick.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
[RequireComponent(typeof(tk2dUIItem))]
[RequireComponent(typeof(BoxCollider))]
public class AVtk2dToggleButton : MonoBehaviour
{
	tk2dUIItem m_UIItem;
	public int SelectedID;
	private bool mIsSelected;
	string normName;
	AVtk2dToggleButtonGroup aVtk2dToggleButtonGroup;

    public bool isSelected {
        get { return mIsSelected; }
    }

    public event AVtk2dSpriteButtonOnClickDelegate OnClick;

    private void OnClickEventHandled()
    {
        if (OnClick != null) {
            OnClick(this,null);
        }
    }

    public void FakeClick()
    {
        OnClicked();
    }

    public void SetGroup(AVtk2dToggleButtonGroup aVtk2dToggleButtonGroup)
    {
        this.aVtk2dToggleButtonGroup = aVtk2dToggleButtonGroup;
    }

    void Start()
    {
        UIItem.OnClick += OnClicked;
    }

    /// <summary>
    /// A selected button in a group of several stays selected, because the group's unselect only
    /// acts on single-button groups.
    /// </summary>
    public void OnClicked()
    {
        if (!canPress) {
            return;
        }
        if (!isSelected) {
            aVtk2dToggleButtonGroup.SetSelectedItem(this);
        } else {
            aVtk2dToggleButtonGroup.SetUnSelectedItem(this);
        }
    }

    public void SetSelected (bool selected){
        mIsSelected = selected;
		
        if (mIsSelected) {
            Sprite.SetSprite(SelectedID);

			if (OnSelected != null)
				OnSelected.Invoke();
        } else {
            Sprite.SetSprite(normName);
        }
    }

    public event Action OnSelected;

    public void AddExtraOnClickEvent()
    {
		m_UIItem.OnClick += m_UIItem_OnClick;
    }

    void m_UIItem_OnClick()
    {
        OnClickEventHandled();
    }
	
    void Awake()
    {
		m_Sprite = GetComponent<tk2dSprite>();
        // Captures the starting sprite name before anything can select the button, so turning it
        // off always returns to that initial look.
        normName = m_Sprite.CurrentSprite.name;
        m_UIItem = GetComponent<tk2dUIItem>();
    }

	tk2dSprite m_Sprite;
	
    public tk2dSprite Sprite
    {
        get
        {
            if (m_Sprite == null)
            {
                m_Sprite = GetComponent<tk2dSprite>();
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

    bool canPress = true;

    internal void EnablePress()
    {
        canPress = true;
    }

    internal void DisablePress()
    {
        canPress = false;
    }

	
}
