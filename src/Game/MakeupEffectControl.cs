/*
 * Plays the makeup feedback effect that matches a category. Start gathers every MakeupEffectItem
 * under this object, and Play maps the category to an effect state and plays the first collected
 * item with that state. Several categories share one effect, and categories not listed in the
 * switch play nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenmeNia;

namespace Game
{
    public class MakeupEffectControl : MonoBehaviour
    {
        private MakeupEffectState m_CameraState;
        private List<MakeupEffectItem> m_MakeupEffectItem;

        void Start()
        {
            // The list is built once in Start, so Play depends on Start having already run.
            m_MakeupEffectItem = new List<MakeupEffectItem>(GetComponentsInChildren<MakeupEffectItem>());
        }

        public void SetCameraState(MakeupEffectState state)
        {
            m_CameraState = state;
        }

        public void Play(ZenmeNia.TallenorMakeupCategory category)
        {
            switch (category)
            {
                // Boy earring, boy eyebrow and boy eye color all share the boy eye effect.
                case TallenorMakeupCategory.boy_earring:
                case TallenorMakeupCategory.boy_eyebrow:
                case TallenorMakeupCategory.Eyecolor_Boy:
                    {
                        // Find returns the first item whose state matches, or null when no child
                        // carries that state; in that case nothing plays.
                        var item = m_MakeupEffectItem.Find(delegate (MakeupEffectItem item2) { return item2.state == MakeupEffectState.BoyEye; });
                        if (item != null)
                        {
                            item.Play();
                        }
                    }
                    break;
                case TallenorMakeupCategory.Cheek:
                    {
                        var item = m_MakeupEffectItem.Find(delegate (MakeupEffectItem item2) { return item2.state == MakeupEffectState.GirlFace; });
                        if (item != null)
                        {
                            item.Play();
                        }
                    }
                    break;
                case TallenorMakeupCategory.Eyebrow:
                    {
                        var item = m_MakeupEffectItem.Find(delegate (MakeupEffectItem item2) { return item2.state == MakeupEffectState.Girleyebrow; });
                        if (item != null)
                        {
                            item.Play();
                        }
                    }
                    break;
                // The four girl eye categories share a single girl eye effect.
                case TallenorMakeupCategory.Eyecolor:
                case TallenorMakeupCategory.Eyelash:
                case TallenorMakeupCategory.Eyeline:
                case TallenorMakeupCategory.Eyeshadow:
                    {
                        var item = m_MakeupEffectItem.Find(delegate (MakeupEffectItem item2) { return item2.state == MakeupEffectState.GirlEye; });
                        if (item != null)
                        {
                            item.Play();
                        }
                    }
                    break;
            }
        }
    }
}
