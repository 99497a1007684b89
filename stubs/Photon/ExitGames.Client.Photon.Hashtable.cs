// Stand-in for Photon: the Hashtable of room properties; a missing key reads as null.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key] { get { TryGetValue(key, out object value); return value; } set { base[key] = value; } }
    }
}
