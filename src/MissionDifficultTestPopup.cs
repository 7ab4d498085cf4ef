/*
 * A masked popup that lets a tester step a shared mission difficulty value and turn its use on or
 * off. Show opens it by name through the main controller, Start draws the first label, and every
 * button press redraws it.
 */
using TabTale;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// Debug popup (god mode) that sets the date difficulty new missions get: "Add" and "Sub" change
/// MissionFactory.Debug_MissionDifficult, "Use" turns the override on or off.
/// </summary>
public class MissionDifficultTestPopup : CocoGenericPopupBase
{
    [SerializeField]
    private Text m_ValueText;

    public static void Show()
    {
        CocoMainController.ShowPopup("MissionDifficultTestPopup", IModalMaskType.Masked);
    }

    protected override void Start()
    {
        base.Start();
        Refresh();
    }

    protected override void OnButtonClickWithButtonName(string buttonName)
    {
        base.OnButtonClickWithButtonName(buttonName);
        switch (buttonName)
        {
            case "Add":
                // Add stops at 50 and Sub stops at 1, so pressing Add at 50 leaves 50.
                MissionFactory.Debug_MissionDifficult = Mathf.Min(50, MissionFactory.Debug_MissionDifficult + 1);
                break;
            case "Sub":
                MissionFactory.Debug_MissionDifficult = Mathf.Max(1, MissionFactory.Debug_MissionDifficult - 1);
                break;
            case "Use":
                // Use only flips the flag and leaves the value alone, so the label changes from "7
                // (off)" to "7 (on)".
                MissionFactory.Debug_OpenMissionDufficult = !MissionFactory.Debug_OpenMissionDufficult;
                break;
        }
        // Refresh also runs for button names that only the base class handles.
        Refresh();
    }

    private void Refresh()
    {
        if (m_ValueText != null)
        {
            m_ValueText.text = MissionFactory.Debug_MissionDifficult + (MissionFactory.Debug_OpenMissionDufficult ? " (on)" : " (off)");
        }
    }
}
