/*
 * Gives the SQCollection of tables typed access, turning each item the base returns into a Table
 * and a null or DBNull.Value item into null.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace ValteRel
{
    public class Tables : SQCollection
    {
        public Tables(object tables):
            base(tables)
        {   
        }

        public new Table AddItem(string itemName)
        {
            // Unlike Item, the base result is wrapped here without a null or DBNull.Value check.
            return new Table(base.AddItem(itemName));
        }




        public new Table Item(string itemName)
        {
            {
                object obj = base.Item(itemName);

                if (obj != null && obj != DBNull.Value)
                    return new Table(obj);
                else
                    return null;
            }
        }

        public new Table Item(int index)
        {
            object obj = base.Item(index);
            if (obj != null && obj != DBNull.Value)
                return new Table(obj);
            else
                return null;
        }        

        [System.Runtime.CompilerServices.IndexerName("Array")]
        public new Table this[int index]
        {
            get
            {
                // The bounds check reads Count from the collection on each call. Inside the range,
                // Item may still return null for a null or DBNull.Value entry.
                if (index < 0 || index >= this.Count)
                    throw new ArgumentOutOfRangeException();
                return Item(index);
            }
        }

        public override IEnumerator GetEnumerator()
        {
            // Count is re-read before each step, so items added or removed during a loop change
            // how many are yielded. Nothing runs until enumeration starts.
            for (int i = 0; i < Count; i++)
                yield return Item(i);
        }
    }
}
