/*
 * Drag tool that treats pimples by painting onto the character's head texture. Each press points
 * the shared main paint kit at this category's layer, with a pattern built from canvasMask and a
 * 32x32 brush. Each drag move raycasts the icon's screen point against the head collider. It
 * compares the hit UV with every pimple position in SpaData and records a needle or swab hit for
 * the first unrecorded match. When both records reach five, a face effect plays. The drag end then
 * dispatches the Pimple signal and blocks further drags.
 */
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine;
using UnityEngine.EventSystems;

public class SpaPimpleButton : SpaDragButton {
    [SerializeField]
    GameObject m_Shadow;
    [SerializeField]
    SpaCategory m_category;
    [SerializeField]
    public Texture2D brushMask;
    [SerializeField]
    public Texture2D canvasMask;

    MeshCollider m_TargetCollider;
    CocoMakeupPaintKit m_MainMakeupKit;
    CocoMakeupPattern m_Patten;
    bool m_Finished;
    ParticleSystem singleEffectParticle;

    protected override void Start() {
        base.Start();
        // The collider and pattern are built once, but the kit is fetched again on every press in
        // InitMainMakeupKitData.
        m_TargetCollider = SpaData.CharacterControl.HeadCollider;
        m_Patten = new CocoMakeupPattern(canvasMask, CocoMakeupPattern.FillMode.BrushArea);
        // The search starts at the parent, so the particle can come from a sibling object; the
        // first one found is used.
        singleEffectParticle = transform.parent.GetComponentInChildren<ParticleSystem>();
    }

    protected override void OnButtonPress(bool press) {
        base.OnButtonPress(press);
        if (press) {
            InitMainMakeupKitData();
        }
    }

    private void InitMainMakeupKitData() {
        m_MainMakeupKit = SpaData.CharacterControl.MainPaintKit;
        m_MainMakeupKit.SetCurrentCanvasLayer(m_category.GetPaintLayer());
        m_MainMakeupKit.CurrentPattern = m_Patten;
        m_MainMakeupKit.CurrentBrush.Size = new Vector2(32, 32);
    }

    protected override void OnCCDragStart(PointerEventData eventData) {
        if (!isCanDrag)
            return;
        base.OnCCDragStart(eventData);
        m_Shadow.SetActive(false);
        // This takes a snapshot at drag start, so only the drag that completes the task
        // dispatches. A drag begun after completion does not dispatch.
        m_Finished = IsFinished();
        SpaData.CharacterControl.ShowPimpleGuide(m_category);
        SpaData.CharacterControl.FaceToCamera();
        // The global drag flag stays off for the whole stroke and is turned back on in
        // OnCCDragEnd.
        SpaData.Instance.canDrag = false;
        SpaData.CharacterControl.SetEyeOpenEnable(false);
    }

    protected override void OnCCDragMove(PointerEventData eventData) {
        if (!isCanDrag)
            return;
        base.OnCCDragMove(eventData);
        Paint();
    }

    protected override void OnCCDragEnd(PointerEventData eventData) {
        if (!isCanDrag)
            return;
        base.OnCCDragEnd(eventData);
        m_Shadow.SetActive(true);
        SpaData.Instance.canDrag = true;
        if (!m_Finished && IsFinished()) {
            m_NextSingal.Dispatch(SpaCategory.Pimple);
            isCanDrag = false;
        }
        SpaData.CharacterControl.HidePimpleGuide();
        SpaData.CharacterControl.SetEyeOpenEnable(true);
    }

    void Paint() {
        Vector3 screenPos = CCTool.GetUIToScreenPos(m_Icon.transform.position);
        RaycastHit ray = CCCollider.GetColliderHit(m_TargetCollider, screenPos);
        if (ray.collider != null) {
            // Comparing before and after one paint call makes the face effect play once, on the
            // stroke that reaches the count.
            var finished = IsFinished();
            if (m_category == SpaCategory.PimpleSwab) {
                PaintSwab(ray.textureCoord, screenPos);
            }
            if (m_category == SpaCategory.Pimple) {
                PaintZhen(ray.textureCoord, screenPos);
            }
            if(!finished && IsFinished()) {
                SpaData.CharacterControl.PlayFaceEffect();
            }
        }
    }

    /// <summary>
    /// 涂针
    /// </summary>
    void PaintZhen(Vector2 pTargetPos, Vector3 screenPos) {
        // Indices already recorded are skipped, so each pimple is stamped at most once per tool;
        // the break limits each call to one pimple.
        for (int i = 0, iMax = SpaData.Instance.m_PimplePos.Length; i < iMax; ++i) {
            if (SpaData.CharacterControl.ContainsPimpleZhen(i))
                continue;
            Vector2 pos = SpaData.Instance.m_PimplePos[i];
            // A match needs a squared UV distance under 0.001, about 0.032 in UV units. For
            // example, a pimple at (0.50, 0.40) and a hit at (0.52, 0.41) give 0.0004 + 0.0001 =
            // 0.0005, which matches.
            if (Vector2.SqrMagnitude(pos - pTargetPos) < 0.001f) {
                CocoAudio.PlaySound("sound_effect/spa_03_acne");
                m_MainMakeupKit.Paint(pos);
                m_MainMakeupKit.PaintEnd();
                SpaData.CharacterControl.AddPimple(i);
                // Only the needle plays the pain animation followed by the closed-eyes animation.
                var anims = new List<CCAnimationData>() { SpaData.Instance.CA_Face_Pain,SpaData.Instance.CA_Spa_CloseEyes };
                SpaData.Instance.m_CharacterControl.spaAnimtion.PlayList(anims);
                SpaData.CharacterControl.ShowPimpleGuide(m_category);
                // The screen point is turned back into world space through the base class's
                // uiCamera, so the burst appears under the finger.
                singleEffectParticle.transform.position = uiCamera.ScreenToWorldPoint(screenPos);
                singleEffectParticle.Play();
                CocoAudio.PlaySound("sound_effect/button_click_03");
                break;
            }
        }
    }

    /// <summary>
    /// 擦拭
    /// </summary>
    void PaintSwab(Vector2 pTargetPos, Vector3 screenPos) {
        for (int i = 0, iMax = SpaData.Instance.m_PimplePos.Length; i < iMax; ++i) {
            if (SpaData.CharacterControl.ContainsPimpleSwab(i))
                continue;
            Vector2 pos = SpaData.Instance.m_PimplePos[i];
            if (Vector2.SqrMagnitude(pos - pTargetPos) < 0.001f) {
                CocoAudio.PlaySound("sound_effect/spa_04_cottonswabs");
                m_MainMakeupKit.Paint(pos);
                m_MainMakeupKit.PaintEnd();
                SpaData.CharacterControl.AddPimpleSwab(i);
                SpaData.CharacterControl.ShowPimpleGuide(m_category);
                singleEffectParticle.transform.position = uiCamera.ScreenToWorldPoint(screenPos);
                singleEffectParticle.Play();
                CocoAudio.PlaySound("sound_effect/button_click_03");
                break;
            }
        }
    }

    private bool IsFinished() {
        // Both lists must hold exactly five entries; any other count, including more than five,
        // returns false.
        if (SpaData.CharacterControl.m_PimpleSwabData.Count == 5 && SpaData.CharacterControl.m_PimpleData.Count == 5) {
            return true;
        }
        return false;
    }
}
