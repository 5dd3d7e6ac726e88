/*
 * Builds the column layout of a TormetoTable for a journal input screen, as a
 * JournalTableController created with InputProgramClass.SimpleAllocation. InitializeTable resets
 * the table's head, body and foot columns and the reused footer row. It then asks seven
 * column-group builders, in a fixed left-to-right order, for JournalTableColumns objects and
 * appends each group's header, body, footer and footer-row columns. Cells point to one another
 * through Partner names, and m_CellPartner, chosen once from the company's BuManageMode, is the
 * Partner for several cells across the groups. Footer columns do not map one-to-one onto body
 * columns, so some footer widths are sums that must stay in step with the body widths.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates;

#endregion

namespace TORMETO.Acc.Client.Journal.N210
{
    public class N210TableController : JournalTableController
    {
        #region 定数宣言

        /// <summary>
        /// Format string with one placeholder. CreateAllocationDestinationColumns fills it with a
        /// TermTool term, and the term depends on BuManageMode.
        /// </summary>
        private const string AllocationDestination = "配賦先{0}";

        #endregion

        #region フィールド

        /// <summary>
        /// Debit and credit define objects. They supply the column, cell and label names for each
        /// side and are created once in the constructor. CreateMoneyColumns picks one by DrCrMode,
        /// and InitializeTable passes them to CreateKmkColumns.
        /// </summary>
        readonly DrDefineClass m_DrDefine;
        readonly CrDefineClass m_CrDefine;
        /// <summary>
        /// Partner name shared by the ratio, account, remark and money input cells. It is assigned
        /// only in the constructor: "MgrCode" when BuManageMode is NotManage, otherwise
        /// "MainBuCode".
        /// </summary>
        private string m_CellPartner;

        #endregion

        #region プロパティ

        /// <summary>
        /// フッタ行を使用するか
        /// </summary>
        protected override bool UseFooter
        {
            // Fixed to false for this screen. InitializeTable still builds footer columns and the
            // footer row.
            get { return false; }
        }

        /// <summary>
        /// 部門管理か
        /// </summary>
        protected override bool IsBuManage
        {
            // Fixed to false whatever Comp.BuManageMode is. The builders in this class read
            // Comp.BuManageMode directly where they need it.
            get { return false; }
        }

        #endregion

        #region コンストラクタ

        public N210TableController(TormetoTable table, IComp controller)
            : base(table, InputProgramClass.SimpleAllocation, controller)
        {
            m_DrDefine = new DrDefineClass();
            m_CrDefine = new CrDefineClass();
            // Reads base.Comp, so the base constructor must already have set it. For example, a
            // company with BuManageMode.NotManage gets "MgrCode".
            m_CellPartner = base.Comp.BuManageMode == BuManageMode.NotManage ? "MgrCode" : "MainBuCode";
        }

        #endregion

        #region JournalTableController 実装

        /// <summary>
        /// テーブルの初期化
        /// </summary>
        public override void InitializeTable(DisplaySlipStyle style, bool isTaxCalc, bool hasEDocArea)
        {
            // The body is three text lines high, which matches the cells placed at y 0, 1 and 2 by
            // the builders. The footer is a single line.
            Table.BodyTextHeight = 3;
            Table.FootTextHeight = 1;

            //列幅の計算
            UpdateColumnWidth(style); 

            // UpdateColumnWidth above must run before the builders, because CreateKmkColumns sizes
            // its footer columns from ColumnWidth.
            Table.HeadColumns.Clear();
            Table.BodyColumns.Clear();

            // Header and footer use the title colors, and body rows alternate between the row and
            // alternate-row colors.
            Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            Table.FootColumns.Clear();
            Table.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            Table.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            // The footer row is created once and reused; its columns are cleared and appended
            // below for each column group.
            if (Table.FootRow == null)
            {
                Table.FootRow = new TormetoRow();
            }
            // Clearing the reused row's columns keeps a second InitializeTable call from appending
            // duplicate footer-row columns.
            Table.FootRow.Columns.Clear();

            //配賦元から配賦先への列追加
            List<JournalTableColumns> collist = new List<JournalTableColumns> { CreateAllocationDestinationColumns(),
                CreateRatioColumns(),
                CreateMoneyColumns(DrCrMode.Dr, isTaxCalc),
                CreateKmkColumns(style, m_DrDefine, true),
                CreateRemColumns(true),
                CreateKmkColumns(style, m_CrDefine, false),
                CreateMoneyColumns(DrCrMode.Cr, isTaxCalc)
            };

            // The list order is the on-screen order. A group with no entries in a list adds
            // nothing there: the ratio group adds no footer, and the allocation group adds no
            // footer-row column. Its total footer instead spans the ratio column.
            collist.ForEach(columns => 
            {
                columns.HeaderColumns.ForEach(column => Table.HeadColumns.Add(column));
                columns.BodyColumns.ForEach(column => Table.BodyColumns.Add(column));
                columns.FooterColumns.ForEach(column => Table.FootColumns.Add(column));
                columns.RowColumns.ForEach(column => Table.FootRow.Columns.Add(column));
            });

        }

        /// <summary>
        /// Builds one side's money group: a header label, a three-line body (money, tax calc mode
        /// with tax money, then percent and percent symbol) and a total footer. Any DrCrMode other
        /// than Dr or Cr throws TormetoArgumentException before any column is built.
        /// </summary>
        protected override JournalTableColumns CreateMoneyColumns(DrCrMode mode, bool isTaxCalc)
        {
            IDrCrDefine drCrDefine;

            switch (mode)
            {
                case DrCrMode.Dr:
                    drCrDefine = m_DrDefine;
                    break;

                case DrCrMode.Cr:
                    drCrDefine = m_CrDefine;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
            var ret = new JournalTableColumns();

            //表ヘッダ部（■借方、■貸方の行)
            var column = new TormetoColumn(drCrDefine.ColumnNameMoney, 17);
            var cell = new TormetoCell(drCrDefine.MoneyText, CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);

            ret.HeaderColumns.Add(column);

            //表ボディ部（金額、消費税金額、消費税金額計算区分、%、%記号）
            column = new TormetoColumn(drCrDefine.ColumnNameMoney, 17);

            // Always false here, so the money cell is created with the same calc mode on both
            // sides.
            bool calcMode = false;

            cell = JournalCommonTools.CreateBodyCell_Money(drCrDefine.BodyMoneyName, 0, 0, calcMode);
            cell.MaxLimit = 0;
            cell.MinLimit = 0;
            cell.Partner = m_CellPartner;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_TaxCalcMode(drCrDefine.BodyTaxCalcModeName, 0, 1);
            cell.Partner = drCrDefine.BodyTaxMoneyName;
            cell.Enabled = false;
            column.Cells.Add(cell);

            // cell still holds the tax calc mode cell while the arguments are evaluated, so the
            // tax money cell starts right where that cell ends.
            cell = JournalCommonTools.CreateBodyCell_TaxMoney(drCrDefine.BodyTaxMoneyName, cell.TextWidth, 1);
            cell.MaxLimit = 0;
            cell.MinLimit = 0;
            cell.Partner = drCrDefine.BodyMoneyName;
            cell.Enabled = false;
            column.Cells.Add(cell);

            cell = JournalTableTools.CreateBlankCell(0, 2, drCrDefine.BodyMoneyName);
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.TextWidth = 9; //パーセントとかぶるところは空欄セル
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_Percent(drCrDefine.BodyPercentName, cell.TextWidth, 2);
            cell.Partner = drCrDefine.BodyMoneyName;
            cell.CellStyle.LockText = "  ";
            cell.MinusLimitLength = 2;
            cell.Enabled = false;
            cell.AllowMinus = true;
            column.Cells.Add(cell);

            // Percent symbol at x 15 with width 2, so it ends at 17, the width of this column.
            cell = new TormetoCell(drCrDefine.PercentSymbolName, CellType.Text, 15, 2);
            cell.Enabled = false;
            cell.EditMode = false;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.FixText = string.Empty;
            cell.CellStyle.LockText = "  ";
            cell.TextWidth = 2;
            cell.TextHeight = 1;
            cell.Partner = drCrDefine.BodyPercentName;
            column.Cells.Add(cell);
            ret.BodyColumns.Add(column);

            //表プラス部（計、差額）
            column = new TormetoColumn(drCrDefine.ColumnNameTotalMoney, 17);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            column.Gradient = GradientEnabled.True;
            cell = JournalCommonTools.CreateFooterCell_Money(drCrDefine.FooterTotalName, 0, 0);
            column.Cells.Add(cell);
            // The footer-row column and cell take the footer column's and cell's names.
            // InitializeTable adds them to Table.FootRow, so renaming one side breaks the link.
            var columnFooterRow = new TormetoRowColumn(column.Name);
            var cellFooterRow = new TormetoRowCell(cell.Name);
            columnFooterRow.Cells.Add(cellFooterRow);

            ret.FooterColumns.Add(column);
            ret.RowColumns.Add(columnFooterRow);

            return ret;
        }
        #endregion

        protected override bool IsSuppressF8Key(DrCrMode drCrMode)
        {
            // F8 is not suppressed for either debit or credit.
            return false;
        }

        /// <summary>
        /// 科目列の作成
        /// </summary>
        protected override JournalTableColumns CreateKmkColumns(DisplaySlipStyle style,IDrCrDefine define, bool isTotalMoney)
        {
            // Starts from the base layout. The code expects the first body column to contain cells
            // named by define.BodyKmkCodeName and define.BodyTaxClassCodeName.
            var ret = base.CreateKmkColumns(style, define, isTotalMoney);

            // The account code cell partners with m_CellPartner, and the tax class cell partners
            // with the account code cell of the same side.
            ret.BodyColumns[0].Cells[define.BodyKmkCodeName].Partner = m_CellPartner;
            ret.BodyColumns[0].Cells[define.BodyTaxClassCodeName].Partner = define.BodyKmkCodeName; 

            //フッタに差額ラベル
            if (isTotalMoney)
            {
                // The debit footer is 1 wider than ColumnWidth. Together with the 17-wide
                // DiffMoney footer from CreateRemColumns, which follows it, the two footers span
                // ColumnWidth + 18: an account column plus the 18-wide Rem column.
                var footerColumn = new TormetoColumn("TotalMoney", ColumnWidth + 18 - 17);
                footerColumn.CanResize = true;
                var footerCell = new TormetoCell("差　　額", CellType.Label);
                footerCell.CellStyle.Border = System.Windows.Forms.BorderStyle.None;
                footerCell.CellStyle.Alignment = StringAlignment.Center;
                footerCell.CellStyle.LineAlignment = StringAlignment.Center;
                footerColumn.Cells.Add(footerCell);

                //領域
                ret.FooterColumns.Add(footerColumn);
            }
            else
            {
                // The credit side gets an empty label of plain ColumnWidth, so its footer lines up
                // with its account column alone.
                var footerColumn = new TormetoColumn("TotalMoney", ColumnWidth);
                var footerCell = new TormetoCell("", CellType.Label);
                footerCell.CellStyle.Alignment = StringAlignment.Center;
                footerCell.CellStyle.LineAlignment = StringAlignment.Center;
                footerColumn.Cells.Add(footerCell);

                //領域
                ret.FooterColumns.Add(footerColumn);
            }

            return ret;
        }

        /// <summary>
        /// 摘要の作成
        /// </summary>
        /// <param name="hasEDocArea">電帳法表示領域があるか</param>
        protected override JournalTableColumns CreateRemColumns(bool hasEDocArea)
        {
            var ret = new JournalTableColumns();

            //表ヘッダ部（摘要）
            var column = new TormetoColumn("Rem", 18);
            column.CanResize = true;
            // With business management the header shows remark/partner plus a TermTool term.
            // Otherwise it shows only the remark title.
            var cell = new TormetoCell(base.Comp.BuManageMode != BuManageMode.NotManage
                ? "摘要／相手" + TermTool.事業_区分抜き_半角ｶﾅ : "摘　　　　　要", CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            ret.HeaderColumns.Add(column);

            //表ボディ部（テキスト摘要、相手事業）
            column = new TormetoColumn("Rem", 18);
            column.CanResize = true;

            //摘要コードボタンを表示するため空白セルを配置
            cell = JournalTableTools.CreateBlankCell(0, 1, "RemCode");
            cell.Partner = "RemCode";
            cell.CellStyle.BorderSide = CellBorderSide.Right;
            column.Cells.Add(cell);

            //摘要コード左にラベル、右枠
            cell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, 1);
            column.Cells.Add(cell);
            float remainingWidth = 3.3f;
            //入出金区分
            cell = JournalCommonTools.CreateBodyCell_InTran("InTranName", remainingWidth - 0.1f, 1);
            column.Cells.Add(cell);
            remainingWidth += 3.1f;
            
            //摘要コード入力セル
            cell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, 1);
            cell.Partner = m_CellPartner;
            cell.CellStyle.BorderSide = CellBorderSide.Left;
            cell.TextWidth = remainingWidth;
            column.Cells.Add(cell);

            //摘要入力セル
            cell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0, 0, 1);
            cell.Partner = m_CellPartner;
            cell.TextWrap = true;
            cell.TextWrapLength = 0;
            column.Cells.Add(cell);

            //空白セル
            cell = JournalTableTools.CreateBlankCell(0, 0, "RemText");
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            //続く相手内訳摘要
            if (base.Comp.BuManageMode != BuManageMode.NotManage)
            {
                //入力するか自動で埋まるか
                cell = JournalCommonTools.CreateBodyCell_BuCode("MatchBuCode", 0, 2, base.Comp.BuCodeLength);
                column.Cells.Add(cell);
                cell.Partner = m_CellPartner;

                float matchBuCodeWidth = cell.TextWidth;
                // The text cell starts where the code cell ends and takes the rest of the 18-wide
                // column. For example, a code width of 5 gives a text cell at x 5 that is 13 wide.
                cell = JournalCommonTools.CreateBodyCell_BuText("MatchBuText", matchBuCodeWidth, 2);
                cell.TextWidth = 18 - matchBuCodeWidth;
                cell.Partner = "MatchBuCode";
                cell.ToolTipBehaviour = ToolTipBehaviour.Right;
                cell.ToolTipVisible = true;
                cell.CanResize = true;
                cell.CellStyle.Anchor = CellAnchorStyles.Vertical;
                column.Cells.Add(cell);

                matchBuCodeWidth += cell.TextWidth;
            }
            //ボディ高さにフッター行を合わせるために下に空欄セルを配置する
            cell = JournalTableTools.CreateBlankCell(0, 2, base.Comp.BuManageMode != BuManageMode.NotManage
                ? "MatchBuCode"
                : "RemCode");
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.TextWidth = 18;
            column.Cells.Add(cell);
            ret.BodyColumns.Add(column);

            //フッター行（差額）
            column = new TormetoColumn("DiffMoney", 17);
            column.Style = new TormetoColumnStyle(
                DefaultLabelStyle.TableRowForeColor,
                DefaultLabelStyle.TableRowBackColor);
            column.Gradient = GradientEnabled.True;
            cell = JournalCommonTools.CreateFooterCell_Money("Diff", 0, 0);
            column.Cells.Add(cell);

            var columnFooterRow = new TormetoRowColumn(column.Name);
            var cellFooterRow = new TormetoRowCell(cell.Name);
            columnFooterRow.Cells.Add(cellFooterRow);

            ret.RowColumns.Add(columnFooterRow);
            ret.FooterColumns.Add(column);

            return ret;
        }

        #region private メソッド

        /// <summary>
        /// 配賦先の列作成
        /// </summary>
        private JournalTableColumns CreateAllocationDestinationColumns()
        {
            var ret = new JournalTableColumns();
            // w and h feed JournalTableTools.GetColumnWidth. w starts at 3.
            int w = 3, h = 40;

            //表ヘッダ部（配賦先）
            var buTitle = string.Format(AllocationDestination, TermTool.会計区分);
            string partnerName = "MgrCode";
            if (base.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // w grows to the business code length when that is larger, for example 6 for a
                // length of 6. h stays 40.
                w = Math.Max(w, (int)base.Comp.BuCodeLength);
                h = Math.Max(h, 40);
                buTitle = string.Format(AllocationDestination, TermTool.事業_区分抜き_半角ｶﾅ);
                partnerName = "MainBuCode";
            }

            //伝票番号がある場合は表示する
            if (base.Comp.JournalNumberMode != JournalNumberMode.NotUse)
            {
                // When journal numbers are used in any mode, the title gets "／伝票番号" appended.
                buTitle = string.Format("{0}／{1}", buTitle, "伝票番号");
            }

            //ヘッダ行とボディ行の幅を揃えるための準備
            var columnWidth = JournalTableTools.GetColumnWidth(w, h);

            var column = new TormetoColumn("AllocationDestination", columnWidth);
            var cell = new TormetoCell(buTitle, CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);

            ret.HeaderColumns.Add(column);

            //表ボディ部（会計、事業、伝票）
            //会計
            column = new TormetoColumn("AllocationDestination", columnWidth);

            //１行目
            cell = JournalTableTools.CreateBlankCell(0, 0, "MgrCode");
            cell.CellStyle.BorderSide = CellBorderSide.Right;
            column.Cells.Add(cell);

            //２行目
            cell = JournalTableTools.CreateBlankCell(0, 1, partnerName);
            cell.CellStyle.BorderSide = CellBorderSide.Right;
            cell.Partner = partnerName;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0,  0);
            column.Cells.Add(cell);

            // The name starts 2 past the code width. For example, w = 3 puts MgrName at x 5.
            cell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", w + 2, 0);
            cell.Partner = "MgrCode";
            column.Cells.Add(cell);

            //事業
            if (base.Comp.BuManageMode != BuManageMode.NotManage)
            {
                cell = JournalCommonTools.CreateBodyCell_BuCode("MainBuCode", 0, 1, base.Comp.BuCodeLength);
                cell.Partner = "MgrCode";
                column.Cells.Add(cell);

                cell = JournalCommonTools.CreateBodyCell_BuText("MainBuText", w + 2, 1);
                cell.Partner = "MainBuCode";
                column.Cells.Add(cell);
            }

            //伝票番号
            cell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 0, 2, base.Comp.JournalNumberMode);
            cell.TextWidth = 7;
            cell.MaxLimit = 99999;
            cell.MinLimit = 0;
            cell.Partner = partnerName;
            cell.CellStyle.Alignment = StringAlignment.Near;

            //手動採番の場合のみ入力可
            cell.Enabled = base.Comp.JournalNumberMode == JournalNumberMode.Manually;
            column.Cells.Add(cell);

            cell = JournalTableTools.CreateBlankCell(0, 2, "JournalNum");
            cell.Partner = "JournalNum";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            ret.BodyColumns.Add(column);

            //フッタ部（合計）
            column = new TormetoColumn("TotalMoney", columnWidth + 17);
            cell = new TormetoCell("合　　計", CellType.Label);
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            ret.FooterColumns.Add(column);

            return ret;
        }

        /// <summary>
        /// 比率用の列を作成する
        /// </summary>
        /// <returns></returns>
        private JournalTableColumns CreateRatioColumns()
        {
            var ret = new JournalTableColumns();

            //表ヘッダ部（比率）
            var column = new TormetoColumn("Ratio", 17);
            var cell = new TormetoCell("比率", CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            ret.HeaderColumns.Add(column);

            //表ボディ部（比率：部門、比率：科目）
            column = new TormetoColumn("Ratio", 17);

            //部門比率欄
            cell = JournalTableTools.CreateBlankCell(0, 0, "RatioBu");
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.TextHeight = 1;
            cell.TextWidth = 17;
            column.Cells.Add(cell);

            //科目比率欄
            cell = JournalTableTools.CreateBlankCell(0, 1, "RatioKmk");
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.TextHeight = 2;
            cell.TextWidth = 17;
            column.Cells.Add(cell);

            //部門比率
            cell = JournalCommonTools.CreateBodyCell_Rate("RatioBu", 0, 0);
            cell.Partner = m_CellPartner;
            cell.CellStyle.LockText = "************.**";

            //部門比率にはマイナスフラグ有効
            cell.AllowMinus = true;
            //マイナスで入力する場合に11桁使用可能にする。
            cell.MinusLimitLength = 11;

            column.Cells.Add(cell);

            //比率欄（計算で右カッコと科目比率を埋める等）
            float remainingWidth = column.TextWidth - 2;
            cell = CreateBodyCell_Bracket("BracketRight", string.Empty, remainingWidth, 1);
            cell.Partner = "RatioKmk";
            cell.CellStyle.LockText = "  ";
            column.Cells.Add(cell);

            remainingWidth -= 8;
            cell = new TormetoCell("RatioKmk", CellType.Number, remainingWidth, 1);
            cell.Partner = "RatioBu";
            cell.TableType = typeof(decimal);
            cell.TextHeight = 1;
            cell.TextWidth = 8;
            cell.AllowMinus = true;
            cell.EditMode = true;

            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.LockText = "*****.**";
            // RatioKmk accepts 4 characters, 3 when negative, with 2 decimal places. IME is off
            // for numeric entry.
            cell.LimitLength = 4;
            cell.MinusLimitLength = 3;
            cell.DecimalDigit = 2;
            cell.ImeMode = System.Windows.Forms.ImeMode.Off;
            column.Cells.Add(cell);

            remainingWidth -= 2;
            cell = CreateBodyCell_Bracket("BracketLeft", string.Empty, remainingWidth, 1);
            cell.Partner = "RatioKmk";
            cell.CellStyle.LockText = "  ";
            column.Cells.Add(cell);

            ret.BodyColumns.Add(column);
            return ret;
        }

        /// <summary>
        /// 括弧セルを作成する。
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="fixText"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private TormetoCell CreateBodyCell_Bracket(string cellName, string fixText, float x, float y)
        {
            // Disabled, non-editable 2-by-1 text cell at (x, y) with centered fixText. Both
            // callers pass string.Empty and then set their own LockText.
            var cell = new TormetoCell(cellName, CellType.Text, x, y);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.TextWidth = 2;
            cell.TextHeight = 1;
            cell.Enabled = false;
            cell.EditMode = false;
            cell.CellStyle.FixText = fixText;
            return cell;
        }

        #endregion
    }

}
