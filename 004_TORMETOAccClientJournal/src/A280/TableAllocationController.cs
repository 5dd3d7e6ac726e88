/*
 * Builds the columns and image list of a TormetoTable that shows allocation rows. InitializeTable
 * clears the table, sets header and row colours, and appends two column groups: an amount column
 * and a remarks column. Each group is built as a matching header/body pair.
 * InitializeTableImageList separately loads the row images. The controller keeps only the table
 * passed to its constructor, and both public methods write into it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;

using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦項目の初期化を行うクラス
    /// </summary>
    internal class TableAllocationController
    {
        #region コントローラユーティリティクラス

        /// <summary>カラム・セル情報の一括管理クラス</summary>
        protected class JournalTableColumns
        {
            /// <summary>
            /// Both lists start empty so the builders can Add straight away, and the private
            /// setters keep callers from swapping the lists out.
            /// </summary>
            public JournalTableColumns()
            {
                HeaderColumn = new List<TormetoColumn>();
                BodyColumns = new List<TormetoColumn>();
            }
            /// <summary>ヘッダーカラム</summary>
            public List<TormetoColumn> HeaderColumn { get; private set; }
            /// <summary>明細行カラム</summary>
            public List<TormetoColumn> BodyColumns { get; private set; }
        }

        #endregion

        /// <summary>
        /// Fixed at construction; every method of the controller configures this one table.
        /// </summary>
        readonly TormetoTable m_Table;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">配賦項目のビュー</param>
        public TableAllocationController(TormetoTable table)
        {
            m_Table = table;
        }

        /// <summary>
        /// ビューの初期化
        /// </summary>
        public void InitializeTable()
        {
            //文字の設定
            m_Table.BodyTextHeight = 2f;

            // カラム情報の初期化
            m_Table.HeadColumns.Clear();
            // Clearing both collections first means a second call rebuilds the columns instead of
            // appending duplicates after the old ones.
            m_Table.BodyColumns.Clear();


            #region テーブルの初期設定

            m_Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            m_Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            m_Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            m_Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            m_Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            m_Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            #endregion


            // The list order sets the left-to-right column order, amount then remarks. Headers and
            // bodies are appended group by group, so header column i lines up with body column i.
            var colums = new List<JournalTableColumns> { CreateMoneyColumns(), CreateRemColumns() };
            colums.ForEach(columns =>
            {
                columns.HeaderColumn.ForEach(column => m_Table.HeadColumns.Add(column));
                columns.BodyColumns.ForEach(column => m_Table.BodyColumns.Add(column));
            });
        }


        /// <summary>配賦対象金額のカラム情報を生成する</summary>
        /// <returns>カラム情報</returns>
        private JournalTableColumns CreateMoneyColumns()
        {
            var cols = new JournalTableColumns();
            var cell = default(TormetoCell);

            // 【ヘッダーカラム】
            var pColHead = new TormetoColumn("Money", 17); /* 17文字（全角）分 */

            // The header is a single label centred both horizontally and vertically within the
            // 17-character column.
            cell = new TormetoCell("配賦対象金額", CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            pColHead.Cells.Add(cell);

            cols.HeaderColumn.Add(pColHead);

            // 【ボディ行カラム】
            var pCol1 = new TormetoColumn("Money", 17);

            // The amount sits in the first row at offset 0. The limits allow 12 digits positive
            // (999,999,999,999) but only 11 digits negative (-99,999,999,999), matching
            // MinusLimitLength 11. Disabled, so it is shown but not edited here.
            cell = JournalCommonTools.CreateBodyCell_Money("Money", 0f, 0f, false); 
            cell.MaxLimit = 999999999999L;
            cell.MinLimit = -99999999999L;
            cell.LimitLength = A280TableDefine.LimitLengthMoney;
            cell.MinusLimitLength = 11;
            cell.Enabled = false;
            pCol1.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("TaxCalcMode", 0f, 1f);
            cell.Enabled = false;
            pCol1.Cells.Add(cell);

            // cell still holds the TaxCalcMode cell when this argument is evaluated, so the tax
            // amount starts at that cell's TextWidth on the same second row, just to its right.
            // Its limits are one digit shorter than the amount's: 11 digits positive and 10
            // negative.
            cell = JournalCommonTools.CreateBodyCell_TaxMoney("TaxMoney", cell.TextWidth, 1f);
            cell.MaxLimit = 99999999999L;
            cell.MinLimit = -9999999999L;
            cell.LimitLength = A280TableDefine.LimitLengthTaxMoney;
            cell.MinusLimitLength = 10;
            cell.Enabled = false;
            pCol1.Cells.Add(cell);
            cols.BodyColumns.Add(pCol1);

            return cols;
        }

        /// <summary>配賦摘要のカラム情報を生成する</summary>
        /// <returns>カラム情報</returns>
        protected JournalTableColumns CreateRemColumns()
        {
            var cols = new JournalTableColumns();
            var cell = default(TormetoCell);

            // 【ヘッダーカラム】
            var pColHead = new TormetoColumn("Rem", 18); /* 18文字（全角）分 */
            // CanResize is set on both the header and body "Rem" columns so the two stay resizable
            // together.
            pColHead.CanResize = true;

            cell = new TormetoCell("配賦摘要", CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            pColHead.Cells.Add(cell);

            cols.HeaderColumn.Add(pColHead);

            // 【ボディ行カラム】
            var pCol1 = new TormetoColumn("Rem", 18); /* 18文字（全角）分 */
            pCol1.CanResize = true;

            // 摘要
            cell = JournalCommonTools.CreateBodyCell_ReadOnlyText("InTranName", 0f, 1f, 0f);
            // Partner links this read-only cell to the "RemText" cell added next in the same
            // column.
            cell.Partner = "RemText";
            pCol1.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0f, 0f, 1f);
            // The remark text wraps and may span several lines, with TextWrapLength set to 0.
            cell.TextWrap = true;
            cell.TextWrapLength = 0;
            cell.MultilineText = true;
            pCol1.Cells.Add(cell);
            cols.BodyColumns.Add(pCol1);

            return cols;
        }

        /// <summary>配賦項目のイメージリストを初期化する</summary>
        /// <param name="labelList">科目ラベルの一覧</param>
        public void InitializeTableImageList(List<BELabel> labelList)
        {
            // A fresh ImageList replaces any earlier one on each call. Label bitmaps are added
            // before the InTran bitmaps, so the InTran indexes start after the label count; for
            // example, with 5 labels the first InTran image is index 5.
            m_Table.CellIamgeList = new ImageList();
            m_Table.CellIamgeList.ImageSize = new Size(20, 20);
            m_Table.CellIamgeList.Images.AddRange(TORMETO.Acc.ClCommon.ResourceManager.GetLabelBitmapList(labelList).ToArray());
            m_Table.CellIamgeList.Images.AddRange(TORMETO.Acc.ClCommon.ResourceManager.GetInTranBitmapList().ToArray());
        }
    }
}
