using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// The dress items a role wears, each a child object made from the item's model in the asset
	/// configuration. A category holds one item (unless the configuration lets it hold several); an
	/// item put on takes off the others of its category and of the categories it replaces. Items are
	/// put on at once, so each callback runs before the call returns.
	/// </summary>
	public class CocoRoleDress
	{
		readonly CocoRoleEntity m_Role;
		readonly CocoAssetConfigHolder m_Config;
		readonly List<CocoDressItemModelSet> m_Items = new List<CocoDressItemModelSet>();

		public CocoRoleDress(CocoRoleEntity role, CocoAssetConfigHolder config)
		{
			m_Role = role;
			m_Config = config;
		}

		/// <summary>True once the items asked for are on; with items put on at once, always.</summary>
		public bool IsReady { get { return true; } }

		public void AddDressItem(string id, Action<CocoDressItemModelSet> callback = null)
		{
			CocoDressItemModelSet set = Add(id);
			if (set != null && callback != null)
			{
				callback(set);
			}
		}

		/// <summary>Puts on each id in turn; the callback gets the items that went on (unknown ids are skipped).</summary>
		public void AddDressItem(List<string> ids, Action<List<CocoDressItemModelSet>> callback = null)
		{
			List<CocoDressItemModelSet> sets = new List<CocoDressItemModelSet>();
			if (ids != null)
			{
				foreach (string id in ids)
				{
					CocoDressItemModelSet set = Add(id);
					if (set != null)
					{
						sets.Add(set);
					}
				}
			}
			if (callback != null)
			{
				callback(sets);
			}
		}

		public void RemoveDressItem(string id, Action callback = null)
		{
			CocoDressItemModelSet set = GetDressItem(id);
			if (set != null)
			{
				Remove(set);
			}
			if (callback != null)
			{
				callback();
			}
		}

		public CocoDressItemModelSet GetDressItem(string id)
		{
			return m_Items.Find(set => set.ItemHolder.id == id);
		}

		public bool ItemIsDressed(string id)
		{
			return GetDressItem(id) != null;
		}

		public List<CocoDressItemModelSet> GetAllDressItems()
		{
			return new List<CocoDressItemModelSet>(m_Items);
		}

		public List<string> GetAllDressIds()
		{
			return m_Items.ConvertAll(set => set.ItemHolder.id);
		}

		public List<CocoDressItemModelSet> GetDressItemsByCategory(string category)
		{
			return m_Items.FindAll(set => set.ItemHolder.ParentHolder.id == category);
		}

		public List<string> GetDressIdsByCategory(string category)
		{
			return GetDressItemsByCategory(category).ConvertAll(set => set.ItemHolder.id);
		}

		public void SetDressItemsActive(string id, bool active)
		{
			CocoDressItemModelSet set = GetDressItem(id);
			if (set != null)
			{
				set.IsActive = active;
			}
		}

		public void SetDressItemsActiveByCategory(string category, bool active)
		{
			GetDressItemsByCategory(category).ForEach(set => set.IsActive = active);
		}

		/// <summary>The dress scene of the asset configuration under this key (the only one is "common").</summary>
		public TallenorRoleDressSceneHolder GetDressSceneHolder(string key)
		{
			return m_Config.GetSceneHolder(key);
		}

		/// <summary>Points the skinned meshes of a model at this role's bones of the same names.</summary>
		public void RebindModelBone(GameObject model)
		{
			Transform rootBone = m_Role.Body.GetBone(CocoRoleBoneID.Root);
			foreach (SkinnedMeshRenderer smr in model.GetComponentsInChildren<SkinnedMeshRenderer>(true))
			{
				Transform[] bones = smr.bones;
				if (bones != null)
				{
					for (int i = 0; i < bones.Length; i++)
					{
						Transform bone = bones[i] != null ? m_Role.Body.FindBone(bones[i].name) : null;
						if (bone != null)
						{
							bones[i] = bone;
						}
					}
					smr.bones = bones;
				}
				Transform ownRoot = smr.rootBone != null ? m_Role.Body.FindBone(smr.rootBone.name) : null;
				smr.rootBone = ownRoot != null ? ownRoot : rootBone;
			}
		}

		CocoDressItemModelSet Add(string id)
		{
			CocoDressItemModelSet worn = GetDressItem(id);
			if (worn != null)
			{
				return worn;
			}
			CocoDressItemHolder holder = m_Config.GetItemHolder(id);
			if (holder == null)
			{
				Debug.LogWarning("CocoRoleDress: no dress item [" + id + "] in the asset configuration");
				return null;
			}
			CocoDressCategoryHolder category = holder.ParentHolder;
			m_Items.FindAll(set => !category.multiple && set.ItemHolder.ParentHolder == category || category.Replaces(set.ItemHolder.ParentHolder))
				.ForEach(Remove);

			GameObject model = null;
			GameObject prefab = Resources.Load<GameObject>(holder.modelPath);
			if (prefab != null)
			{
				model = UnityEngine.Object.Instantiate(prefab, m_Role.transform);
			}
			else
			{
				model = new GameObject();
				model.transform.SetParent(m_Role.transform, false);
			}
			model.name = id;
			if (model.GetComponentInChildren<SkinnedMeshRenderer>(true) == null)
			{
				model.AddComponent<SkinnedMeshRenderer>().sharedMaterial = CocoRoleBody.NewMaterial(id);
			}
			RebindModelBone(model);
			CocoDressItemModelSet added = new CocoDressItemModelSet(holder, model);
			m_Items.Add(added);
			return added;
		}

		void Remove(CocoDressItemModelSet set)
		{
			m_Items.Remove(set);
			if (set.ItemObject != null)
			{
				UnityEngine.Object.Destroy(set.ItemObject);
			}
		}
	}
}
