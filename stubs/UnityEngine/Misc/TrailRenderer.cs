// Stand-in for Unity's UnityEngine.TrailRenderer (stubs/UnityEngine): keeps no trail points; draws nothing.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public void Clear() { }
    }
}
