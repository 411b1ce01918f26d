// Stand-in for the UnityScript runtime library's Array, which the app's scripts call.
using System.Collections.Generic;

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
