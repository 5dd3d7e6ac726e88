/*
 * Keeps one manual-setting flag pair per journal detail row, indexed by row number.
 * InitializeListItems sizes the list. InsertItem and RemoveItem then shift rows but keep the count
 * fixed, so indexes stay aligned with the grid's rows.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の行ごとの税計算区分の設定状態です。明細の行の挿入・削除に合わせて行を挿入・削除します。
    /// </summary>
    public class TaxCalcModeSettingInfoList
    {
        private readonly List<TaxCalcModeSettingInfo> m_Items = new List<TaxCalcModeSettingInfo>();

        /// <summary>行の設定状態</summary>
        public TaxCalcModeSettingInfo this[int row]
        {
            get { return m_Items[row]; }
        }

        /// <summary>
        /// すべての行を未設定に戻し、行数に足りなければ未設定の行を足します（用意した行は減らしません:
        /// 表の行を作る前に画面を初期化しても、先に用意した行が残ります）。
        /// </summary>
        public void InitializeListItems(int rowCount)
        {
            for (int row = 0; row < m_Items.Count; row++)
            {
                // Replaces each entry with a new object, so references taken earlier from the
                // indexer no longer belong to the list.
                m_Items[row] = new TaxCalcModeSettingInfo();
            }
            // The list only grows: a smaller rowCount keeps the extra rows.
            while (m_Items.Count < rowCount)
            {
                m_Items.Add(new TaxCalcModeSettingInfo());
            }
        }

        /// <summary>行を未設定に戻します。</summary>
        public void InitializeListItem(int row)
        {
            m_Items[row] = new TaxCalcModeSettingInfo();
        }

        /// <summary>行を挿入し、末尾の行を落とします（行数は変わりません）。</summary>
        public void InsertItem(int row)
        {
            // Needs at least one row. With 5 rows, InsertItem(2) drops row 4 and puts a blank at
            // 2, so old rows 2–3 become 3–4.
            m_Items.RemoveAt(m_Items.Count - 1);
            m_Items.Insert(row, new TaxCalcModeSettingInfo());
        }

        /// <summary>行を削除し、末尾に未設定の行を足します（行数は変わりません）。</summary>
        public void RemoveItem(int row)
        {
            m_Items.RemoveAt(row);
            m_Items.Add(new TaxCalcModeSettingInfo());
        }
    }
}
