/*
 * A start-screen cover button: a click plays a child particle effect, reports itself through
 * onPhotoClick and shows selectImage. InitPosition saves the laid-out position and moves the item
 * to Y 768, and Show tweens it back.
 */
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;

public class CSStartItem : CocoUINormalButton
{
    public System.Action<CSStartItem> onPhotoClick = (t) => { };

    [SerializeField]
    private int coverIndex;
    public int PhotoIndex
    {
        get { return coverIndex; }
    }

    public GameObject selectImage;

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnClick()
    {
        GetComponentInChildren<ParticleSystem>().Play();
        onPhotoClick(this);
        selectImage.SetActive(true);
    }

    Vector3 m_StartPositon;
    public void InitPosition()
    {
        // InitPosition must run before Show; otherwise m_StartPositon is still the zero vector and
        // Show moves the item to the local origin.
        m_StartPositon = transform.localPosition;
        transform.SetLocal_Y(768);
    }
    public void Show()
    {
        CCAction.MoveLocal(gameObject,m_StartPositon,0.8f,LeanTweenType.easeOutBack);
    }
}
