/*
 * Builds the column layout of the journal grids on each tab of the entry form, sets which rows and
 * footer totals can be edited, finds the row to jump to for a typed account code, and switches the
 * continuous money-input mode. Each grid is built in three steps: header, body and footer. Each
 * step reads the tab name from the table's Tag, and only the Journal tab gets tax class cells.
 * Every tab except Journal gets a fifth footer line for a difference against funds. The header
 * step stores the debit and credit money column indices, which ChangeInputMode later uses to
 * recolour those header columns. The shared m_BlankNum counter keeps blank cell names distinct
 * across every call. InitializeTableLock must run after the footer is built, because it locks or
 * unlocks only the cells registered in FootRow, and it ends by recalculating the totals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.ClientTemplates;
using TORMETO.EBTool;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// 集計起票画面画面
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region Table初期化

        /// <summary>
        /// ヘッダー初期化
        /// </summary>
        private void InitializeHeader(TormetoTable table)
        {
            // 固定列
            // ヘッダー背景色と文字色
            table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            // 科目コード
            TormetoColumn column = new TormetoColumn("KmkCode", 17);
            // The six header columns use the same names and widths (17, 25, 8, 8, 19, 19) as the
            // body columns built in InitializeBody, so a header sits over its body column.
            TormetoCell cell = new TormetoCell("コード");
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            table.HeadColumns.Add(column);

            // 科目名称
            column = new TormetoColumn("Kmk", 25);
            // The account name column is the only resizable one here and in the body, just as
            // FootTitle is in the footer.
            column.CanResize = true;
            cell = new TormetoCell("科 目 名");
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            table.HeadColumns.Add(column);

            // 借方税区分
            column = new TormetoColumn("DrTax", 8);
            cell = new TormetoCell("借税");
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            table.HeadColumns.Add(column);

            // 貸方税区分
            column = new TormetoColumn("CrTax", 8);
            cell = new TormetoCell("貸税");
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            table.HeadColumns.Add(column);

            // 借方金額
            column = new TormetoColumn("DrMoney", 19);
            cell = new TormetoCell("借方金額");
            // Unlike the first four header cells, the two money headers keep the default text
            // height and border.
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            // Add returns the new column's position, which is stored so ChangeInputMode can
            // restyle this header later. Each call overwrites the stored value, so the grids share
            // one index only while their headers are built in this same order.
            this.m_DrMoneyColumnIndex = table.HeadColumns.Add(column);

            // 貸方金額
            column = new TormetoColumn("CrMoney", 19);
            cell = new TormetoCell("貸方金額");
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            this.m_CrMoneyColumnIndex = table.HeadColumns.Add(column);
        }

        /// <summary>
        /// 明細初期化
        /// </summary>
        private void InitializeBody(TormetoTable table)
        {
            // Tag must already hold a JournalTabPageName, because this unboxing cast fails on
            // anything else.
            JournalTabPageName journalTabPageName = (JournalTabPageName)table.Tag;

            table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // Each data row has three text lines. In the code column below, the account,
            // sub-account and sub-sub-account cells take 0, 1 and 2 as their last position
            // argument.
            table.BodyTextHeight = 3;

            // 科目コード
            TormetoColumn column = new TormetoColumn("KmkCode", 17);
            // The counter gives every blank cell a distinct name. For example, if it starts at 0,
            // this table's body uses Blank0 to Blank3, and the footer continues from Blank4.
            TormetoCell cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum, 0, 0);
            this.m_BlankNum++;
            cell.Partner = "KmkCode";
            cell.ImeMode = ImeMode.Off;
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_KmkCode("KmkCode", 0, 0, this.Controller.XComp.Comp.KmkCodeLength, false);
            cell.HasRefButton = false;
            column.Cells.Add(cell);
            // One cell holds either code type, so its width is the larger of the two lengths. For
            // example, lengths of 4 and 6 give a width of 6.
            cell = JournalCommonTools.CreateBodyCell_HojoCode("HojoCode", 2, 1, Math.Max(this.Controller.XComp.Comp.HojoCodeLength, this.Controller.XComp.Comp.CyuCodeLength), this.Controller.XComp.Comp.HojoCodeFillZero);
            cell.Partner = "KmkCode";
            cell.HasRefButton = false;
            // The sub-account and sub-sub-account codes are shown but can't be edited here, and
            // neither of them gets a reference button.
            cell.EditMode = false;
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_ShoCode("ShoCode", 4, 2, this.Controller.XComp.Comp.ShoCodeLength, this.Controller.XComp.Comp.ShoCodeFillZero);
            cell.Partner = "HojoCode";
            cell.HasRefButton = false;
            cell.EditMode = false;
            column.Cells.Add(cell);
            table.BodyColumns.Add(column);

            // 科目名称
            column = new TormetoColumn("Kmk", 25);
            column.CanResize = true;
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum, 0, 0);
            this.m_BlankNum++;
            cell.CanResize = true;
            cell.Partner = "KmkCode";
            cell.ImeMode = ImeMode.Off;
            column.Cells.Add(cell);
            // The name cells use the same positions as the code cells in the previous column, and
            // each one partners the code it describes.
            cell = JournalCommonTools.CreateBodyCell_KmkText("KmkText", 0, 0);
            cell.Partner = "KmkCode";
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_HojoText("HojoText", 2, 1);
            cell.Partner = "HojoCode";
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_ShoText("ShoText", 4, 2);
            cell.Partner = "ShoCode";
            column.Cells.Add(cell);
            table.BodyColumns.Add(column);

            // 借方税区分
            column = new TormetoColumn("DrTax", 8);
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum, 0, 0);
            this.m_BlankNum++;
            // On the Journal tab the blank partners the tax class cell added below. On other tabs
            // this column holds only the blank, which partners the account code.
            cell.Partner = journalTabPageName == JournalTabPageName.Journal ? "DrTaxClassCode" : "KmkCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);
            // Only the Journal tab gets debit and credit tax class cells. The other tabs show
            // these two columns empty.
            if (journalTabPageName == JournalTabPageName.Journal)
            {
                cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0, 0);
                // The debit tax class cell partners KmkCode, like the credit one below.
                cell.Partner = "KmkCode";
                cell.TextWidth = 0;
                cell.ToolTipVisible = true;
                column.Cells.Add(cell);
            }
            table.BodyColumns.Add(column);

            // 貸方税区分
            column = new TormetoColumn("CrTax", 8);
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum, 0, 0);
            this.m_BlankNum++;
            cell.Partner = journalTabPageName == JournalTabPageName.Journal ? "CrTaxClassCode" : "KmkCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);
            if (journalTabPageName == JournalTabPageName.Journal)
            {
                cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0, 0);
                cell.Partner = "KmkCode";
                cell.TextWidth = 0;
                cell.ToolTipVisible = true;
                column.Cells.Add(cell);
            }
            table.BodyColumns.Add(column);

            // 借方金額
            column = new TormetoColumn("DrMoney", 19);
            cell = JournalCommonTools.CreateBodyCell_Money("DrMoney", 0, 0, true, false);
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("DrTaxCalcMode", 0, 1);
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_TaxMoney("DrTaxMoney", 2, 1, true);
            cell.TextWidth = 17;
            column.Cells.Add(cell);
            table.BodyColumns.Add(column);

            // 貸方金額
            column = new TormetoColumn("CrMoney", 19);
            // The credit column repeats the debit layout cell for cell, with Cr names.
            cell = JournalCommonTools.CreateBodyCell_Money("CrMoney", 0, 0, true, false);
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("CrTaxCalcMode", 0, 1);
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_TaxMoney("CrTaxMoney", 2, 1, true);
            cell.TextWidth = 17;
            column.Cells.Add(cell);
            table.BodyColumns.Add(column);
        }

        /// <summary>
        /// フッター初期化
        /// </summary>
        private void InitializeFooter(TormetoTable table)
        {
            JournalTabPageName journalTabPageName = (JournalTabPageName)table.Tag;
            // FootRow must exist before the row columns built below are added to it.
            if (table.FootRow == null)
            {
                table.FootRow = new TORMETO.Controls.TormetoRow();
            }
            table.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            table.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            // 固定列
            TormetoColumn column = new TormetoColumn("FootTitle", 58);
            column.CanResize = true;
            TormetoCell cell = new TormetoCell("小　　　　　計", CellType.Text, 0, 0);
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            cell = new TormetoCell("消 費 税 合 計", CellType.Text, 0, 1);
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            cell = new TormetoCell("合　　　　　計", CellType.Text, 0, 2);
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            cell = new TormetoCell("差額(借方 - 貸方)", CellType.Text, 0, 3);
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);

            // Tabs other than Journal get a fifth line that compares funds against that tab's own
            // total.
            if (journalTabPageName != JournalTabPageName.Journal)
            {
                // Any non-Journal tab other than the three named here keeps an empty label.
                string diffText = string.Empty;
                if (journalTabPageName == JournalTabPageName.JournalSyushi || journalTabPageName == JournalTabPageName.JournalCfDirect)
                {
                    diffText = string.Format("差額(資金 - {0})", TermTool.GetEnumFieldText(journalTabPageName));
                }
                else if (journalTabPageName == JournalTabPageName.JournalCfIndirect)
                {
                    // The cash flow indirect label puts a fixed phrase ahead of the tab's own
                    // text, inside the same "差額(資金 - …)" frame used above.
                    diffText = string.Format("差額(資金 - {0})", string.Concat("一般正味財産増減額", " - ", TermTool.GetEnumFieldText(journalTabPageName)));
                }

                cell = new TormetoCell(diffText, CellType.Text, 0, 4);
                cell.TextHeight = 1;
                cell.CellStyle.Border = BorderStyle.Fixed3D;
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                column.Cells.Add(cell);
            }
            table.FootColumns.Add(column);

            // 借方金額合計
            column = new TormetoColumn("DrTotalMoney", 19);
            // The debit total column uses the body row colours, whereas the credit column below
            // takes its colours cell by cell.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            column.Gradient = TORMETO.Controls.GradientEnabled.Vertical;
            // The row column collects one TormetoRowCell per total cell. InitializeTableLock locks
            // and unlocks the footer through these row cells only.
            TormetoRowColumn tormetoRowCol = new TormetoRowColumn(column.Name);

            cell = JournalCommonTools.CreateFooterCell_Money("DrSubTotal", 0, 0, true);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            column.Cells.Add(cell);
            TormetoRowCell tormetoRowCell = new TormetoRowCell(cell.Name);

            tormetoRowCol.Cells.Add(tormetoRowCell);

            // The footer tax calculation mode cell gets no row cell, so the footer lock loops
            // never touch it.
            cell = JournalCommonTools.CreateFooterCell_TaxCalcMode("FootDrTaxCalcMode", 0, 1);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Left;
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateFooterCell_TaxMoney("DrTaxTotalName", 2, 1, true);
            cell.TextWidth = 17;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Right;
            column.Cells.Add(cell);

            tormetoRowCell = new TormetoRowCell(cell.Name);
            tormetoRowCol.Cells.Add(tormetoRowCell);

            cell = JournalCommonTools.CreateFooterCell_Money("DrTotal", 0, 2, true);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            column.Cells.Add(cell);

            tormetoRowCell = new TormetoRowCell(cell.Name);
            tormetoRowCol.Cells.Add(tormetoRowCell);

            cell = JournalCommonTools.CreateFooterCell_Money("Diff", 0, 3, true);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            column.Cells.Add(cell);

            tormetoRowCell = new TormetoRowCell(cell.Name);
            tormetoRowCol.Cells.Add(tormetoRowCell);

            if (journalTabPageName != JournalTabPageName.Journal)
            {
                cell = JournalCommonTools.CreateFooterCell_Money("FooterShikinDifference", 0, 4, true);
                cell.CellStyle.Border = BorderStyle.Fixed3D;
                column.Cells.Add(cell);

                tormetoRowCell = new TormetoRowCell(cell.Name);
                tormetoRowCol.Cells.Add(tormetoRowCell);
            }

            table.FootColumns.Add(column);

            tormetoRowCell = new TormetoRowCell(cell.Name);
            tormetoRowCol.Cells.Add(tormetoRowCell);
            // The debit row column joins FootRow only after the table column is added, so the
            // footer columns and row columns keep the same order.
            table.FootRow.Columns.Add(tormetoRowCol);

            // 貸方金額合計
            column = new TormetoColumn("CrTotalMoney", 19);
            // The credit column has a white background and no border, and each total cell below
            // sets the row colours itself. As a result, the unfilled lines stay white.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, Color.White, BorderStyle.None);
            column.Gradient = TORMETO.Controls.GradientEnabled.Vertical;
            tormetoRowCol = new TormetoRowColumn(column.Name);

            cell = JournalCommonTools.CreateFooterCell_Money("CrSubTotal", 0, 0, true);
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            column.Cells.Add(cell);

            tormetoRowCell = new TormetoRowCell(cell.Name);
            tormetoRowCol.Cells.Add(tormetoRowCell);

            cell = JournalCommonTools.CreateFooterCell_TaxCalcMode("FootCrTaxCalcMode", 0, 1);
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Left;
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateFooterCell_TaxMoney("CrTaxTotalName", 2, 1, true);
            cell.TextWidth = 17;
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Right;
            column.Cells.Add(cell);

            tormetoRowCell = new TormetoRowCell(cell.Name);
            tormetoRowCol.Cells.Add(tormetoRowCell);

            cell = JournalCommonTools.CreateFooterCell_Money("CrTotal", 0, 2, true);
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            column.Cells.Add(cell);

            tormetoRowCell = new TormetoRowCell(cell.Name);
            tormetoRowCol.Cells.Add(tormetoRowCell);
            
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum, 0, 3);
            this.m_BlankNum++;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            if (journalTabPageName != JournalTabPageName.Journal)
            {
                cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum, 0, 4);
                this.m_BlankNum++;
                cell.CellStyle.Border = BorderStyle.None;
                cell.CellStyle.BorderSide = CellBorderSide.None;
                column.Cells.Add(cell);
            }

            table.FootColumns.Add(column);
            // The credit row column holds the subtotal, tax total and total, so it has three row
            // cells.
            table.FootRow.Columns.Add(tormetoRowCol);
        }

        /// <summary>
        /// テーブルのロック制御
        /// </summary>
        private void InitializeTableLock(BEInputSlip beInputSlip, JournalTabPageName journalTabPageName)
        {
            int index;
            // The lock state is applied to the grid of the given tab. On that grid, the row
            // positions match the order of that tab's display list.
            TormetoTable table = GetTable(journalTabPageName);
            // A slip dated before the journal lock date is fully read only. Every data row and every registered
            // footer cell is locked, whatever the lock state of each account.
            if (beInputSlip.SlipState == SlipState.BeforeJournalLockDate)
            {
                // Every row slot up to DataRowCount is handled, and a missing row is created
                // already locked.
                for (int i = 0; i < table.DataRowCount; i++)
                {
                    if (table.Rows[i] == null)
                    {
                        table.Rows[i] = new TormetoRow { Locked = true };
                    }
                    else
                    {
                        table.Rows[i].Locked = true;
                    }
                }
                // A missing FootRow is replaced by an empty one, so the loop below finds no cells
                // to lock.
                if (table.FootRow == null)
                {
                    table.FootRow = new TORMETO.Controls.TormetoRow();
                }

                foreach (TormetoRowColumn column in table.FootRow.Columns)
                {
                    foreach (TormetoRowCell cell in column.Cells)
                    {
                        cell.Locked = true;
                    }
                }
            }
            else
            {
                // The index is captured by the lambda below and moves on once per entity, so
                // entity n sets row n.
                index = 0;

                // Only rows that have a matching display entity change, and rows past the end of
                // the list keep their earlier lock state. The rows are read by index, so Rows must
                // reach as far as the list does.
                GetDisplayEntityList(journalTabPageName).ForEach(data =>
                    {
                        // In this branch the lock follows the account alone: a locked account
                        // locks its row, and any other account unlocks it.
                        if (data.LockedKmk)
                        {
                            if (table.Rows[index] == null)
                            {
                                table.Rows[index] = new TormetoRow { Locked = true };
                            }
                            else
                            {
                                table.Rows[index].Locked = true;
                            }
                        }
                        else
                        {
                            if (table.Rows[index] == null)
                            {
                                table.Rows[index] = new TormetoRow { Locked = false };
                            }
                            else
                            {
                                table.Rows[index].Locked = false;
                            }
                        }
                        index++;
                    });

                if (table.FootRow == null)
                {
                    table.FootRow = new TORMETO.Controls.TormetoRow();
                }

                // For an open slip every registered footer cell is unlocked, which undoes an
                // earlier BeforeJournalLockDate lock.
                foreach (TormetoRowColumn column in table.FootRow.Columns)
                {
                    foreach (TormetoRowCell cell in column.Cells)
                    {
                        cell.Locked = false;
                    }
                }
            }
            // Cell values are refreshed first, and then the totals for this tab are recalculated.
            // CalcMoney therefore runs on every call, in both lock states.
            table.RefreshCellValues();
            this.CalcMoney(journalTabPageName);
        }

        /// <summary>
        /// ジャンプする行インデックスを取得します
        /// </summary>
        private int GetJumpRowIndex(string kmkCode, List<A270DisplayEntity> displayEntity)
        {
            // Three passes are made over the unlocked rows in list order: an exact match, then a
            // match that ignores case, then the first code that sorts at or after the query. A
            // locked account row is never chosen.
            int rowIndex = 0;
            // 完全一致
            rowIndex = displayEntity.FindIndex(target => !target.LockedKmk && StringTool.Equals(target.KmkCode, kmkCode, DatabaseCollationType.ExactCase));
            if (rowIndex > -1)
            {
                return rowIndex;
            }

            // 大文字小文字無視
            rowIndex = displayEntity.FindIndex(target => !target.LockedKmk && StringTool.Equals(target.KmkCode, kmkCode, DatabaseCollationType.LowerUpper));
            if (rowIndex > -1)
            {
                return rowIndex;
            }

            // 完全一致しない場合は、問い合わせ文字列と同じまたは、より後ろに並ぶ科目コードの行にスクロールする
            rowIndex = displayEntity.FindIndex(target => !target.LockedKmk && StringTool.Compare(target.KmkCode, kmkCode, DatabaseCollationType.LowerUpper) >= 0);

            // If no unlocked code sorts at or after the query, FindIndex returns -1, and the
            // caller gets -1.
            return rowIndex;
        }

        #endregion

        /// <summary>
        /// 金額連続入力のモードを切り替えます
        /// </summary>
        private void ChangeInputMode()
        {
            // Each call flips the mode. Turning it off puts back the normal title colours on the
            // debit and credit money headers.
            if (this.m_ContinuousMoneyInp)
            {
                this.m_ContinuousMoneyInp = false;
                // 金額ヘッダー受け取ったら直接フォーカスを入力エリアにしたいので
                // 受け取った時だけヘッダーの背景色を変更する
                this.Table.HeadColumns[this.m_DrMoneyColumnIndex].Style
                    = new TORMETO.Controls.TormetoColumnStyle(
                    DefaultLabelStyle.TableTitleForeColor,
                    DefaultLabelStyle.TableTitleBackColor);
                this.Table.HeadColumns[this.m_CrMoneyColumnIndex].Style
                    = new TORMETO.Controls.TormetoColumnStyle(
                    DefaultLabelStyle.TableTitleForeColor,
                    DefaultLabelStyle.TableTitleBackColor);
                // The Syushi table is restyled only for Npc and NpcKyodan, and the cash flow tables
                // only for Npc. The same column indices from the main table are used on each of
                // them.
                if (this.Controller.ProductType == NpcProductType.Npc
                    || this.Controller.ProductType == NpcProductType.NpcKyodan)
                {
                    // Here the money column positions stored from the header build are also used
                    // to index the other tables' headers.
                    this.TableSyushi.HeadColumns[this.m_DrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleForeColor,
                        DefaultLabelStyle.TableTitleBackColor);
                    this.TableSyushi.HeadColumns[this.m_CrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleForeColor,
                        DefaultLabelStyle.TableTitleBackColor);
                }
                if (this.Controller.ProductType == NpcProductType.Npc)
                {
                    this.TableCfDirect.HeadColumns[this.m_DrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleForeColor,
                        DefaultLabelStyle.TableTitleBackColor);
                    this.TableCfDirect.HeadColumns[this.m_CrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleForeColor,
                        DefaultLabelStyle.TableTitleBackColor);
                    this.TableCfIndirect.HeadColumns[this.m_DrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleForeColor,
                        DefaultLabelStyle.TableTitleBackColor);
                    this.TableCfIndirect.HeadColumns[this.m_CrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleForeColor,
                        DefaultLabelStyle.TableTitleBackColor);
                }
            }
            else
            {
                // Turning the mode on paints the two money headers in the selection colours. The
                // grids restyled here are the same as in the branch above, so the two states stay
                // symmetric.
                this.m_ContinuousMoneyInp = true;
                // 金額ヘッダー受け取ったら直接フォーカスを入力エリアにしたいので
                // 受け取った時だけヘッダーの背景色を変更する
                this.Table.HeadColumns[this.m_DrMoneyColumnIndex].Style
                    = new TORMETO.Controls.TormetoColumnStyle(
                    DefaultLabelStyle.TableTitleSelectionForeColor,
                    DefaultLabelStyle.TableTitleSelectionBackColor);
                this.Table.HeadColumns[this.m_CrMoneyColumnIndex].Style
                    = new TORMETO.Controls.TormetoColumnStyle(
                    DefaultLabelStyle.TableTitleSelectionForeColor,
                    DefaultLabelStyle.TableTitleSelectionBackColor);
                // The same product checks as above decide which extra grids get the highlight.
                if (this.Controller.ProductType == NpcProductType.Npc
                    || this.Controller.ProductType == NpcProductType.NpcKyodan)
                {
                    this.TableSyushi.HeadColumns[this.m_DrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleSelectionForeColor,
                        DefaultLabelStyle.TableTitleSelectionBackColor);
                    this.TableSyushi.HeadColumns[this.m_CrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleSelectionForeColor,
                        DefaultLabelStyle.TableTitleSelectionBackColor);
                }
                // The two cash flow grids are restyled only for the Npc product, as in the branch
                // above.
                if (this.Controller.ProductType == NpcProductType.Npc)
                {
                    this.TableCfDirect.HeadColumns[this.m_DrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleSelectionForeColor,
                        DefaultLabelStyle.TableTitleSelectionBackColor);
                    this.TableCfDirect.HeadColumns[this.m_CrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleSelectionForeColor,
                        DefaultLabelStyle.TableTitleSelectionBackColor);
                    this.TableCfIndirect.HeadColumns[this.m_DrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleSelectionForeColor,
                        DefaultLabelStyle.TableTitleSelectionBackColor);
                    this.TableCfIndirect.HeadColumns[this.m_CrMoneyColumnIndex].Style
                        = new TORMETO.Controls.TormetoColumnStyle(
                        DefaultLabelStyle.TableTitleSelectionForeColor,
                        DefaultLabelStyle.TableTitleSelectionBackColor);
                }
            }
        }
    }
}
