using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ZenmeNia
{
	/// <summary>
	/// Makes objects from Resources. Paths are Resources paths; a bare name (no '/') asked for a
	/// component class marked [CocoRes] is looked up in the folder of the attribute's path.
	/// Instantiate returns null when the prefab (or its component) is missing; the OrCreate forms
	/// make an empty object of that name instead (with the component added).
	/// The instance goes under the parent given: with TransStayOption.Non it keeps the prefab's own
	/// local position, rotation and scale; with Local it sits at the parent's origin (local
	/// position zero, rotation identity), keeping its scale.
	/// </summary>
	public static class CocoLoad
	{
		public enum TransStayOption
		{
			Non,
			Local,
		}

		#region Instantiate

		public static GameObject Instantiate(string path, Transform parent = null, TransStayOption option = TransStayOption.Non)
		{
			return Instantiate(LoadPrefab(path, null), parent, option);
		}

		public static GameObject Instantiate(GameObject prefab, Transform parent = null, TransStayOption option = TransStayOption.Non)
		{
			if (prefab == null)
				return null;
			GameObject go = Object.Instantiate(prefab, parent, false);
			go.name = prefab.name;
			Place(go.transform, option);
			return go;
		}

		public static T Instantiate<T>(string path, Transform parent = null, TransStayOption option = TransStayOption.Non) where T : Component
		{
			GameObject go = Instantiate(LoadPrefab(path, typeof(T)), parent, option);
			return Get<T>(go, path);
		}

		public static T Instantiate<T>(GameObject prefab, Transform parent = null, TransStayOption option = TransStayOption.Non) where T : Component
		{
			GameObject go = Instantiate(prefab, parent, option);
			return Get<T>(go, prefab == null ? "null" : prefab.name);
		}

		#endregion

		#region InstantiateOrCreate

		public static GameObject InstantiateOrCreate(string path, Transform parent = null, TransStayOption option = TransStayOption.Non)
		{
			GameObject prefab = string.IsNullOrEmpty(path) ? null : LoadPrefab(path, null);
			return prefab != null ? Instantiate(prefab, parent, option) : Create(path, parent, option);
		}

		public static GameObject InstantiateOrCreate(GameObject prefab, Transform parent = null, TransStayOption option = TransStayOption.Non)
		{
			if (prefab == null)
				return Create(null, parent, option);
			// An object of the scene (not an asset) is taken as it is and put under the parent.
			if (prefab.scene.IsValid())
			{
				prefab.transform.SetParent(parent, false);
				Place(prefab.transform, option);
				return prefab;
			}
			return Instantiate(prefab, parent, option);
		}

		public static T InstantiateOrCreate<T>(string path, Transform parent = null, TransStayOption option = TransStayOption.Non) where T : Component
		{
			GameObject prefab = string.IsNullOrEmpty(path) ? null : LoadPrefab(path, typeof(T));
			GameObject go = prefab != null ? Instantiate(prefab, parent, option) : Create(path, parent, option);
			return GetOrAddComponent<T>(go);
		}

		public static T InstantiateOrCreate<T>(GameObject prefab, Transform parent = null, TransStayOption option = TransStayOption.Non) where T : Component
		{
			return GetOrAddComponent<T>(InstantiateOrCreate(prefab, parent, option));
		}

		/// <summary>
		/// An asset from Resources: a GameObject asked for is instantiated (or made empty when
		/// missing); any other asset is loaded as it is (null when missing).
		/// </summary>
		public static T InstantiateOrCreateAssets<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject))
				return InstantiateOrCreate(path) as T;
			T asset = string.IsNullOrEmpty(path) ? null : Resources.Load<T>(path);
			if (asset == null)
				Debug.LogWarning("CocoLoad->InstantiateOrCreateAssets: no " + typeof(T).Name + " at [" + path + "]");
			return asset;
		}

		#endregion

		public static T GetOrAddComponent<T>(GameObject go) where T : Component
		{
			if (go == null)
				return null;
			T c = go.GetComponent<T>();
			return c != null ? c : go.AddComponent<T>();
		}

		#region Helpers

		/// <summary>The Resources path of a prefab asked for a component class (see the class summary).</summary>
		public static string ResolvePath(string path, Type componentType)
		{
			if (componentType == null || string.IsNullOrEmpty(path) || path.Contains("/"))
				return path;
			CocoResAttribute res = (CocoResAttribute)Attribute.GetCustomAttribute(componentType, typeof(CocoResAttribute));
			if (res == null || string.IsNullOrEmpty(res.path))
				return path;
			int slash = res.path.LastIndexOf('/');
			return slash < 0 ? path : res.path.Substring(0, slash + 1) + path;
		}

		static GameObject LoadPrefab(string path, Type componentType)
		{
			if (string.IsNullOrEmpty(path))
				return null;
			GameObject prefab = Resources.Load<GameObject>(ResolvePath(path, componentType));
			if (prefab == null)
				Debug.LogWarning("CocoLoad: no prefab at [" + path + "]");
			return prefab;
		}

		static GameObject Create(string path, Transform parent, TransStayOption option)
		{
			string name = string.IsNullOrEmpty(path) ? "GameObject" : path.Substring(path.LastIndexOf('/') + 1);
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.SetParent(parent, false);
			Place(go.transform, option);
			return go;
		}

		static void Place(Transform trans, TransStayOption option)
		{
			if (option == TransStayOption.Local)
			{
				trans.localPosition = Vector3.zero;
				trans.localRotation = Quaternion.identity;
			}
		}

		static T Get<T>(GameObject go, string path) where T : Component
		{
			if (go == null)
				return null;
			T c = go.GetComponent<T>();
			if (c == null)
				Debug.LogError("CocoLoad: the prefab [" + path + "] has no " + typeof(T).Name);
			return c;
		}

		#endregion
	}
}
