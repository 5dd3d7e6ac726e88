/*
 * Builds the column layouts of two TormetoTable controls supplied by the caller: m_TableBu for
 * allocation destinations and m_TableKmk for destination codes with ratios. InitializeTable is the
 * entry point. It first derives widths and name offsets from the BEComp settings in
 * UpdateColumnWidth. It then rebuilds each table by clearing its head, body and foot columns,
 * adding fresh ones and finishing with UpdateTable. Cells are tied together by Partner names, and
 * filler cells take unique names from the m_BlankNum counter, which both tables share.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using JournalCommonTools = TORMETO.Acc.ClTools.JournalCommonTools;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// An instance keeps the two table references for its lifetime, so calling InitializeTable
    /// again rebuilds both layouts in place.
    /// </summary>
    internal class A1G0TableController
    {
        TORMETO.Controls.TormetoTable m_TableBu;
        TORMETO.Controls.TormetoTable m_TableKmk;

        BEComp m_Comp;
        bool m_IsBuManage; //部門管理ありの場合True,そうでなければFalse

        int m_BuMaxCodeLength; //追加・変更時に入力可能な部門コードの最大桁数
        int m_BuMaxNameLength; //追加・変更時に入力可能な部門名称の最大桁数

        int m_BuNameLocationX; //部門テーブルの部門名称カラムの左位置

        int m_KmkMaxCodeLength; //科目・補助・細目テーブルでコードに表示できる最大桁数
        int m_KmkMaxNameLength; //科目・補助・細目テーブルで名称に表示できる最大桁数

        int m_KmkNameLocationX; //科目テーブルの科目名称カラムの左位置

        /// <summary>
        /// Counter appended to "Blank" to give each filler cell a distinct name. It starts at 0 and
        /// is never reset, so names keep rising across tables and calls. For example, a first
        /// Manual build uses Blank0 to Blank2 in the Bu table, then Blank3 to Blank5 in the Kmk
        /// table.
        /// </summary>
        int m_BlankNum;

        public A1G0TableController( TORMETO.Controls.TormetoTable tableBu, TORMETO.Controls.TormetoTable tableKmk, BEComp comp)
        {
            m_TableBu = tableBu;
            m_TableKmk = tableKmk;
            m_Comp = comp;
            // Computed once here, so any later change to m_Comp.BuManageMode is not seen by
            // UpdateColumnWidth or the header text. InitializeTableBu rereads m_Comp.BuManageMode
            // directly for its own checks.
            m_IsBuManage = m_Comp.BuManageMode != BuManageMode.NotManage;
        }

        #region 各テープルの表示・文字列処理

        /// <summary>
        /// The Math.Max calls on constants reduce to fixed values. The code width is 3 without
        /// management and 6 with it, and the name width is 40 either way. The Kmk code width is the
        /// largest of the four code lengths; for example, lengths 5, 4, 3 and 6 give 6, which
        /// places the name at 8. Both table builders read these fields, so this must run first.
        /// </summary>
        protected virtual void UpdateColumnWidth()
        {
            m_BuMaxCodeLength = 3;
            m_BuMaxNameLength = 40;
            if (m_IsBuManage)
            {
                m_BuMaxCodeLength = Math.Max(6, 3);
                m_BuMaxNameLength = Math.Max(40, 40);
            }
            // The name starts two positions past the widest code. For example, in managed mode 6 +
            // 2 = 8.
            m_BuNameLocationX = m_BuMaxCodeLength + 2;
            m_KmkMaxCodeLength = Math.Max(m_Comp.KmkCodeLength, m_Comp.HojoCodeLength);
            m_KmkMaxCodeLength = Math.Max(m_Comp.CyuCodeLength, m_KmkMaxCodeLength);
            m_KmkMaxCodeLength = Math.Max(m_Comp.ShoCodeLength, m_KmkMaxCodeLength);
            m_KmkMaxNameLength = Math.Max(14, 14);
            m_KmkNameLocationX = m_KmkMaxCodeLength + 2;
        }

        /// <summary>
        /// The order matters: widths first, then the Bu table, then the Kmk table, which continues
        /// the Blank numbering the Bu table left off.
        /// </summary>
        public void InitializeTable(TORMETO.Acc.BusinessEntity.AllocationBasis allocationBasis)
        {
            UpdateColumnWidth();
            InitializeTableBu(allocationBasis);
            InitializeTableKmk();
        }

        /// <summary>
        /// Only existing collections are cleared, so a table whose column collections are null
        /// passes through untouched.
        /// </summary>
        private void ClearColumns(TORMETO.Controls.TormetoTable table)
        {
            if (table.HeadColumns != null)
            {
                table.HeadColumns.Clear();
            }
            if (table.BodyColumns != null)
            {
                table.BodyColumns.Clear();
            }
            if (table.FootColumns != null)
            {
                table.FootColumns.Clear();
            }
        }

        /// <summary>
        /// Each body line is two text rows high. Row 0 holds the Mgr code and name, and row 1 holds
        /// the Bu code and name when management is on.
        /// </summary>
        private void InitializeTableBu(TORMETO.Acc.BusinessEntity.AllocationBasis allocationBasis)
        {
            ClearColumns(m_TableBu);
            m_TableBu.BodyTextHeight = 2;
            m_TableBu.FootTextHeight = 1;

            // Chooses the cell that the row-1 filler and the ratio cell partner with. BuCode is
            // created only in managed mode; otherwise they partner with MgrCode.
            string headerCodeName = (m_Comp.BuManageMode != BuManageMode.NotManage) ? "BuCode" : "MgrCode";
            // The destination column width is the name offset, plus the name width, plus 2. This
            // gives 8 + 40 + 2 = 50 when managed and 5 + 40 + 2 = 47 when not.
            int headerNameLocationX = m_BuNameLocationX + m_BuMaxNameLength + 2;


            //ヘッダーテーブル作成
            m_TableBu.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            m_TableBu.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            m_TableBu.HeadColumns.Add(CreateColumnHeader("AllocationDestination", headerNameLocationX, TableDefine.GetAllocationDestinationText(m_IsBuManage) , true /*canResize*/));
            // The ratio header is added only for Manual allocation, keeping the head columns in
            // step with the body and foot columns built below.
            if (allocationBasis == AllocationBasis.Manual)
            {
                m_TableBu.HeadColumns.Add(CreateColumnHeader("Ratio", 17, "比率", false /*canResize*/));
            }

            // 明細テーブルの作成----
            m_TableBu.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            m_TableBu.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            m_TableBu.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            m_TableBu.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            TormetoColumn column = new TormetoColumn("AllocationDestination", headerNameLocationX);
            column.CanResize = true;
            {
                // The two dot fillers sit at row 0 and row 1, at the same x as the code cells. The
                // first keeps only a bottom border; the second has none.
                TormetoCell cell = CreateBlankDotCell("Blank" + m_BlankNum, 0, 0);
                m_BlankNum++;
                cell.Partner = "MgrCode";
                cell.CellStyle.BorderSide = CellBorderSide.Bottom;
                column.Cells.Add(cell);

                cell = CreateBlankDotCell("Blank" + m_BlankNum, 0, 1);
                cell.CellStyle.BorderSide = CellBorderSide.None;
                m_BlankNum++;
                cell.Partner = headerCodeName;
                column.Cells.Add(cell);

                // 部門テーブルの作成----
                cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0, 0);
                column.Cells.Add(cell);
                cell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", m_BuNameLocationX, 0);
                cell.TextWidth = 0;
                column.Cells.Add(cell);

                // In unmanaged mode row 1 holds only the dot filler. BuCode takes its length from
                // m_Comp.BuCodeLength rather than from m_BuMaxCodeLength.
                if (m_Comp.BuManageMode != BuManageMode.NotManage)
                {
                    cell = JournalCommonTools.CreateBodyCell_BuCode("BuCode", 0, 1, m_Comp.BuCodeLength);
                    cell.Partner = "MgrCode";
                    column.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_BuText("BuName", m_BuNameLocationX, 1);
                    cell.Partner = "BuCode";
                    cell.TextWidth = 0;
                    column.Cells.Add(cell);
                }
            }
            m_TableBu.BodyColumns.Add(column);

            // 配賦基準が比率の場合にのみ表示します。
            if (allocationBasis == AllocationBasis.Manual)
            {
                column = new TormetoColumn("Ratio", 17);
                // The y value of 0.5 places the ratio cell halfway between the two rows of the
                // line. Negative values are allowed, with a limit of 11 when a minus sign is
                // present.
                TormetoCell cell = JournalCommonTools.CreateBodyCell_Rate("RatioBu", 0, 0.5f);
                cell.Partner = headerCodeName;
                cell.AllowMinus = true;
                cell.MinusLimitLength = 11;
                column.Cells.Add(cell);
                m_TableBu.BodyColumns.Add(column);

                //「合計」テキスト表示用のカラム
                column = new TormetoColumn("AllocationDestination", headerNameLocationX);
                column.CanResize = true;
                column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, SystemColors.Control, BorderStyle.None);
                column.Gradient = GradientEnabled.Vertical;
                {
                    // This resizable blank is anchored left and right, so it stretches across the
                    // footer beside the total label.
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                    cell.CanResize = true;
                    cell.CellStyle.Anchor = CellAnchorStyles.Left|CellAnchorStyles.Right;
                    cell.CellStyle.BorderSide = CellBorderSide.None;
                    m_BlankNum++;
                    column.Cells.Add(cell);

                    // 合計テーブルの作成----
                    cell = CreateBodyCell_Total(17, new PointF(column.TextWidth - 17, 0));
                    cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
                    cell.CanResize = true;
                    column.Cells.Add(cell);
                }
                m_TableBu.FootColumns.Add(column);

                //「比率」のTEXT表示用のカラム
                column = new TormetoColumn("Ratio", 17);
                // The ratio total cell is given a fixed width of 17 to match the Ratio column
                // above it, with a single border and the normal row colors.
                cell = JournalCommonTools.CreateFooterCell_Rate("TotalRatioBu", 0, 0);
                cell.TextWidth = 17;
                cell.CellStyle.Border = BorderStyle.FixedSingle;
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                column.Cells.Add(cell);
                m_TableBu.FootColumns.Add(column);
            }
            // This is called only after every head, body and foot column has been added.
            m_TableBu.UpdateTable();
        }

        /// <summary>
        /// Each body line is three rows high: the Kmk code and text on row 0, the Hojo and Cyu
        /// codes with the Hojo text on row 1, and the Sho code and text on row 2. The ratio and
        /// total columns are always present here, whatever the allocation basis.
        /// </summary>
        private void InitializeTableKmk()
        {
            ClearColumns(m_TableKmk);
            m_TableKmk.BodyTextHeight = 3;
            m_TableKmk.FootTextHeight = 1;
            // This uses the same width formula as the Bu table. For example, with a code width of
            // 6, the width is 8 + 14 + 2 = 24.
            int headerNameLocationX = m_KmkNameLocationX + m_KmkMaxNameLength + 2;
            //ヘッダーテーブル作成
            m_TableKmk.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            m_TableKmk.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            m_TableKmk.HeadColumns.Add(CreateColumnHeader("AllocationDestinationKmk", headerNameLocationX, "配賦先科目", true));
            m_TableKmk.HeadColumns.Add(CreateColumnHeader("Ratio", 17, "比率", false));

            // 明細テーブルの作成----
            m_TableKmk.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            m_TableKmk.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            m_TableKmk.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            m_TableKmk.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            TormetoColumn column = new TormetoColumn("AllocationDestinationKmk", headerNameLocationX);
            column.CanResize = true;
            {
                TormetoCell cell = CreateBlankDotCell("Blank" + m_BlankNum, 0, 0);
                m_BlankNum++;
                cell.Partner = "KmkCode";
                cell.CellStyle.BorderSide = CellBorderSide.Bottom;
                column.Cells.Add(cell);

                cell = CreateBlankDotCell("Blank" + m_BlankNum, 0, 1);
                m_BlankNum++;
                cell.Partner = "HojoCode";
                cell.CellStyle.BorderSide = CellBorderSide.Bottom;
                column.Cells.Add(cell);

                // The row-2 filler is a plain blank cell rather than a dot cell, unlike the
                // fillers on rows 0 and 1.
                cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 2);
                m_BlankNum++;
                cell.Partner = "ShoCode";
                cell.CellStyle.BorderSide = CellBorderSide.Bottom;
                column.Cells.Add(cell);


                // 科目テーブルの作成----
                cell = JournalCommonTools.CreateBodyCell_KmkCode("KmkCode", 0, 0, m_Comp.KmkCodeLength, m_Comp.KmkCodeFillZero);
                column.Cells.Add(cell);
                cell = JournalCommonTools.CreateBodyCell_KmkText("KmkText", m_KmkNameLocationX, 0);
                cell.Partner = "KmkCode";
                column.Cells.Add(cell);

                // 補助科目テーブルの作成----
                cell = JournalCommonTools.CreateBodyCell_HojoCode("HojoCode", 0, 1, m_Comp.HojoCodeLength, m_Comp.HojoCodeFillZero);
                cell.Partner = "CyuCode";
                column.Cells.Add(cell);
                cell = JournalCommonTools.CreateBodyCell_CyuCode("CyuCode", 0, 1, m_Comp.CyuCodeLength, m_Comp.CyuCodeFillZero);
                cell.Partner = "KmkCode";
                column.Cells.Add(cell);
                cell = JournalCommonTools.CreateBodyCell_HojoText("HojoText", m_KmkNameLocationX, 1);
                cell.Partner = "HojoCode";
                column.Cells.Add(cell);

                // 細目テーブルの作成----
                cell = JournalCommonTools.CreateBodyCell_ShoCode("ShoCode", 0, 2, m_Comp.ShoCodeLength, m_Comp.ShoCodeFillZero);
                cell.Partner = "HojoCode";
                column.Cells.Add(cell);
                cell = JournalCommonTools.CreateBodyCell_ShoText("ShoText", m_KmkNameLocationX, 2);
                cell.Partner = "ShoCode";
                column.Cells.Add(cell);
            }
            m_TableKmk.BodyColumns.Add(column);
            column = new TormetoColumn("Ratio", 17);
            {
                // The ratio sits on row 1, the middle of the three rows. LimitLength is 4, and the
                // negative limit is derived as one less, giving 3.
                TormetoCell cell = JournalCommonTools.CreateBodyCell_Rate("RatioKmk", 0, 1);
                cell.Partner = "ShoCode";
                cell.AllowMinus = true;
                cell.LimitLength = 4;
                cell.MinusLimitLength = (short)(cell.LimitLength - 1);
                column.Cells.Add(cell);
            }
            m_TableKmk.BodyColumns.Add(column);

            //「合計」テキスト表示用のカラム
            column = new TormetoColumn("AllocationDestination", headerNameLocationX);
            column.CanResize = true;
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, SystemColors.Control, BorderStyle.None);
            column.Gradient = GradientEnabled.Vertical;
            {
                TormetoCell cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                cell.CanResize = true;
                cell.CellStyle.Anchor = CellAnchorStyles.Left | CellAnchorStyles.Right;
                cell.CellStyle.BorderSide = CellBorderSide.None;
                m_BlankNum++;
                column.Cells.Add(cell);

                // 合計テーブルの作成----
                cell = CreateBodyCell_Total(17, new PointF(headerNameLocationX-17, 0));
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
                cell.CanResize = true;
                column.Cells.Add(cell);
            }
            m_TableKmk.FootColumns.Add(column);

            //「比率」のTEXT表示用のカラム
            column = new TormetoColumn("Ratio", 17);
            {
                TormetoCell cell = JournalCommonTools.CreateFooterCell_Rate("TotalRatioKmk", 0, 0);
                cell.TextWidth = 17;
                // The footer limits of 5 and 4 are each one more than the body ratio cell's limits
                // of 4 and 3.
                cell.LimitLength = 5;
                cell.MinusLimitLength = 4;
                cell.CellStyle.Border = BorderStyle.FixedSingle;
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                column.Cells.Add(cell);
            }
            m_TableKmk.FootColumns.Add(column);

            m_TableKmk.UpdateTable();
        }

        #endregion 各テープルの表示・文字列処理

        #region ヘルパー関数

        /// <summary>
        /// Builds a single header column holding one centered text cell. The column name given here
        /// matches the body column name used for the same position.
        /// </summary>
        TormetoColumn CreateColumnHeader(string columnName, float columnWidth, string cellText, bool canResize)
        {
            TormetoColumn column = new TormetoColumn(columnName, columnWidth);
            column.CanResize = canResize;
            TormetoCell cell = new TormetoCell(cellText, CellType.Text);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            return column;
        }

        /// <summary>
        /// Creates a one-row Dot cell with a single border on all four sides. Callers then override
        /// BorderSide to the edges they need.
        /// </summary>
        TormetoCell CreateBlankDotCell(string cellName, float x, float y)
        {
            TormetoCell cell = new TormetoCell(cellName, CellType.Dot, x, y);
            cell.CellStyle.Border = BorderStyle.FixedSingle;
            cell.CellStyle.BorderEx = CellBorderStyle.BorderX;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.TextHeight = 1;
            return cell;
        }

        /// <summary>
        /// The label text is fixed. The cell is anchored right, uses a 3D border on all sides and
        /// takes its width from the caller; both tables pass 17.
        /// </summary>
        TormetoCell CreateBodyCell_Total(float width, PointF point)
        {
            TormetoCell cell = new TormetoCell("合計", CellType.Text, point);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Anchor = CellAnchorStyles.Right;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.TextWidth = width;
            return cell;
        }
        #endregion ヘルパー関数
    }
}
