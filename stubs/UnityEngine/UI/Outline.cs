// Stand-in for Unity's UnityEngine.UI.Outline (stubs/UnityEngine): a Shadow drawn on four sides in Unity; draws nothing.
namespace UnityEngine.UI
{
    public class Outline : Shadow { }
}
