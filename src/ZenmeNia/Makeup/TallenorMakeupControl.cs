using System.Collections.Generic;
using TabTale;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// Puts makeup on a role's head: the current category's executor paints the current item into the
	/// category's head layer texture (one paint kit per layer texture, one canvas layer per category).
	/// A MakeupClearSignal clears a category's paint. Subclasses add the scene's reactions through the
	/// Play*Effect hooks and OnClear.
	/// </summary>
	public class TallenorMakeupControl : GameView
	{
		[Inject]
		public MakeupClearSignal makeupClearSignal { get; set; }

		protected TallenorMakeupItemData m_CurrItemData;
		protected TallenorMakeupCategoryData m_CurrCategoryData;
		protected TallenorMakeupControlExecutor m_CurrControlExecutor;

		readonly Dictionary<TallenorMakeupPaintLayer, CocoMakeupPaintKit> m_PaintKits = new Dictionary<TallenorMakeupPaintLayer, CocoMakeupPaintKit>();

		/// <summary>The body whose head is painted.</summary>
		public CocoRoleBody Body { get; private set; }

		protected override void AddListeners()
		{
			base.AddListeners();
			if (makeupClearSignal != null)
			{
				makeupClearSignal.AddListener(OnClear);
			}
		}

		protected override void RemoveListeners()
		{
			if (makeupClearSignal != null)
			{
				makeupClearSignal.RemoveListener(OnClear);
			}
			base.RemoveListeners();
		}

		/// <summary>Starts on a body; kits are made over its head textures as they are first painted.</summary>
		public void Init(CocoRoleBody body)
		{
			Body = body;
			m_PaintKits.Clear();
			m_CurrControlExecutor = new TallenorMakeupControlExecutor(this, m_CurrCategoryData);
		}

		/// <summary>Lets go of the kits and the current data; what was painted stays on the textures.</summary>
		public void Clear()
		{
			m_PaintKits.Clear();
			m_CurrItemData = null;
			m_CurrCategoryData = null;
			m_CurrControlExecutor = new TallenorMakeupControlExecutor(this, null);
		}

		public void SetCategoryData(TallenorMakeupCategoryData data)
		{
			m_CurrCategoryData = data;
			m_CurrControlExecutor = new TallenorMakeupControlExecutor(this, data);
		}

		public void SetItemData(TallenorMakeupItemData data)
		{
			m_CurrItemData = data;
			if (m_CurrControlExecutor != null)
			{
				m_CurrControlExecutor.OnCategoryItemChanged(data);
			}
		}

		/// <summary>Takes the category's paint off the head and plays the face effect.</summary>
		protected virtual void OnClear(TallenorMakeupCategory category)
		{
			ITallenorMakeupData makeupData = CocoRoot.GetInstance<ITallenorMakeupData>();
			TallenorMakeupCategoryData data = makeupData != null ? makeupData.GetCategoryData(category) : null;
			CocoMakeupCategoryPaintData_PaintTexture paint = data != null ? data.PaintData as CocoMakeupCategoryPaintData_PaintTexture : null;
			CocoMakeupPaintKit kit = paint != null ? GetPaintKit(data.PaintLayer) : null;
			if (kit != null)
			{
				kit.SetCurrentCanvasLayer(paint.paintLayerId);
				kit.ResetCurrentLayer();
			}
			PlayFaceEffect();
		}

		/// <summary>Called as painting starts.</summary>
		public virtual void PlayPaintEffect()
		{
		}

		/// <summary>Called when an item has been painted.</summary>
		public virtual void PlayPaintEndEffect()
		{
		}

		/// <summary>Called when paint has been cleared off the face.</summary>
		protected virtual void PlayFaceEffect()
		{
		}

		/// <summary>The kit over the head texture of the layer (made on first use), or null before Init.</summary>
		public CocoMakeupPaintKit GetPaintKit(TallenorMakeupPaintLayer layer)
		{
			CocoMakeupPaintKit kit;
			if (m_PaintKits.TryGetValue(layer, out kit))
			{
				return kit;
			}
			SkinnedMeshRenderer head = Body != null ? Body.GetRenderer(CocoRoleRendererID.Head) : null;
			if (head == null)
			{
				return null;
			}
			ITallenorMakeupData makeupData = CocoRoot.GetInstance<ITallenorMakeupData>();
			string property = makeupData != null ? makeupData.GetMaterialProperty(layer) : null;
			kit = new CocoMakeupPaintKit(head.material, string.IsNullOrEmpty(property) ? "_MainTex" : property);
			m_PaintKits[layer] = kit;
			return kit;
		}
	}
}
