// Stand-in for UnityScript.Lang.Array (runtime of UnityScript-converted code): a growable list.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();
        public int length { get { return items.Count; } }
        /// <summary>Setting past the end grows the list.</summary>
        public object this[int index]
        {
            get { return items[index]; }
            set { while (items.Count <= index) items.Add(null); items[index] = value; }
        }
        public int Push(object value) { items.Add(value); return items.Count; }
        public object Pop()
        {
            object last = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return last;
        }
    }
}
