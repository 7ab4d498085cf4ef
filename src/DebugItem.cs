/*
 * Debug row that shows a flag sprite, the score with a leading plus sign, the group text, and the
 * flag name again as code text; a score of 25 shows "+25".
 */
using UnityEngine;
using ZenmeNia;
using UnityEngine.UI;
using TabTale;

[CocoRes(CocoResType.Non, "Res/Prefab/Common/DebugItem")]
public class DebugItem : GameView
{
    [SerializeField]
    Image m_Flag;
    [SerializeField]
    Text m_Score;
    [SerializeField]
    Text m_Group;
    [SerializeField]
    Text m_Code;

    public void SetData(string flagName, int score, string countryGroup)
    {
        TallenorSprite.SetSprite(m_Flag, flagName, true);
        m_Score.text = string.Format("+{0}", score);
        m_Group.text = countryGroup;
        m_Code.text = flagName;
    }
}
