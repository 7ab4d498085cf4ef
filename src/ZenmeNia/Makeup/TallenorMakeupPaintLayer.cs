namespace ZenmeNia
{
	/// <summary>The head textures makeup is painted into (ITallenorMakeupData.GetMaterialProperty names each one's shader property).</summary>
	public enum TallenorMakeupPaintLayer
	{
		Head,
		Head_Layer1,
		Head_Layer2
	}
}
