using System.Collections.Generic;

namespace ZenmeNia
{
	/// <summary>A role of the asset configuration: its model, skeleton, basic items and default dress.</summary>
	public class CocoRoleHolder
	{
		public readonly string id;
		/// <summary>The Resources path of the role's model ("role/&lt;id&gt;" unless the configuration says otherwise).</summary>
		public readonly string modelPath;
		/// <summary>Names of the skeletons (bone path lists) the role's bones come from.</summary>
		public readonly List<string> skeletons;
		/// <summary>Items every such role wears from the start (body, hands, ...).</summary>
		public readonly List<string> basicItems;
		/// <summary>The default dress.</summary>
		public readonly List<string> dressItems;

		public CocoRoleHolder(string id, string modelPath = null, List<string> skeletons = null, List<string> basicItems = null, List<string> dressItems = null)
		{
			this.id = id;
			this.modelPath = modelPath ?? "role/" + id;
			this.skeletons = skeletons ?? new List<string>();
			this.basicItems = basicItems ?? new List<string>();
			this.dressItems = dressItems ?? new List<string>();
		}
	}
}
