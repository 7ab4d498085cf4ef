/*
 * Drives a camera that frames the current role. Start places the parent rig according to the shoot
 * type, snaps the camera to preset 0 and starts an endless drift loop. Each frame, Update eases
 * the camera's rotation toward a tracked bone of the role. MoveIn changes that bone, tweens the
 * camera to another preset position and then restarts the drift. m_MoveCoroutine holds whichever
 * coroutine is running, so MoveIn can stop it first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TabTale;
using ZenmeNia;
using Game;

public class CoverShootCameraControl : GameView
{
    /// <summary>
    /// Preset local positions, read in parallel with m_CameraAngel by setPos; MoveInAction reads
    /// only this array, so every index passed to MoveIn must be within its length.
    /// </summary>
    [SerializeField]
    private Vector3[] m_CameraPos;

    [SerializeField]
    private Vector3[] m_CameraAngel;

    Coroutine m_MoveCoroutine;

    [SerializeField]
    private Transform _cameraParent;

    /// <summary>
    /// The transform whose bone is tracked; while it is null, Update and SetFlowBone fall back to
    /// the current role.
    /// </summary>
    private Transform _centerTransform;
    GameObject neck;

    /// <summary>
    /// Drift amplitude: each drift step moves 0.5 × movescale along an axis, and MoveInAction
    /// overwrites this inspector value with 0.5 or 0.25.
    /// </summary>
    [SerializeField] 
    private float movescale = 0.5f;

    bool _canMove = true;

    [Inject]
    public CocoRoleControl roleControl { get; set; }

    [Inject]
    public GameGlobalData GlobalData { get; set; }

    protected override void Start()
    {
        base.Start();

        InitCamarePos();

        // The preset is applied after the rig is placed, so the camera pose is relative to the rig
        // for this shoot type.
        setPos(0);
        m_MoveCoroutine = StartCoroutine(showCameraAni());

    }

    public void InitCamarePos()
    {
        var cstype = GlobalData.CurShootType;
        Debug.LogError("type:" + cstype);
        // Girls and Boys set both rotation and position of the rig; Training and any other type
        // only reset its rotation and keep its current local position.
        switch(cstype)
        {
            case CoverShootType.Girls:
            {
                _cameraParent.localEulerAngles = new Vector3(0, 180, 0);
                _cameraParent.localPosition = new Vector3(4.66f, 0, 4.21f);
            }
            break;
            case CoverShootType.Training:
            {
                _cameraParent.localEulerAngles = new Vector3(0f, 0f, 0f);
            }
            break;
            case CoverShootType.Boys:
            {
                _cameraParent.localEulerAngles = new Vector3(0, -170f, 0);
                _cameraParent.localPosition = new Vector3(0, 0, 5.2f);
            }
            break;
            default:
            {
                _cameraParent.localEulerAngles = new Vector3(0f, 0f, 0f);
            }
            break;
        }
    }

    public void SetTempCenterRole(Transform tempTrans)
    {
        _centerTransform = tempTrans;
        neck = _centerTransform.transform.FindNode("Bip001 Spine", true).gameObject;
    }


    void Update()
    {
        if (_canMove == false) {
            return;
        }

        // Binds to the current role the first time a frame runs without a center and tracks its
        // lower spine bone.
        if (_centerTransform == null) {
            _centerTransform = roleControl.CurRole.transform;
            neck = _centerTransform.transform.FindNode("Bip001 Spine", true).gameObject;
        }

        if (neck == null) {
            return;
        }

        Vector3 target = neck.transform.position - transform.position;
        Quaternion toRoation = Quaternion.LookRotation(target);
        // With weight 0.95 the result keeps 95% of the current rotation and moves 5% toward the
        // target each frame, so a 20 degree gap closes to about 19 degrees after one frame; the
        // speed therefore depends on frame rate.
        Quaternion uuu = Quaternion.Lerp(toRoation, transform.rotation, 0.95f );
        transform.rotation = uuu;
    }

    private IEnumerator showCameraAni()
    {
        if (_canMove == false) {
            yield break;
        }

        // Each step tweens for 5 s and then waits 5 s. Over the six steps the offsets sum to zero
        // on every axis (X: +1 -1 -1 +1 +1 -1, in units of 0.5 × movescale), so each loop ends
        // where it started if every tween finishes within its wait; with movescale 0.5 one offset
        // is 0.25 units.
        while (true)
        {
            LeanTween.moveLocalX(gameObject, gameObject.transform.localPosition.x + 0.5f * movescale, 5);
            LeanTween.moveLocalZ(gameObject, gameObject.transform.localPosition.z + 0.5f * movescale, 5);
            yield return new WaitForSeconds(5);

            LeanTween.moveLocalX(gameObject, gameObject.transform.localPosition.x - 0.5f * movescale, 5);
            LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y + 0.5f * movescale, 5);
            LeanTween.moveLocalZ(gameObject, gameObject.transform.localPosition.z - 0.5f * movescale, 5);
            yield return new WaitForSeconds(5);

            LeanTween.moveLocalX(gameObject, gameObject.transform.localPosition.x - 0.5f * movescale, 5);
            LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y - 0.5f * movescale, 5);
            LeanTween.moveLocalZ(gameObject, gameObject.transform.localPosition.z - 0.5f * movescale, 5);
            yield return new WaitForSeconds(5);

            LeanTween.moveLocalX(gameObject, gameObject.transform.localPosition.x + 0.5f * movescale, 5);
            LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y - 0.5f * movescale, 5);
            LeanTween.moveLocalZ(gameObject, gameObject.transform.localPosition.z + 0.5f * movescale, 5);
            yield return new WaitForSeconds(5);

            LeanTween.moveLocalX(gameObject, gameObject.transform.localPosition.x + 0.5f * movescale, 5);
            LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y + 0.5f * movescale, 5);
            LeanTween.moveLocalZ(gameObject, gameObject.transform.localPosition.z + 0.5f * movescale, 5);
            yield return new WaitForSeconds(5);

            LeanTween.moveLocalX(gameObject, gameObject.transform.localPosition.x - 0.5f * movescale, 5);

            LeanTween.moveLocalZ(gameObject, gameObject.transform.localPosition.z - 0.5f * movescale, 5);

            yield return new WaitForSeconds(5);
        }
    }

    public void MoveIn(int index)
    {
        // Stops either the drift loop or an unfinished MoveInAction, so only one of these
        // coroutines runs.
        if(m_MoveCoroutine!=null)
        {
            StopCoroutine(m_MoveCoroutine);
            m_MoveCoroutine = null;
        }

        SetFlowBone(index);
        m_MoveCoroutine = StartCoroutine(MoveInAction(index));
    }

    private void setPos(int index)
    {
        transform.localPosition = m_CameraPos[index];
        transform.localEulerAngles = m_CameraAngel[index];
        
    }

    /// <summary>
    /// Index 0, 1 and 2 select the lower spine, upper spine and neck bones; any other index keeps
    /// the bone tracked before.
    /// </summary>
    private void SetFlowBone(int index)
    {
        if(_centerTransform==null)
        {
            _centerTransform = roleControl.CurRole.transform;
        }
        if (index == 0) {
            neck = _centerTransform.FindNode("Bip001 Spine", true).gameObject;
        } else if (index == 1) {
            neck = _centerTransform.FindNode("Bip001 Spine1", true).gameObject;
        } else if (index == 2) {
            neck = _centerTransform.FindNode("Bip001 Neck", true).gameObject;
        }

    }


    private IEnumerator MoveInAction(int index)
    {
        // Preset 0 keeps the 0.5 drift and every other preset drifts at half that; preset 1 tweens
        // for 1.2 s, the others for 0.8 s.
        if(index==0)
        {
            movescale = 0.5f;
        }
        else
        { 
            movescale = 0.25f;
        }
        float time = 0.8f;
        if (index==1)
        {
            time += 0.4f;
        }
        CCAction.Stop(gameObject);
        CCAction.MoveLocal(gameObject, m_CameraPos[index], time, LeanTweenType.easeInOutSine);
       
        yield return new WaitForSeconds(time);

        // The drift restarts from the preset just reached, and its handle replaces this
        // coroutine's handle.
        m_MoveCoroutine = StartCoroutine(showCameraAni());
    }

    /// <summary>
    /// Takes effect at once on Update's rotation, but a drift loop already running continues,
    /// because the flag is only checked when a loop starts.
    /// </summary>
    public void SetCameraMove(bool canMove)
    {
        _canMove = canMove;


    }

}
