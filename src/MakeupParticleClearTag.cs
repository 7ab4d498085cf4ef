/*
 * Tags a particle object with a makeup clear category, Non by default.
 */
using ZenmeNia;
using Game;
using UnityEngine;

public class MakeUpParticleClearTag:MonoBehaviour
{
    public MakeupClearTag m_tag = MakeupClearTag.Non;
}
