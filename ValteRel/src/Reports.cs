/*
 * Narrows a collection to Report objects: Item wraps whatever the base Item returns in a new
 * Report, or gives null for null or DBNull, and the indexer and enumerator are built on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValteRel
{
    public class Reports : SQCollection
    {
        public Reports(Object reports) : base(reports)
        {
        }
        public new Report Item(string itemName)
        {
            Object o = base.Item(itemName);

            if (o != null && o != DBNull.Value)
                return new Report(o);
            else
                return null;
        }
        public new Report Item(int index)
        {
            Object o = base.Item(index);

            if (o != null && o != DBNull.Value)
                return new Report(o);
            else
                return null;
        }
        #region dotNetWrapers
        /// <summary>
        /// Renamed so the indexer does not clash with the Item methods; indexes outside 0 to
        /// Count-1 throw before Item is called.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Array")]
        public new Report this[int index] 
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
        /// <summary>
        /// An override, so enumerating through a base-typed reference still yields Report objects;
        /// a missing entry is yielded as null.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            int i = 0;
            while (i < this.Count)
            {
                yield return this.Item(i);
                i++;
            }
        }
        #endregion
    }
}
