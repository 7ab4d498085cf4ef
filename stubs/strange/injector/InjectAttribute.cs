// Stand-in for StrangeIoC's [Inject] attribute (global namespace, as the game's files use it without a using).
using System;

/// <summary>Marks a property or field (public or not) to be filled by an injection binder, by its type and optional name.</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute
{
    public InjectAttribute() { }
    public InjectAttribute(object name) { this.name = name; }
    public object name { get; set; }
}
