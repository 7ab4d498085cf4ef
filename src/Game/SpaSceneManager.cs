/*
 * Runs the spa scene on top of GameGenericSceneBase. Start turns off multi-touch and initializes
 * the child SpaCategoryControl. initCharacter sets up the spa character with Tallenor's role
 * config and stores it in SpaData for the category and tool code. SceneComplete counts the
 * finished visit, and PlayEnd turns multi-touch back on and reactivates the main role before the
 * base teardown.
 */
using ZenmeNia;
using UnityEngine;

namespace Game
{
	public class SpaSceneManager : GameGenericSceneBase
	{
		[SerializeField]
		private SpaCharacterControl characterController;
		private SpaCategoryControl m_UIControl;
		[SerializeField]
		private GameObject bg_Category;

		protected override void Start()
		{
			base.Start();
            UnityEngine.Input.multiTouchEnabled = false;
            InitSpa();
		}

        protected override void PlayEnd()
        {
			UnityEngine.Input.multiTouchEnabled = true;
			characterController = null;
			roleControl.CurRole.gameObject.SetActive (true);
			base.PlayEnd ();
        }

        protected override void initCharacter()
        {
            base.initCharacter();
            string configID = gameGlobalData.GetRoleConfigID(GameRoleID.Tallenor);
			this.characterController.Init(configID, GameRoleID.Tallenor);
			// Stored in SpaData so the other spa code can reach the same character control.
			SpaData.Instance.m_CharacterControl = characterController;
		}

		private void InitSpa()
		{
			// Dragging is enabled before InitCategory selects the first step.
			SpaData.Instance.canDrag = true;
			m_UIControl = GetComponentInChildren<SpaCategoryControl>();
			m_UIControl.InitCategory();
		}
		protected override void SceneComplete()
		{
			base.SceneComplete();
			// Read, increment and write of the counter keyed by the Spa scene name; for example, 2
			// becomes 3.
			int recordCount = recordStateModel.GetInt(TallenorSceneID.Spa.ToString());
			recordStateModel.SetData(TallenorSceneID.Spa.ToString(), recordCount + 1);
			GameCenterData.Instance.CalmCupid();
		}
	}
}
