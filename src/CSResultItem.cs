/*
 * A clickable result photo that shows a sprite, reports clicks through onPhotoClick, and switches
 * between selected and clickable states by toggling scalePanel, its own enabled flag and the
 * m_Selected marker.
 */
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;

public class CSResultItem : CocoUINormalButton
{
    [SerializeField]
    private CoverPhotoID m_PhotoID;
    public System.Action<CSResultItem> onPhotoClick = (t) => { };

    public CoverPhotoID PhotoID {
        get { return m_PhotoID; }
    }
    [SerializeField]
    private GameObject m_Selected;

    [SerializeField]
    private Image m_Photo;

	[SerializeField]
    CocoUINormalButton scalePanel;

    public void SetSprite(Sprite _sprite)
    {
        m_Photo.sprite = _sprite;
    }
    protected override void Awake()
	{
		base.Awake();
		// scalePanel starts off and is only turned back on by SetSelected(true) or
		// SetAbleClick(true).
		scalePanel.enabled = false;
	}


    protected override void OnClick()
    {
        base.OnClick();
        onPhotoClick(this);
    }

	public void SetSelected(bool enable) {
		scalePanel.enabled = enable;
        // A selected item disables itself, so clicking the chosen photo again does nothing until
        // it is deselected.
        this.enabled = !enable;
        m_Selected.SetActive(enable);
    }

    public void SetAbleClick(bool enable) {
        scalePanel.enabled = enable;
        this.enabled = enable;
    }
}
