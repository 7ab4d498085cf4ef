using System;
using UnityEngine;

/// <summary>One head-portrait request of ChallengCharacterImageGraber: the role, its gender and who gets the picture.</summary>
public class GrabData
{
    public GameRoleDB m_roleDb;
    public RoleGender m_gender;
    public Action<Sprite> m_action;
}
