// Stand-ins for the Boo and UnityScript runtime libraries that the app's compiled scripts call.
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, string right) => left + right;
    }
}

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();
        public int length => items.Count;
        public object this[int index] => items[index];
        public void push(object item) => items.Add(item);
    }
}
