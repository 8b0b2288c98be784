/*
 * Narrows a field collection to ReportField objects by re-wrapping the UnderlyingItem of each
 * Field that the base collection returns. Lookups, the indexer and enumeration all go through
 * Item, which gives null for a missing or DBNull entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValteRel
{
    public class ReportFields : Fields
    {
        public ReportFields(Object fields) : base(fields)
        {
        }
        /// <summary>
        /// Hides rather than overrides the base AddItem, so a reference typed as Fields still gets
        /// a plain Field back.
        /// </summary>
        public new ReportField AddItem(string itemName)
        {
            return new ReportField(base.AddItem(itemName).UnderlyingItem);
        }
        public ReportField AddItem(ReportField Item)
        {
            return new ReportField(base.AddItem(Item).UnderlyingItem);
        }
        public new ReportField Item(string itemName)
        {
            // The base lookup gives null for a missing field, so it is checked before its
            // UnderlyingItem is read.
            Field f = base.Item(itemName);
            Object o = f == null ? null : f.UnderlyingItem;

            if (o != null && o != DBNull.Value)
                return new ReportField(o);
            else
                return null;
        }
        public new ReportField Item(int index)
        {
            // The index is passed on unchanged; any position shift is left to the base Item.
            Field f = base.Item(index);
            Object o = f == null ? null : f.UnderlyingItem;

            if (o != null && o != DBNull.Value)
                return new ReportField(o);
            else
                return null;
        }

        #region dotNetWrapers
        [System.Runtime.CompilerServices.IndexerName("Array")]
        public new ReportField this[int index] 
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
        /// An override, so foreach yields ReportField objects even through a Fields-typed
        /// reference; Count is re-read on each step.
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
