/*
 * Defines the tree table's custom row templates and the cells of its money columns, and handles
 * the table's events that carry a typed amount or distribution mode into the row's budget object
 * and save it through the Controller. Each template is built by naming an AccCustomRow, optionally
 * colouring it, adding columns, and registering it in TreeTable.CustomRows. Editing runs in a
 * fixed order: GotCellFocus calls Controller.BeginModify for the row, CellValueChanged raises
 * IsChangedValue, and LostCellFocus reflects the value into Controller.ModifyTargetData.
 * LeaveInputRow then saves, updates the budget figures and calls EndModify. RetrieveModifiedData,
 * UpdateBudgetHeader and UpdateBudgetKmk move the input-frame row's data into and out of a
 * BEBudget exchanged with the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.Controls;
using static TORMETO.Acc.ClCommon.AccCommonTableDefine;
using TORMETO.UITools;
using TORMETO.Acc.ClientProxy.Budget;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.Client.Journal.N910
{
    public partial class MainForm : ReportOutputMainFormBase
    {
        /// <summary>
        /// 固定表示の行に定義する合計値のカスタムカラムを作る
        /// </summary>
        /// <param name="row"></param>
        private void CreateCustomRow_FixMoneyColumn(AccCustomRow row)
        {
            // The one variable is reused for every column added. ProgramId chooses both which
            // money columns exist and their left-to-right order: "N910" gives only ColumnMoney;
            // "N940" gives Money, Before, After; any other id gives Before, Money, After.
            AccCustomColumn column;
            // 固定幅合計
            if (Controller.ClientInfo.ProgramId == "N910")
            {
                column = new AccCustomColumn("ColumnMoney");
                // Only the CellMoney cell gets editMode true; the before and after amount cells
                // are always built with false.
                CreateBodyFixMoneyCell(column, true, "CellMoney", "CellMoneyBracketLeft", "CellMoneyBracketRight");
                row.CustomColumns.Add(column);
            }
            else if (Controller.ClientInfo.ProgramId == "N940")
            {
                column = new AccCustomColumn("ColumnMoney");
                CreateBodyFixMoneyCell(column, true, "CellMoney", "CellMoneyBracketLeft", "CellMoneyBracketRight");
                row.CustomColumns.Add(column);

                // 補正前
                column = new AccCustomColumn("ColumnBeforeMoney");
                CreateBodyFixMoneyCell(column, false, "CellBeforeMoney", "CellBeforeMoneyBracketLeft", "CellBeforeMoneyBracketRight");
                row.CustomColumns.Add(column);

                // 補正後
                column = new AccCustomColumn("ColumnAfterMoney");
                CreateBodyFixMoneyCell(column, false, "CellAfterMoney", "CellAfterMoneyBracketLeft", "CellAfterMoneyBracketRight");
                row.CustomColumns.Add(column);
            }
            else
            {
                // Every ProgramId other than the two above lands here, so this is the default
                // layout, with the money column between the before and after columns.
                column = new AccCustomColumn("ColumnBeforeMoney");
                CreateBodyFixMoneyCell(column, false, "CellBeforeMoney", "CellBeforeMoneyBracketLeft", "CellBeforeMoneyBracketRight");
                row.CustomColumns.Add(column);

                column = new AccCustomColumn("ColumnMoney");
                CreateBodyFixMoneyCell(column, true, "CellMoney", "CellMoneyBracketLeft", "CellMoneyBracketRight");
                row.CustomColumns.Add(column);

                column = new AccCustomColumn("ColumnAfterMoney");
                CreateBodyFixMoneyCell(column, false, "CellAfterMoney", "CellAfterMoneyBracketLeft", "CellAfterMoneyBracketRight");
                row.CustomColumns.Add(column);
            }
        }

        /// <summary>
        /// 固定勘定通常行のカスタム行定義を作る
        /// </summary>
        private void CreateCustomRow_FixNormal()
        {
            // A row whose CustomRowName is anything but "MismatchKmkNormalRow" is skipped by
            // LeaveInputRow and by the upward search in LostCellFocus, so rows of this template
            // are never treated as input rows.
            AccCustomRow row = new AccCustomRow("FixNormalRow");
            row.AllNotEdit = true;
            // AllNotEdit is set before the money columns are added, so the row is marked read-only
            // even though the CellMoney cell inside it is built with EditMode true.
            CreateCustomRow_FixMoneyColumn(row);
            // Registering the definition is the last step, so the row is handed over with all of
            // its columns already in place.
            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// 勘定科目固定行にカスタム行を作る
        /// </summary>
        private void CreateCustomRow_FixKmk()
        {
            AccCustomRow row = new AccCustomRow("FixKmkRow");
            row.AllNotEdit = true;
            CreateCustomRow_FixMoneyColumn(row);

            // 計算表示型
            AccCustomColumn column = new AccCustomColumn("ColumnDistributionType");
            // The distribution-type column is added with a name only and no cells; it follows the
            // money columns so it keeps the same position as in the other templates.
            row.CustomColumns.Add(column);
            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// 科目グループ行のカスタム行定義を作る
        /// </summary>
        private void CreateCustomRow_KmkGroup()
        {
            AccCustomRow row = new AccCustomRow("KmkGroupRow");
            row.AllNotEdit = true;
            // 背景色・文字色
            Color foreColor = TableColorsDefine.KmkGroupRowForeColor;
            // Style and AltStyle share the fore colour and differ only in the background,
            // TableRowBackColor versus TableRowAltBackColor.
            row.Style = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowBackColor);
            row.AltStyle = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowAltBackColor);

            // Money columns are added after the colours are set; the order of these steps doesn't
            // matter to the column list, which only grows by Add.
            CreateCustomRow_FixMoneyColumn(row);

            // 計算表示型
            AccCustomColumn column = new AccCustomColumn("ColumnDistributionType");
            row.CustomColumns.Add(column);

            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// 合計行のカスタム行定義を作る
        /// </summary>
        private void CreateCustomRow_Calculation()
        {
            // This row's columns run Code, the money columns, DistributionType, Details when
            // DetailsShow is true, then Notes.
            AccCustomRow row = new AccCustomRow("CalculationRow");
            row.AllNotEdit = true;
            // 背景色・文字色
            Color foreColor = TableColorsDefine.GetTotalRowForeColor(
                MainTabControl.SelectedTab == TabPageIE ? NpcPaperType.IeContract : NpcPaperType.CsContract
                );
            // The fore colour comes from the tab selected when this method runs: TabPageIE gives
            // NpcPaperType.IeContract, any other tab CsContract. Switching tabs later leaves this
            // definition's colour as it was.
            row.Style = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowBackColor);
            row.AltStyle = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowAltBackColor);
            // ColumnCode must be added before CreateCustomRow_FixMoneyColumn so that it comes
            // first in the row.
            row.CustomColumns.Add(new AccCustomColumn("ColumnCode"));

            CreateCustomRow_FixMoneyColumn(row);

            // 計算表示型
            AccCustomColumn column = new AccCustomColumn("ColumnDistributionType");
            row.CustomColumns.Add(column);
            // DetailsShow is read once here, so the definition has a Details column only if
            // details were shown at build time.
            if (DetailsShow)
            {
                // 補助表示
                row.CustomColumns.Add(new AccCustomColumn("ColumnDetails"));
            }
            // 摘要
            row.CustomColumns.Add(new AccCustomColumn("ColumnNotes"));

            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// ヘッドラインのカスタム行定義を作る
        /// </summary>
        private void CreateCustomRow_HeadLine()
        {
            // Same colours and trailing columns as the calculation row, but the money columns are
            // added by name only, with none of the bracket and amount cells CreateBodyFixMoneyCell
            // would give them.
            AccCustomRow row = new AccCustomRow("HeadLineRow");
            row.AllNotEdit = true;
            // 背景色・文字色
            Color foreColor = TableColorsDefine.GetTotalRowForeColor(
                MainTabControl.SelectedTab == TabPageIE ? NpcPaperType.IeContract : NpcPaperType.CsContract
                );
            row.Style = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowBackColor);
            row.AltStyle = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowAltBackColor);

            row.CustomColumns.Add(new AccCustomColumn("ColumnCode"));
            // 固定幅合計
            if (Controller.ClientInfo.ProgramId == "N910")
            {
                // The per-ProgramId order below repeats CreateCustomRow_FixMoneyColumn's order so
                // the headline columns line up with the body rows.
                row.CustomColumns.Add(new AccCustomColumn("ColumnMoney"));
            }
            else if (Controller.ClientInfo.ProgramId == "N940")
            {
                row.CustomColumns.Add(new AccCustomColumn("ColumnMoney"));
                // 補正前
                row.CustomColumns.Add(new AccCustomColumn("ColumnBeforeMoney"));
                // 補正後
                row.CustomColumns.Add(new AccCustomColumn("ColumnAfterMoney"));
            }
            else
            {
                // 補正前
                row.CustomColumns.Add(new AccCustomColumn("ColumnBeforeMoney"));
                // 合計
                row.CustomColumns.Add(new AccCustomColumn("ColumnMoney"));
                // 補正後
                row.CustomColumns.Add(new AccCustomColumn("ColumnAfterMoney"));
            }

            // 計算表示型
            AccCustomColumn column = new AccCustomColumn("ColumnDistributionType");
            // DistributionType, optional Details and Notes follow in the same order as in
            // CreateCustomRow_Calculation.
            row.CustomColumns.Add(column);
            if (DetailsShow)
            {
                // 補助表示
                row.CustomColumns.Add(new AccCustomColumn("ColumnDetails"));
            }
            // 摘要
            row.CustomColumns.Add(new AccCustomColumn("ColumnNotes"));

            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// 不整合勘定科目の情報通常行を作る
        /// </summary>
        private void CreateCustomRow_MismatchKmkNormal()
        {
            // Unlike the other templates, this one does not set AllNotEdit and adds no columns; it
            // only recolours. Along with unnamed rows, it is the only row type that LeaveInputRow
            // saves and that LostCellFocus can move focus to.
            AccCustomRow row = new AccCustomRow("MismatchKmkNormalRow");
            // 背景色・文字色
            Color foreColor = TableColorsDefine.IsMismatchKmkRowForeColor;
            row.Style = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowBackColor);
            row.AltStyle = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowAltBackColor);

            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// 固定幅の不整合勘定科目の情報通常行を作る
        /// </summary>
        private void CreateCustomRow_FixMismatchKmkNormal()
        {
            // This is the mismatch colouring plus AllNotEdit and the fixed money columns, so it is
            // not an input row like MismatchKmkNormalRow.
            AccCustomRow row = new AccCustomRow("FixMismatchKmkNormalRow");
            row.AllNotEdit = true;
            // 背景色・文字色
            Color foreColor = TableColorsDefine.IsMismatchKmkRowForeColor;
            row.Style = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowBackColor);
            row.AltStyle = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowAltBackColor);

            CreateCustomRow_FixMoneyColumn(row);

            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// 固定幅の不整合勘定科目行にカスタム行を作る
        /// </summary>
        private void CreateCustomRow_FixMismatchKmk()
        {
            // Same as the fixed mismatch normal row, plus the distribution-type column, matching
            // the layout of FixKmkRow in the mismatch colour.
            AccCustomRow row = new AccCustomRow("FixMismatchKmkRow");
            row.AllNotEdit = true;
            // 背景色・文字色
            Color foreColor = TableColorsDefine.IsMismatchKmkRowForeColor;
            row.Style = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowBackColor);
            row.AltStyle = new TormetoColumnStyle(foreColor, DefaultLabelStyle.TableRowAltBackColor);

            CreateCustomRow_FixMoneyColumn(row);

            // 計算表示型
            AccCustomColumn column = new AccCustomColumn("ColumnDistributionType");
            row.CustomColumns.Add(column);
            TreeTable.CustomRows.Add(row);
        }

        /// <summary>
        /// キャプションセルを作る
        /// </summary>
        /// <param name="fixText">固定で表示するテキスト</param>
        /// <param name="name">名前</param>
        /// <returns></returns>
        private TormetoCell CreateCaptionCell(string fixText, string name)
        {
            // Both overloads add the same 3D border on the right and bottom sides; only the cell
            // name differs.
            TormetoCell cell = CreateBaseCaptionCell(name, fixText);

            // 枠線
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            return cell;
        }

        /// <summary>
        /// キャプションセルを作る
        /// </summary>
        /// <param name="fixText">固定で表示するテキスト</param>
        /// <returns></returns>
        private TormetoCell CreateCaptionCell(string fixText)
        {
            // This overload passes string.Empty as the cell name, so such caption cells cannot be
            // told apart by name.
            TormetoCell cell = CreateBaseCaptionCell(string.Empty, fixText);

            // 枠線
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            return cell;
        }

        /// <summary>
        /// ベースのキャプションセルを作る
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="fixText">固定で表示するテキスト</param>
        /// <returns></returns>
        private TormetoCell CreateBaseCaptionCell(string name, string fixText)
        {
            // Each caption cell is a String cell whose shown text is FixText, centred on both
            // axes.
            TormetoCell cell = new TormetoCell(name, CellType.String);

            // 真ん中に表示
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;

            // 固定表示テキスト
            cell.CellStyle.FixText = fixText;

            return cell;
        }

        /// <summary>
        /// カラムの金額部分で可変幅の部分を作る
        /// </summary>
        /// <param name="column">カラム</param>
        /// <param name="editMode">編集可能か</param>
        /// <param name="cellName">セル名</param>
        /// <param name="cellLeftName">開きかっこセル名</param>
        /// <param name="cellRightName">閉じかっこセル名</param>
        private void CreateBodyMoneyCell(TormetoColumn column, bool editMode, string cellName, string cellLeftName, string cellRightName)
        {
            // 可変幅の部分に表示するかっこ
            TormetoCell cell = CreateBaseCaptionCell(cellLeftName, StringDefine.GetStringBracket(MoneyColumnBracket.Right, true));
            // 幅・表示位置
            cell.TextWidth = 1.0f;
            // Both bracket cells use MoneyColumnBracket.Right; the second argument, true here and
            // false for the right cell, picks which bracket string each one gets. The same string
            // is used as FixText and as LockText.
            cell.TextLocation = PointF.Empty;
            // 固定幅
            cell.CellStyle.LockText = StringDefine.GetStringBracket(MoneyColumnBracket.Right, true);
            // 幅を変更する際の連動セル設定
            cell.Partner = "CellMoney";
            // All three cells name "CellMoney" as Partner, whatever cellName is passed.
            column.Cells.Add(cell);

            // 可変幅の部分に表示する合計
            cell = CreateMoneyCell(cellName);
            cell.EditMode = editMode;
            // 幅・表示位置
            cell.TextWidth = 17.0f;
            cell.TextLocation = new PointF(1.0f, 0.0f);
            // 幅を変更する際の連動セル設定
            cell.Partner = "CellMoney";
            column.Cells.Add(cell);

            // 可変幅の部分に表示するかっこ
            cell = CreateBaseCaptionCell(cellRightName, StringDefine.GetStringBracket(MoneyColumnBracket.Right, false));
            // 幅・表示位置
            cell.TextWidth = 1.0f;
            // The x position 18 is the amount cell's start of 1 plus its width of 17.
            cell.TextLocation = new PointF(18.0f, 0.0f);
            // 固定幅
            cell.CellStyle.LockText = StringDefine.GetStringBracket(MoneyColumnBracket.Right, false);
            // 幅を変更する際の連動セル設定
            cell.Partner = "CellMoney";
            column.Cells.Add(cell);
        }

        /// <summary>
        /// 固定幅のカラムの金額部分を作る
        /// </summary>
        /// <param name="column">カラム</param>
        /// <param name="editMode">編集可能か</param>
        /// <param name="cellName">セル名</param>
        /// <param name="cellLeftName">開きかっこセル名</param>
        /// <param name="cellRightName">閉じかっこセル名</param>
        private void CreateBodyFixMoneyCell(AccCustomColumn column, bool editMode, string cellName, string cellLeftName, string cellRightName)
        {
            // 可変幅の部分に表示するかっこ
            TormetoCell cell = CreateBaseCaptionCell(cellLeftName, string.Empty);
            // 幅・表示位置
            cell.TextWidth = 1.0f;
            cell.TextLocation = PointF.Empty;
            column.Cells.Add(cell);

            // 可変幅の部分に表示する合計
            cell = CreateMoneyCell(cellName);
            // editMode is set only on the amount cell; the two bracket cells keep the default from
            // CreateBaseCaptionCell.
            cell.EditMode = editMode;
            // 幅・表示位置
            cell.TextWidth = 17.0f;
            cell.TextLocation = new PointF(1.0f, 0.0f);
            column.Cells.Add(cell);

            // 可変幅の部分に表示するかっこ
            cell = CreateBaseCaptionCell(cellRightName, string.Empty);
            // 幅・表示位置
            cell.TextWidth = 1.0f;
            cell.TextLocation = new PointF(18.0f, 0.0f);
            column.Cells.Add(cell);
        }

        /// <summary>
        /// フッター部の金額欄用のカラムを作る
        /// </summary>
        /// <param name="column">フッター部の金額欄用のカラム</param>
        /// <param name="cellName">セル名</param>
        private void CreateFootMoneyCell(TormetoColumn column, string cellName)
        {
            // The footer amount is locked when any entry in IeBudgetKmkList has KmkLockType
            // Reference. With no document or no report, isLock stays false.
            bool isLock = false;
            if ((ViewDocument != null) && (ViewDocument.BudgetReport != null))
            {
                // 科目ロック
                isLock = ViewDocument.BudgetReport.IeBudgetKmkList.Exists(target => target.KmkLockType == MasterLockType.Reference);
            }

            TormetoCell cell;
            // 可変幅の部分に表示するかっこ
            cell = CreateBaseCaptionCell(string.Empty, string.Empty);
            cell.TextWidth = 1.0f;
            // The footer cells sit at y 1.0 with height 1, one unit below the body cells, which
            // sit at y 0. They use the same x layout of 0 / 1 / 18.
            cell.TextLocation = new PointF(0.0f, 1.0f);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top;
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell.TextHeight = 1.0f;

            column.Cells.Add(cell);

            // 可変幅の部分に表示する合計
            cell = CreateMoneyCell(cellName);
            cell.TextWidth = 17.0f;
            cell.TextLocation = new PointF(1.0f, 1.0f);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top;
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell.TextHeight = 1.0f;
            // Only the amount cell takes the lock; the two bracket cells are never locked.
            cell.Locked = isLock;
            column.Cells.Add(cell);

            // 可変幅の部分に表示するかっこ
            cell = CreateBaseCaptionCell(string.Empty, string.Empty);
            cell.TextWidth = 1.0f;
            cell.TextLocation = new PointF(18.0f, 1.0f);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top;
            // Each of the three footer cells gets its own new style with the normal row colours,
            // so footer cells do not take a row template's colours.
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell.TextHeight = 1.0f;

            column.Cells.Add(cell);
        }

        /// <summary>
        /// 金額セルを作る
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <returns>金額セル</returns>
        private TormetoCell CreateMoneyCell(string cellName)
        {
            // The money cell is a Numeric cell with thousands separators, aligned right and
            // centred vertically.
            TormetoCell cell = new TormetoCell(cellName, CellType.Numeric);

            // 桁区切り記号を表示する
            cell.FormatComma = true;
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            // 全体で12桁(***,***,***,***)
            cell.LimitLength = 12;
            // マイナスあり
            cell.MinusLimitLength = 11;
            cell.CellStyle.LockText = "***,***,***,***";
            cell.AllowMinus = true;

            return cell;
        }

        /// <summary>
        /// グリッドのセルがクリックされた時に処理を行います
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">セル・イベント引数</param>
        private void TreeTable_ClickCell(object sender, CellEventArgs args)
        {
            // A click only reaches MainViewClick when the table has no data rows; clicks on a
            // filled table are left to the other handlers.
            if (TreeTable.DataRowCount == 0)
            {
                MainViewClick();
            }
        }

        /// <summary>
        /// 行指定（1A）の列がフォーカスを失った時
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">入力行イベント引数</param>
        private void TreeTable_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // Nothing is saved without a document or with an empty table.
            if ((ViewDocument == null) || (TreeTable.DataRowCount == 0))
            {
                return;
            }

            // Only acts when the Controller holds source data for a modification, which
            // GotCellFocus begins through BeginModify.
            if (Controller.ModifyTargetSourceData != null)
            {
                AccTreeData view = TreeTable.GetOpenTreeData(args.RowIndex);
                // Rows with a custom name other than MismatchKmkNormalRow, such as fixed, group,
                // headline and calculation rows, are never saved here.
                if (view == null || ((string.IsNullOrEmpty(view.CustomRowName) == false) &&
                    (view.CustomRowName != "MismatchKmkNormalRow")))
                {
                    return;
                }

                // 値が変更されている場合にメインのデータを保存する
                if (IsChangedValue)
                {
                    // 保存に失敗したら変更前データに戻す
                    if (!Controller.Save())
                    {
                        // The steps after this run whether Save succeeded or failed: on failure
                        // the data is first rolled back, then the budget figures, the flag and
                        // EndModify follow as usual.
                        Controller.CancelModifiedData();
                    }

                    // 予算額データを更新
                    UpdateBudgetNumber();
                    // The flag is cleared before EndModify and the refresh, so one edit leads to a
                    // single save even if this event fires again.
                    IsChangedValue = false;
                    // ModifiedUpdateKeyに基づいて入力データを更新
                    Controller.EndModify();

                    // 変更した行を変更されているのでリロード
                    RefreshCellData(view);
                }
            }
        }

        /// <summary>
        /// セルの値の入力チェック時に発生します
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">中止可能セル・イベント引数</param>
        private void TreeTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // The flag is reset on every validation, so only the latest key press decides whether
            // LostCellFocus moves focus up.
            IsMovePreviousLine = false;

            if (args.CellName == "CellMoney")
            {
                // A cleared cell whose old value was exactly 0 is set back to 0, leaving it at 0
                // rather than blank. The cast assumes CurValue holds a decimal.
                if ((args.NewValue == null) && (args.CurValue != null) && ((decimal )args.CurValue == Decimal.Zero))
                {
                    // nullの時は0をセットする
                    TreeTable.SetCellValue(args.Point.Y, args.CellName, (decimal )0);
                }
                Keys keys = args.KeyData & Keys.KeyCode;
                // The modifier test is an exact match, so Shift+Tab and Shift+Return set the flag,
                // but Ctrl+Shift+Tab does not.
                if ((args.KeyData & Keys.Modifiers) == Keys.Shift)
                {
                    if ((keys == Keys.Tab) || (keys == Keys.Return))
                    {
                        IsMovePreviousLine = true;
                    }
                }

            }
        }

        /// <summary>
        /// フォーカスを失った時に変更した内容を一時的に保存する。
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">セル・イベント引数</param>
        private void TreeTable_LostCellFocus(object sender, CellEventArgs args)
        {
            // Only real cell elements of a filled table with a document are handled.
            if ((args.ElementType != ViewElementType.Cell) ||
                (TreeTable.DataRowCount == 0) ||
                (ViewDocument == null))
            {
                return;
            }

            // 行指定（1A）への入力イベントでは無い場合は抜ける
            if (Controller.ModifyTargetData == null)
            {
                return;
            }

            // The value is written into the Controller's modify target, which is the row object
            // LeaveInputRow later saves.
            BEBudgetKmk beBudgetKmk = Controller.ModifyTargetData;

            if (args.CellName == "CellDistributionType")
            {
                // A result of Cancel means nothing changed or the user declined, so the row is not
                // redrawn.
                if (ReflectDistributionModeToRowData(args.Point.Y, beBudgetKmk) != RefreshState.Cancel)
                {
                    RefreshCellData(TreeTable.GetOpenTreeData(args.Point.Y));
                }
            }
            else if (args.CellName == "CellMoney")
            {
                if (ReflectTotalToRowData(args.Point.Y, beBudgetKmk) != RefreshState.Cancel)
                {
                    RefreshCellData(TreeTable.GetOpenTreeData(args.Point.Y));
                }

                // The move up runs after the reflect step, so the amount is stored before focus
                // leaves the row.
                if (IsMovePreviousLine)
                {
                    // Scans upward from the row above for the nearest unnamed or
                    // MismatchKmkNormalRow row and puts the input frame and focus on its
                    // distribution-type cell. For example, leaving row 5 with Shift+Tab when rows
                    // 4 and 3 are a group row and a fixed row, and row 2 is unnamed, focuses row
                    // 2. If no such row exists, focus stays where it is.
                    for (int i = args.Point.Y - 1; 0 <= i; i--)
                    {
                        AccTreeData itemView = TreeTable.GetOpenTreeData(i);
                        if (string.IsNullOrEmpty(itemView.CustomRowName) ||
                            (itemView.CustomRowName == "MismatchKmkNormalRow"))
                        {
                            TreeTable.InputFrame = new Point(0, i);
                            TreeTable.SetCellFocus(i, "CellDistributionType");
                            break;
                        }
                    }
                    // The flag is cleared whether or not a target row was found.
                    IsMovePreviousLine = false;
                }
            }
        }

        /// <summary>
        /// 配分方法を反映
        /// </summary>
        /// <param name="index">行データのインデックス</param>
        /// <param name="beBudgetKmk">勘定科目予算</param>
        /// <returns>データが再描画されるかどうか</returns>
        private RefreshState ReflectDistributionModeToRowData(int index, BEBudgetKmk beBudgetKmk)
        {
            // The cell holds a DistributionItemInfo; only its DistributionMode is compared with
            // the mode stored on the budget object.
            DistributionItemInfo info = (DistributionItemInfo)TreeTable.GetCellValue(index, "CellDistributionType");
            DistributionMode distributionMode = info.DistributionMode;

            DistributionMode bemode = beBudgetKmk.DistributionMode;
            if (distributionMode == bemode)
            {
                return RefreshState.Cancel;
            }

            // 変更前金額取得
            object total = TreeTable.GetCellValue(index, "CellMoney");
            // A blank money cell counts as 0, which skips the confirmation below.
            decimal beforeTotal = 0;
            if (total != null)
            {
                beforeTotal = (decimal)total;
            }

            // The question is asked only when the amount is not zero and
            // IsDistributionModeChangeByConfirming is set. Otherwise the change is applied at
            // once.
            if ((beforeTotal != 0) && IsDistributionModeChangeByConfirming)
            {
                // 金額がゼロでは無い場合は確認メッセージを表示する。
                if (!TormetoMessageBox.ShowQuestion(
                    this,
                    MessageChangeDistributionMode.ChangeDistributionMode,
                    Controller.Caption,
                    false)
                )
                {
                    // 変更しないを選択していたら配分方法を戻す
                    info = new DistributionItemInfo();
                    // On refusal, a new DistributionItemInfo with the old mode is written back so
                    // the cell shows what the budget object still holds.
                    info.DistributionMode = bemode;
                    TreeTable.SetCellValue(index, "CellDistributionType", info);
                    return RefreshState.Cancel;
                }
            }

            // 配分方法を合わせる
            beBudgetKmk.DistributionMode = distributionMode;

            // 月別金額を更新
            CalculateMonthlyMoney(beBudgetKmk, beforeTotal);

            return RefreshState.Execute;
        }

        /// <summary>
        /// TextBoxの合計金額を反映
        /// </summary>
        /// <param name="index">行データのインデックス</param>
        /// <param name="beBudgetKmk">勘定科目予算</param>
        /// <returns>データが再描画されるかどうか</returns>
        private RefreshState ReflectTotalToRowData(int index, BEBudgetKmk beBudgetKmk)
        {
            // 変更後金額取得
            object total = TreeTable.GetCellValue(index, "CellMoney");

            // 変更前の合計金額計算
            decimal beforeTotal = beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.Money);

            decimal afterTotal;  // 変更後の値

            if (total != null)
            {
                afterTotal = (decimal)total;
            }
            else
            {
                // ブランクになっている場合は、0を代入してから変更チェックを行う
                if (MoneyTool.RoundOffUnit(beforeTotal, ViewDocument.MonetaryUnitType).ToString("F0").Length > 12)
                {
                    // 表示桁より大きい値があったときは、表示する
                    return RefreshState.Execute;
                }
                afterTotal = Decimal.Zero;
            }

            // A blank cell over monthly amounts that already sum to 0, or a retyped equal total,
            // is no change and leads to no redraw.
            if (afterTotal == beforeTotal)
            {
                return RefreshState.Cancel;
            }

            // 合計金額を反映
            CalculateMonthlyMoney(beBudgetKmk, afterTotal);

            return RefreshState.Execute;
        }

        /// <summary>
        /// フォーカスを得た時の処理
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">セル・イベント引数</param>
        private void TreeTable_GotCellFocus(object sender, CellEventArgs args)
        {
            // Every cell focus begins a modification for the focused row. LostCellFocus reads
            // ModifyTargetData and LeaveInputRow reads ModifyTargetSourceData from the Controller
            // afterwards.
            Controller.BeginModify(TreeTable.GetOpenTreeData(args.Point.Y));
        }

        /// <summary>
        /// 値を変更した際に行う
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">編集セル・イベント引数</param>
        private void TreeTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // The flag is cleared only in LeaveInputRow after a save attempt, so several edits in
            // one row lead to one save.
            IsChangedValue = true;
        }

        /// <summary>
        /// ロウの状態が変更されている（明細表示等）場合、固定行のセット
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">表示状態切替キャンセル引数</param>
        private void TreeTable_SpreadStateChanging(object sender, CancelChangeSpreadStateArgs e)
        {
            // SelectedArea.Y is used here, not InputFrame.Y as in TreeTable_InputFrameChanged. The
            // change itself is never cancelled.
            SetRowInfo(TreeTable.SelectedArea.Y);
        }

        /// <summary>
        /// ダブルクリックで摘要設定を開く
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">セル・イベント引数</param>
        private void TreeTable_DoubleClickCell(object sender, CellEventArgs args)
        {
            // Only the notes cell responds to double-click.
            if (args.CellName != "CellNotes") return;

            // 行のデータを取得
            AccTreeData accTreeData = TreeTable.GetOpenTreeData(args.Point.Y);
            if (accTreeData == null) return;

            BEBudgetKmk target = accTreeData.Tag as BEBudgetKmk;
            if (target == null) return;
            
            // 科目行、科目ロック以外の場合
            if ((target.DisplayItemType == DisplayItemType.Kmk) && (target.KmkLockType != MasterLockType.Reference))
            {
                OnNotesSetting();
            }
        }

        /// <summary>
        /// ロウのクリック時に処理を行います
        /// </summary>
        /// <param name="sender">イベント・ソース</param>
        /// <param name="e">セル・イベント引数</param>
        private void TreeTable_InputFrameChanged(object sender, EventArgs e)
        {
            // 予算勘定科目を変更したとき
            if (TreeTable.InputFrame.Y < 0) return;

            // 固定行の予算金額・予算勘定科目情報・脚注を設定
            SetRowInfo(TreeTable.InputFrame.Y);
        }

        /// <summary>
        /// 更新された情報を引き当てる
        /// </summary>
        /// <param name="beBudget">予算</param>
        /// <returns>処理成否</returns>
        public bool RetrieveModifiedData(BEBudget beBudget)
        {
            // Fills the given BEBudget with one header and one data entry built from the row under
            // the input frame. It returns false after showing a message when there is no report or
            // no row there.
            BEBudgetReport beBudgetReport = ViewDocument.BudgetReport;

            // 入力フレームが勘定科目を指していなかったら失敗
            AccTreeData view = TreeTable.GetOpenTreeData(TreeTable.InputFrame.Y);
            if ((beBudgetReport == null) || (view == null))
            {
                TormetoMessageBox.ShowExclamation(this, "入力中の予算データがありません。", Controller.ClientInfo.Caption);
                return false;
            }
            BEBudgetKmk beBudgetKmk = view.Tag as BEBudgetKmk;

            // A new header is built when the document is read-only or holds no headers. Otherwise
            // the first stored header is reused, which is the single header UpdateBudgetHeader
            // keeps.
            if (ViewDocument.IsAllNotEdit ||
                (beBudgetReport.BudgetHeaderList == null) || (beBudgetReport.BudgetHeaderList.Count() == 0))
            {
                // 予算ヘッダを作成する
                beBudget.BudgetHeader = CreateBudgetHeader();
            }
            else
            {
                // 予算ヘッダの設定
                beBudget.BudgetHeader = beBudgetReport.BudgetHeaderList[0];
            }

            // 予算データの作成
            BEBudgetData budgetData = new BEBudgetData();
            // 勘定科目ID
            budgetData.KmkId = beBudgetKmk.KmkId;
            // Each field below is copied from the row's budget object to the data entry sent to
            // the server.
            budgetData.CyuId = beBudgetKmk.CyuId;
            // 諸口コード
            budgetData.ShoId = beBudgetKmk.ShoId;
            // 貸借
            budgetData.DrCrMode = beBudgetKmk.DrCrMode;
            // 配分方法
            budgetData.DistributionMode = beBudgetKmk.DistributionMode;
            // 月次情報
            budgetData.BudgetMonthlyItemList = beBudgetKmk.BudgetMonthlyItemList;
            // 按分補助情報
            budgetData.BudgetItemizeItemList = beBudgetKmk.BudgetItemizeItemList;
            // 脚注情報
            budgetData.FootNotes = beBudgetKmk.FootNotes;

            // One entry is appended to the list as given, without clearing it first;
            // UpdateBudgetKmk later reads index 0 of the server's reply.
            beBudget.BudgetDataList.Add(budgetData);

            return true;
        }

        /// <summary>
        /// 予算ヘッダの情報を更新する
        /// </summary>
        /// <param name="beBudgetWithNotesOver">予算情報(摘要コードオーバー対応)</param>
        public void UpdateBudgetHeader(BEBudgetWithNotesOver beBudgetWithNotesOver)
        {
            BEBudgetReport beBudgetReport = ViewDocument.BudgetReport;

            // A reply without a header clears the stored header list to null, and the next
            // RetrieveModifiedData then builds a new header.
            if (beBudgetWithNotesOver.Budget.BudgetHeader == null)
            {
                beBudgetReport.BudgetHeaderList = null;
                return;
            }

            // Otherwise the list ends up holding only the returned header, reusing the existing
            // list when there is one.
            if (beBudgetReport.BudgetHeaderList == null)
            {
                beBudgetReport.BudgetHeaderList = new List<BEBudgetHeader>();
            }
            else
            {
                beBudgetReport.BudgetHeaderList.Clear();
            }
            beBudgetReport.BudgetHeaderList.Add(beBudgetWithNotesOver.Budget.BudgetHeader);
        }

        /// <summary>
        /// 予算科目の情報を更新する
        /// </summary>
        /// <param name="beBudgetWithNotesOver">予算情報(摘要コードオーバー対応)</param>
        public void UpdateBudgetKmk(BEBudgetWithNotesOver beBudgetWithNotesOver)
        {
            // 選択行の予算勘定科目
            BEBudgetKmk beBudgetKmk = TreeTable.GetOpenTreeData(TreeTable.InputFrame.Y).Tag as BEBudgetKmk;
            // サーバーから取得した予算データ
            BEBudgetData beBudgetData = beBudgetWithNotesOver.Budget.BudgetDataList[0];

            // 配分方法
            beBudgetKmk.DistributionMode = beBudgetData.DistributionMode;
            // 月次情報
            beBudgetKmk.BudgetMonthlyItemList = beBudgetData.BudgetMonthlyItemList;
            // 按分補助情報
            beBudgetKmk.BudgetItemizeItemList = beBudgetData.BudgetItemizeItemList;
            // 脚注情報
            beBudgetKmk.FootNotes = beBudgetData.FootNotes;
        }

        /// <summary>
        /// 事業活動損益補てん資金額または資金収支補助金額に相違があるか
        /// </summary>
        /// <returns></returns>
        private bool IsMismatchDivertMoney()
        {
            // N930の場合のみ
            if (Controller.ClientInfo.ProgramId != "N930")
            {
                return false;
            }

            // ViewDocumentの確認
            if ((ViewDocument == null) || (ViewDocument.IsAllNotEdit) || (ViewDocument.BudgetReport == null))
            {
                return false;
            }

            // 補てん資金の金額が一致している
            if (ViewDocument.BudgetReport.IncomeDivertMoney.Equals(
                ViewDocument.BudgetReport.ExpensesDivertMoney))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 不一致を続ける確認
        /// </summary>
        /// <returns></returns>
        private bool ShowMismatchDivertMoneyMessage()
        {
            // Returns the user's answer to the question about the differing amounts.
            return TormetoMessageBox.ShowQuestion(
                this,
                MessageClose.DivertMoneyNotEqualInputItemChange,
                Controller.ClientInfo.Caption,
                true);
        }

        /// <summary>
        /// 事業活動損益補てん資金額と資金収支補助金額が相違を終了時にチェックする
        /// </summary>
        /// <returns>終了処理続行するか</returns>
        private bool CheckDivertMoney()
        {
            // Returns false when there is no mismatch or the user answers yes. It returns true
            // only when the amounts differ and the user answers no.
            if (!IsMismatchDivertMoney())
            {
                return false;
            }

            if (TormetoMessageBox.ShowQuestion(
                this,
                MessageClose.DivertMoneyNotEqual,
                Controller.ClientInfo.Caption,
                true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 固定行の情報をセットする
        /// </summary>
        /// <param name="rowIndex">行</param>
        private void SetRowInfo(int rowIndex)
        {
            // ヘッダにテキストをセット
            SetHeaderTextKmkInputLock(rowIndex);
            // 予算金額・費目合計金額をセット
            SetFooterText(rowIndex);
            // 脚注
            UpdatePaperSelected(rowIndex);
        }
    }
}
