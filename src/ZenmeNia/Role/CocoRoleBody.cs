using System.Collections.Generic;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A role's body: the skeleton and the renderers of head, body, eyeballs, eyebrows and eyelashes.
	/// What the role's model lacks (a placeholder model has nothing) is made here: the bones from the
	/// role's skeleton paths in the asset configuration, each renderer as a child named after its id.
	/// </summary>
	public class CocoRoleBody
	{
		const string RootBoneName = "Bip001";
		const string HeadBoneName = "Bip001 Head";

		readonly Transform m_Root;
		readonly Dictionary<CocoRoleRendererID, SkinnedMeshRenderer> m_Renderers = new Dictionary<CocoRoleRendererID, SkinnedMeshRenderer>();

		public CocoRoleBody(Transform root, CocoRoleHolder holder, CocoAssetConfigHolder config)
		{
			m_Root = root;
			foreach (string path in config.GetBonePaths(holder.skeletons))
			{
				Transform parent = root;
				foreach (string boneName in path.Split('/'))
				{
					Transform bone = parent.Find(boneName);
					if (bone == null)
					{
						bone = new GameObject(boneName).transform;
						bone.SetParent(parent, false);
					}
					parent = bone;
				}
			}
			foreach (CocoRoleRendererID id in System.Enum.GetValues(typeof(CocoRoleRendererID)))
			{
				string name = id.ToString().ToLower();
				Transform child = root.Find(name);
				if (child == null)
				{
					child = new GameObject(name).transform;
					child.SetParent(root, false);
				}
				SkinnedMeshRenderer smr = child.GetComponent<SkinnedMeshRenderer>() ?? child.gameObject.AddComponent<SkinnedMeshRenderer>();
				if (smr.sharedMaterial == null)
				{
					smr.sharedMaterial = NewMaterial(root.name + "_" + name);
				}
				smr.rootBone = GetBone(CocoRoleBoneID.Root);
				m_Renderers[id] = smr;
			}
		}

		public SkinnedMeshRenderer GetRenderer(CocoRoleRendererID id)
		{
			SkinnedMeshRenderer smr;
			return m_Renderers.TryGetValue(id, out smr) ? smr : null;
		}

		public Transform GetBone(CocoRoleBoneID id)
		{
			return FindBone(id == CocoRoleBoneID.Root ? RootBoneName : HeadBoneName);
		}

		/// <summary>The bone of this name in the role's skeleton (under the root bone "Bip001"), or null.</summary>
		public Transform FindBone(string boneName)
		{
			Transform rootBone = m_Root.Find(RootBoneName);
			if (rootBone == null || rootBone.name == boneName)
			{
				return rootBone;
			}
			return Find(rootBone, boneName);
		}

		static Transform Find(Transform parent, string boneName)
		{
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				if (child.name == boneName)
				{
					return child;
				}
				Transform found = Find(child, boneName);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>A plain material for a renderer the model lacks.</summary>
		public static Material NewMaterial(string name)
		{
			Material material = new Material(Shader.Find("Standard"));
			material.name = name;
			return material;
		}
	}
}
