// Stand-in for the UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang) that the converted scripts call.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string a, object b) => a + b;
        public static string op_Addition(object a, string b) => a + b;
        public static string op_Addition(string a, string b) => a + b;
        public static object Coerce(object value, Type type) => type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        // Walks a list so that Update can write the current element back.
        class ListWalk : IEnumerator
        {
            internal IList list;
            internal int index = -1;

            public object Current => list[index];
            public bool MoveNext() => ++index < list.Count;
            public void Reset() => index = -1;
        }

        public static IEnumerator GetEnumerator(object list) => new ListWalk { list = (IList)list };

        public static void Update(IEnumerator walk, object value)
        {
            if (walk is ListWalk w)
                w.list[w.index] = value;
        }
    }
}
