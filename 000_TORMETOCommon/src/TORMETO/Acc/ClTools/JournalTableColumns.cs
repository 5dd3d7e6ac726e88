/*
 * Holds one column group of the journal table as four lists: header, body, footer and footer-row
 * columns. The constructor creates all four empty, so builders add to them directly.
 * JournalTableController appends each list to the matching part of the table.
 */
using System.Collections.Generic;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳入力表の 1 つの列グループ（科目、金額、摘要など）の見出し・明細・合計欄・合計行の列です。
    /// 入力表のコントローラが列グループを並べた順に表へ足します。
    /// </summary>
    public class JournalTableColumns
    {
        public JournalTableColumns()
        {
            this.HeaderColumns = new List<TormetoColumn>();
            this.BodyColumns = new List<TormetoColumn>();
            this.FooterColumns = new List<TormetoColumn>();
            this.RowColumns = new List<TormetoRowColumn>();
        }

        /// <summary>見出しの列</summary>
        public List<TormetoColumn> HeaderColumns { get; private set; }

        /// <summary>明細の列</summary>
        public List<TormetoColumn> BodyColumns { get; private set; }

        /// <summary>合計欄の列</summary>
        public List<TormetoColumn> FooterColumns { get; private set; }

        /// <summary>合計行の列</summary>
        public List<TormetoRowColumn> RowColumns { get; private set; }
    }
}
