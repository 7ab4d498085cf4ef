/*
 * Gives a UI Text one of several preset looks, chosen by a serialized GameFontStyle, and also runs
 * in the editor. Start caches the Text and any existing Shadow and Outline, then SetFontStyle adds
 * or removes those effects and sets the colour, plus the font for PhotoText. OnEnable hooks
 * OnFontStyleChanged into the value's onValueChanged, which stores the new style and reapplies the
 * look.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ZenmeNia
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(Text))]
    public class GameFontManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Start and read by the style methods. fontText is only assigned there, so styles
        /// cannot be applied before Start has run.
        /// </summary>
        private Shadow fontShadow;
        private Outline fontOutline;
        private Text fontText;

        [SerializeField]
        private CocoDetectableEnumValue m_FontStyle = new CocoDetectableEnumValue(GameFontStyle.None);

        public GameFontStyle FontStyle
        {
            get
            {
                return m_FontStyle.Value;
            }
            set
            {
                m_FontStyle.Value = value;
            }
        }

        private void OnFontStyleChanged(GameFontStyle fontStyle)
        {
            m_FontStyle.Value = fontStyle;
            SetFontStyle();
        }

        private void OnEnable()
        {
            m_FontStyle.onValueChanged = OnFontStyleChanged;
        }

        void Start()
        {
            fontText = this.GetComponent<Text>();

            if (this.GetComponents<Shadow>() != null)
            {
                foreach (var fontShadow in this.GetComponents<Shadow>())
                {
                    // In Unity UI, Outline derives from Shadow, so GetComponents<Shadow> returns
                    // both kinds. This test sorts them into the two fields, and the last one of
                    // each kind found wins.
                    if (fontShadow is Outline)
                    {
                        fontOutline = (Outline)fontShadow;
                    }
                    else
                    {
                        this.fontShadow = fontShadow;
                    }
                }
            }
            SetFontStyle();
        }

        private void SetFontStyle()
        {
            // None, or any value without a case, leaves the effects and colour as they are.
            switch (m_FontStyle.Value)
            {
                case GameFontStyle.Title:
                    TitleFontStyle();
                    break;
                case GameFontStyle.Text:
                    TextFontStyle();
                    break;
                case GameFontStyle.PhotoText:
                    PhotoTextFontStyle();
                    break;
            }
        }

        private void TitleFontStyle()
        {
            if (fontShadow == null)
            {
                fontShadow = this.gameObject.AddComponent<Shadow>();
            }

            if (fontOutline == null)
            {
                fontOutline = this.gameObject.AddComponent<Outline>();
            }

            fontText.color = Color.black;
        }

        private void TextFontStyle()
        {
            if (fontOutline == null)
            {
                fontOutline = this.gameObject.AddComponent<Outline>();
            }
            if (fontShadow != null)
            {
                // DestroyImmediate is used because the component also runs in edit mode, where
                // Destroy cannot be called.
                DestroyImmediate(fontShadow);
            }

            fontText.color = Color.red;
        }

        private void PhotoTextFontStyle()
        {
            if (fontShadow == null)
            {
                fontShadow = this.gameObject.AddComponent<Shadow>();
            }
            // Loaded by name from a Resources folder.
            fontText.font = Resources.Load<Font>("Chewy-Regular");
            fontText.color = new Color(1.0f, 0.20392157f, 0.67058825f, 1.0f);
            fontShadow.effectColor = new Color(0, 0, 0, 0.4f);
            fontShadow.effectDistance = new Vector2(0.0f, -4.0f);
        }
    }

    /// <summary>
    /// Gives the generic detectable value a concrete Serializable type, so the m_FontStyle field
    /// can be stored by Unity.
    /// </summary>
    [Serializable]
    public class CocoDetectableEnumValue : CocoDetectableValue<GameFontStyle>
    {
        public CocoDetectableEnumValue(GameFontStyle value) : base(value) { }
    }
}
