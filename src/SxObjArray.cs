/*
 * Wraps a List of objects as a growable array whose indexer can write past the end, padding the
 * gap with nulls, while _count records the logical length that Length reports.
 */
using System.Collections.Generic;

namespace sxnet
{
    internal class SxObjArray
    {
        protected List<object> _array;
        protected int _count;

        public SxObjArray(int size)
        {
            // Requests under 5 are raised to 5. This only sets the starting capacity; Length still
            // begins at 0.
            int capacity;
            if (size < 5)
            {
                capacity = 5;
            }
            else
            {
                capacity = size;
            }
            _array = new List<object>(capacity);
        }

        public SxObjArray()
        {
            _array = new List<object>();
        }

        public object this[int index]
        {
            // Reading does no padding: an index at or past the list's Count throws
            // ArgumentOutOfRangeException.
            get
            {
                return _array[index];
            }
            set
            {
                // For example, writing index 7 into a 3-element list appends nulls until index 7
                // exists, leaving both Count and _count at 8.
                while (index >= _array.Count)
                {
                    _array.Add(null);
                }
                _array[index] = value;
                if (index >= _count)
                {
                    _count = index + 1;
                }
            }
        }

        public int Length
        {
            get
            {
                return _count;
            }
        }

        public void addElement(object obj)
        {
            _array.Add(obj);
            _count++;
        }

        public void clear()
        {
            _array.Clear();
            _count = 0;
        }
    }
}
