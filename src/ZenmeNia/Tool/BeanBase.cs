namespace ZenmeNia
{
	/// <summary>Base of plain data classes.</summary>
	public class BeanBase
	{
	}
}
