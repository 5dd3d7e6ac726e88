/*
 * A list of OutputMethod items tied to one OutputMethodHeader. Inserting an item subscribes to its
 * Changed event and removing one unsubscribes, and after either the header rebuilds its radio
 * buttons. Each item change is then forwarded to the header's OnMethodChanged, so the owner must
 * exist before any item is added.
 */
using System;
using System.Collections.ObjectModel;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// 出力方法の一覧（出力方法の種類でも引ける）
    /// </summary>
    public class OutputMethodCollection : Collection<OutputMethod>
    {
        private readonly OutputMethodHeader m_Owner;

        internal OutputMethodCollection(OutputMethodHeader owner)
        {
            m_Owner = owner;
        }

        /// <summary>種類の出力方法（なければ null）</summary>
        public OutputMethod this[OutputMethodType type]
        {
            // Linear search that returns the first method of the given type, so any later method
            // of the same type can't be reached through this indexer.
            get
            {
                foreach (OutputMethod method in this)
                {
                    if (method.Type == type) return method;
                }
                return null;
            }
        }

        public void AddRange(OutputMethod[] methods)
        {
            foreach (OutputMethod method in methods)
            {
                // Skips items that are already present, including repeats within the array; each
                // Add still triggers a full UpdateOutputMethods.
                if (!Contains(method)) Add(method);
            }
        }

        public bool Exists(Predicate<OutputMethod> match)
        {
            foreach (OutputMethod method in this)
            {
                if (match(method)) return true;
            }
            return false;
        }

        protected override void InsertItem(int index, OutputMethod item)
        {
            // The base insert runs first so that UpdateOutputMethods already sees the new item.
            base.InsertItem(index, item);
            item.Changed += Item_Changed;
            m_Owner.UpdateOutputMethods();
        }

        protected override void RemoveItem(int index)
        {
            // Unsubscribes before removing, while this[index] still refers to the item that is
            // leaving.
            this[index].Changed -= Item_Changed;
            base.RemoveItem(index);
            m_Owner.UpdateOutputMethods();
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            m_Owner.OnMethodChanged((OutputMethod)sender);
        }
    }
}
