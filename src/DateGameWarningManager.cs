/*
 * Shows per-role overlay tips (a warning or one of three think popups) on the UI, plus a separate
 * blinking left-side warning, driven by two injected signals. WarningControl keeps at most one tip
 * per role in _RoleTips, pairing each spawned object with the coroutine that keeps it pinned above
 * the role's head bone. ShowTip projects the head position through the main camera into the parent
 * rect each frame. LeftWarningEnable toggles m_LeftWarning and restarts or stops StartLeftWarning,
 * which lights its transforms one by one. AddListeners must run before any tip is shown, since it
 * caches the camera ShowTip uses.
 */
using System.Collections;
using System.Collections.Generic;
using TabTale;
using ZenmeNia;
using UnityEngine;
using Game;

/// <summary>
/// Pairs a spawned tip with its positioning coroutine, so both can be stopped and destroyed
/// together when the tip is replaced or cleared.
/// </summary>
public class WarningInstance
{
    public GameObject go;
    public Coroutine cor;
}

public class DateGameWarningManager : GameView
{
    [Inject]
    public WarningSingle WarningSingle { get; set; }

    [Inject]
    public WarningLeftSingle WarningLeftSingle { get; set; }

    [SerializeField]
    private Transform waringParentTransform;

    [SerializeField]
    private Canvas UICanvas;

    private Camera _MainCamera;

    private int _ThinkPopupIndex;

    /// <summary>
    /// Holds one entry per role, and the earlier entry is removed before adding, so the Add call
    /// cannot meet a duplicate key.
    /// </summary>
    private Dictionary<CocoRoleEntity, WarningInstance> _RoleTips = new Dictionary<CocoRoleEntity, WarningInstance>();

    private string[] _ThinkPopupPrefabs = new string[] { "DateGameThinkPopup_001", "DateGameThinkPopup_002", "DateGameThinkPopup_003" };

    protected override void AddListeners()
    {
        base.AddListeners();
        WarningSingle.AddListener(WarningControl);
        WarningLeftSingle.AddListener(LeftWarningEnable);
        // Hides the left warning at registration and caches the main camera for every later
        // projection.
        m_LeftWarning.SetActive(false);
        _MainCamera = Camera.main;
    }

    protected override void RemoveListeners()
    {
        WarningSingle.RemoveListener(WarningControl);
        WarningLeftSingle.RemoveListener(LeftWarningEnable);
        base.RemoveListeners();
    }

    /// <summary>
    /// Any existing tip for the role is always removed first, so an act other than add_warning or
    /// add_thinkpopup only clears the role's tip.
    /// </summary>
    private void WarningControl(CocoRoleEntity pRole, WarningActType pAct, Vector2 pOffset)
    {
        if (_RoleTips.ContainsKey(pRole))
        {
            WarningInstance tTip = _RoleTips[pRole];
            if (tTip.cor != null)
            {
                // Stopping the coroutine first ends the per-frame updates for the tip being
                // discarded.
                StopCoroutine(tTip.cor);
                tTip.cor = null;
            }
            Destroy(tTip.go);
            _RoleTips.Remove(pRole);
        }

        GameObject tGo = null;

        if (pAct == WarningActType.add_warning)
        {
            tGo = GetWaringPrefab();
        }
        else if (pAct == WarningActType.add_thinkpopup)
        {
            tGo = GetThinkPopupPrefab();
        }

        // Only a spawned object gets a positioning coroutine and a dictionary entry.
        if (tGo != null)
        {
            // The tip follows the role's head bone, and pOffset is added in world units before
            // projection.
            Transform tTransform = pRole.Body.GetBone(CocoRoleBoneID.Head);
            Coroutine tCor = StartCoroutine(ShowTip(tTransform, tGo, pAct, pOffset));
            WarningInstance tTip = new WarningInstance() { go = tGo, cor = tCor };
            _RoleTips.Add(pRole, tTip);
        }
    }

    IEnumerator ShowTip(Transform pPosition, GameObject tGo, WarningActType pAct, Vector2 pOffset)
    {
        Vector2 pos = new Vector2();
        tGo.SetActive(true);
        while (true)
        {
            // The position is read again every frame, so the tip tracks a moving head; for
            // example, a head at (2, 1, 0) with offset (0, 0.5) is projected from (2, 1.5, 0).
            Vector3 postion = pPosition.position;
            postion.x += pOffset.x;
            postion.y += pOffset.y;

            // Converts world to screen with the main camera, then screen to the parent rect's
            // local space with the canvas's world camera, and uses the result as the tip's
            // anchored position.
            Vector3 ScreenPoint = _MainCamera.WorldToScreenPoint(postion);
            RectTransform tRect = waringParentTransform.GetComponent<RectTransform>();
            RectTransformUtility.ScreenPointToLocalPointInRectangle(tRect, ScreenPoint, UICanvas.worldCamera, out pos);
            tGo.GetComponent<RectTransform>().anchoredPosition = pos;
            // Repeats once per frame until WarningControl stops it.
            yield return new WaitForEndOfFrame();
        }
    }

    GameObject GetWaringPrefab()
    {
        // Warning tips keep their local transform values under the parent, while think popups are
        // created with TransStayOption.Non.
        GameObject tGo = CocoLoad.InstantiateOrCreate("Warning", waringParentTransform, CocoLoad.TransStayOption.Local);
        return tGo;
    }

    GameObject GetThinkPopupPrefab()
    {
        // Cycles the three think-popup prefabs in order 0, 1, 2, 0.
        int tIndex = _ThinkPopupIndex % _ThinkPopupPrefabs.Length;
        string tPrefabName = _ThinkPopupPrefabs[tIndex];
        GameObject tGo = CocoLoad.InstantiateOrCreate(tPrefabName, waringParentTransform, CocoLoad.TransStayOption.Non);
        // Each think popup plays a sound on the manager, while warning tips spawn silently.
        CocoAudio.PlayOnTarget(this.gameObject, "sound_effect/Watcher", false);
        // The counter only grows, and the modulo above keeps the index within the array.
        _ThinkPopupIndex++;
        return tGo;
    }

    #region 警报
    [SerializeField]
    private GameObject m_LeftWarning;
    private Coroutine m_LeftWarningCoroutine;
    private Transform[] tLeftWarnings;
    /// <summary>
    /// Enabling restarts the sequence from its first transform even if it is already running, and
    /// disabling stops it and hides the root.
    /// </summary>
    public void LeftWarningEnable(bool pEnable)
    {
        m_LeftWarning.SetActive(pEnable);
        if (pEnable)
        {
            if (m_LeftWarningCoroutine != null)
            {
                StopCoroutine(m_LeftWarningCoroutine);
            }
            m_LeftWarningCoroutine = StartCoroutine(StartLeftWarning());
        }
        else
        {    
            if (m_LeftWarningCoroutine != null)
            {
                StopCoroutine(m_LeftWarningCoroutine);
                m_LeftWarningCoroutine = null;
            }
            m_LeftWarning.SetActive(false);
        }     
    }

    IEnumerator StartLeftWarning()
    {
        if (tLeftWarnings == null)
        {
            // The list is gathered once, while m_LeftWarning is active, and reused; it includes
            // the root's own transform, and any child inactive at that moment is left out.
            tLeftWarnings = m_LeftWarning.transform.GetComponentsInChildren<Transform>();
        }

        while (true)
        {
            // Each cycle hides everything for a frame, then re-enables the transforms in array
            // order, one every 0.15 s with a sound; a root with three children gives four steps,
            // about 0.6 s.
            foreach (var item in tLeftWarnings)
            {
                item.gameObject.SetActive(false);
            }
            yield return new WaitForEndOfFrame();
            foreach (var item in tLeftWarnings)
            {
                CocoAudio.PlayOnTarget(this.gameObject, "sound_effect/watcher_attention-2.12", false);
                item.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.15f);
            }
        }
    }
    #endregion
}
