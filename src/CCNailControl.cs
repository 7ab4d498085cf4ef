/*
 * Keeps each nail item spawned under this object in a dictionary keyed by category, with AddItem
 * allowing one tag per category and finger index, and layers materials on each Shape item's
 * renderer to show polish, pattern and rhinestone. Awake fills the dictionary from child tags
 * already present. InitCharacter must run before any setter that touches m_RoleControl, and
 * InitCollider must run before SetPattern, SetRhinestone or SetRing. Free painting needs
 * InitPaintDict after the Shape items exist, then SetPaintPattern, then Paint with screen
 * positions. Item setters and Paint mark the role as modified, and InitCharacter clears that flag
 * after its reset.
 */
using ZenmeNia;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Shape renderers use a three-slot material array: slot 0 holds the base or polish material that
/// painting draws into, slot 1 the pattern layer and slot 2 the rhinestone layer. SetPattern and
/// SetRhinestone rebuild the array at that length and keep the other overlay slot.
/// </summary>
public class CCNailControl : MonoBehaviour {

    /// <summary>
    /// 笔刷图片
    /// </summary>
	public Texture2D m_BrushTexture;
	/// <summary>
	/// 指甲数据容器
	/// </summary>
	public Dictionary<NailCategory, List<NailItemTag>> m_NailTagDict;
	/// <summary>
	/// 指甲碰撞
	/// </summary>
	protected NailColliderControl m_ColliderControl;
	/// <summary>
	/// Null until InitCollider runs.
	/// </summary>
	public NailColliderControl ColliderControl { get { return m_ColliderControl; } }
	/// <summary>
	/// 角色状态
	/// </summary>
	private NailRoleEntity m_RoleControl;

	/// <summary>
	/// Set through SetHandState, which also resizes every paint brush.
	/// </summary>
	public NailHandState m_HandState;
	
	public List<string> nailHistory = new List<string>();
	
    /// <summary>
    /// 初始化角色
    /// </summary>
	public void InitCharacter(NailRoleEntity role) 
	{
        m_RoleControl = role;
		// Resets fingers 1 to 5. Each finger gets Shape model 1 without copying the old materials,
		// then loses its pattern, rhinestone and ring. Ring removal also covers the mirrored
		// indices 6 to 10.
		for (int i = 1; i <= 5; i++)
		{
			// SetShape runs first so the Remove calls below find the fresh Shape item and rebuild
			// its material array.
			SetShape (i, 1,false);
			RemovePattern (i);
			RemoveRhinestone (i);
			RemoveRing (i);
        }
		RemoveItem(NailCategory.Bracelets, 0);
        // Cleared last, because SetShape above marks the role as modified.
        m_RoleControl.SetModified(false);
    }

    public void SetHandState (NailHandState state)
    {
        m_HandState = state;
        // A closed hand uses a 40x40 brush with at most 20 units between stamped points, and an
        // open hand uses 20x20 with 10. Other states leave the brushes unchanged. m_PaintDict must
        // already exist from InitPaintDict.
        if (m_HandState == NailHandState.Close)
        {
            foreach (var paintupKv in m_PaintDict)
            {
                var brush = paintupKv.Value.CurrentBrush;
                brush.Size = new Vector2(40, 40);
                brush.PointMaxSpacing = new Vector2(20, 20);
            }
        }
        else if (m_HandState == NailHandState.Open)
        {
            foreach (var paintupKv in m_PaintDict)
            {
                var brush = paintupKv.Value.CurrentBrush;
                brush.Size = new Vector2(20, 20);
                brush.PointMaxSpacing = new Vector2(10, 10);
            }
        }
    }
	
	/// <summary>
	/// 初始化碰撞
	/// </summary>
	/// <param name="boneRoot">Bone root.</param>
	public void InitCollider(Transform boneRoot) 
	{
		// Reuses a NailColliderControl already on this object, so repeated calls don't stack
		// components.
		m_ColliderControl = GetComponent<NailColliderControl>();
		if(m_ColliderControl == null){
			m_ColliderControl = gameObject.AddComponent<NailColliderControl> ();
		}
		m_ColliderControl.SetNailControl (this,boneRoot);
	}

	void Awake()
	{
        // Created here so that AddItem, which reads the dictionary, can register the tags found on
        // active descendants.
        m_NailTagDict = new Dictionary<NailCategory, List<NailItemTag>>();
        NailItemTag[] tags = GetComponentsInChildren<NailItemTag>();
        foreach (NailItemTag tag in tags)
        {
            AddItem(tag);
        }
	}

	/// <summary>
	/// 添加一个TAG
	/// </summary>
	/// <param name="tag">Tag.</param>
	public void AddItem(NailItemTag tag)
	{
        //替换前先移除旧的
        RemoveItem(tag.category, tag.index);
        //添加新的
		if (!m_NailTagDict.ContainsKey (tag.category)) 
		{
			// Lists are created lazily, so a category that never had an item has no key, and
			// GetItems then returns null for it.
			m_NailTagDict.Add (tag.category, new List<NailItemTag> ());
		}
		// Because of the RemoveItem above, the replaced tag for this category and index has
		// already been taken out of the list and its GameObject destroyed.
		m_NailTagDict [tag.category].Add (tag);
	}
	/// <summary>
	/// 移除一个TAG
	/// </summary>
	/// <param name="category">Category.</param>
	/// <param name="fingerIndex">Finger index.</param>
	public void RemoveItem(NailCategory category, int fingerIndex)
	{
        //1.判断指定分类是否存在
		if (!m_NailTagDict.ContainsKey (category)) {
			return;
		}
        //获取分类容器
		List<NailItemTag> tags = m_NailTagDict [category];
        //从里面找到指定分类的tag
        NailItemTag itemTag = null;
		// Only the first match is removed. A missing category or index makes this a no-op.
		foreach (NailItemTag tag in tags) 
		{
			if (tag.category == category  && tag.index == fingerIndex) 
			{
				itemTag = tag;
				break;
			}
		}
        //移除并销毁
        if (itemTag != null) 
		{
			tags.Remove (itemTag);
			// Unity defers Destroy to the end of the frame, so the object lingers briefly even
			// though it is already out of the list.
			GameObject.Destroy (itemTag.gameObject);
		}
	}
    /// <summary>
    /// 获取指定item
    /// </summary>
    /// <param name="category">分类</param>
    /// <param name="finger_index">手指索引</param>
    /// <returns></returns>
	public NailItemTag GetItem (NailCategory category, int finger_index)
	{
		if (!m_NailTagDict.ContainsKey (category)) {
			return null;
		}
		List<NailItemTag> tags = m_NailTagDict [category];
		// Matches by index only, since every tag in this list shares the category key. Returns the
		// first match, or null.
		foreach (NailItemTag tag in tags) 
		{
			if (tag.index == finger_index) 
			{
				return tag;
			}
		}
		return null;
	}
	/// <summary>
	/// 获得某一分类道具数组
	/// </summary>
	/// <param name="category">Category.</param>
	public NailItemTag[] GetItems(NailCategory category)
	{
        if (!m_NailTagDict.ContainsKey(category))
        {
            return null;
        }
		List<NailItemTag> tags = m_NailTagDict [category];
        // Returns a copy, so callers can iterate it while RemoveItem edits the list.
        return tags.ToArray();
	}
    /// <summary>
    /// 设置花纹
    /// </summary>
    /// <param name="finger_index">指甲位置索引</param>
    /// <param name="texture_index">贴图索引</param>
    public void SetPattern(int finger_index, int texture_index)
    {
        //移除花饰
        m_ColliderControl.ClearNailTextureIndex(NailCategory.Rhinestone, finger_index);
        // A finger carries a pattern or a rhinestone, not both: the collider's rhinestone index
        // and the rhinestone tag are cleared before the pattern tag is added.
        RemoveRhinestone(finger_index);
        RemoveItem(NailCategory.Rhinestone, finger_index);
        //创建花纹Tag
        NailItemTag tag = NailItemTag.CreateItemTag(NailCategory.Pattern, finger_index, texture_index, transform);
        this.AddItem(tag);
        //从Shape中取出材质，并新增一层花纹材质
        NailItemTag shapeTag = this.GetItem(NailCategory.Shape, finger_index);
        // Without a Shape item the pattern tag is still recorded, but nothing is drawn.
        if (shapeTag == null)
        {
            return;
        }
        SkinnedMeshRenderer renderer = shapeTag.GetComponentInChildren<SkinnedMeshRenderer>();
        Material oldMat = renderer.materials[0];
        // The overlay copies the slot-0 material's shader and settings and swaps only the main
        // texture. Its name carries the key from GetRVKey.
        Material newMat = new Material(oldMat);
        Texture2D texture = Resources.Load<Texture2D>(NailCategoryExtensions.GetTexturePath(NailCategory.Pattern, texture_index));
        newMat.SetTexture("_MainTex", texture);
        newMat.name = NailCategoryExtensions.GetRVKey(NailCategory.Pattern, texture_index);
        Material[] mats = new Material[3];
        mats [0] = oldMat;
        mats [1] = newMat;
        // The rhinestone slot is kept only if the renderer already has three materials; otherwise
        // it stays null.
        if(renderer.materials.Length == 3){
			mats [2] = renderer.materials [2];
		}
        renderer.materials = mats;
		// defaultMat is captured from slot 2, which may itself be null, in which case a later call
		// tries again. RemovePattern and RemoveRhinestone use it to refill emptied slots.
		if (defaultMat == null) {
			defaultMat = mats [2];
		}
        m_RoleControl.SetModified(true);
    }
    /// <summary>
    /// 移除花纹
    /// </summary>
    /// <param name="finger_index"></param>
    public void RemovePattern(int finger_index)
    {
        this.RemoveItem(NailCategory.Pattern, finger_index);
        NailItemTag shapeTag = this.GetItem(NailCategory.Shape, finger_index);
        if (shapeTag == null)
        {
            return;
        }
        SkinnedMeshRenderer renderer = shapeTag.GetComponentInChildren<SkinnedMeshRenderer>();
		// Rebuilt at length three: slot 0 is kept, slot 2 is kept when present, and slot 1 becomes
		// defaultMat, or null if none has been captured yet.
		Material[] mats = new Material[3];
		mats [0] = renderer.materials [0];
		if (renderer.materials.Length == 3) {
			mats [2] = renderer.materials [2];
		}
		if (defaultMat != null) {
			mats [1] = defaultMat;
		}
		renderer.materials = mats;
    }
    /// <summary>
    /// 设置花饰
    /// </summary>
    /// <param name="finger_index">指甲位置索引</param>
    /// <param name="texture_index">贴图索引</param>
    public void SetRhinestone(int finger_index, int texture_index)
    {
        //移除花纹
        m_ColliderControl.ClearNailTextureIndex(NailCategory.Pattern, finger_index);
        RemovePattern(finger_index);
        RemoveItem(NailCategory.Pattern, finger_index);
        //创建花饰Tag
        NailItemTag tag = NailItemTag.CreateItemTag(NailCategory.Rhinestone, finger_index, texture_index, transform);
        this.AddItem(tag);
        //从Shape中取出材质，并新增一层花饰材质（数组的方式）
        NailItemTag shapeTag = this.GetItem(NailCategory.Shape, finger_index);
        if (shapeTag == null)
        {
            return;
        }
        SkinnedMeshRenderer renderer = shapeTag.GetComponentInChildren<SkinnedMeshRenderer>();
        Material oldMat = renderer.materials[0];
		Material newMat = new Material(oldMat);
		Texture2D texture = Resources.Load<Texture2D>(NailCategoryExtensions.GetTexturePath(NailCategory.Rhinestone, texture_index));
        newMat.SetTexture("_MainTex", texture);
        newMat.name = NailCategoryExtensions.GetRVKey(NailCategory.Pattern, texture_index);
        Material[] mats = new Material[3];
		mats [0] = oldMat;
		// Keeps the pattern slot when the renderer has at least two materials, so a rhinestone can
		// sit over an existing slot-1 material.
		if (renderer.materials.Length >= 2) {
			mats [1] = renderer.materials [1];
		}
		mats [2] = newMat;
        renderer.materials = mats;
        if (defaultMat == null)
        {
            // Here defaultMat is taken from slot 1, the mirror of SetPattern's choice.
            defaultMat = mats[1];
        }
        m_RoleControl.SetModified(true);
    }
    /// <summary>
    /// 移除花饰
    /// </summary>
    /// <param name="finger_index"></param>
    public void RemoveRhinestone(int finger_index)
    {
        this.RemoveItem(NailCategory.Rhinestone, finger_index);
        NailItemTag shapeTag = this.GetItem(NailCategory.Shape, finger_index);
        if (shapeTag == null)
        {
            return;
        }
        SkinnedMeshRenderer renderer = shapeTag.GetComponentInChildren<SkinnedMeshRenderer>();
        Material[] mats = new Material[3];
        mats [0] = renderer.materials[0];
		if (renderer.materials.Length >= 2) {
			mats [1] = renderer.materials [1];
        }
        if (defaultMat != null) {
			mats [2] = defaultMat;
        }
        renderer.materials = mats;
    }
	/// <summary>
	/// 指甲描绘工具
	/// </summary>
	private Dictionary<int, CocoMakeupPaintKit> m_PaintDict;
	/// <summary>
	/// 当前涂画使用的花纹
	/// </summary>
	private CocoMakeupPattern m_Parttern;
	public void InitPaintDict()
	{
		// Rebuilds from scratch: one paint kit per Shape item, keyed by finger index, drawing into
		// that item's slot-0 material under _MainTex. It throws if no Shape item exists. SetShape
		// creates new materials, so this needs to run again after shapes change.
		this.ClearPaintData ();
		m_PaintDict = new Dictionary<int, CocoMakeupPaintKit> ();
		List<NailItemTag> shapeTags = m_NailTagDict [NailCategory.Shape];
		foreach (NailItemTag itemTag in shapeTags) 
		{
			SkinnedMeshRenderer renderer = itemTag.GetComponentInChildren<SkinnedMeshRenderer> ();
			Material mainMaterial = renderer.materials [0];
			CocoMakeupPaintKit paintupKit = new CocoMakeupPaintKit (mainMaterial, "_MainTex");
			m_PaintDict.Add (itemTag.index, paintupKit);
			// 创建一个画笔工具，画笔的大小为60x60
            paintupKit.CurrentBrush = new CocoMakeupBrush(Resources.Load<Texture2D>("brush/nail_brush"));
            paintupKit.CurrentBrush.Size = new Vector2(60, 60);
            paintupKit.CurrentBrush.PointMaxSpacing = new Vector2(30, 30);
			// 创建mask，我们不需要做涂画区域限制，所以我们用默认的白色图来做涂画mask
			paintupKit.CurrentPaintMask = new CocoMakeupMask(Texture2D.whiteTexture);
		}
	}
	/// <summary>
	/// 获取描绘工具
	/// </summary>
	/// <returns>The paint kit.</returns>
	/// <param name="index">Index.</param>
	public CocoMakeupPaintKit GetPaintKit(int index)
	{
		// Paint and RemoveItemPolish expect a kit for every Shape item, so InitPaintDict must
		// cover the current Shape items.
		if (m_PaintDict.ContainsKey (index)) 
		{
			return m_PaintDict [index];
		}
		return null;
	}
	/// <summary>
	/// 清理描绘数据
	/// </summary>
	public void ClearPaintData()
	{
		// Does nothing before the first InitPaintDict.
		if (m_PaintDict == null) {
			return;
		}
		m_PaintDict.Clear ();
	}

    /// <summary>
    /// 设置指甲油
    /// </summary>
    /// <param name="finger_index">指甲位置索引</param>
    /// <param name="texture_index">贴图索引</param>
	public void Setpolish(int finger_index, int texture_index)
	{
        //创建指甲油Tag
        NailItemTag tag = NailItemTag.CreateItemTag(NailCategory.Polish, finger_index, texture_index, transform);
		this.AddItem (tag);
        //从Shape中取出材质，并替换底层材质
        NailItemTag shapeTag = this.GetItem(NailCategory.Shape, finger_index);
        if (shapeTag == null)
        {
            return;
        }
        SkinnedMeshRenderer renderer = shapeTag.GetComponentInChildren<SkinnedMeshRenderer>();
		// renderer.materials returns a copy of the array, so the change takes effect only through
		// the assignment below. Only slot 0 is replaced, so the overlay slots survive.
		Material[] mats = renderer.materials;
		Material oldMat = mats [0];
		Material newMat = new Material (oldMat);
        Texture2D texture = Resources.Load<Texture2D>(NailCategoryExtensions.GetTexturePath(NailCategory.Polish, texture_index));
        newMat.SetTexture ("_MainTex", texture);
        newMat.name = NailCategoryExtensions.GetRVKey(NailCategory.Pattern, texture_index);
		mats [0] = newMat;
		renderer.materials = mats;
		m_RoleControl.SetModified (true);
    }
	/// <summary>
	/// 移除指甲油
	/// </summary>
	/// <param name="finger_index">Finger index.</param>
	public void RemovePolish(int finger_index)
	{
		this.RemoveItem (NailCategory.Polish, finger_index);
		NailItemTag shapeTag = this.GetItem (NailCategory.Shape, finger_index);
		if (shapeTag == null) 
		{
			return;
		}
		SkinnedMeshRenderer renderer = shapeTag.GetComponentInChildren<SkinnedMeshRenderer>();
		Material[] mats = renderer.materials;
		Material oldMat = mats [0];
		Material newMat = new Material (oldMat);
		// Resets slot 0 to the texture at polish index 0, the same texture RemoveItemPolish uses
		// when erasing paint.
		Texture2D texture = Resources.Load<Texture2D> (NailCategoryExtensions.GetTexturePath (NailCategory.Polish, 0));
		newMat.SetTexture ("_MainTex", texture);
        newMat.name = NailCategoryExtensions.GetRVKey(NailCategory.Pattern, 1);
		mats [0] = newMat;
		renderer.materials = mats;
	}
    public void SetPaintPattern (NailCategory category, int texture_index)
    {
		// The pattern is stored in m_Parttern and handed to each paint kit on the next Paint call.
		Texture2D texture = Resources.Load<Texture2D>(NailCategoryExtensions.GetTexturePath(category, texture_index));
        //创建花纹
        m_Parttern = new CocoMakeupPattern(texture, CocoMakeupPattern.FillMode.CanvasArea);
        //加载完成后，尝试释放texture资源
        Resources.UnloadAsset(texture);
    }

    /// <summary>
    /// 根据画笔位置涂色
    /// </summary>
    /// <param name="screenPos">画笔在屏幕上的位置</param>
    /// <param name="onPaint"></param>
	public void Paint(Vector3 screenPos, Action onPaint)
	{
		// Every Shape item whose collider the screen point hits is painted at the hit's texture
		// coordinate, and onPaint fires once per painted nail. At least one Shape item must exist,
		// since GetItems returns null otherwise.
		NailItemTag[] tags = GetItems (NailCategory.Shape);
		foreach (NailItemTag tag in tags) 
		{
            MeshCollider sh = (m_HandState == NailHandState.Close) ? tag.ItemMeshCollider_01 : tag.ItemMeshCollider_01;
            RaycastHit hit = CCCollider.GetColliderHit(sh, screenPos);
			if (hit.collider == null) {
				continue;
			}
			CocoMakeupPaintKit painupKit = GetPaintKit (tag.index);
			// Erase mode is cleared and the current pattern is assigned on each stroke, so a
			// pattern chosen by SetPaintPattern applies from the next call.
			painupKit.IsEraseMode = false;
			painupKit.CurrentPattern = m_Parttern;
			painupKit.Paint (hit.textureCoord);
            // This flag lets the erase methods skip nails that were never painted, and SetShape
            // carries it over to a replacement model.
            tag.IsPatterned = true;
            if (onPaint != null)
            {
                onPaint();
            }
            m_RoleControl.SetModified(true);
        }
	}

    /// <summary>
    /// 移除画笔位置的指甲
    /// </summary>
    /// <param name="screenPos">画笔屏幕位置</param>
    /// <param name="onRemove"></param>
    public void RemovePolish(Vector3 screenPos, Action<int> onRemove)
    {
		NailItemTag[] tags = GetItems(NailCategory.Shape);
        foreach (NailItemTag tag in tags)
        {
            // Only painted nails are hit-tested, and onRemove receives the finger index of each
            // nail erased.
            if (!tag.IsPatterned) {
                continue;
            }
            MeshCollider sh = (m_HandState == NailHandState.Close) ? tag.ItemMeshCollider_01 : tag.ItemMeshCollider_01;
            RaycastHit hit = CCCollider.GetColliderHit(sh, screenPos);
			if (hit.collider == null) {
				continue;
			}
			RemoveItemPolish (tag);
            if (onRemove != null)
            {
                onRemove(tag.index);
            }
        }
    }

    private void RemoveItemPolish(NailItemTag item)
    {
        // Clears the flag, then resets the kit's slot-0 material to the polish index 0 texture,
        // and finally unloads that texture.
        if (!item.IsPatterned) {
            return;
        }
        item.IsPatterned = false;
        CocoMakeupPaintKit painupKit = GetPaintKit(item.index);
        Texture2D blankTexture = Resources.Load<Texture2D>(NailCategoryExtensions.GetTexturePath(NailCategory.Polish, 0));
        SkinnedMeshRenderer renderer = item.GetComponentInChildren<SkinnedMeshRenderer>();
        painupKit.ResetTexture(renderer.materials[0], blankTexture);
        Resources.UnloadAsset(blankTexture);
    }

    public void RemoveAllPolish()
    {
        NailItemTag[] tags = GetItems(NailCategory.Shape);
        foreach (NailItemTag tag in tags)
        {
            // Erases every painted nail without a hit test and without callbacks.
            if (!tag.IsPatterned) {
                continue;
            }
            RemoveItemPolish(tag);
        }
    }

    /// <summary>
    /// 设置左右手的戒指
    /// </summary>
    /// <param name="finger_index"></param>
    /// <param name="texture_index"></param>
    public void SetRing(int finger_index, int texture_index)
    {
        int ringLeftIndex = finger_index;
        // Rings come in pairs, at finger_index and finger_index + 5. For example, finger 2 places
        // rings at indices 2 and 7, each under the root that NailColliderControl returns for that
        // index.
        int ringRightIndex = ringLeftIndex + 5;
        Transform ringNailLeft = m_ColliderControl.GetRingRoot(ringLeftIndex);
        Transform ringNailRight = m_ColliderControl.GetRingRoot(ringRightIndex);
        NailItemTag tagLeft = NailItemTag.CreateItemTag(NailCategory.Ring, ringLeftIndex, texture_index, ringNailLeft);
        NailItemTag tagRight = NailItemTag.CreateItemTag(NailCategory.Ring, ringRightIndex, texture_index, ringNailRight);
        this.AddItem(tagLeft);
        this.AddItem(tagRight);
        m_RoleControl.SetModified(true);
    }
    /// <summary>
    /// 移除戒指
    /// </summary>
    /// <param name="finger_index"></param>
    public void RemoveRing(int finger_index)
    {
        int ringLeftIndex = finger_index;
        int ringRightIndex = ringLeftIndex + 5;
        this.RemoveItem(NailCategory.Ring, ringLeftIndex);
        this.RemoveItem(NailCategory.Ring, ringRightIndex);
    }
    /// <summary>
    /// 设置形状
    /// </summary>
    /// <param name="finger_index"></param>
    /// <param name="texture_index"></param>
	public void SetShape(int finger_index, int texture_index, bool copyMat=true)
	{
        NailItemTag itemTag = NailItemTag.CreateItemTag(NailCategory.Shape, finger_index, texture_index, transform);
        // With copyMat set, the new model takes the old Shape item's materials and paint flag
        // before AddItem destroys the old item, so polish and overlays carry over. InitCharacter
        // passes false so each finger starts from the model's own materials.
        if (copyMat)
        {
            NailItemTag shapeTag = GetItem(NailCategory.Shape, finger_index);
            if (shapeTag != null)
            {
                itemTag.IsPatterned = shapeTag.IsPatterned;
                Material[] materials = shapeTag.GetComponentInChildren<SkinnedMeshRenderer>().materials;
                itemTag.GetComponentInChildren<SkinnedMeshRenderer>().materials = materials;
            }
        }
        // Rebinds the new model to the role's bones before it is registered.
        m_RoleControl.role.Dress.RebindModelBone(itemTag.gameObject);
        this.AddItem (itemTag);
        m_RoleControl.SetModified(true);
	}

    public void SetAccessory(int finger_index, int texture_index)
    {
        // Goes through AddItem, so an earlier bracelet with the same index is replaced.
        NailItemTag tag = NailItemTag.CreateItemTag(NailCategory.Bracelets, finger_index, texture_index, transform);
        this.AddItem(tag);
        m_RoleControl.role.Dress.RebindModelBone(tag.gameObject);
        m_RoleControl.SetModified(true);
    }

    public void UpdateCollider()
    {
        // Re-bakes each Shape item's mesh collider from its current skinned pose. It throws if no
        // Shape item has been added.
        List<NailItemTag> shapeTags = m_NailTagDict[NailCategory.Shape];
        foreach (NailItemTag tag in shapeTags)
        {
            tag.InitMeshCollider();
        }
    }

    /// <summary>
    /// Captured once by SetPattern or SetRhinestone from the other overlay slot, then reused to
    /// refill emptied slots.
    /// </summary>
    private Material defaultMat;
}
