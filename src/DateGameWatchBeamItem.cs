/*
 * Shows a UI beam that tracks an observer's head on screen and scales the beam open and closed
 * over set timings. Each Show method sets isBeamShowing and starts FollowRole, which moves the
 * item every frame end until the flag is cleared at the end of the show. The caller must set the
 * cameras, canvas, uiRect, OriginTransform, TargetPosition and timings before starting a show. The
 * flow variant holds the beam half-open until the shared static flag FlowSceondBeamCanNext becomes
 * true.
 */
using System.Collections;
using System.Collections.Generic;
using TabTale;
using UnityEngine;

/// <summary>
/// 扫描光束控制
/// </summary>
public class DateGameWatchBeamItem : GameView
{
    /// <summary>
    /// The close animation is taken out of BeamTime. For example, ShowTime 0.5 and BeamTime 2 give
    /// 0.5 + 1.8 + 0.2 = 2.5 s overall.
    /// </summary>
    private float _CloseTime = 0.2f;

    /// <summary>
    /// 控制本身的RectTransform
    /// </summary>
    public RectTransform uiRect { get; set; }

    /// <summary>
    /// 扫描光的父容器
    /// </summary>
    public Transform m_Root;
    /// <summary>
    /// 扫描光
    /// </summary>
    public Transform m_Beam;

    /// <summary>
    /// 扫描源的位置
    /// </summary>
    public Transform OriginTransform { get; set; }
    /// <summary>
    /// 扫描目标点
    /// </summary>
    public Vector3 TargetPosition { get; set; }

    /// <summary>
    /// 当前UI画布
    /// </summary>
    public Canvas uiCanvas { get; set; }

    /// <summary>
    /// 主摄像机，处理3D世界转换屏幕坐标系后再转换为本UI上的坐标系
    /// </summary>
    public Camera mainCamera { get; set; }

    /// <summary>
    /// 画板摄像机
    /// </summary>
    public Camera uiCamera { get; set; }
    /// <summary>
    /// 头部骨骼偏移
    /// </summary>
    public Vector3 headBoneOffset { get; set; }
    /// <summary>
    /// 标记是否正在扫描，会一直处理对象的UI坐标
    /// </summary>
    public bool isBeamShowing { get; set; }
    /// <summary>
    /// 扫描光束持续时间
    /// </summary>
    public float BeamTime { get; set; }
    /// <summary>
    /// 扫描光束打开动画时间
    /// </summary>
    public float ShowTime { get; set; }
    /// <summary>
    /// 显示扫描图片
    /// </summary>
    public IEnumerator ShowBeam()
    {
        isBeamShowing = true;
        m_Beam.gameObject.SetActive(true);
        m_Beam.localScale = Vector3.zero;
        //跟随UI
        StartCoroutine(FollowRole());
        //让光束对准目标点
        transform.localEulerAngles = Angle();
        //等待一帧使得抓取屏幕坐标正确
        yield return new WaitForEndOfFrame();
        // Scaling starts after an end-of-frame wait, once FollowRole has placed the item and Angle
        // has turned it.
        LeanTween.scale(m_Beam.gameObject, Vector3.one, ShowTime);
        yield return new WaitForSeconds(ShowTime);
        //等待光束显示时间结束
        yield return new WaitForSeconds(BeamTime - _CloseTime);
        // Y is driven to 0 while X stays at 1, so the beam closes into a flat line.
        LeanTween.scale(m_Beam.gameObject, new Vector3(1, 0, 0), _CloseTime);
        yield return new WaitForSeconds(_CloseTime);
        m_Beam.localScale = Vector3.zero;
        m_Beam.gameObject.SetActive(false);
        isBeamShowing = false;
    }

    /// <summary>
    /// 显示扫描图片
    /// </summary>
    public IEnumerator ShowFlowSceondBeam()
    {
        isBeamShowing = true;
        m_Beam.gameObject.SetActive(true);
        m_Beam.localScale = Vector3.zero;
        //跟随UI
        StartCoroutine(FollowRole());
        //让光束对准目标点
        transform.localEulerAngles = Angle();
        //等待一帧使得抓取屏幕坐标正确
        yield return new WaitForEndOfFrame();
        // Grows to half size over 2 s, then holds until another object sets the static flag.
        LeanTween.scale(m_Beam.gameObject, Vector3.one * 0.5f, 2f);
        yield return new WaitUntil(() => FlowSceondBeamCanNext == true);
        LeanTween.scale(m_Beam.gameObject, Vector3.one, 3f);
        yield return new WaitForSeconds(3f);
        LeanTween.scale(m_Beam.gameObject, new Vector3(1, 0, 0), _CloseTime);
        yield return new WaitForSeconds(_CloseTime);
        m_Beam.localScale = Vector3.zero;
        m_Beam.gameObject.SetActive(false);
        isBeamShowing = false;
    }

    /// <summary>
    /// 显示扫描图片
    /// </summary>
    public IEnumerator ShowRunBeam()
    {
        isBeamShowing = true;
        m_Beam.gameObject.SetActive(true);
        m_Beam.localScale = Vector3.zero;
        // Uses a fixed 180° turn instead of Angle and skips the end-of-frame wait.
        transform.localEulerAngles = new Vector3(0, 0, 180);
        //跟随UI
        StartCoroutine(FollowRole());
        LeanTween.scale(m_Beam.gameObject, Vector3.one, ShowTime);
        yield return new WaitForSeconds(ShowTime);
        //等待光束显示时间结束
        yield return new WaitForSeconds(BeamTime - _CloseTime);
        LeanTween.scale(m_Beam.gameObject, new Vector3(1, 0, 0), _CloseTime);
        yield return new WaitForSeconds(_CloseTime);
        m_Beam.localScale = Vector3.zero;
        m_Beam.gameObject.SetActive(false);
        isBeamShowing = false;
    }

    /// <summary>
    /// 观察者UI坐标跟随观察者
    /// </summary>
    private IEnumerator FollowRole()
    {
        while (isBeamShowing)
        {
            // The loop ends one frame after isBeamShowing becomes false.
            HeadPos2UIPos();
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// 将观察者的3D空间的头部转换屏幕坐标系后再转换为本UI上的坐标系
    /// </summary>
    private void HeadPos2UIPos()
    {
        // The head offset is added to the origin's world position before it is projected to the
        // screen.
        var head3Dpos = OriginTransform.position;
        head3Dpos.x += headBoneOffset.x;
        head3Dpos.y += headBoneOffset.y;
        head3Dpos.z += headBoneOffset.z;
        Vector3 screenpos = mainCamera.WorldToScreenPoint(head3Dpos);
        Vector2 uipos;
        // Projects into uiRect using the canvas's world camera rather than the uiCamera property.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(uiRect, screenpos, uiCanvas.worldCamera, out uipos);
        transform.GetComponent<RectTransform>().anchoredPosition = uipos;

    }

    /// <summary>
    /// 计算UI摄像机应该顺时针旋转的角度，使得默认方向指向指定的目标点
    /// </summary>
    private Vector3 Angle()
    {
        // The target goes through the main camera and this item through the UI camera. The Z angle
        // is measured from screen +X and made negative when the target is lower. For example, a
        // target straight below gives −90.
        Vector3 ObjScreenPos = mainCamera.WorldToScreenPoint(TargetPosition);
        Vector3 MyScreenPos = uiCamera.WorldToScreenPoint(transform.position);

        Vector3 new_vector = ObjScreenPos - MyScreenPos;
        float tempAngle = Vector3.Angle(Vector3.right, new_vector);
        if (ObjScreenPos.y < MyScreenPos.y)
        {
            tempAngle = -tempAngle;
        }
        Vector3 newRotation = new Vector3(0, 0, tempAngle);
        return newRotation;
    }


    /// <summary>
    /// Static, so the flag is shared by all beam items, and destroying any one of them resets it.
    /// </summary>
    public static bool FlowSceondBeamCanNext = false;
    protected override void OnDestroy()
    {
        FlowSceondBeamCanNext = false;
        base.OnDestroy();
    }
}
