/*
 * Wraps a value list without SQCollection: Values keeps the list object in its own field and hands
 * out ValueItem wrappers. Indexes start at zero here and are shifted up by one before Item and
 * RemoveItem reach the list. ValueItem reads Value anew on each access and formats dates as
 * year-month-day text, adding the time unless IncludeTime is false.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ValteRel
{
    public class ValueItem
    {
        private object _value;
        private bool _includeTime = true;

        public ValueItem(object value)
        {
            _value = value;
        }
        
        public bool IncludeTime
        {
            get
            {
                return _includeTime;
            }
            set
            {
                _includeTime = value;
            }
        }
        public object Value
        {
            get
            {
                // Read anew on each access, so ToString below reads it twice per call.
                return ReflectionService.GetProperty(_value, "Value");
            }
        }

        public override string ToString()
        {
            // A null Value is not a DateTime and formats as an empty string below.
            if (Value is DateTime)
            {
                DateTime tempDate = (DateTime)Value;

                // Each part is padded to at least two digits, so month 3 becomes 03 and hour 9
                // becomes 09, while a four-digit year stays as it is.
                string str = string.Format("{0}-{1}-{2}",
                    tempDate.Year.ToString().PadLeft(2, '0'),
                    tempDate.Month.ToString().PadLeft(2, '0'),
                    tempDate.Day.ToString().PadLeft(2, '0'));

                if (_includeTime)
                {
                    str += " " + string.Format("{0}:{1}:{2}",
                        tempDate.Hour.ToString().PadLeft(2, '0'),
                        tempDate.Minute.ToString().PadLeft(2, '0'),
                        tempDate.Second.ToString().PadLeft(2, '0'));
                }

                return str;
            }
            else
            {
                return Convert.ToString(Value);
            }
        }
    }

    public class Values : IEnumerable
    {
        private object _values;

        public Values(object values)
        {
            _values = values;
        }

        public object UnderlyingItem{get{return this._values;}}

        [System.Runtime.CompilerServices.IndexerName("Array")]
        public ValueItem this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new ArgumentOutOfRangeException();
                return Item(index);
            }
        }

        public ValueItem AddItem(object item)
        {
            // An empty key is sent, so only the keyed overload below sets a key.
            return new ValueItem(ReflectionService.CallMethod(_values, "Add", new object[] { string.Empty, item}));
        }

        public ValueItem AddItem(ValueItem item)
        {
            // Copies item.Value into the list rather than the ValueItem itself, and a null item
            // throws NullReferenceException here.
            return new ValueItem(ReflectionService.CallMethod(_values, "Add", new object[] { string.Empty, item.Value }));
        }

        public ValueItem AddItem(string key, object item)
        {
            return new ValueItem(ReflectionService.CallMethod(_values, "Add", new object[] { key, item }));
        }

        public void Clear()
        {
            ReflectionService.CallMethod(_values, "Clear", null);
        }

        public int Count
        {
            get
            {
                return (int)ReflectionService.GetProperty(_values, "Count");
            }
        }


        public ValueItem Item(int index)
        {
            // Index 0 asks the list for item 1 and index 2 for item 3, and the result is wrapped
            // without a null check.
            return new ValueItem(ReflectionService.CallMethod(_values, "Item", new object[] { index + 1 }));
        }

        public bool RemoveItem(int index)
        {
            return (bool)ReflectionService.CallMethod(_values, "RemoveItem", new object[] { index + 1 });
        }

        public override string ToString()
        {
            string retVal = string.Empty;

            for (int i = 0; i < Count; i++)
            {
                ValueItem tempVal = Item(i);
                // Every item gets a trailing comma, so items a and b give a,b, before trimming.
                retVal += tempVal.ToString() + ',';
            }

            // On an empty list retVal stays empty and nothing is cut. Otherwise the last comma is
            // removed, giving a,b.
            if (retVal.Length >= 1)
            {
                retVal = retVal.Substring(0, retVal.Length - 1);
            }

            return retVal;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return Item(i);
        }
    }
}
