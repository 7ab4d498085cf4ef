/*
 * Drives the dress-up screen's two scrolling lists: a category strip and an item grid for the
 * current role. InitCategories builds one button per category and marks some as locked, depending
 * on whether the role is a girl. It then dispatches the category-click signal for the first
 * button, so the same OnDressupCategoryBtnClick path fills the item grid at start and on every
 * later tap. UpdateItemList slides the old grid away, clears it, rebuilds it through
 * InitCategoryItems and resizes the grid to the number of items kept. m_CategoryItemDic, the hand
 * tip object and needCreateTip are shared between these steps and the item-click handler that
 * removes the tip.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using TabTale;
using ZenmeNia;

namespace Game
{
	public class CocoDressupUIControl : GameView
	{

		[Inject]
		public CocoDressupCategoryBtnClickSignal dressupCategoryBtnClickSignal
		{
			get;
			set;
		}

		[Inject]
		public CocoDressupItemBtnClickSignal dressupItemBtnClickSignal
		{
			get;
			set;
		}

		[Inject]
		public CocoRoleControl roleControl
		{
			get;
			set;
		}

		[Inject]
		public GameGlobalData gameGlobalData
		{
			get;
			set;
		}

		[Inject]
		public CocoDressupData dressupData
		{
			get;
			set;
		}

		[Inject]
		public CocoPopupClosedSignal popupClosedSignal
		{
			get;
			set;
		}

		[Inject]
		public GameCenterRecordModel gamecenterRecordModel
		{
			get;
			set;
		}

		[Inject]
		public CocoSceneLoadingFinishSignal loadFinishedSignal
		{
			get;
			set;
		}

		[Inject]
		public GameRecordStateModel recordStateModel
		{
			get;
			set;
		}

		[SerializeField]
		Transform m_CategoryScroll;

		[SerializeField]
		CocoScrollControl m_ItemScroll;
        [SerializeField]
        UnityEngine.UI.GridLayoutGroup m_itemGroup;

		[SerializeField]
		GameObject m_drag;

		List<CocoDressupCategoryButton> m_buttonList;
		Dictionary<string,List<CocoRoleDressItemHolder>> m_CategoryItemDic;
		List<CocoDressupItemButton> m_ButtonList = new List<CocoDressupItemButton>();

		EDressupCategory m_Category;

		GameObject tip;
		bool needCreateTip = true;

		/// <summary>
		/// Subscribes four signal handlers; RemoveListeners unsubscribes the same four, so any
		/// handler added here must also be removed there.
		/// </summary>
		protected override void AddListeners()
		{
			base.AddListeners();
			dressupCategoryBtnClickSignal.AddListener(OnDressupCategoryBtnClick);
			dressupItemBtnClickSignal.AddListener(RefreshRewardTip);
			popupClosedSignal.AddListener(OnPopupClosed);
			loadFinishedSignal.AddListener(OnLoadingFinished);
		}

		protected override void RemoveListeners()
		{
			dressupCategoryBtnClickSignal.RemoveListener(OnDressupCategoryBtnClick);
			dressupItemBtnClickSignal.RemoveListener(RefreshRewardTip);
			popupClosedSignal.RemoveListener(OnPopupClosed);
			loadFinishedSignal.RemoveListener(OnLoadingFinished);
			base.RemoveListeners();
		}

		/// <summary>
		/// Shows the drag object before building categories; HideDrag is the only other place that
		/// toggles it.
		/// </summary>
		public void Init(List<GameDressCategory> categories)
		{
			if (m_drag != null)
				m_drag.SetActive(true);

			InitCategories(categories);
		}

		public void HideDrag()
		{
			if (m_drag != null)
				m_drag.SetActive(false);
		}


		/// <summary>
		/// Returns the category of the first created button whose entry is non-null, or None when
		/// m_CategoryScroll is unassigned. categories[0] is read before the loop, so the list must
		/// hold at least one entry.
		/// </summary>
		public EDressupCategory InitCategories(List<GameDressCategory> categories)
		{
			EDressupCategory firstCategory = EDressupCategory.None;
			if (m_CategoryScroll == null)
				return firstCategory;
			
			m_buttonList = new List<CocoDressupCategoryButton>();
			CocoDressupCategoryButton firstBtn = null;

            // The boy layout places the strip at local Y -80; the girl layout uses -30 and sets a
            // 120 by 110 cell size on the first grid layout found under the strip.
            if (!gameGlobalData.CurRoleIsGirl)
            {
                m_CategoryScroll.SetLocal_Y(-80);
            }
            else {
                m_CategoryScroll.SetLocal_Y(-30);
                m_CategoryScroll.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup>().cellSize = new Vector2(120, 110);
            }

			var firstDressCat = categories[0].m_category;
			var HaveNew = Singleton<CupidLevelControl>.GetInstance().GetNewDressCategory(gameGlobalData.CurGameRoleId, ref firstDressCat);
			for (int i = 0; i < categories.Count; i++)
			{
				// Buttons are parented under m_CategoryScroll; a null result is skipped before it
				// can become firstBtn or enter m_buttonList.
				CocoDressupCategoryButton button = CocoDressupCategoryButton.Create(gameGlobalData.CurGameRoleId, categories[i],  m_CategoryScroll);
				if (button == null)
					continue;
                // firstBtn is taken before the null check on the entry, so firstBtn and
                // firstCategory refer to the same entry only when that entry is non-null.
                if (firstBtn == null)
				{
					firstBtn = button;
				}

				var category = categories[i];
				if (category == null)
					continue;
				
				if (firstCategory == EDressupCategory.None)
				{
					firstCategory = category.m_category;
				}

                // Lock rule: for a girl, Hat, Bottom and Socks start locked; for a boy only Bottom
                // does; every other category starts unlocked.
                if (gameGlobalData.CurRoleIsGirl  && (button.DressupCategoryData.m_category == EDressupCategory.Hat||button.DressupCategoryData.m_category == EDressupCategory.Bottom||button.DressupCategoryData.m_category == EDressupCategory.Socks))
                {
                    button.InitLockState(true);
                }
                else if (!gameGlobalData.CurRoleIsGirl  && button.DressupCategoryData.m_category == EDressupCategory.Bottom)
                {
                    button.InitLockState(true);
                }
                else {
                    button.InitLockState(false);
                }
                  
				
				m_buttonList.Add(button);
			}

			if (firstBtn != null)
			{
				// Dispatching through the signal, rather than calling the handler directly, lets
				// every listener react as if the first button had been tapped, which fills the
				// item grid.
				dressupCategoryBtnClickSignal.Dispatch(firstBtn);
			}
			return firstCategory;
		}

		void OnDressupCategoryBtnClick(CocoDressupCategoryButton pBtn)
		{
			m_Category = pBtn.DressupCategoryData.m_category;
			StartCoroutine(UpdateItemList(pBtn.DressupCategoryData));
		}

		/// <summary>
		/// Touch input and grid scrolling stay disabled from the start of the slide until the new
		/// grid is sized, so taps cannot land on half-built items.
		/// </summary>
		IEnumerator UpdateItemList(GameDressCategory data)
		{
			CocoMainController.Instance.TouchEnable = false;
			m_ItemScroll.ScrollRect.enabled = false;

			// Slides the grid down by 768 local units over 0.3 seconds; the wait matches that
			// duration, so Clear runs only after the slide ends.
			CCAction.MoveLocalY(m_ItemScroll.GridGroup.gameObject, -768, 0.3f, LeanTweenType.linear);
			yield return new WaitForSeconds(0.3f);
			m_ItemScroll.Clear();

			// The end-of-frame waits let the frame apply the clear, and then the new children,
			// before the next step reads them.
			yield return new WaitForEndOfFrame();
			int count = InitCategoryItems(data);

			yield return new WaitForEndOfFrame();

			if (m_itemGroup != null)
			{
				
				if (data.m_category == EDressupCategory.Shoes)
				{
					m_itemGroup.spacing = new Vector2(0,-32);
				}
				else
				{
					m_itemGroup.spacing = new Vector2(0, -32);
				}

				// Row height is cell height plus the negative spacing, and the row count is count
				// divided by two rounded up, for two items per row. Example: cell height 200,
				// spacing -32 and count 5 give 3 rows, so 3 × 168 + 32 = 536.
				float height = m_itemGroup.cellSize.y + m_itemGroup.spacing.y;
				int lineValue = (int)(count*0.5f);
				if (count%2==1 )
				{
					lineValue+=1;
				}
                height = lineValue * height + Mathf.Abs(m_itemGroup.spacing.y);

                m_itemGroup.enabled = true;
				RectTransform GridGroupTransform = m_itemGroup.GetComponent<RectTransform>();
                GridGroupTransform.SetHeight(height);
            }

			// InitSize runs again here after the grid height is set; InitCategoryItems already
			// called it once before the resize.
			m_ItemScroll.InitSize();
            m_ItemScroll.ScrollRect.enabled = true;
			CocoMainController.Instance.TouchEnable = true;


		}

		/// <summary>
		/// Builds item buttons for one category and returns how many passed the gain check, the
		/// count used for the grid height. Items come from the current role's dress-scene holder
		/// for the DressUp scene, keyed by role id and category, plus the extra holders from
		/// AdditionDressCategory. If the key is absent, no buttons are made and the result is 0.
		/// </summary>
		int InitCategoryItems(GameDressCategory data)
		{
			int validCount = 0;;
			
			var key = dressupData.GetSceneID(TallenorSceneID.DressUp);
			TallenorRoleDressSceneHolder scene = roleControl.CurRole.Dress.GetDressSceneHolder(key);
			m_CategoryItemDic = scene.CategoryItemHolderDic;
            key = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId, data.m_category);

			List<CocoRoleDressItemHolder> itemDataList = null;
			CocoDressupItemButton itemBtn = null;
			if (m_CategoryItemDic.TryGetValue(key, out itemDataList))
			{
				// Copying the list keeps the appended extra items out of the dictionary's own
				// list.
				itemDataList = new List<CocoRoleDressItemHolder>(itemDataList);

				List<CocoRoleDressItemHolder> dataAtAdd = AdditionDressCategory(data);
				dataAtAdd.ForEach(item => 
					{ 
						itemDataList.Add(item);
					}
				);

				this.m_ButtonList.Clear();

                MissionData missionData = Singleton<MissionController>.GetInstance().GetCurMissionData();

				if(itemDataList!=null)
				{
					for (int i = 0; i < itemDataList.Count; i++)
					{
						CocoRoleDressItemHolder itemData = itemDataList[i];
                        // Each item's lockType is written onto the shared holder before the gain
                        // check, so skipped items still get their lock state updated. An item the
                        // current mission reports as dressed is forced to Non.
                        var lockType = Singleton<CupidLevelControl>.GetInstance().GetItemLockType(itemData.id);
                      
                        if ( missionData != null && missionData.CheckIsDressed(itemData.id))
                        {
                            lockType = ZenmeNia.CocoLockType.Non;
                        }

                        itemData.lockType = lockType;

						if (!Singleton<CupidLevelControl>.GetInstance().CheckItemIsGain(itemData.id))
						{
							continue;
						}

						validCount+=1;

						// order is the index in the combined list, skipped items included, so gaps
						// can appear between kept buttons.
						itemData.order = i;
						DefaultDressSetFree(itemData);
                        
						// The first button loads the prefab by path; each later button is created
						// from the previous button's game object instead.
						if (itemBtn == null)
						{
							itemBtn = CocoDressupItemButton.Create("prefabs/Dressup_Item", itemData, m_ItemScroll.GridGroup.transform);
						}
						else
						{
							itemBtn = CocoDressupItemButton.Create(itemBtn.gameObject, itemData, m_ItemScroll.GridGroup.transform);
						}

						if(data.m_category == EDressupCategory.Hat)
						{
							SetDressItemSpriteSize(itemData,itemBtn);
						}
						m_ButtonList.Add(itemBtn);
					}
				}
			}


			// The hand tip goes on the first item button in the grid only while the first task is
			// incomplete and needCreateTip is still set. RefreshRewardTip clears that flag once it
			// destroys a tip.
			if (!recordStateModel.IsFirstTaskComplete && needCreateTip)
			{
				var btns = m_ItemScroll.GridGroup.transform.GetComponentsInChildren<CocoDressupItemButton>();
				if (btns.Length > 0)
				{
					// 0 is the first button
					tip = CocoLoad.Instantiate("HandTip", btns[0].transform, CocoLoad.TransStayOption.Local);
					tip.transform.localPosition = Vector3.zero + new Vector3(30, -30, 0);
				}
			}

			m_ItemScroll.InitSize();
			m_ItemScroll.SetGridEnable(true);
			return validCount;
		}

		/// <summary>
		/// Returns extra holders to merge into a category's list. A boy's Glasses tab gains the
		/// Hat, Necklace and Earring items, and a girl's Hat tab gains the Glasses, Necklace and
		/// Earring items. Any other case returns an empty list, and a missing key adds nothing. It
		/// reads m_CategoryItemDic, so InitCategoryItems must set it first.
		/// </summary>
		List<CocoRoleDressItemHolder> AdditionDressCategory(GameDressCategory data)
		{
			List<CocoRoleDressItemHolder> itemDataList = new List<CocoRoleDressItemHolder>();
			if (data.m_category == EDressupCategory.Glasses || data.m_category == EDressupCategory.Hat )
			{
				if (data.m_category == EDressupCategory.Glasses && !(gameGlobalData.CurRoleIsGirl))
				{
					var Key = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId, EDressupCategory.Hat);
					List<CocoRoleDressItemHolder> hatDataMap = null;
					if (m_CategoryItemDic.TryGetValue(Key, out hatDataMap))
					{
						hatDataMap.ForEach(item =>
						{
							itemDataList.Add(item);
						});
					};

					List<CocoRoleDressItemHolder> necklackDataList = null;
					var NecklaceKey = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId, EDressupCategory.Necklace);
					if (m_CategoryItemDic.TryGetValue(NecklaceKey, out necklackDataList))
					{
						necklackDataList.ForEach(item =>
						{
							itemDataList.Add(item);
						});
					}

					List<CocoRoleDressItemHolder> earringDataList = null;
					var EarringKey = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId, EDressupCategory.Earring);
					if (m_CategoryItemDic.TryGetValue(EarringKey, out earringDataList))
					{
						earringDataList.ForEach(item =>
						{
							itemDataList.Add(item);
						});
					}
				}

				if (gameGlobalData.CurRoleIsGirl && data.m_category == EDressupCategory.Hat)
				{
					var Key = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId, EDressupCategory.Glasses);
					List<CocoRoleDressItemHolder> glassesDataMap = null;
					if (m_CategoryItemDic.TryGetValue(Key, out glassesDataMap))
					{
						glassesDataMap.ForEach(item =>
						{
							itemDataList.Add(item);
						});
					}

					List<CocoRoleDressItemHolder> necklackDataList = null;
					var NecklaceKey = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId, EDressupCategory.Necklace);
					if (m_CategoryItemDic.TryGetValue(NecklaceKey, out necklackDataList))
					{
						necklackDataList.ForEach(item =>
						{
							itemDataList.Add(item);
						});
					}

					List<CocoRoleDressItemHolder> earringDataList = null;
					var EarringKey = GameDressupData.GetHolderKeyByRoleIdAndCategory(gameGlobalData.CurGameRoleId, EDressupCategory.Earring);
					if (m_CategoryItemDic.TryGetValue(EarringKey, out earringDataList))
					{
						earringDataList.ForEach(item =>
						{
							itemDataList.Add(item);
						});
					}
				}
			}
			return itemDataList;
		}


		void SetDressItemSpriteSize(CocoRoleDressItemHolder pData, CocoDressupItemButton pButton)
		{
		}
			

		void DefaultDressSetFree(CocoRoleDressItemHolder itemHolder)
		{
		}

		/// <summary>
		/// Runs on every item click; the tip is destroyed only if one exists, and only then is
		/// needCreateTip cleared.
		/// </summary>
		void RefreshRewardTip(CocoDressupItemButton button)
		{
			if (tip != null)
			{
				needCreateTip = false;
				GameObject.Destroy(tip);
			}
		}

		private void OnPopupClosed(string key)
		{

		}



		/// <summary>
		/// When loading finishes with unread rewards pending, NeedAutoShowSuitCategory is reset to
		/// false, so the flag is consumed once.
		/// </summary>
		private void OnLoadingFinished()
		{
			if (gamecenterRecordModel.UnreadRewards.Count > 0 && gamecenterRecordModel.NeedAutoShowSuitCategory)
			{
				gamecenterRecordModel.NeedAutoShowSuitCategory = false;
			}
		}

		/// <summary>
		/// Both ShowHand overloads return true without using their arguments.
		/// </summary>
		public bool ShowHand(string name, Vector2 position, bool showMask)
		{

			return true;
		}

		public bool ShowHand(string name, Vector2 position, Vector4 rect, bool showMask, float alpha)
		{
			return true;
		}
	}


}
