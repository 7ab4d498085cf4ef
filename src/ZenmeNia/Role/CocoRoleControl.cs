using System.Collections.Generic;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Makes roles from the asset configuration. Main roles (one per role id and name) outlive scene
	/// loads and are handed out again by GetOrCreateMainRole; temp roles belong to whoever made them.
	/// </summary>
	public class CocoRoleControl
	{
		readonly Dictionary<string, CocoRoleEntity> m_MainRoles = new Dictionary<string, CocoRoleEntity>();

		/// <summary>The role the current scene works on.</summary>
		public CocoRoleEntity CurRole { get; set; }

		public CocoRoleEntity GetOrCreateMainRole(string roleId, string roleName)
		{
			string key = roleId + "/" + roleName;
			CocoRoleEntity role;
			if (m_MainRoles.TryGetValue(key, out role) && role != null)
			{
				return role;
			}
			role = CreateRole(roleId, roleName, null, true);
			Object.DontDestroyOnLoad(role.gameObject);
			m_MainRoles[key] = role;
			return role;
		}

		/// <summary>
		/// A role under the parent. With recordDress it wears its default dress from the configuration,
		/// without it only its basic items (the caller dresses it).
		/// </summary>
		public CocoRoleEntity CreateTempRole(string roleId, string roleName, Transform parent = null, bool recordDress = true)
		{
			return CreateRole(roleId, roleName, parent, recordDress);
		}

		public void DestoryMainRole(string roleId, string roleName)
		{
			string key = roleId + "/" + roleName;
			CocoRoleEntity role;
			if (!m_MainRoles.TryGetValue(key, out role))
			{
				return;
			}
			m_MainRoles.Remove(key);
			if (CurRole == role)
			{
				CurRole = null;
			}
			if (role != null)
			{
				Object.Destroy(role.gameObject);
			}
		}

		CocoRoleEntity CreateRole(string roleId, string roleName, Transform parent, bool withDefaultDress)
		{
			CocoAssetConfigHolder config = CocoRoot.GetInstance<CocoAssetControl>().ConfigHolder;
			CocoRoleHolder holder = config.GetRoleHolder(roleId);
			if (holder == null)
			{
				Debug.LogError("CocoRoleControl: role [" + roleId + "] is not in the asset configuration");
				holder = new CocoRoleHolder(roleId);
			}
			GameObject prefab = Resources.Load<GameObject>(holder.modelPath);
			GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject();
			go.name = roleName;
			if (parent != null)
			{
				go.transform.SetParent(parent, false);
			}
			CocoRoleEntity role = go.GetComponent<CocoRoleEntity>() ?? go.AddComponent<CocoRoleEntity>();
			role.Init(holder, config, withDefaultDress);
			return role;
		}
	}
}
