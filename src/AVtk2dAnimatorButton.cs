/*
 * Drives a pressable 2D Toolkit button that plays one animation clip while held and another when
 * released, and shifts every child transform slightly down and right during the press. Awake
 * caches the animator and UI item. Start then subscribes the down, up and click handlers to the
 * tk2dUIItem events, so the lazy properties only matter when code runs before Awake. An optional
 * second click subscription raises the OnClick event with this button as sender.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dSpriteAnimator))]
[RequireComponent(typeof(tk2dUIItem))]
[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
public class AVtk2dAnimatorButton : MonoBehaviour
{
	public tk2dSpriteAnimator m_Sprite;
	tk2dUIItem m_UIItem;

    [SerializeField] tk2dSpriteAnimation library;
    [SerializeField] int defaultClipId;
    [SerializeField] int defaultPressClipId;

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
    /// Each call adds another subscription, so calling it twice raises OnClick twice per click; it
    /// reads the field cached in Awake.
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
        if (!canPress)
            return;
        m_Sprite.Play(m_Sprite.GetClipById(defaultPressClipId));

        // Moves each direct child by (0.035, -0.02, 0) in its own local axes; OnUp applies the
        // exact opposite, so the labels return home only if every down is followed by one up.
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).Translate(new Vector3(0.035f, -0.02f, 0f));
        
    }

    public void OnUp()
    {
        if (!canPress)
            return;
        m_Sprite.Play(m_Sprite.GetClipById(defaultClipId));   

        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).Translate(new Vector3(-0.035f, 0.02f, 0f));
    }

    void Awake()
    {
        m_Sprite = GetComponent<tk2dSpriteAnimator>();
        m_UIItem = GetComponent<tk2dUIItem>();
    }

    public tk2dSpriteAnimator Sprite
    {
        get
        {
            if (m_Sprite == null)
            {
                m_Sprite = GetComponent<tk2dSpriteAnimator>();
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

    public event AVtk2dAnimatorButtonOnClickDelegate OnClick;

    private void OnClickEventHandled()
    {
        if (OnClick != null && canPress) {
            OnClick(this,null);
        }
    }

    public tk2dSpriteAnimation Library
    {
        get
        {
            return library;
        }
        set
        {
            library = value;
        }
    }

    public int DefaultClipId
    {
        get
        {
            return defaultClipId;
        }
        set
        {
            defaultClipId = value;
        }
    }

    public int DefaultPressClipId
    {
        get
        {
            return defaultPressClipId;
        }
        set
        {
            defaultPressClipId = value;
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
