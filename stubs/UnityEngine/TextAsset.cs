// Stand-in for UnityEngine: TextAsset (the text of a data file).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}
