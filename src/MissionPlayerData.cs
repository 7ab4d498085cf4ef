/*
 * Wraps a player role record and reports its gender, treating a missing record as a girl.
 */
using UnityEngine;
using Game;

public class MissionPlayerData
{
	public GameRoleDB m_playerDB;

	public GameRoleDB  RoleDB
	{
		get
		{
			return m_playerDB;
		}
	}

	public bool PlayerIsGirl()
	{
		if (m_playerDB!=null)
			return RoleUtils.IsGirl (m_playerDB.roleID);
		else 
			return true;
	}
}
