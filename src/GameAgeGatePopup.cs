using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// The age gate CocoGcGpgsService.ShowAgeGatePopup opens (the "GameAgeGatePopup" prefab): the player sets an
/// age with the AgeDown and AgeUp buttons (m_AgeText shows it); AgeOk stores it through SetAgeGateAge and
/// closes the popup.
/// </summary>
public class GameAgeGatePopup : CocoGenericPopupBase
{
	const int MaxAge = 99;

	[SerializeField]
	Text m_AgeText;

	int m_Age;

	protected override void Init()
	{
		base.Init();
		ShowAge();
	}

	protected override void OnButtonClickWithButtonName(string buttonName)
	{
		base.OnButtonClickWithButtonName(buttonName);
		switch (buttonName)
		{
			case "AgeDown":
				m_Age = Mathf.Max(0, m_Age - 1);
				ShowAge();
				break;
			case "AgeUp":
				m_Age = Mathf.Min(MaxAge, m_Age + 1);
				ShowAge();
				break;
			case "AgeOk":
				CocoGcGpgsService.Instance.SetAgeGateAge(m_Age);
				CloseBtnClick();
				break;
		}
	}

	void ShowAge()
	{
		m_AgeText.text = m_Age.ToString();
	}
}
