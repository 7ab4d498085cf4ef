/*
 * Prepares a dressed character for the nail scene. It hides its non-basic outfit, gives it a
 * capsule collider and finds or creates the nail controller under it. Clear undoes this by
 * restoring the hidden items, clearing nail data and destroying the collider. The show animations
 * play only after SetModified(true).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

public class NailRoleEntity
{
	private List<CocoDressItemModelSet> m_DressList;
	private List<CocoDressItemModelSet> m_GloveList;
	private CocoRoleEntity m_Role;
	private CCNailControl m_NailControl;
	public Collider collider;
	private bool m_Modified = false;
	public int role_index;
	
	public CCNailControl NailControl{get{return m_NailControl;}}
	public CocoRoleEntity role{get{return m_Role;}}
	public bool Modified{get{return m_Modified;}}

	/// <summary>
	/// Must run before any other member, since it creates both lists and the nail controller that
	/// the other methods use.
	/// </summary>
	public void Init( CocoRoleEntity role, Transform braceletsColliderRoot )
	{
		m_Role = role;
		m_DressList = new List<CocoDressItemModelSet>();
		m_GloveList = new List<CocoDressItemModelSet>();
		List<CocoDressItemModelSet> itemModelList = m_Role.Dress.GetAllDressItems();
		
		foreach (CocoDressItemModelSet item in itemModelList) {
			// The nested if/else below is the body of this condition, so only items that are
			// active and not under the basic holder get sorted. Gloves are hidden at once; every
			// other such item is hidden by SetDressActive(false) at the end.
			if(item.ItemHolder.ParentHolder.id != "basic" && item.IsActive)
				
				if(item.ItemHolder.CoverLayer == Game.TallenorDressCoverLayer.Top_Gloves)
				{
					item.IsActive = false;
					m_GloveList.Add(item);
				}
				else
				{
					m_DressList.Add(item);
				}
		}
		
		// Sizes the collider around the role's root: 1.8 tall with radius 0.25, centered at 0.82
		// up.
		CapsuleCollider tempCollider = m_Role.gameObject.AddComponent<CapsuleCollider>();
		tempCollider.center = new Vector3(0,0.82f,0);
		tempCollider.radius = 0.25f;
		tempCollider.height = 1.8f;
		collider = tempCollider;
		
		
		m_NailControl = m_Role.GetComponentInChildren<CCNailControl>();
		
		// Reuses a nail controller already in the role's hierarchy; otherwise it creates one on a
		// new child object.
		if (m_NailControl == null)
		{
			GameObject go = new GameObject("nail_root");
			go.transform.SetParent(m_Role.transform);
			m_NailControl = go.AddComponent<CCNailControl>();
		}

		m_NailControl.InitCharacter(this);
		m_NailControl.InitCollider(m_Role.Animation.transform);
		m_NailControl.InitPaintDict();
		m_NailControl.ColliderControl.InitColliderDict( braceletsColliderRoot );//手链碰撞体字典初始化
		
        SetDressActive(false);
	}
	

	public void SetDressActive( bool active )
	{
		m_DressList.ForEach (delegate(CocoDressItemModelSet item) {
			item.IsActive = active;
		});
	}
	
	/// <summary>
	/// Reactivates every dress and glove item that Init hid, so the role returns to the outfit it
	/// had before.
	/// </summary>
	public void Clear()
	{
		SetDressActive( true );
		foreach(var item in m_GloveList)
		{
			item.IsActive = true;
		}

		if (m_NailControl != null)
		{
			m_NailControl.ColliderControl.Clear();
			m_NailControl.ClearPaintData();
		}

		// Destroys only the collider component, not the role object it was added to.
		GameObject.Destroy (collider);
	}
	
	public void SetModified( bool modified )
	{
		m_Modified = modified;
	}
	
	/// <summary>
	/// Does nothing until SetModified(true) has been called; otherwise it queues show_start once
	/// and then loops show_loop.
	/// </summary>
	public void PlayShow()
	{
		if( !m_Modified )
		{
			return;
		}
		
		m_Role.Animation.PlayList( new List<CCAnimationData>{
			new CCAnimationData( "show_start", String.Empty, WrapMode.Once ),
			new CCAnimationData( "show_loop", String.Empty, WrapMode.Loop ),
		});
	}
	
	public IEnumerator ShowNail()
	{
		m_Role.Animation.SetCrossEnable( true );
		yield return m_Role.Animation.StartPlay( "show" );
	}

	/// <summary>
	/// Like PlayShow, it only plays show_end for a modified role.
	/// </summary>
	public void EndShow()
	{
		if( !m_Modified )
		{
			return;
		}
		
		m_Role.Animation.Play( "show_end" );
	}
}
