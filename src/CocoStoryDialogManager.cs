/*
 * Loads story dialog item prefabs under one parent and plays them as coroutines on this manager,
 * with one shared mask whose click is passed on to the items being shown. Each show method loads a
 * prefab by the path in its data and parents the clone under m_ItemParent. It subscribes the
 * item's OnMaskClick to the private mask signal, waits on the item's own coroutines, then clears
 * every mask listener and hides the mask. Single-item shows keep their item in m_control, so a new
 * show replaces it and HideDialog can shrink and dismiss it. The two-item chat shows keep their
 * items in locals only. The "storyDialog" button and the global close-all signal lead into the
 * mask signal and CleanAllDialog.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using TabTale;
using UnityEngine;
using strange.extensions.signal.impl;
using System;

/// <summary>
/// 对话框
/// </summary>
public class CocoStoryDialogManager : GameView
{
    /// <summary>
    /// Every instantiated item is parented here, and CleanAllDialog finds the items to destroy by
    /// searching this transform's children.
    /// </summary>
    [SerializeField]
    private Transform m_ItemParent;
    /// <summary>
    /// Its active state is what isUseMask reports. Show methods only switch it on, and the ends of
    /// shows, HideDialogEnumerator and CleanAllDialog switch it off.
    /// </summary>
    [SerializeField]
    private GameObject m_Mask;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public Transform m_BottomRightTrans;

    /// <summary>
    /// Item created by ShowDialog or ShowDateDialog while that coroutine runs, and null otherwise.
    /// The chat methods never set it, so HideDialog does not affect their items.
    /// </summary>
    private CocoStoryDialogItemControl m_control;

    /// <summary>
    /// 遮罩点击点击信号
    /// </summary>
    private Signal mMaskClose = new Signal();

    /// <summary>
    /// 单例对象
    /// </summary>
    private static CocoStoryDialogManager instance = null;
    /// <summary>
    /// Set by the first manager to register and cleared when it unregisters, so it is null before
    /// registration and after teardown.
    /// </summary>
    public static CocoStoryDialogManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// 音效管理
    /// </summary>
    [Inject]
    public SoundManager soundManager { get; set; }

    /// <summary>
    /// 按钮点击信号
    /// </summary>
    [Inject]
    public CocoUIButtonClickSignal mButtonClickSignal { get; set; }

    /// <summary>
    /// 是否正在使用遮罩
    /// </summary>
    public bool isUseMask
    {
        get
        {
            return m_Mask.activeSelf;
        }
    }

    #region 生命周期

    /// <summary>
    /// 类型注册时调用的方法
    /// </summary>
    protected override void OnRegister()
    {
        base.OnRegister();
        //单例
        if (instance != null)
        {
            // A second manager removes only this component, not its GameObject. It returns before
            // touching the mask or the static field, so the first instance stays in place.
            Destroy(this);
            return;
        }
        // The mask starts hidden, so isUseMask is false until a show with hasMask turns it on.
        m_Mask.SetActive(false);
        instance = this;
    }

    /// <summary>
    /// 类型注销时调用的方法
    /// </summary>
    protected override void OnUnRegister()
    {
        // Clearing the field lets a manager that registers later become the instance.
        instance = null;
        base.OnUnRegister();
    }

    /// <summary>
    /// 添加监听
    /// </summary>
    protected override void AddListeners()
    {
        base.AddListeners();
        CocoSignals.CocoCloseAllStoryDialog.AddListener(CleanAllDialog);
        // Each button click is checked by OnButtonClick, and only the "storyDialog" key turns into
        // a mask click.
        mButtonClickSignal.AddListener(OnButtonClick);
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    protected override void RemoveListeners()
    {
        CocoSignals.CocoCloseAllStoryDialog.RemoveListener(CleanAllDialog);
        mButtonClickSignal.RemoveListener(OnButtonClick);
        base.RemoveListeners();
    }

    #endregion

    #region 调用接口

    /// <summary>
    /// 显示对话框
    /// </summary>
    public IEnumerator ShowDialog(CocoStoryDialogDataModel pData, Action pButtonClose = null, Action pClose = null)
    {
        // The mask is only switched on here. If hasMask is false, a mask already left on by
        // another show stays as it is until this show ends.
        if (pData.hasMask)
        {
            m_Mask.SetActive(true);
        }
        // An item still held from an earlier single-item show is destroyed first, so at most one
        // such item is kept at a time.
        if (m_control != null)
        {
            Destroy(m_control.gameObject);
        }
        CocoStoryDialogItemControl tItemControl = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData.ItemPerfabPath));
        tItemControl.transform.SetParent(m_ItemParent);

        m_control = tItemControl;
        // Mask clicks and "storyDialog" button clicks reach the item through this subscription,
        // but only while its Show coroutine runs.
        mMaskClose.AddListener(tItemControl.OnMaskClick);
        // Runs the item's Show on this manager, so StopAllCoroutines here also stops it. Both
        // callbacks are handed to the item unchanged.
        yield return StartCoroutine(tItemControl.Show(pData, pButtonClose, pClose));
        // This removes every subscriber, including those added by any other show that is still
        // running.
        mMaskClose.RemoveAllListeners();
        tItemControl = null;
        // Only the reference is dropped here. Unlike HideDialogEnumerator, this path does not
        // destroy the item's GameObject.
        m_control = null;
        m_Mask.SetActive(false);
    }

    /// <summary>
    /// 显示约会对话框
    /// </summary>
    public IEnumerator ShowDateDialog(CocoStoryDialogDataModel pData, Vector3 offsetPos, Action pButtonClose = null, Action pClose = null)
    {
        if (pData.hasMask)
        {
            m_Mask.SetActive(true);
        }
        if (m_control != null)
        {
            Destroy(m_control.gameObject);
        }
        CocoStoryDialogItemControl tItemControl = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData.ItemPerfabPath));
        tItemControl.transform.SetParent(m_ItemParent);


        // itemRootPosition comes in as a screen point and is turned into a world point by the
        // first camera under this object. Its z is taken from the item so the item keeps its
        // depth, and the item is moved there.
        pData.itemRootPosition = GetComponentInChildren<Camera>().ScreenToWorldPoint(pData.itemRootPosition);
        pData.itemRootPosition.z = tItemControl.transform.position.z;
        tItemControl.transform.position = pData.itemRootPosition;
        // The data is then rewritten to the item's local position plus offsetPos before Show
        // receives it. For example, a local position of (100,50,0) with offsetPos (0,20,0) becomes
        // (100,70,0).
        pData.itemRootPosition = tItemControl.transform.localPosition + offsetPos;

        m_control = tItemControl;
        mMaskClose.AddListener(tItemControl.OnMaskClick);
        yield return StartCoroutine(tItemControl.Show(pData, pButtonClose, pClose));
        mMaskClose.RemoveAllListeners();
        tItemControl = null;
        m_control = null;
        m_Mask.SetActive(false);
    }

    /// <summary>
    /// 隐藏对话框
    /// </summary>
    public void HideDialog()
    {
        // Stopping every coroutine on this manager ends any running show or chat sequence,
        // including item coroutines started through it, before their own cleanup runs.
        StopAllCoroutines();
        StartCoroutine(HideDialogEnumerator());
    }

    /// <summary>
    /// 执行隐藏对话框
    /// </summary>
    private IEnumerator HideDialogEnumerator()
    {
        // With no single-item dialog held, the routine ends at once and leaves the mask unchanged.
        if (m_control != null)
        {
            if (m_control.m_TextTransform != null)
            {
                // The text shrinks to zero over 0.3 s, the same length as the wait that follows.
                LeanTween.scale(m_control.m_TextTransform.gameObject, Vector3.zero, 0.3f).setEase(LeanTweenType.linear);
            }
            yield return new WaitForSeconds(0.3f);
            // Checked again because m_control may have been replaced or cleared during the 0.3 s
            // wait.
            if (m_control != null)
            {
                // The item's OnButtonClick runs before its listeners are cleared and its
                // GameObject is destroyed.
                m_control.OnButtonClick();
                mMaskClose.RemoveAllListeners();
                Destroy(m_control.gameObject);
                m_control = null;
                m_Mask.SetActive(false);
            }
            yield return 0;
        }
    }

    /// <summary>
    /// 连续显示对话
    /// </summary>
    public IEnumerator ShowContinuousChatDialog(CocoStoryDialogDataModel pData1, CocoStoryDialogDataModel pData2)
    {
        if (pData1.hasMask || pData2.hasMask)
        {
            m_Mask.SetActive(true);
        }
        CocoStoryDialogItemControl tItemControlFirst = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData1.ItemPerfabPath));
        tItemControlFirst.transform.SetParent(m_ItemParent);
        CocoStoryDialogItemControl tItemControlSecond = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData2.ItemPerfabPath));
        tItemControlSecond.transform.SetParent(m_ItemParent);

        StartCoroutine(tItemControlFirst.Init(pData1));
        // Both Init coroutines start together, but only the second is waited for.
        yield return StartCoroutine(tItemControlSecond.Init(pData2));

        // Rounds run to the longer text list, so the shorter item still receives the higher
        // indices. For example, 3 lines and 2 lines give i = 0, 1, 2 for both items.
        int tMax = Mathf.Max(pData1.contentTexts.Length, pData2.contentTexts.Length);
        for (int i = 0; i < tMax; i++)
        {
            Coroutine tCoroutine = StartCoroutine(tItemControlFirst.ControlShow(pData1, i));
            yield return new WaitForSeconds(0.8f);
            Coroutine tCoroutine2 = StartCoroutine(tItemControlSecond.ControlShow(pData2, i));
            yield return new WaitForSeconds(0.3f);
            // Mask clicks are wired up only 0.3 s after the second line starts, so a click during
            // the first 1.1 s of round 0 reaches neither item.
            mMaskClose.AddListener(tItemControlFirst.OnMaskClick);
            mMaskClose.AddListener(tItemControlSecond.OnMaskClick);
            yield return tCoroutine2;
        }

        // Both exit animations start together, and the second's end decides when both items are
        // destroyed.
        StartCoroutine(tItemControlFirst.OutAnimation(pData1));
        yield return StartCoroutine(tItemControlSecond.OutAnimation(pData2));
        mMaskClose.RemoveAllListeners();
        Destroy(tItemControlFirst.gameObject);
        tItemControlFirst = null;
        Destroy(tItemControlSecond.gameObject);
        tItemControlSecond = null;
        m_Mask.SetActive(false);
    }


    /// <summary>
    /// 显示对话
    /// </summary>
    public IEnumerator ShowChatDialog(CocoStoryDialogDataModel pData1, CocoStoryDialogDataModel pData2)
    {
        // Strictly alternates: the first item's line i plays to the end before the second item's
        // line i starts. Both listen to the mask from the beginning.
        if (pData1.hasMask || pData2.hasMask)
        {
            m_Mask.SetActive(true);
        }
        CocoStoryDialogItemControl tItemControlFirst = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData1.ItemPerfabPath));
        tItemControlFirst.transform.SetParent(m_ItemParent);
        mMaskClose.AddListener(tItemControlFirst.OnMaskClick);
        CocoStoryDialogItemControl tItemControlSecond = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData2.ItemPerfabPath));
        tItemControlSecond.transform.SetParent(m_ItemParent);
        mMaskClose.AddListener(tItemControlSecond.OnMaskClick);

        StartCoroutine(tItemControlFirst.Init(pData1));
        yield return StartCoroutine(tItemControlSecond.Init(pData2));

        int tMax = Mathf.Max(pData1.contentTexts.Length, pData2.contentTexts.Length);
        for (int i = 0; i < tMax; i++)
        {
            yield return StartCoroutine(tItemControlFirst.ControlShow(pData1, i));
            yield return StartCoroutine(tItemControlSecond.ControlShow(pData2, i));
        }
        StartCoroutine(tItemControlFirst.OutAnimation(pData1));
        yield return StartCoroutine(tItemControlSecond.OutAnimation(pData2));
        mMaskClose.RemoveAllListeners();
        Destroy(tItemControlFirst.gameObject);
        tItemControlFirst = null;
        Destroy(tItemControlSecond.gameObject);
        tItemControlSecond = null;
        m_Mask.SetActive(false);
    }

    /// <summary>
    /// Same alternation, but pAction is called with the index, data and item just before each line
    /// plays. The second item's Init is delayed until the first item's first line has finished.
    /// </summary>
    public IEnumerator ShowChatDialog(CocoStoryDialogDataModel pData1, CocoStoryDialogDataModel pData2, Action<int, CocoStoryDialogDataModel, CocoStoryDialogItemControl> pAction)
    {
        if (pData1.hasMask || pData2.hasMask)
        {
            m_Mask.SetActive(true);
        }
        CocoStoryDialogItemControl tItemControlFirst = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData1.ItemPerfabPath));
        tItemControlFirst.transform.SetParent(m_ItemParent);
        mMaskClose.AddListener(tItemControlFirst.OnMaskClick);
        CocoStoryDialogItemControl tItemControlSecond = Instantiate(Resources.Load<CocoStoryDialogItemControl>(pData2.ItemPerfabPath));
        tItemControlSecond.transform.SetParent(m_ItemParent);
        mMaskClose.AddListener(tItemControlSecond.OnMaskClick);

        // Only the first item is initialised up front, so the second stays uninitialised through
        // round 0 of the first item.
        yield return StartCoroutine(tItemControlFirst.Init(pData1));

        int tMax = Mathf.Max(pData1.contentTexts.Length, pData2.contentTexts.Length);
        for (int i = 0; i < tMax; i++)
        {
            pAction(i, pData1, tItemControlFirst);
            yield return StartCoroutine(tItemControlFirst.ControlShow(pData1, i));

            if (i == 0)
            {
                StartCoroutine(tItemControlSecond.Init(pData2));
            }
            pAction(i, pData2, tItemControlSecond);
            yield return StartCoroutine(tItemControlSecond.ControlShow(pData2, i));
        }

        StartCoroutine(tItemControlFirst.OutAnimation(pData1));
        yield return StartCoroutine(tItemControlSecond.OutAnimation(pData2));
        mMaskClose.RemoveAllListeners();
        Destroy(tItemControlFirst.gameObject);
        tItemControlFirst = null;
        Destroy(tItemControlSecond.gameObject);
        tItemControlSecond = null;
        m_Mask.SetActive(false);
    }

    /// <summary>
    /// 调用遮罩点击回调
    /// </summary>
    public void OnMaskClose()
    {
        // Calls OnMaskClick on every item currently subscribed, which can be one or two items
        // depending on the running show.
        mMaskClose.Dispatch();
    }

    /// <summary>
    /// 清理所有对话框
    /// </summary>
    public void CleanAllDialog()
    {
        // Destroys every active item found under the parent, whichever method made it, then stops
        // all pending show coroutines so none of them reaches its own cleanup.
        m_Mask.SetActive(false);
        var tItemControlList = m_ItemParent.GetComponentsInChildren<CocoStoryDialogItemControl>();
        foreach (var tItemControl in tItemControlList)
        {
            Destroy(tItemControl.gameObject);
        }
        StopAllCoroutines();
        mMaskClose.RemoveAllListeners();
    }


    #endregion

    #region signal

    /// <summary>
    /// 按钮点击信号
    /// </summary>
    private void OnButtonClick(CocoUINormalButton pBtn)
    {
        // Any other button key is ignored here.
        if (pBtn.ButtonKey == "storyDialog")
        {
            OnMaskClose();
        }
    }
    #endregion
    public Canvas GetCanvas()
    {
        // Looks at this object first and then its children, and returns the first Canvas found.
        return GetComponentInChildren<Canvas>();
    }
}
