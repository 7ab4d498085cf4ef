// Stand-in for the JsonIgnore attribute that the LitJson package (0.19.0) lacks: a member left out of JSON.
using System;

namespace LitJson
{
    /// <summary>
    /// LitJson has no ignore support of its own: UnityTypeBindings.Register() registers, through
    /// JsonMapper.RegisterExporter, an exporter for each type with such members that writes the others.
    /// TabTale's StateModel leaves them out too. On import LitJson sets a member only when the JSON has it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
    public class JsonIgnoreAttribute : Attribute
    {
    }
}
