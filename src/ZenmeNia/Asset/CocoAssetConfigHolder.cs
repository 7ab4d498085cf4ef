/*
 * Parses the configuration JSON once, in the constructor, into tables the getters only read. The
 * order matters: skeletons, roles, then categories with their items, then scenes, since scenes are
 * built from the category list already filled. The static helpers treat a missing key, or a node
 * that is not an object, as absent, and give the fallback or an empty list, or run no callback.
 */
using System;
using System.Collections.Generic;
using LitJson;

namespace ZenmeNia
{
	/// <summary>
	/// The asset configuration: the roles (model, skeleton, basic items, default dress), the dress
	/// categories with their items, and the dress scenes. Read from JSON:
	/// { "skeletons": { name: [bone path] }, "roles": [ { id, model?, skeleton: [name], basic: [id], dress: [id] } ],
	///   "categories": [ { id, multiple?, replaces?: [category], layer?, price?, items: [ id | { id, price?, lock?, icon?, model? } ] } ],
	///   "scenes": [ { id, categories?: [category] } ] } (a scene without categories holds all of them).
	/// </summary>
	public class CocoAssetConfigHolder
	{
		readonly Dictionary<string, List<string>> m_Skeletons = new Dictionary<string, List<string>>();
		readonly Dictionary<string, CocoRoleHolder> m_Roles = new Dictionary<string, CocoRoleHolder>();
		readonly List<CocoDressCategoryHolder> m_Categories = new List<CocoDressCategoryHolder>();
		/// <summary>
		/// Holds every category's items by id; a repeated id keeps the last one read, while the
		/// earlier one stays in its category's itemHolders.
		/// </summary>
		readonly Dictionary<string, CocoDressItemHolder> m_Items = new Dictionary<string, CocoDressItemHolder>();
		readonly Dictionary<string, TallenorRoleDressSceneHolder> m_Scenes = new Dictionary<string, TallenorRoleDressSceneHolder>();

		public CocoAssetConfigHolder(string json)
		{
			JsonData root = JsonMapper.ToObject(json);
			JsonData skeletons = Get(root, "skeletons");
			if (skeletons != null)
			{
				foreach (string name in skeletons.Keys)
				{
					m_Skeletons[name] = Strings(skeletons, name);
				}
			}
			ForEach(root, "roles", data =>
			{
				CocoRoleHolder role = new CocoRoleHolder(Str(data, "id", null), Str(data, "model", null),
					Strings(data, "skeleton"), Strings(data, "basic"), Strings(data, "dress"));
				// A later role with the same id replaces the earlier one.
				m_Roles[role.id] = role;
			});
			ForEach(root, "categories", data =>
			{
				// When present, layer must name a TallenorDressCoverLayer member, or Enum.Parse
				// throws.
				JsonData layer = Get(data, "layer");
				CocoDressCategoryHolder category = new CocoDressCategoryHolder(Str(data, "id", null),
					Get(data, "multiple") != null && (bool)data["multiple"], Strings(data, "replaces"),
					layer == null ? Game.TallenorDressCoverLayer.None : (Game.TallenorDressCoverLayer)Enum.Parse(typeof(Game.TallenorDressCoverLayer), (string)layer));
				// This is each item's default price: with a category price of 20, both "x" and
				// {"id": "x"} cost 20, and {"id": "x", "price": 5} costs 5.
				int price = Int(data, "price", 0);
				ForEach(data, "items", item =>
				{
					// A plain string entry is only an id: no lock, with the default icon and model
					// paths.
					CocoDressItemHolder holder = item.IsString
						? new CocoDressItemHolder((string)item, category, price, null, null, null)
						: new CocoDressItemHolder(Str(item, "id", null), category, Int(item, "price", price), Str(item, "lock", null), Str(item, "icon", null), Str(item, "model", null));
					category.itemHolders.Add(holder);
					m_Items[holder.id] = holder;
				});
				m_Categories.Add(category);
			});
			ForEach(root, "scenes", data =>
			{
				List<string> keys = Strings(data, "categories");
				TallenorRoleDressSceneHolder scene = new TallenorRoleDressSceneHolder(Str(data, "id", null),
					keys.Count == 0 ? m_Categories : m_Categories.FindAll(category => keys.Contains(category.id)));
				m_Scenes[scene.id] = scene;
			});
		}

		public List<CocoDressCategoryHolder> CategoryHolders { get { return m_Categories; } }

		/// <summary>The category under this key ("girl_top", "cupid_weapon", ...), or null.</summary>
		public CocoDressCategoryHolder GetCategoryHolder(string key)
		{
			// This is a linear search; if two categories share an id, the first one read is
			// returned.
			return m_Categories.Find(category => category.id == key);
		}

		public CocoDressItemHolder GetItemHolder(string id)
		{
			CocoDressItemHolder holder;
			// A null id returns null before TryGetValue, which would throw on a null key.
			return id != null && m_Items.TryGetValue(id, out holder) ? holder : null;
		}

		public CocoRoleHolder GetRoleHolder(string id)
		{
			CocoRoleHolder holder;
			return id != null && m_Roles.TryGetValue(id, out holder) ? holder : null;
		}

		public TallenorRoleDressSceneHolder GetSceneHolder(string key)
		{
			TallenorRoleDressSceneHolder holder;
			return key != null && m_Scenes.TryGetValue(key, out holder) ? holder : null;
		}

		/// <summary>The bone paths of the named skeletons, in order.</summary>
		public List<string> GetBonePaths(List<string> skeletons)
		{
			List<string> paths = new List<string>();
			// Unknown skeleton names are skipped; paths shared by two skeletons appear twice.
			foreach (string name in skeletons)
			{
				List<string> list;
				if (m_Skeletons.TryGetValue(name, out list))
				{
					paths.AddRange(list);
				}
			}
			return paths;
		}

		static JsonData Get(JsonData data, string key)
		{
			return data.IsObject && data.ContainsKey(key) ? data[key] : null;
		}

		static string Str(JsonData data, string key, string fallback)
		{
			JsonData value = Get(data, key);
			return value == null ? fallback : (string)value;
		}

		static int Int(JsonData data, string key, int fallback)
		{
			JsonData value = Get(data, key);
			return value == null ? fallback : (int)value;
		}

		static List<string> Strings(JsonData data, string key)
		{
			List<string> list = new List<string>();
			ForEach(data, key, item => list.Add((string)item));
			return list;
		}

		static void ForEach(JsonData data, string key, Action<JsonData> action)
		{
			JsonData array = Get(data, key);
			for (int i = 0; array != null && i < array.Count; i++)
			{
				action(array[i]);
			}
		}
	}
}
