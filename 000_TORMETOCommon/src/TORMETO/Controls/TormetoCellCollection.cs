/*
 * Holds a column's cells and ties each added cell to the owning column. Lookup by name is a linear
 * scan, and the owner is null for lists not attached to a column.
 */
using System.Collections.ObjectModel;

namespace TORMETO.Controls
{
    /// <summary>
    /// 列のセルの一覧
    /// </summary>
    public class TormetoCellCollection : Collection<TormetoCell>
    {
        private readonly TormetoColumn m_Owner;

        internal TormetoCellCollection(TormetoColumn owner)
        {
            m_Owner = owner;
        }

        /// <summary>名前のセル（なければ null）</summary>
        public TormetoCell this[string name]
        {
            get
            {
                foreach (TormetoCell cell in this)
                {
                    // Names are compared exactly and case-sensitively, and with duplicate names
                    // the first cell in order is returned.
                    if (cell.Name == name)
                    {
                        return cell;
                    }
                }
                return null;
            }
        }

        /// <summary>名前のセル（なければ null）</summary>
        public TormetoCell GetCell(string name)
        {
            return this[name];
        }

        /// <summary>
        /// Each cell goes through Add and so through InsertItem, which sets its column like a
        /// single Add.
        /// </summary>
        public void AddRange(TormetoCell[] cells)
        {
            foreach (TormetoCell cell in cells)
            {
                Add(cell);
            }
        }

        /// <summary>属する列（列に属さない一覧は null）</summary>
        public TormetoColumn Owner
        {
            get { return m_Owner; }
        }

        protected override void InsertItem(int index, TormetoCell item)
        {
            // 列に属さない一覧（ひな形の一覧など）はセルの列を変えない
            if (m_Owner != null) item.Column = m_Owner;
            // Only inserts go through here; replacing a cell through the indexer uses the base
            // SetItem, which does not set Column.
            base.InsertItem(index, item);
        }
    }
}
