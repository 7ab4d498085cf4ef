/*
 * Marks a spawned nail item with its category, finger index and texture index, and provides its
 * hit tests. CreateItemTag loads the model for those values under a parent and falls back to an
 * empty named object when loading returns null. It then resets the local position and rotation and
 * attaches the tag. Shape items bake their skinned mesh into a MeshCollider on Start or when
 * InitMeshCollider is called, and painting raycasts against that collider.
 */
using UnityEngine;
using ZenmeNia;

public class NailItemTag : MonoBehaviour {

    /// <summary>
    /// 指甲分类
    /// </summary>
    public NailCategory category;


    /// <summary>
    /// 指甲索引
    /// </summary>
    public int index;

    /// <summary>
    /// 纹理索引
    /// </summary>
    public int texture_index;

    private Collider m_collider;

    [SerializeField]
    private MeshCollider m_MeshCollider_01;

    [HideInInspector]
    public bool IsPatterned;

    public MeshCollider ItemMeshCollider_01 { get { return m_MeshCollider_01; } }
    
	/// <summary>
	/// 创建item
	/// </summary>
	/// <param name="category">Category.</param>
	/// <param name="fingerIndex">Finger index.</param>
	/// <param name="texture_index">Texture index.</param>
	/// <param name="parent">Parent.</param>
    public static NailItemTag CreateItemTag (NailCategory category, int fingerIndex, int texture_index, Transform parent)
    {
        string modelPath = NailCategoryExtensions.GetModelPath(category, fingerIndex, texture_index);
        
        GameObject childGo = CocoLoad.Instantiate(modelPath, parent, CocoLoad.TransStayOption.Non);
        if (childGo == null) {
            childGo = new GameObject();
            childGo.name = NailCategoryExtensions.GetRVKey(category, fingerIndex);
        }
        childGo.transform.parent = parent;
        childGo.transform.localPosition = Vector3.zero;
        childGo.transform.localEulerAngles = Vector3.zero;
        // Only rings have their local scale reset; other items keep the scale of the loaded model.
        if (category == NailCategory.Ring)
        {
            childGo.transform.localScale = Vector3.one;
        }
        NailItemTag itemTag = childGo.AddComponent<NailItemTag>();
        itemTag.category = category;
        itemTag.index = fingerIndex;
        itemTag.texture_index = texture_index;
		return itemTag;
	}

    public static NailItemTag CreatePattern(int fingerIndex, int texture_index, Transform parent)
    {
        GameObject childGo = new GameObject();
        childGo.transform.parent = parent;
        NailItemTag itemTag = childGo.AddComponent<NailItemTag>();
        itemTag.category = NailCategory.Pattern;
        itemTag.index = fingerIndex;
        itemTag.texture_index = texture_index;
        return itemTag;
    }

    void Awake()
	{
		// AddComponent runs Awake at once, so a collider in the freshly loaded model is cached
		// right away.
		m_collider = GetComponentInChildren<Collider> ();
    }

    void Start ()
    {
        InitMeshCollider();
    }

    public void InitMeshCollider ()
    {
        if (category != NailCategory.Shape)
        {
            return;
        }
		//初始化MeshCollider
        SkinnedMeshRenderer iphonRenderer = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        if (m_MeshCollider_01 == null && iphonRenderer != null)
        {
            m_MeshCollider_01 = iphonRenderer.gameObject.AddComponent<MeshCollider>();
        }
        if (m_MeshCollider_01 != null)
        {
            // A new Mesh is baked on every call, so the collider follows the current pose after
            // animation or rebinding.
            Mesh mesh = new Mesh();
            iphonRenderer.BakeMesh(mesh);
            m_MeshCollider_01.sharedMesh = mesh;
        }
    }

    public bool GetTouchEnable (Vector3 position)
    {
        if (m_collider == null)
        {
            // Retries the lookup on each call while no collider is cached, and reports no hit when
            // none is found.
            m_collider = GetComponent<Collider>();
            if (m_collider == null) {
                return false;
            }
        }
        return CCCollider.GetHitEnable(m_collider, position);
    }

	public string GetIconPath() {
		return NailCategoryExtensions.GetItemSpritePath (this.category, this.index);
	}

	public string GetToolPath() {
		return NailCategoryExtensions.GetItemToolPath (this.category, this.index);
	}
}
