/*
 * Wraps a late-bound parameter collection and its entries in typed members, reading, writing and
 * calling them by name through ReflectionService. Parameters builds Parameter wrappers from what
 * AddItem and Item return, and maps zero-based .NET indexes to the one-based positions that Item
 * passes on. Its indexer, ToString and enumerator all go through Item(int) and re-read Count on
 * each pass, so nothing is cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValteRel
{
    public class Parameter
    {
        /// <summary>
        /// The wrapped entry object; Name and Value are read from it on every access and are not
        /// stored in this wrapper.
        /// </summary>
        private Object _parameter;
        public Parameter(Object parameter) 
        {
            _parameter = parameter;
        }
        public string Name 
        {
            get 
            {
                return (string)ReflectionService.GetProperty(_parameter, "Name");
            }
            set 
            {
                ReflectionService.SetProperty(_parameter, "Name", value);
            }
        }
        public override string ToString()
        {
            // Name and Value must be non-null, since Trim and ToString are called on them; e.g.
            // Name " City " and Value 5 give "City=5".
            return string.Concat(Name.Trim(),'=',Value.ToString());
        }
        public object Value 
        {
            get 
            {
                return ReflectionService.GetProperty(_parameter, "Value");
            }
            set 
            {
                ReflectionService.SetProperty(_parameter, "Value", value);
            }
        }
    }
    public class Parameters : IEnumerable
    {
        protected Object _comItem;

        public Parameters(Object parameters)
        {
            _comItem = parameters;
        }

        public Object UnderlyingItem { get { return _comItem; } }

        public Parameter AddItem(string Name)
        {
            return new Parameter(ReflectionService.CallMethod(_comItem, "AddItem", new Object[] { Name, string.Empty }));
        }
        public Parameter AddItem(string Name, object Value)
        {
            return new Parameter(ReflectionService.CallMethod(_comItem, "AddItem", new Object[] { Name, Value }));
        }

        public int Count 
        {
            get 
            {
                return (int)ReflectionService.GetProperty(_comItem, "Count");                
            }
        }
        public Parameter Item(string ItemName) 
        {
            Object o = ReflectionService.CallMethod(_comItem, "Item", new object[]{ ItemName});
            
            if (o != null && o != DBNull.Value)
                return new Parameter(o);
            else
                return null;
        }
        public Parameter Item(int Index) 
        {//Adjust for Zero index
            // e.g. Item(0) requests position 1; a null or DBNull result comes back as null rather
            // than as an empty wrapper.
            Object o = ReflectionService.CallMethod(_comItem, "Item", new object[]{ Index + 1 });
            
            if (o != null && o != DBNull.Value)
                return new Parameter(o);
            else
                return null;
        }
        #region dotNetWrapers
        /// <summary>
        /// Renamed because the default indexer name, Item, would clash with the Item methods.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Array")]
        public Parameter this[int index] 
        {
            get
            {
                    // Bounds checking for the array
                    if (index < 0 || index >= this.Count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    } 
                    else
                    {
                        return this.Item(index);
                    }
            }
        }
        public override string ToString()
        {
            string s = string.Empty;
            // Null entries are skipped and each kept one is preceded by a newline, so a=1 and b=2
            // give "\na=1\nb=2"; an empty collection gives an empty string.
            for (int i = 0; i < Count; i++)
            {
                Parameter p = this.Item(i);
                if (p != null)
                {
                    s += "\n" + p.ToString();
                }
            }
            return s;
        }
        public IEnumerator GetEnumerator() 
        {
            int i = 0;
            // Count is re-read before each step; unlike ToString, null entries are yielded as
            // null.
            while(i < this.Count)
            {
                yield return this.Item(i);
                i++;
            }
        }
        #endregion
    }
}
