/*
 * Shared string constants: a store message key, item button category names, two particle resource
 * paths and a nail-removal sound name.
 */
using UnityEngine;

public class PlayerKey
{
	public const string Store_NoInternet = "Store_NoInternet";

	public const string button_category_normal = "btn_item_normal";
	public const string button_category_focus = "btn_item_focus";

	public const string Nailsalon_Particle_001 = "particle/Particle_nail_star_001";
	public const string Nailsalon_Particle_002 = "particle/Particle_nail_star_002";

	public const string GameAudioType_Nail_Remove = "button_click_07";
}
