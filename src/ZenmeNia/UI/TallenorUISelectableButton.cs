namespace ZenmeNia
{
	/// <summary>A button that is selected or not (the subclass decides when).</summary>
	public class TallenorUISelectableButton : CocoUINormalButton
	{
		public bool IsSelected { get; set; }
	}
}
