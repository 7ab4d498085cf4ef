/*
 * Resolves the pair of animator resource paths for a two-role flirt scene. GetAnimatorsAnimator
 * classifies the pair by gender and calls GetAnimatorPath once per role, returning main's path
 * first and less's second. GetAnimatorPath spells out a field name and reads that public string
 * field by reflection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZenmeNia;
using Game;

/// <summary>
/// 角色动画赋值
/// </summary>
public class DateGameAnimDate : Singleton<DateGameAnimDate>
{
    public readonly string boy_girl_girl = "Animator/_boy_girl_flirt_girl_stand_anim";
    public readonly string boy_girl_boy = "Animator/_boy_girl_flirt_boy_stand_anim";
    public readonly string boy_boy_main = "Animator/_boy_boy_flirt_main_stand_anim";
    public readonly string boy_boy_less = "Animator/_boy_boy_flirt_less_stand_anim";
    public readonly string girl_girl_main = "Animator/_girl_girl_flirt_main_stand_anim";
    public readonly string girl_girl_less = "Animator/_girl_girl_flirt_less_stand_anim";

    public readonly string boy_girl_girl_seat = "Animator/_boy_girl_flirt_girl_seat_anim";
    public readonly string boy_girl_boy_seat = "Animator/_boy_girl_flirt_boy_seat_anim";
    public readonly string boy_boy_main_seat = "Animator/_boy_boy_flirt_main_seat_anim";
    public readonly string boy_boy_less_seat = "Animator/_boy_boy_flirt_less_seat_anim";
    public readonly string girl_girl_main_seat = "Animator/_girl_girl_flirt_main_seat_anim";
    public readonly string girl_girl_less_seat = "Animator/_girl_girl_flirt_less_seat_anim";

    public override void Init()
    {
    }

    public List<string> GetAnimatorsAnimator(GameRoleID pMain, GameRoleID pLess, bool pIsSeat)
    {
        bool tMainIsGirl = RoleUtils.IsGirl(pMain);
        bool tLessIsGirl = RoleUtils.IsGirl(pLess);

        // Mixed genders give Boy_Girl. Otherwise two girls give Girl_Girl and two boys give
        // Boy_Boy.
        DateGameRoleStaffType tStaffType = tMainIsGirl != tLessIsGirl ? DateGameRoleStaffType.Boy_Girl :
                                          (tMainIsGirl ? DateGameRoleStaffType.Girl_Girl : DateGameRoleStaffType.Boy_Boy);

        string tMainAnimatorPath = GetAnimatorPath(tStaffType, DateGameRoleOrderType.Main, tMainIsGirl, pIsSeat);
        string tLessAnimatorPath = GetAnimatorPath(tStaffType, DateGameRoleOrderType.Less, tLessIsGirl, pIsSeat);

        return new List<string> { tMainAnimatorPath, tLessAnimatorPath };
    }
        
    private string GetAnimatorPath(DateGameRoleStaffType pStaffType, DateGameRoleOrderType pRoleOrderType, bool pIsGirl, bool pIsSeat)
    {
        var tPathBuilder = new System.Text.StringBuilder();
        tPathBuilder.Append(pStaffType.ToString().ToLower());
        tPathBuilder.Append("_");

        // In a mixed pair the role's gender picks the suffix and its main/less slot is ignored; in
        // a same-gender pair the slot picks it.
        if (pStaffType == DateGameRoleStaffType.Boy_Girl)
            tPathBuilder.Append(pIsGirl ? "girl" : "boy");
        else
            tPathBuilder.Append(pRoleOrderType.ToString().ToLower());

        if (pIsSeat)
            tPathBuilder.Append("_seat");

        string tPath = tPathBuilder.ToString();
        // E.g. Boy_Girl, girl, seated builds boy_girl_girl_seat, whose field holds
        // Animator/_boy_girl_flirt_girl_seat_anim. Lower-cased enum member names must match the
        // field names. If no public field matches, GetField returns null and GetValue throws.
        return this.GetType().GetField(tPath).GetValue(this).ToString();
    }
}
