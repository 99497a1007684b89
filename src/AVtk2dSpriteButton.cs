/*
 * Turns a plain tk2dSprite into a button with press feedback: on down it remembers the current
 * sprite name, shows the sprite with PressedID and nudges the children; on up it restores that
 * name and reverses the nudge. Handlers are wired in Start, and OnClick only fires after
 * AddExtraOnClickEvent adds its subscription.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(tk2dSprite))]
[RequireComponent(typeof(tk2dUIItem))]
[RequireComponent(typeof(BoxCollider))]
public class AVtk2dSpriteButton : MonoBehaviour
{
    tk2dUIItem m_UIItem;
	public int PressedID;
	string normName;
	tk2dSprite m_Sprite;

    bool canPress = true;

    void Start()
    {
        UIItem.OnClick += OnClicked;
        UIItem.OnDown += OnDown;
        UIItem.OnUp += OnUp;
    }

    public void OnClicked()
    {
    }
	
    /// <summary>
    /// Each call stacks one more subscription, so repeated calls raise OnClick repeatedly.
    /// </summary>
    public void AddExtraOnClickEvent()
    {
		m_UIItem.OnClick += m_UIItem_OnClick;
    }

    void m_UIItem_OnClick ()
    {
        OnClickEventHandled();
    }
	
    public void OnDown()
    {
		if(!canPress)
			return;
		normName = m_Sprite.CurrentSprite.name;
		Sprite.SetSprite(PressedID);
		// Children move by (0.035, -0.02, 0) in their own local axes, and OnUp subtracts the same
		// amount, so the offsets cancel only when downs and ups stay paired.
		for(int i=0;i<this.transform.childCount;i++)
			this.transform.GetChild(i).Translate(new Vector3(0.035f,-0.02f,0f));
    }
	
    public void OnUp()
    {
		if(!canPress)
			return;
		Sprite.SetSprite(normName);
		for(int i=0;i<this.transform.childCount;i++)
			this.transform.GetChild(i).Translate(new Vector3(-0.035f,0.02f,0f));
    }
	
    void Awake()
    {
        m_Sprite = GetComponent<tk2dSprite>();
        m_UIItem = GetComponent<tk2dUIItem>();
    }
	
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

    public event AVtk2dSpriteButtonOnClickDelegate OnClick;
	
	private void OnClickEventHandled()
    {
        if (OnClick != null && canPress) {
            OnClick(this,null);
        }
    }

    internal void EnablePress()
    {
        canPress = true;
    }

    internal void DisablePress()
    {
        canPress = false;
    }
}
