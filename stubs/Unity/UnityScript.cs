// Stand-in for UnityScript's runtime (UnityScript.Lang): the Array and UnityRuntimeServices members
// that the scripts, converted from UnityScript, call. Not the real runtime.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items;

        public Array(params object[] items) { this.items = new List<object>(items); }

        // Writing past the end grows the array, as UnityScript's Array does.
        public object this[int index]
        {
            get => items[index];
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        public int length => items.Count;

        public void push(object value) => items.Add(value);

        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public override string ToString() => string.Join(",", items);
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

        // The converted loops hand back each item they read; nothing needs writing back here.
        public static void Update(IEnumerator iterator, object newValue) { }
    }
}
