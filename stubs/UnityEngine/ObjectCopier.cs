// Part of the Unity engine stand-in (stubs/UnityEngine): the copy Instantiate makes, serialized fields copied and references inside the copy remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCopier
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Clones the hierarchy (not live yet); fields are copied once every object of the copy exists.
        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<(Component, Component)>();
            var go = CloneNode(src, map, pairs);
            foreach (var (a, b) in pairs) CopyFields(a, b, map);
            return go;
        }
        static GameObject CloneNode(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, isStatic = src.isStatic };
            go.activeSelfField = src.activeSelfField;
            map[src] = go;
            if (src.transform is RectTransform) go.transform.MakeRect();
            map[src.transform] = go.transform;
            pairs.Add((src.transform, go.transform));
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = go;
                go.components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var ch in src.transform.children)
            {
                var cg = CloneNode(ch.gameObject, map, pairs);
                cg.transform.m_parent = go.transform;
                go.transform.children.Add(cg.transform);
            }
            return go;
        }

        static bool NotSer(FieldInfo f) => f.IsDefined(typeof(NonSerializedAttribute), false);
        // The engine's own classes (namespace UnityEngine...) keep their whole state; a library's scripts (strange's View,
        // TabTale's GameView) are serialized as any script is, so a copy of a live view is not marked injected.
        static bool IsEngineType(Type t) => t.Assembly == typeof(Object).Assembly && t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb && dst is Behaviour db) db.enabled = sb.enabled;
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                var engine = IsEngineType(t);
                foreach (var f in t.GetFields(Fields))
                {
                    if (NotSer(f) || f.IsLiteral) continue;
                    if (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !Serializable(f.FieldType))) continue;
                    if (f.IsDefined(typeof(CompilerGeneratedAttribute), false) && !engine) continue;
                    var v = CopyValue(f.GetValue(src), f.FieldType, map, engine ? 0 : 1);
                    if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
                }
            }
            if (src is Component sc && dst is Component dc) dc.AfterClone(sc, map);
        }
        // A script's serialized string fields left null become "", as the engine's serialization gives them.
        internal static void EmptyStrings(Component c)
        {
            for (var t = c.GetType(); t != null && !IsEngineType(t) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (f.FieldType == typeof(string) && !NotSer(f) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && f.GetValue(c) == null)
                        f.SetValue(c, "");
        }
        static readonly object Skip = new object();
        static object Elem(object x, Type el, Dictionary<Object, Object> map, int depth)
        {
            var r = CopyValue(x, el, map, depth == 0 ? 0 : depth + 1);
            return ReferenceEquals(r, Skip) ? x : r;
        }

        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType) return false;
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // depth 0: engine field (shallow, references remapped); depth >= 1: Unity's serialization rule.
        static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth)
        {
            if (v == null)
            {
                // Past depth 6, a null stays null and deeper values are shared rather than copied;
                // Unity's serializer allows ten levels of nesting.
                if (depth == 0 || depth > 6) return null;
                if (declared == typeof(string)) return "";
                if (declared.IsArray) return Array.CreateInstance(declared.GetElementType(), 0);
                if (declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(declared);
                if (!typeof(Object).IsAssignableFrom(declared) && declared.IsClass && declared.GetConstructor(Type.EmptyTypes) != null && depth < 4) return Activator.CreateInstance(declared);
                return null;
            }
            if (v is Object o) return map != null && map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (v is Array arr)
            {
                var el = t.GetElementType();
                var copy = Array.CreateInstance(el, arr.Length);
                for (var i = 0; i < arr.Length; i++) copy.SetValue(Elem(arr.GetValue(i), el, map, depth), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var el = t.GetGenericArguments()[0];
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) copy.Add(Elem(x, el, map, depth));
                return copy;
            }
            // An engine field holding some other object (a dictionary, a delegate...) keeps the copy's own fresh value.
            if (depth == 0 && !t.IsValueType && !t.IsDefined(typeof(SerializableAttribute), false)) return Skip;
            if (depth > 6 || t.IsValueType && (t.Namespace == "UnityEngine" || depth == 0) || !t.IsDefined(typeof(SerializableAttribute), false)) return v;
            if (depth == 0) depth = 1;
            var c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            for (var ct = t; ct != null && ct != typeof(object) && ct != typeof(ValueType); ct = ct.BaseType)
                foreach (var f in ct.GetFields(Fields))
                    if (!NotSer(f) && !f.IsLiteral && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
                        f.SetValue(c, CopyValue(f.GetValue(v), f.FieldType, map, depth + 1));
            return c;
        }
    }
}
