using System;

namespace ZenmeNia
{
	/// <summary>
	/// Names where the prefab of a component class lies: CocoLoad looks a bare prefab name asked for
	/// that class up in the folder of this path.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class CocoResAttribute : Attribute
	{
		public readonly CocoResType resType;
		public readonly string path;

		public CocoResAttribute(CocoResType resType, string path)
		{
			this.resType = resType;
			this.path = path;
		}
	}
}
