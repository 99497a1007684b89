// Stand-in for UnityEngine: Shader (Find gives a shader of that name for any name; shaders are art).
namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }
}
