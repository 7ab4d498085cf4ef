using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// A role: the GameObject made from the role's model by CocoRoleControl, with its body (renderers
	/// and skeleton), its dress items, its animation and its shadow.
	/// </summary>
	public class CocoRoleEntity : MonoBehaviour
	{
		/// <summary>The role id of the asset configuration this role was made from.</summary>
		public string RoleId { get; private set; }

		public CocoRoleBody Body { get; private set; }

		public CocoRoleDress Dress { get; private set; }

		public CCCharacterAnimation Animation { get; private set; }

		public CocoRoleShadow Shadow { get; private set; }

		/// <summary>Builds the parts from the role's configuration, then puts on its basic items (and its default dress).</summary>
		public void Init(CocoRoleHolder holder, CocoAssetConfigHolder config, bool withDefaultDress)
		{
			RoleId = holder.id;
			Body = new CocoRoleBody(transform, holder, config);
			if (GetComponentInChildren<Animator>() == null)
			{
				gameObject.AddComponent<Animator>();
			}
			Animation = GetComponent<CCCharacterAnimation>() ?? gameObject.AddComponent<CCCharacterAnimation>();

			Transform shadowTrans = transform.Find("shadow");
			GameObject shadowObj = shadowTrans != null ? shadowTrans.gameObject : new GameObject("shadow");
			shadowObj.transform.SetParent(transform, false);
			Shadow = shadowObj.GetComponent<CocoRoleShadow>() ?? shadowObj.AddComponent<CocoRoleShadow>();
			Shadow.Target = Body.GetBone(CocoRoleBoneID.Root) ?? transform;

			Dress = new CocoRoleDress(this, config);
			Dress.AddDressItem(holder.basicItems);
			if (withDefaultDress)
			{
				Dress.AddDressItem(holder.dressItems);
			}
		}
	}
}
