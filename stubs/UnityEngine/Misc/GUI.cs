// Stand-in for Unity's UnityEngine.GUI (stubs/UnityEngine): immediate-mode calls that draw nothing.
namespace UnityEngine
{
    public class GUI
    {
        public static void Label(Rect position, string text) { }
    }
}
