// Stand-in for the UnityScript runtime's growable array (UnityScript.Lang.Array), with the members the
// game's scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items;

        public Array(params object[] items) { this.items = new List<object>(items); }

        // Setting past the end grows the array, the new slots holding null.
        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        public int length { get { return items.Count; } }

        public void Sort() { items.Sort(Comparer<object>.Default); }

        // Removes and returns the first item.
        public object Shift()
        {
            var first = items[0];
            items.RemoveAt(0);
            return first;
        }

        // Removes and returns the last item.
        public object Pop()
        {
            var last = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return last;
        }
    }
}
