using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Ext;

namespace ValteRel
{
    /// <summary>
    /// Typed view over a late-bound join collection; items come back wrapped as Join, or null when
    /// the lookup yields nothing.
    /// </summary>
    public class Joins : SQCollection, IEnumerable
    {
        public Joins(Object joins) : base(joins)
        {
        }

        public Join AddItem(string itemName)
        {
            return new Join(base.AddItem(itemName));
        }
        public Join Item(string itemName)
        {
            Object o = null;
            o = base.Item(itemName);

            // Both null and DBNull count as missing, so a failed lookup returns null rather than a
            // Join around nothing. The non-short-circuit & is harmless here because both operands
            // are plain comparisons.
            if (o != null & o != DBNull.Value)
                return new Join(o);
            else
                return null;
        }
        public Join Item(int index)
        {
            Object o = null;
            o = base.Item(index);

            if (o != null & o != DBNull.Value)
                return new Join(o);
            else
                return null;
        }
        #region dotNetWrapers
        /// <summary>
        /// Bounds are checked against Count before the lookup, so an out-of-range index throws here
        /// instead of reaching the automation object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Array")]
        public Join this[int index] 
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
        /// Count is read again on every pass, so items added or removed during the loop change how
        /// far it runs.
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
