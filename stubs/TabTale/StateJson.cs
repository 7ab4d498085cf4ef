// Part of the publisher SDK stand-in (TabTale): the JSON form in which StateModel<T> saves its state.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace TabTale
{
    /// <summary>
    /// System.Text.Json with public fields and public read-write properties; members marked
    /// [LitJson.JsonIgnore] and engine objects (UnityEngine.Object) are left out; cycles are cut.
    /// </summary>
    internal static class StateJson
    {
        static readonly JsonSerializerOptions options = MakeOptions();

        public static string Write<T>(T data) { return JsonSerializer.Serialize(data, options); }
        public static T Read<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }

        static JsonSerializerOptions MakeOptions()
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(info =>
            {
                if (info.Kind != JsonTypeInfoKind.Object) return;
                for (int i = info.Properties.Count - 1; i >= 0; i--)
                {
                    var p = info.Properties[i];
                    bool isField = p.AttributeProvider is System.Reflection.FieldInfo;
                    if ((!isField && p.Set == null)
                        || typeof(UnityEngine.Object).IsAssignableFrom(p.PropertyType)
                        || (p.AttributeProvider != null && p.AttributeProvider.IsDefined(typeof(LitJson.JsonIgnoreAttribute), true)))
                        info.Properties.RemoveAt(i);
                }
            });
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                TypeInfoResolver = resolver,
                ReferenceHandler = ReferenceHandler.IgnoreCycles,
                NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            };
        }
    }
}
