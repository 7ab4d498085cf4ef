// Stand-in for the LitJson Unity type bindings (not in the LitJson package): engine value types and [JsonIgnore], through JsonMapper's own exporter hook.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace LitJson
{
    public static class UnityTypeBindings
    {
        static bool registered;

        /// <summary>
        /// Registers exporters writing Vector2/3/4, Quaternion and Color as their components (LitJson would
        /// otherwise recurse through properties such as normalized), and, for every type in the loaded
        /// assemblies that has [JsonIgnore] members, an exporter writing its public fields and readable
        /// properties but those. Importing needs nothing: LitJson fills the components as fields.
        /// </summary>
        public static void Register()
        {
            if (registered) return;
            registered = true;
            JsonMapper.RegisterExporter<Vector2>((v, w) => Components(w, "x", v.x, "y", v.y));
            JsonMapper.RegisterExporter<Vector3>((v, w) => Components(w, "x", v.x, "y", v.y, "z", v.z));
            JsonMapper.RegisterExporter<Vector4>((v, w) => Components(w, "x", v.x, "y", v.y, "z", v.z, "w", v.w));
            JsonMapper.RegisterExporter<Quaternion>((v, w) => Components(w, "x", v.x, "y", v.y, "z", v.z, "w", v.w));
            JsonMapper.RegisterExporter<Color>((v, w) => Components(w, "r", v.r, "g", v.g, "b", v.b, "a", v.a));

            var ignoring = typeof(UnityTypeBindings).GetMethod(nameof(RegisterIgnoring), BindingFlags.NonPublic | BindingFlags.Static);
            string stubs = typeof(JsonIgnoreAttribute).Assembly.GetName().Name;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm != typeof(JsonIgnoreAttribute).Assembly && !asm.GetReferencedAssemblies().Any(a => a.Name == stubs)) continue;
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types)
                    if (!t.ContainsGenericParameters && !t.IsInterface && Members(t).Any(Ignored))
                        ignoring.MakeGenericMethod(t).Invoke(null, null);
            }
        }

        static void Components(JsonWriter w, params object[] namesAndValues)
        {
            w.WriteObjectStart();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                w.WritePropertyName((string)namesAndValues[i]);
                w.Write((double)(float)namesAndValues[i + 1]);
            }
            w.WriteObjectEnd();
        }

        static MemberInfo[] Members(Type t)
        {
            return t.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
                .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                .ToArray();
        }

        static bool Ignored(MemberInfo m) { return m.IsDefined(typeof(JsonIgnoreAttribute), true); }

        static void RegisterIgnoring<T>()
        {
            var members = Members(typeof(T)).Where(m => !Ignored(m)).ToArray();
            JsonMapper.RegisterExporter<T>((obj, w) =>
            {
                w.WriteObjectStart();
                foreach (var m in members)
                {
                    w.WritePropertyName(m.Name);
                    JsonMapper.ToJson(m is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)m).GetValue(obj), w);
                }
                w.WriteObjectEnd();
            });
        }
    }
}
