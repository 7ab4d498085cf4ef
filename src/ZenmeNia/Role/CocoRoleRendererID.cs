namespace ZenmeNia
{
	/// <summary>The body renderers every role has; CocoRoleBody.GetRenderer finds them by this id.</summary>
	public enum CocoRoleRendererID
	{
		Head,
		Body,
		EyeBall,
		EyeBrow,
		Eyelash
	}
}
