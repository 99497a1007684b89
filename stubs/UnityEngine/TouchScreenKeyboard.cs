// Stand-in for UnityEngine: TouchScreenKeyboard (there is none: isSupported is false).
namespace UnityEngine
{
    public sealed class TouchScreenKeyboard
    {
        public static bool isSupported => false;
        public bool active { get; set; }
        public bool done { get; set; }
        public string text { get; set; }
        public static TouchScreenKeyboard Open(string text) => new TouchScreenKeyboard { text = text };
    }
}
