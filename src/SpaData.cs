/*
 * Holds the spa scene's shared state as a lazily created singleton: animation clip descriptors,
 * fixed face positions, per-step target lists and references to the character and particle
 * controls. These references are public fields, not assigned in this class, and static shortcuts
 * read them. Step lists are rebuilt by their Init* methods and used up by removal, and the checks
 * compare their remaining counts.
 */
using System.Collections.Generic;
using ZenmeNia;
using UnityEngine;
using Game;

public class SpaData
{
    private static SpaData _this;

    public SpaCharacterControl m_CharacterControl;

    public SpaParticleControl m_Particle;

    /// <summary>
    /// The pain and perfume clips carry a second path under "voice/", the others an empty string;
    /// standby loops, the rest play once.
    /// </summary>
    public CCAnimationData CA_Spa_Standby = new CCAnimationData("face_standby", string.Empty, WrapMode.Once);
    public CCAnimationData CA_Spa_CloseEyes = new CCAnimationData("face_close_eye", string.Empty, WrapMode.Once);
    public CCAnimationData CA_Spa_OpenEyes = new CCAnimationData("face_open_eye", string.Empty, WrapMode.Once);
    public CCAnimationData CA_Spa_Standby_Loop = new CCAnimationData("face_standby_loop", string.Empty, WrapMode.Loop);

    public CCAnimationData CA_Spa_See = new CCAnimationData("face_see", string.Empty, WrapMode.Once);
    public CCAnimationData CA_Face_Pain = new CCAnimationData("face_pain", "voice/player@face_pain", WrapMode.Once);
    public CCAnimationData CA_Face_Perfume = new CCAnimationData("face_perfume", "voice/player@face_perfume", WrapMode.Once);

    public bool isPasteMask;
    /// <summary>
    /// Set once in InitSpaData and reused by every character; SpaCharacterControl stamps pimples at
    /// these points.
    /// </summary>
    public Vector2[] m_PimplePos;

    public SpaItemData m_PouchData;
    public SpaItemData m_ConcealerData;
    public List<Vector2> m_PaintPosList;
    public List<Vector2> m_NozzlePos;

    public List<Vector3> m_CucumberPos;

    public bool canDrag = true;
    /// <summary>
    /// The constructor is private, so the data is built once per process through Instance. This is
    /// why SpaCharacterControl clears the pouch and concealer data for each new character.
    /// </summary>
    private SpaData()
    {
        InitSpaData();
    }

    public static SpaData Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new SpaData();
            }
            return _this;
        }
    }

    public static SpaCharacterControl CharacterControl
    {
        get { return Instance.m_CharacterControl; }
    }

    public static SpaParticleControl Particle
    {
        get { return Instance.m_Particle; }
    }

    private void InitSpaData()
    {
        m_PimplePos = new Vector2[] {
            new Vector2(0.37695312f,0.42773438f),
            new Vector2(0.5527344f,0.45703125f),
            new Vector2(0.66015625f,0.49414062f),
            new Vector2(0.27148438f,0.47265625f),
            new Vector2(0.49414062f,0.71875f)
        };


        m_PouchData = new SpaItemData(new Vector2[] {
            new Vector2(0.27984741121530533f,0.5024335384368896f),
            new Vector2(0.5988600254058838f,0.5086504817008972f)
        });

        m_ConcealerData = new SpaItemData(new Vector2[] {
            new Vector2(0.35599750280380249f,0.43987560272216797f),
            new Vector2(0.29576370120048523f,0.41762068867683411f),
            new Vector2(0.57197177410125732f,0.44559714198112488f),
            new Vector2(0.65009838342666626f,0.43379002809524536f)
        });
    }

    /// <summary>
    /// Both lists get the same six points but are separate objects, so removing from one leaves the
    /// other intact. Calling this again restarts cleanser progress.
    /// </summary>
    public void InitCleanserData()
    {
        m_PaintPosList = new List<Vector2>();
        m_PaintPosList.Add(new Vector2(0.34765625f,0.75390625f));
        m_PaintPosList.Add(new Vector2(0.60546875f,0.7597656f));
        m_PaintPosList.Add(new Vector2(0.48242188f,0.5390625f));
        m_PaintPosList.Add(new Vector2(0.25195312f,0.43554688f));
        m_PaintPosList.Add(new Vector2(0.49414062f,0.30273438f));
        m_PaintPosList.Add(new Vector2(0.7167969f,0.43554688f));

        m_NozzlePos = new List<Vector2>();
        m_NozzlePos.Add(new Vector2(0.34765625f, 0.75390625f));
        m_NozzlePos.Add(new Vector2(0.60546875f, 0.7597656f));
        m_NozzlePos.Add(new Vector2(0.48242188f, 0.5390625f));
        m_NozzlePos.Add(new Vector2(0.25195312f, 0.43554688f));
        m_NozzlePos.Add(new Vector2(0.49414062f, 0.30273438f));
        m_NozzlePos.Add(new Vector2(0.7167969f, 0.43554688f));
    }

    /// <summary>
    /// True once m_PaintPosList is empty. This class only fills the list, so InitCleanserData must
    /// run first, or the list is null.
    /// </summary>
    public bool IsCleaserFinished()
    {
        return Instance.m_PaintPosList.Count == 0;
    }


    /// <summary>
    /// The iPhone X layout uses y = 330 instead of 364; the two x positions are the same in both
    /// layouts.
    /// </summary>
    public void InitMaskData()
    {
        m_CucumberPos = new List<Vector3>();
        if (!GameGlobalData.IsIphoneX())
        {
            m_CucumberPos.Add(new Vector3(-185f, 364f, 0f));
            m_CucumberPos.Add(new Vector3(-363f, 364f, 0f));
        }
        else
        {
            m_CucumberPos.Add(new Vector3(-185f, 330f, 0f));
            m_CucumberPos.Add(new Vector3(-363f, 330f, 0f));
        }
    }

    /// <summary>
    /// Takes positions first in, first out; on an empty or missing list it logs and returns
    /// Vector3.zero.
    /// </summary>
    public Vector3    GetCucumberPos()
    {
        if ( m_CucumberPos == null || m_CucumberPos.Count == 0)
        {
            Debug.LogError(" GetCucumberPos null");
            return Vector3.zero;
        }        
        Vector3 pos = m_CucumberPos[0];
        m_CucumberPos.RemoveAt(0);
        return pos;
    }

    /// <summary>
    /// Picks and removes the stored position closest to pos. For example, with (-185, 364) and
    /// (-363, 364) and pos = (-300, 364), the distances are 115 and 63, so (-363, 364, 0) is
    /// returned.
    /// </summary>
    public Vector3 GetCucumberNearPos(Vector3 pos)
    {
        if (m_CucumberPos == null || m_CucumberPos.Count == 0)
        {
            Debug.LogError(" GetCucumberPos null");
            return Vector3.zero;
        }
        int tPos = -1;
        float minDis = 10000;
        for(int i = 0,length= m_CucumberPos.Count;i<length;i++)
        {
            float dis = (m_CucumberPos[i] - pos).magnitude;
            if(dis<minDis)
            {
                tPos = i;
                minDis = dis;
            }
        }
        Vector3 pos1 = m_CucumberPos[tPos];
        m_CucumberPos.RemoveAt(tPos);
        return pos1;
    }



    /// <summary>
    /// InitMaskData adds exactly two positions, so this becomes true as soon as one has been taken.
    /// InCucumberFinished becomes true after both are taken.
    /// </summary>
    public bool InCucumberState()
    {
        return m_CucumberPos.Count != 2 ;
    }

    public bool InCucumberFinished()
    {
        return m_CucumberPos.Count == 0;
    }




    /// <summary>
    /// Returns a new array on each call with eight categories in step order; PimpleSwab is not
    /// among them.
    /// </summary>
    public static SpaCategory[] GetCategory()
    {
        SpaCategory[] categorys = new SpaCategory[]{
                SpaCategory.Cleanser,
                SpaCategory.Mask,
                SpaCategory.Pimple,
                SpaCategory.Nosestrip,
                SpaCategory.Steam,
                SpaCategory.Pouch,
                SpaCategory.Concealer,
                SpaCategory.Perfume
            };
        return categorys;
    }
}
