namespace ZenmeNia
{
	/// <summary>
	/// Makeup and hair-salon categories. Eyebrow to BoyHairColor run contiguously (the game loops over
	/// that range), so new members go inside it.
	/// </summary>
	public enum TallenorMakeupCategory
	{
		None,
		Eyebrow,
		Eyeshadow,
		Eyeline,
		Eyelash,
		Eyecolor,
		Lipstick,
		Lipgloss,
		Cheek,
		Painting,
		ForeheadPainting,
		Hair,
		GirlHairColor,
		GirlSkinColor,
		Accessories,
		GirlHat,
		GirlNecklace,
		GirlEarring,
		girl_bracelet,
		girl_headdress,
		Painting_Boy,
		Hair_Boy,
		Beards,
		Moustache,
		Eyecolor_Boy,
		Cheek_Boy,
		boy_eyebrow,
		boy_earring,
		boy_necklace,
		Accessories_Boy,
		BoyHat,
		BoySkinColor,
		BoyBeardColor,
		BoyMoustacheColor,
		BoyHairColor
	}
}
