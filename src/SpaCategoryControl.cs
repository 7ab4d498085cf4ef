/*
 * Drives the spa scene's category bar and its drag input. A button click or SpaNextSignal hides
 * the nozzle view and, in the hide callback, calls SetCategory; SetNext advances to the next
 * category with GetNext. SetCategory prepares the character for that step, highlights the matching
 * button, dispatches SpaCategorySignal and scrolls the bar to the selection. Drag gestures either
 * move the nozzle or rotate the character, unless they start on the UI collider. The shared state
 * lives in SpaData.Instance and SpaData.CharacterControl, which SetCategory and the drag code rely
 * on being set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using ZenmeNia;
using TabTale;

public class SpaCategoryControl : GameView
{
	[Inject]
	public SpaNextSignal m_NextSingal { get; set; }
	[Inject]
	public DragGestureSignal dragGestureSignal { get; set; }
	[Inject]
	public SpaCategorySignal m_CategorySignal { get; set; }

	/// <summary>
	/// The highlighted button stays null until the first click, which is how OnCategoryClick tells
	/// a first selection from a switch.
	/// </summary>
	public SpaCategoryButton m_SelectedButton;
	private List<SpaCategoryButton> m_ButtonList;
	/// <summary>
	/// This is the active step's category, which OnSceneDrag checks for the Nosestrip and Pouch
	/// guides.
	/// </summary>
	private SpaCategory m_Category = SpaCategory.Cleanser;
	private List<SpaCategory> m_FinishList;
	private bool m_Finished;
	[SerializeField]
	private Collider m_UICollider;
	[SerializeField]
	private CocoScrollControl m_CategoryScroll;
	[SerializeField]
	private SpaPlantControl m_PlantControl;
	public GameSpaNozzleItemView m_NozzleView;
	[SerializeField]
	private Camera UICamera;

	/// <summary>
	/// These per-gesture flags are set when a drag starts and cleared when it ends; at most one of
	/// rotating and nozzle dragging is true.
	/// </summary>
	private bool isUGUITouched;
	private bool m_IsDragRotating;
	private bool m_InDragNozzle;

	protected override void AddListeners()
	{
		base.AddListeners();
		m_NextSingal.AddListener(SetNext);
		dragGestureSignal.AddListener(OnSceneDrag);
	}

	protected override void RemoveListeners()
	{
		base.RemoveListeners();
		m_NextSingal.RemoveListener(SetNext);
		dragGestureSignal.RemoveListener(OnSceneDrag);
		listSpaOverCategory = null;
	}

	public void InitCategory()
	{
		// The first call builds the buttons; later calls only reselect the first button, which
		// does nothing if that button is already selected.
		if (m_ButtonList == null)
		{
			m_ButtonList = new List<SpaCategoryButton>();
			SpaCategory[] categories = SpaData.GetCategory();
			foreach (SpaCategory item in categories)
			{
				SpaCategoryButton button = SpaCategoryButton.Create(item, m_CategoryScroll.GridGroup.transform);
				button.onCategoryClick = OnCategoryClick;
				// The Cleanser button is clicked as it is created, before it is added to
				// m_ButtonList.
				if (button.Category == SpaCategory.Cleanser) {
					OnCategoryClick (button);
				}
				m_ButtonList.Add(button);
			}
			// InitSize runs once all buttons are in the grid.
			m_CategoryScroll.InitSize();
		}
		else {
			OnCategoryClick (m_ButtonList [0]);
		}
	}

	protected override void Awake ()
	{
		base.Awake ();
	}

	protected override void Start()
	{
		base.Start();
		m_FinishList = new List<SpaCategory>();
	}

	private void OnCategoryClick(SpaCategoryButton button)
	{
		// Clicking the already selected button is ignored, so the current step is not restarted.
		if (m_SelectedButton == button)
		{
			return;
		}
		if (m_SelectedButton != null)
		{
			m_SelectedButton.SetUnSelected();
		}
		button.SetSelected();
		// Only when switching from an earlier button: turn the character back to the camera and,
		// if leaving Nosestrip, stop its guide.
		if (m_SelectedButton != null) {
			SpaData.CharacterControl.FaceToCamera();
			if (m_SelectedButton.Category == SpaCategory.Nosestrip) {
				SpaNosestripControl control = GameObject.FindObjectOfType<SpaNosestripControl>();
				if (control != null) {
					control.StopsGuide();
				}
			}
		}
		m_SelectedButton = button;
		SpaData.Instance.canDrag = true;
		SpaData.Instance.isPasteMask = false;
		// SetCategory runs in the hide callback, so the new step starts only once the nozzle view
		// has hidden.
		m_NozzleView.Hide(() =>
		{
			SetCategory(button.Category);
		});
	}

	public void SetNext(SpaCategory category)
	{
		// StarScore awards stars once per category, so repeating a category gives none.
		StarScore(category);
		// The character control's finishList keeps each completed category only once.
		if (!SpaData.CharacterControl.finishList.Contains(category)) {
			SpaData.CharacterControl.finishList.Add(category);
		}
		CheckAllFinished();
		SpaData.Instance.canDrag = true;
		SpaData.Instance.isPasteMask = false;
		if (category == SpaCategory.Perfume)
		{
			m_PlantControl.Hide();
		}

		// The next step comes from GetNext; finishing Perfume also hides the plant control before
		// moving on.
		SpaCategory next = category.GetNext();
		m_NozzleView.Hide(() =>
		{
			SetCategory(next);
		});
	}

	private void SetCategory(SpaCategory category)
	{
		SpaData.CharacterControl.DetailPaintKit.Reset ();
		m_Category = category;
		CheckSelectStates();
		SpaData.CharacterControl.HidePouchGuide ();
		// Mask sets up cleanser data before mask data and reuses the cleaner setup; categories
		// with no branch here get only the common steps below.
		if (category == SpaCategory.Cleanser)
		{
			SpaData.Instance.InitCleanserData();
			SpaData.CharacterControl.InitCleaner();
		}
		else if (category == SpaCategory.Mask)
		{
			SpaData.Instance.InitCleanserData();
			SpaData.Instance.InitMaskData();
			SpaData.CharacterControl.InitCleaner();
		}
		else if (category == SpaCategory.Pimple)
		{
			SpaData.CharacterControl.InitPimple();
		}
		else if (category == SpaCategory.Concealer)
		{
			SpaData.CharacterControl.InitConcealer();
		}
		else if (category == SpaCategory.Pouch) 
		{
			SpaData.CharacterControl.InitPouch ();
		}

		// Listeners get the signal after the per-category setup above has run.
		m_CategorySignal.Dispatch(category);
		SpaData.CharacterControl.SetEyeOpenEnable (true);
		SpaData.CharacterControl.FaceToCamera ();
		CheckScorll();
	}

	private void CheckSelectStates()
	{
		foreach (SpaCategoryButton item in m_ButtonList)
		{
			if (item.Category == m_Category)
			{
				item.SetSelected();
				// m_SelectedButton follows m_Category here; if no button matches, it keeps its old
				// value.
				m_SelectedButton = item;
			}
			else
			{
				item.SetUnSelected();
			}
		}
	}

	private void SetFinished(SpaCategory category)
	{
		if (!m_FinishList.Contains(category))
		{
			m_FinishList.Add(category);
			CheckAllFinished();
		}
	}

	private void CheckAllFinished()
	{
		if (SpaData.CharacterControl.finishList.Count == 8)
		{

		}
	}

	public void CheckScorll()
	{
		GridLayoutGroup group = m_CategoryScroll.GridGroup;
		float y = group.transform.localPosition.y;
		Vector2 size = group.cellSize;
		float scrollHeight = m_CategoryScroll.GetComponent<RectTransform>().GetHeight();
		float selectY = y + m_SelectedButton.transform.localPosition.y;
		// Worked example: with y at 0 and a button at local y -800, selectY is -800, so toY = 0 -
		// (-800 + 710) + 79 = 169 and time = 169 / 100 * 0.3 = 0.507 s.
		if (selectY < -690)
		{
			float toY = y - (selectY + 710) + 79;
			float time = Mathf.Abs(y - toY) / 100 * 0.3f;
			group.gameObject.MoveLocalY(toY, time);
		}
		else if (selectY > 0)
		{
			// In this branch the target ends at local y 0; for example, with y at 50 the move
			// takes 50 / 100 * 0.3 = 0.15 s.
			float toY = y - Mathf.Abs(m_SelectedButton.transform.localPosition.y + 158);
			toY = 0;
			float time = Mathf.Abs(y - toY) / 100 * 0.3f;
			group.gameObject.MoveLocalY(toY, time);
		}
	}

	private void OnSceneDrag(DragGesture pDragGesture)
	{
		switch (pDragGesture.Phase)
		{
		case ContinuousGesturePhase.Started:
		{
			// A drag that starts on the UI collider returns here with both flags false, so its
			// updates neither rotate nor drag.
			isUGUITouched = CCCollider.IsTouchCollider(UICamera, m_UICollider);
			if (isUGUITouched)
			{ 
				return;
			}
			m_InDragNozzle = m_NozzleView.IsTouch();
			if (m_InDragNozzle)
			{
				SpaData.CharacterControl.FaceToCamera();
				m_NozzleView.DragStart();
			}
			else
			{
				m_IsDragRotating = true;
			}
			if (m_Category == SpaCategory.Nosestrip) {
				SpaNosestripControl control = GameObject.FindObjectOfType<SpaNosestripControl>();
				control.StopsGuide ();
			}
			if (m_Category == SpaCategory.Pouch) {
				SpaData.CharacterControl.HidePouchGuide ();
			}
		}
			break;
		case ContinuousGesturePhase.Updated:
		{
			if (m_IsDragRotating)
			{
				if (SpaData.Instance.canDrag)
				{
                    // The character turns around Y by -0.3 degrees per unit of horizontal
                    // movement, only while SpaData allows dragging; for example, a DeltaMove.x of
                    // 10 gives -3 degrees.
                    SpaData.CharacterControl.Character.transform.Rotate(0, -pDragGesture.DeltaMove.x * 0.3f, 0);
                }
			}
			else if (m_InDragNozzle)
			{
				m_NozzleView.OnDrag(pDragGesture.Position);
			}
		}
			break;
		case ContinuousGesturePhase.Ended:
		{
			// Ending resets all three flags, so the next gesture starts with no state left over.
			if (m_InDragNozzle)
			{
				m_NozzleView.DragEnd();
				m_InDragNozzle = false;
			}
			isUGUITouched = false;
			m_IsDragRotating = false;
		}
			break;
		}
	}

    [Inject]
    public GenerateStarSingal generateStarSingal { get; set; }

    public List<SpaCategory> listSpaOverCategory = new List<SpaCategory>();
    /// <summary>
    /// Calling this twice with the same category dispatches generateStarSingal only once, with 5,
    /// 35 and Vector3.zero.
    /// </summary>
    public void StarScore(SpaCategory TempAssetCategoryType)
    {
        if (listSpaOverCategory.Contains(TempAssetCategoryType))
            return;

        listSpaOverCategory.Add(TempAssetCategoryType);
        generateStarSingal.Dispatch(5, 35, Vector3.zero);
	}
}
