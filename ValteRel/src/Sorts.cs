/*
 * Gives the SQCollection of sort entries typed access by wrapping every item the base returns in a
 * Sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValteRel
{
    public class Sorts : SQCollection
    {
        public Sorts(object sorts) :
            base(sorts)
        {
        }

        /// <summary>
        /// Declared with new rather than override, so code holding an SQCollection reference still
        /// reaches the base AddItem and its untyped result.
        /// </summary>
        public new Sort AddItem(string itemName)
        {
            return new Sort(base.AddItem(itemName));
        }

        public new Sort Item(string itemName)
        {
            object obj = base.Item(itemName);

            // A null or DBNull.Value item becomes null instead of a Sort around nothing.
            if (obj != null && obj != DBNull.Value)
                return new Sort(obj);
            else
                return null;
        }

        public new Sort Item(int index)
        {
            object obj = base.Item(index);
            if (obj != null && obj != DBNull.Value)
                return new Sort(obj);
            else
                return null;
        }

        [System.Runtime.CompilerServices.IndexerName("Array")]
        public new Sort this[int index]
        {
            get
            {
                // Only indexes 0 through Count - 1 pass, so with Count 3, index 3 throws. Inside
                // that range, Item can still return null.
                if (index < 0 || index >= this.Count)
                    throw new ArgumentOutOfRangeException();
                return Item(index);
            }
        }

        public override IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return Item(i);
        }
    }
}
