/*
 * Shows one numbered sticker sprite loaded from Resources and keeps its file name, so
 * CreateStickerSaveInfo can record the sticker with its local place, size and rotation. Setting
 * isSelected to true shows the frame and deselects every other selected sticker in
 * CoverShootData.Instance.Stickers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// A sticker placed on the cover photo. While selected it shows its frame and its move, scale and
    /// delete handles (m_SelectFrame), and the other stickers are deselected.
    /// </summary>
    public class ContestStickerOperateItemView : MonoBehaviour
    {
        [SerializeField]
        private Image m_Image;

        [SerializeField]
        private GameObject m_SelectFrame;

        private string m_FileName;
        private bool m_IsSelected;

        public bool isSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                if (m_SelectFrame != null)
                {
                    m_SelectFrame.SetActive(value);
                }
                if (value)
                {
                    foreach (ContestStickerOperateItemView other in CoverShootData.Instance.Stickers)
                    {
                        // Checking m_IsSelected first means the setter runs only on stickers that
                        // are selected, and setting another to false does not walk the list again.
                        if (other != null && other != this && other.m_IsSelected)
                        {
                            other.isSelected = false;
                        }
                    }
                }
            }
        }

        /// <summary>Shows sticker number index ("Stickers/icon_000" to "icon_054").</summary>
        public void SetData(int index)
        {
            // The D3 format pads to three digits, so index 7 gives icon_007.
            m_FileName = string.Format("icon_{0:D3}", index);
            if (m_Image == null)
            {
                // When no Image is assigned, it takes the first Image on this object or its
                // children.
                m_Image = GetComponentInChildren<Image>();
            }
            if (m_Image != null)
            {
                m_Image.sprite = Resources.Load<Sprite>("Stickers/" + m_FileName);
            }
        }

        public ContestStickerSaveInfo CreateStickerSaveInfo()
        {
            RectTransform rect = GetComponent<RectTransform>();
            // Without a RectTransform the size defaults to 70 by 70.
            return new ContestStickerSaveInfo
            {
                fileName = m_FileName,
                postion = transform.localPosition,
                size = rect != null ? rect.sizeDelta : Vector2.one * 70f,
                rotation = transform.localEulerAngles
            };
        }
    }
}
