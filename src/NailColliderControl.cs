/*
 * Builds and looks up touch colliders for nail decorations on a character's bone hierarchy. After
 * SetNailControl supplies the nail control and bone root, InitColliderDict finds five nail bones,
 * ten ring nodes and one bracelet node. It attaches a small sphere collider with a tag to each,
 * grouped by category. Touch queries return the first tag in a category, in insertion order, that
 * accepts a position. Clear destroys the created collider objects.
 */
using System.Collections.Generic;
using TabTale;
using UnityEngine;

public class NailColliderControl : GameView
{
	private Dictionary<NailCategory, List<NailItemTag>> m_ColliderDict;

	private Dictionary<int, Transform> m_RingDict;

	private Transform m_AccessoryTransform;

	private Transform m_BoneRoot;

	private CCNailControl m_NailControl;

	/// <summary>
	/// Entry i-1 is the full path below the bone root to finger i's nail bone, resolved with
	/// Transform.Find.
	/// </summary>
	private List<string> nail_pathlist = new List<string>
	{
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger0/Bip001 L Finger01/Bip001 L Finger02/nail_001",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger1/Bip001 L Finger11/Bip001 L Finger12/nail_002",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger2/Bip001 L Finger21/Bip001 L Finger22/nail_003",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger3/Bip001 L Finger31/Bip001 L Finger32/nail_004",
		"Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger4/Bip001 L Finger41/Bip001 L Finger42/nail_005"
	};

	/// <summary>
	/// Entry i-1 is the node name for ring i, searched anywhere below the bone root. Only rings 1
	/// to 5 receive colliders.
	/// </summary>
	private List<string> ring_pathlist = new List<string>
	{
		"ring_001",
		"ring_002",
		"ring_003",
		"ring_004",
		"ring_005",
		"ring_006",
		"ring_007",
		"ring_008",
		"ring_009",
		"ring_010"
	};

	private string accessory_path = "bracelets_01";

	public Transform AccessoryTransform
	{
		get
		{
			return m_AccessoryTransform;
		}
	}

	protected override void Awake()
	{
		base.Awake();
	}

	public void SetNailControl(CCNailControl nail, Transform bone)
	{
		m_NailControl = nail;
		m_BoneRoot = bone;
	}

	/// <summary>
	/// Requires SetNailControl first, because it reads the bone root and the nail control. It runs
	/// InitRingDict before creating the dictionary so GetRingRoot and the accessory transform are
	/// ready.
	/// </summary>
	public void InitColliderDict(Transform braceletsColliderRoot)
	{
		InitRingDict();
		m_ColliderDict = new Dictionary<NailCategory, List<NailItemTag>>();
		// Each finger 1 to 5 gets Shape, Pattern and Rhinestone tags on its nail bone and a Ring
		// tag on ring i. Polish and Sticker get no colliders here, so touch queries for them
		// return null.
		for (int i = 1; i <= 5; i++)
		{
			string path = nail_pathlist[i - 1];
			Transform transform = m_BoneRoot.Find(path);
			if (transform == null)
			{
				// A missing nail bone is logged and that finger is skipped, including its ring
				// tag.
				Debug.LogError("lost : " + path);
			}
			else
			{
				AddColliderTag(transform, NailCategory.Shape, i, 0.005f);
				AddColliderTag(transform, NailCategory.Pattern, i, 0.005f);
				AddColliderTag(transform, NailCategory.Rhinestone, i, 0.005f);
				Transform ringRoot = GetRingRoot(i);
				if (ringRoot != null)
				{
					AddColliderTag(ringRoot, NailCategory.Ring, i, 0.005f);
				}
			}
		}
		// The bracelet uses a single tag with index 1 and a larger radius of 0.02 against 0.005
		// for the nail tags.
		AddColliderTag(m_AccessoryTransform, NailCategory.Bracelets, 1, 0.02f);
	}

	private void InitRingDict()
	{
		m_RingDict = new Dictionary<int, Transform>();
		int count = ring_pathlist.Count;
		for (int i = 1; i <= count; i++)
		{
			string path = ring_pathlist[i - 1];
			Transform transform = m_BoneRoot.FindNode(path, true);
			if (transform == null)
			{
				Debug.LogError("lost : " + path);
			}
			else
			{
				// Keys are 1-based and match the ring's position in ring_pathlist. Missing rings
				// are logged and left out, so GetRingRoot returns null for them.
				m_RingDict.Add(i, transform);
			}
		}
		m_AccessoryTransform = m_BoneRoot.FindNode(accessory_path, true);
	}

	public Transform GetRingRoot(int index)
	{
		if (m_RingDict == null)
		{
			return null;
		}
		if (!m_RingDict.ContainsKey(index))
		{
			return null;
		}
		return m_RingDict[index];
	}

	/// <summary>
	/// Creates a new GameObject for every call and parents it to root at zero local position and
	/// rotation. The tag's texture index starts at 0, or copies the index of the item the nail
	/// control currently holds for that category and slot.
	/// </summary>
	private void AddColliderTag(Transform root, NailCategory category, int index, float radius = 0.005f)
	{
		SphereCollider sphereCollider = new GameObject().AddComponent<SphereCollider>();
		sphereCollider.radius = radius;
		sphereCollider.transform.parent = root;
		sphereCollider.transform.localPosition = Vector3.zero;
		sphereCollider.transform.localEulerAngles = Vector3.zero;
		NailItemTag nailItemTag = sphereCollider.gameObject.AddComponent<NailItemTag>();
		nailItemTag.category = category;
		nailItemTag.index = index;
		nailItemTag.name = category.GetRVKey(index);
		nailItemTag.texture_index = 0;
		NailItemTag item = m_NailControl.GetItem(category, index);
		if (item != null)
		{
			nailItemTag.texture_index = item.texture_index;
		}
		if (!m_ColliderDict.ContainsKey(category))
		{
			m_ColliderDict.Add(category, new List<NailItemTag>());
		}
		// The list for a category is created on its first tag, so lists keep insertion order:
		// finger 1 to 5.
		m_ColliderDict[category].Add(nailItemTag);
	}

	/// <summary>
	/// Returns null when the category has no tags or no tag accepts the position. When tags
	/// overlap, the earliest inserted one wins.
	/// </summary>
	public NailItemTag GetTouchCollider(NailCategory category, Vector3 position)
	{
		if (!m_ColliderDict.ContainsKey(category))
		{
			return null;
		}
		List<NailItemTag> list = m_ColliderDict[category];
		foreach (NailItemTag current in list)
		{
			if (current.GetTouchEnable(position))
			{
				return current;
			}
		}
		return null;
	}

	public NailItemTag GetColliderTag(NailCategory category, int index)
	{
		if (!m_ColliderDict.ContainsKey(category))
		{
			return null;
		}
		List<NailItemTag> list = m_ColliderDict[category];
		foreach (NailItemTag current in list)
		{
			if (current.index == index)
			{
				return current;
			}
		}
		return null;
	}

	public List<NailItemTag> GetColliderList(NailCategory category)
	{
		if (!m_ColliderDict.ContainsKey(category))
		{
			return new List<NailItemTag>();
		}
		// Returns the live list, so changes by a caller affect later lookups. A missing category
		// yields a new empty list instead.
		return m_ColliderDict[category];
	}

	public void Clear()
	{
		// Returns immediately when InitColliderDict never ran.
		if (m_ColliderDict == null)
		{
			return;
		}
		foreach (KeyValuePair<NailCategory, List<NailItemTag>> current in m_ColliderDict)
		{
			foreach (NailItemTag current2 in current.Value)
			{
				UnityEngine.Object.Destroy(current2.gameObject);
			}
		}
	}

	public void ClearNailTextureIndex(NailCategory category, int index)
	{
		NailItemTag colliderTag = GetColliderTag(category, index);
		// A tag for this category and index must exist, since the result is used without a null
		// check.
		colliderTag.texture_index = 0;
	}
}
