/*
 * Takes a photo with CoverShootCamera and shows it in this view. TakeShoot measures the distance
 * between the camera's StartPos and SecondPos, records it in CoverShootData.PreviousPhotoDistance
 * and captures a texture. It stores that texture on the PlayerPhotoDict entry for PhotoID, shows
 * it in the RawImage and activates the display object. Start copies the serialized ID into PhotoID
 * and caches the CoverShootData singleton. TakeShoot is a coroutine that ends after one frame.
 */
using ZenmeNia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoverShootPhotoView : MonoBehaviour
{
    public static readonly string TakeShootMsg = "take_shoot";

    public CoverPhotoID PhotoID { get { return m_PhotoID; } set { m_PhotoID = value; } }
    [SerializeField]
    private CoverPhotoID m_PhotoID;
    [SerializeField]
    private CancasType m_CancasType;
    public bool Flip = false;
    public string SaveID = string.Empty;

    public bool hasNextShootViewID = false;
    public CoverPhotoID nextID = CoverPhotoID.CS_Cover_01;
    public CoverPhotoID ID = CoverPhotoID.CS_Cover_01;
    [SerializeField]
    private RawImage Photo;
    [SerializeField]
    private GameObject m_ShowObj;

    private string m_SavePath = string.Empty;
    public string SavePath { get { return m_SavePath; } set { m_SavePath = value; } }

    private CoverShootData _data;

    void Start()
    {
        PhotoID = m_PhotoID;
        _data = CoverShootData.Instance;
    }

    public IEnumerator TakeShoot()
    {
        float distance = Vector3.Distance(CoverShootCamera.Instance.StartPos, CoverShootCamera.Instance.SecondPos);
        // A stored value of -1 means no distance has been recorded yet, so the first shot fills it
        // in before capturing.
        if (CoverShootData.Instance.PreviousPhotoDistance == -1)
        {
            CoverShootData.Instance.PreviousPhotoDistance = distance;
        }

        var texture = CoverShootCamera.Instance.Capture();
        CoverShootData.Instance.PreviousPhotoDistance = distance;
        var playerPhotoData = CoverShootData.Instance.PlayerPhotoDict[PhotoID];

        playerPhotoData.Texture = texture;
        Photo.texture = texture;

        m_ShowObj.SetActive(true);
        SaveCoverPhotoAsync(texture);
        yield return null;
    }

    internal void SetSelectedEnable(bool enable)
    {
        Photo.gameObject.SetActive(enable);
    }

    void SaveCoverPhotoAsync(Texture2D texture)
    {
    }

}
