/*
 * Drag tool for steaming. While its particle anchor is over the face during a drag, a progress bar
 * fills. Reaching full erases the steam textures and plays a face effect. Releasing at full
 * dispatches this category's next signal and blocks later drags. Drag start swaps the sprite,
 * shows the bar, loops the steamer sound, and turns off eye opening and global dragging; drag end
 * undoes these.
 */
using ZenmeNia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SpaSteamButton : SpaDragButton {
    [SerializeField]
    private Sprite m_Spirte_Normal;
    [SerializeField]
    private Sprite m_Spirte_Drag;
    [SerializeField]
    GameObject m_Shadow;
    [SerializeField]
    private SpaCategory m_category;
    [SerializeField]
    private Image m_Progress;
    [SerializeField]
    private Image m_IconImage;
    [SerializeField]
    private Transform m_ParticlePos;

    private float m_Amount;

    protected override void OnCCDragStart(PointerEventData eventData) {
        if (!isCanDrag)
            return;
        base.OnCCDragStart(eventData);
        if (m_Shadow != null)
            m_Shadow.SetActive(false);
        m_IconImage.sprite = m_Spirte_Drag;
        // Progress does not carry over between drags, so releasing early starts over from zero.
        m_Amount = 0;
        m_Progress.fillAmount = m_Amount;
        //显示进度条
        m_Progress.transform.parent.gameObject.SetActive(true);
        CocoAudio.PlayOnTarget(gameObject, "sound_effect/spa_07_steamer", true);
        SpaData.CharacterControl.FaceToCamera();
        SpaData.CharacterControl.SetEyeOpenEnable(false);
        SpaData.Instance.canDrag = false;
    }

    protected override void OnCCDragMove(PointerEventData eventData) {
        if (!isCanDrag)
            return;
        base.OnCCDragMove(eventData);
        UpdateParticle();
    }

    protected override void OnCCDragEnd(PointerEventData eventData) {
        if (!isCanDrag)
            return;
        base.OnCCDragEnd(eventData);
        if (m_Shadow != null)
            m_Shadow.SetActive(true);
        m_IconImage.sprite = m_Spirte_Normal;
        m_Progress.transform.parent.gameObject.SetActive(false);
        SpaData.Particle.HideSteam();
        // The exact comparison works because Mathf.Clamp in Update sets the amount to exactly 1.
        if (m_Amount == 1) {
            m_NextSingal.Dispatch(m_category);
            isCanDrag = false;
        }
        CocoAudio.StopOnTarget(gameObject);
        SpaData.CharacterControl.SetEyeOpenEnable(true);
        SpaData.Instance.canDrag = true;
    }

    private void Update() {
        // m_InDrag comes from the base class, so progress only advances while the button is held.
        if (!m_InDrag)
            return;
        Vector3 mScreenPos = CCTool.GetUIToScreenPos(m_ParticlePos.transform.position);
        if (SpaData.CharacterControl.IsTouchFace(mScreenPos)) {
            var lastAmount = m_Amount;
            // At 0.4 per second, filling needs 2.5 seconds of face contact; at 60 fps each frame
            // adds about 0.0067.
            m_Amount += Time.deltaTime * 0.4f;
            m_Amount = Mathf.Clamp(m_Amount, 0, 1);
            m_Progress.fillAmount = m_Amount;
            // Checking the previous value makes the erase and the effect fire once, on the frame
            // the bar first fills.
            if (lastAmount < 1 && m_Amount == 1) {
                SpaData.CharacterControl.EraseTextures(SpaCategory.Steam);
                SpaData.CharacterControl.PlayFaceEffect();
            }
        }
    }

    private void UpdateParticle() {
        Vector3 mScreenPos = CCTool.GetUIToScreenPos(m_ParticlePos.position);
        SpaData.Particle.ShowSteam(mScreenPos);
    }
}
