/*
 * Per-row internal-transaction states for the detail lines. The list keeps a fixed length:
 * Initialize sets it, and Insert and Remove shift entries without changing the count.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の行ごとの内部取引の入力状態です。明細の行の挿入・削除に合わせて行を挿入・削除します。
    /// </summary>
    public class InTranSettings
    {
        private readonly List<InTranSetting> m_Items = new List<InTranSetting>();

        /// <summary>行の入力状態</summary>
        public InTranSetting this[int row]
        {
            // A row outside 0 to count-1 throws from the list.
            get { return m_Items[row]; }
        }

        /// <summary>行数だけ、未設定の入力状態を用意します。</summary>
        public void Initialize(int rowCount)
        {
            m_Items.Clear();
            for (int row = 0; row < rowCount; row++)
            {
                m_Items.Add(new InTranSetting());
            }
        }

        /// <summary>行を挿入し、末尾の行を落とします（行数は変わりません）。</summary>
        public void Insert(int row)
        {
            // The last entry is dropped first, so at least one row is needed. For A B C, Insert(1)
            // gives A, new, B.
            m_Items.RemoveAt(m_Items.Count - 1);
            m_Items.Insert(row, new InTranSetting());
        }

        /// <summary>行を削除し、末尾に未設定の行を足します（行数は変わりません）。</summary>
        public void Remove(int row)
        {
            // For A B C, Remove(1) gives A, C, new.
            m_Items.RemoveAt(row);
            m_Items.Add(new InTranSetting());
        }
    }
}
