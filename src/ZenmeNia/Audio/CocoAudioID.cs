namespace Game
{
	/// <summary>The sounds and music the game plays by id; the game's ITallenorAudioData maps each to its clips.</summary>
	public enum CocoAudioID
	{
		None = 0,
		Button_Click_01,
		Button_Click_02,
		Button_Click_03,
		Button_Click_04,
		Button_Click_05,
		Button_Click_06,
		Button_Click_07,
		Button_Click_08,
		bgm_activites_music,
		bgm_cover_map_music,
		bgm_dategame_music,
		bgm_gym_club_music,
	}
}
