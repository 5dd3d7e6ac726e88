/*
 * This code drives the allocation grid (TableAllocationDestination) and the row list m_DataList
 * behind it. It picks the next cell to focus, reads and writes cells around a pending insert row,
 * and keeps journal numbers and gray repeated-row styling matched to the data. It also handles the
 * toolbar actions such as save, reload, insert, delete, copy and paste. Row indexes passed in
 * count the insert row as a row of its own, so rows after it are shifted back by one to reach the
 * stored grid row. Row edits follow one order: change m_DataList, renumber or recalculate, call
 * RefreshRows, recompute totals, then call Controller.BeginChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Acc.Client.Journal.Common;
using static TORMETO.Acc.ClTools.JournalControllerCore;

namespace TORMETO.Acc.Client.Journal.N210 {
    /// <summary>
    /// メインフォームクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase {

        #region メソッド
        /// <summary>
        /// 摘要名か課税区分名の次のフォーカスセル名を取得します。
        /// </summary>
        /// <param name="kmk">科目。</param>
        /// <returns>次のセル名を返します。</returns>
        string GetNextCellName_TaxAndRem(BEKmk kmk) {

            // The debit tax class cell comes first, but only when the account uses tax classes and
            // auto-skip is off. After that the remark code cell is used if remarks are entered by
            // code, and the free-text remark cell otherwise.
            string cellName = string.Empty;

            // 課税区分を使用し、自動スキップ設定が"しない"の場合。
            if (IsTaxClassEnabled(kmk, DrCrMode.Dr) && !Controller.RefAndInputSetting.IsSkipTaxClass) {
                cellName = "DrTaxClassCode";
            }
                // 摘要コードを使用する場合。
            else if (Controller.RefAndInputSetting.IsInputRemByCode) {
                cellName = "RemCode";
            }
            else {
                cellName = "RemText";
            }

            return cellName;
        }

        /// <summary>
        /// 貸方課税区分か貸方金額の次のフォーカスセル名を取得します。
        /// </summary>
        /// <param name="kmk">科目。</param>
        /// <returns>次のセル名を返します。</returns>
        string GetNextCellName_TaxAndMoney(BEKmk kmk) {

            // This is the credit-side counterpart of GetNextCellName_TaxAndRem. The credit side
            // has no remark step, so the only fallback is the credit amount cell.
            string cellName = string.Empty;

            // 課税区分を使用し、自動スキップ設定が"しない"の場合。
            if (IsTaxClassEnabled(kmk, DrCrMode.Cr) && !Controller.RefAndInputSetting.IsSkipTaxClass) {
                cellName = "CrTaxClassCode";
            }
            else {
                cellName = "CrMoney";
            }

            return cellName;
        }

        /// <summary>
        /// 行の各項目が未入力状態(補助、諸口)かどうかによってフォーカスセルを決定します。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="drCrMode">貸借区分。</param>
        /// <returns></returns>
        private string GetNextFocusCellNameForRefDialogEx(int row, DrCrMode drCrMode) {
            // Fields are checked in a fixed order: account, then sub-account or middle class, then
            // the sho code. The first empty field whose cell accepts input wins; when all are
            // filled, the choice passes to the tax/remark or tax/amount helpers.
            var drCrDefine = GetDrCrDefine(drCrMode);

            // 科目が未入力の場合は科目コードにフォーカスする。
            var kmk = Controller.JournalMasters.GetKmk(GetKmkId(row, drCrMode));
            if (kmk == null) {
                return drCrDefine.BodyKmkCodeName;
            }
            // 補助が未入力の場合は、入力可能な補助コードあるいは中分類コードにフォーカスする。
            if (Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode)) == null) {
                // If both the sub-account and middle class cells are disabled, no focus target is
                // returned here and the check falls through to the sho code.
                if (TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyHojoCodeName).Enabled) {
                    return drCrDefine.BodyHojoCodeName;
                }
                if (TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyCyuCodeName).Enabled) {
                    return drCrDefine.BodyCyuCodeName;
                }
            }
            // 諸口が未入力の場合は、諸口コードにフォーカスする。
            if (Controller.JournalMasters.GetHojo(GetShoId(row, drCrMode)) == null
                && TableAllocationDestination.BodyColumns.GetCell(drCrDefine.BodyShoCodeName).Enabled) {
                return drCrDefine.BodyShoCodeName;
            }

            // kmk is non-null at this point, because a null account has already returned above.
            if (drCrMode == DrCrMode.Dr) {
                return this.GetNextCellName_TaxAndRem(kmk); // 課税区分あるいは摘要にフォーカスする。
            }
            return this.GetNextCellName_TaxAndMoney(kmk); // 課税区分あるいは貸方金額にフォーカスする。
        }

        /// <summary>
        /// 割振控のセルの値を設定する
        /// </summary>
        /// <param name="row">セル設定行</param>
        /// <param name="cellName">セル名</param>
        /// <param name="value">設定する値</param>
        private void SetCellValue(int row, string cellName, object value)
        {
            // There are three cases. If the row is the open insert row, the value goes to the
            // insert buffer. A row after the insert position is shifted back one, because the grid
            // does not store the insert row. Example: with InsertRowIndex 3, row 3 writes the
            // insert buffer, row 5 writes grid row 4 and row 2 writes grid row 2. The shift
            // depends only on InsertRowIndex being non-negative, not on IsInsertingRow.
            if (TableAllocationDestination.IsInsertingRow && TableAllocationDestination.InsertRowIndex == row)
            {
                TableAllocationDestination.SetInsertCellValue(cellName, value);
            }
            else if (TableAllocationDestination.InsertRowIndex >= 0 && row > TableAllocationDestination.InsertRowIndex)
            {
                TableAllocationDestination.SetCellValue(row - 1, cellName, value);
            }
            else
            {
                TableAllocationDestination.SetCellValue(row, cellName, value);
            }
        }

        /// <summary>
        /// 割振控のセルの値を取得する
        /// </summary>
        /// <param name="row">セル指定行</param>
        /// <param name="cellName">セル名</param>
        /// <returns>取得した値</returns>
        private object GetCellValue(int row, string cellName)
        {
            // The index translation matches SetCellValue, so a value written through that method
            // is read back from the same place.
            if (TableAllocationDestination.IsInsertingRow && TableAllocationDestination.InsertRowIndex == row)
            {
                return TableAllocationDestination.GetInsertCellValue(cellName);
            }
            else if (TableAllocationDestination.InsertRowIndex >= 0 && row > TableAllocationDestination.InsertRowIndex)
            {
                return TableAllocationDestination.GetCellValue(row - 1, cellName); 
            }
            else
            {
                return TableAllocationDestination.GetCellValue(row, cellName); 
            }
        }
        #endregion

        #region フォーカス制御共通メソッド
        /// <summary>
        /// 指定した行・列にフォーカスをセットします。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        public void SetCellFocus(int row, string cellName) {
            // Negative rows are ignored. Cell enabling is refreshed first because it decides
            // whether the requested cell can take focus at all.
            if (row < 0) {
                return;
            }
            //セルの使用可否でフォーカス設定位置が変わるため制御をしてからフォーカスを設定する
            ControlCellsEnabled(row);

            TormetoCell cell = TableAllocationDestination.BodyColumns.GetCell(cellName);

            // Fallback path for a cell that is missing or disabled. If the grid has no input row
            // yet, focus is first placed on the first enabled cell found by walking columns in
            // order. Then the named cell is passed to PreviousInputCell.
            if (cell == null || cell.Enabled == false) {
                if (TableAllocationDestination.InputRow < 0) {
                    //割振控テーブルにフォーカスがない場合にフォーカスを設定
                    string tmpCell = string.Empty;
                    // The search stops at the first enabled cell of the first column that has one.
                    foreach (TormetoColumn column in TableAllocationDestination.BodyColumns) {
                        foreach (TormetoCell col in column.Cells) {
                            if (col.Enabled == true) {
                                tmpCell = col.Name;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(tmpCell)) {
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(tmpCell)) {
                        // The fallback focus is set only for rows that hold data, so it is skipped
                        // for an index equal to DataRowCount. m_NotShowAuto is raised only while
                        // this one focus call runs.
                        if (0 <= row && row < TableAllocationDestination.DataRowCount) {
                            this.m_NotShowAuto = true;
                            TableAllocationDestination.SetCellFocus(row, tmpCell);
                            this.m_NotShowAuto = false;
                        }
                    }
                }
                TableAllocationDestination.PreviousInputCell(cellName);
            }
            else {
                TableAllocationDestination.SetCellFocus(row, cellName);
            }
        }

        /// <summary>
        /// 指定した行、セルから次の項目へフォーカスを移します。
        /// 次の項目が取得できない場合は、テーブルの次の入力セルにフォーカスを移します。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        private void MoveFocusNextCell(int row, string cellName) {
            // The true argument is passed through to GetNextFocusCellName. An empty result means
            // no explicit next cell, so enabling is refreshed and the table's own NextInputCell
            // ordering takes over from cellName.
            string nextCellName = GetNextFocusCellName(row, cellName, true);
            if (string.IsNullOrEmpty(nextCellName)) {
                ControlCellsEnabled(row);
                TableAllocationDestination.NextInputCell(cellName);
            }
            else {
                SetCellFocus(row, nextCellName);
            }
        }
        #endregion

        #region 割振控画面用 共通メソッド

        /// <summary>
        /// 仕訳番号を更新します。
        /// </summary>
        /// <param name="row">対象の行</param>
        private void UpdateJournalNumber(int row)
        {
            // In manual numbering, the row takes the number of another row with the same key.
            // Failing that, it takes the controller's next number for the date, management unit
            // and department (department is 0 when IsBuManage is off). As a last resort it takes
            // 1, so the row never stays at 0.
            int journalNumber;

            // 仕訳番号の管理が2:あり(手入力)の場合
            if (Controller.Comp.JournalNumberMode == JournalNumberMode.Manually)
            {
                SearchSameJournalNumber(row, out journalNumber);
                if (journalNumber == 0)
                {
                    journalNumber = Controller.GetNextJournalNumber(LabeledDate.Date, GetMgrId(row), IsBuManage ? GetBuId(row) : 0);
                }

                if (journalNumber == 0)
                {
                    journalNumber = 1;
                }

                SetJournalNumber(row, journalNumber);
            }
            // 表示中の場合かつ仕訳番号の管理が自動以外の場合
            else if (Controller.State == JournalClientState.View && Controller.Comp.JournalNumberMode != JournalNumberMode.Monthly)
            {
                bool isAnyHit = SearchSameJournalNumber(row, out journalNumber);

                var key = Controller.CreateMgrBuUniqueKeyForJournalNumber(GetMgrId(row), GetBuId(row));

                // 入力行にヒットした場合、ヒットした行の仕訳番号を入力する
                if (isAnyHit)
                {
                    SetJournalNumberCellType(CellType.ReadOnlyCell);
                    SetJournalNumber(row, journalNumber);
                }
                else if (Controller.JournalNumberDictionary.ContainsKey(key))
                {
                    SetJournalNumberCellType(CellType.ReadOnlyCell);
                    SetJournalNumber(row, Controller.JournalNumberDictionary[key]);
                }
                // 入力行も取引行もなかったとき空欄にする
                else
                {
                    SetJournalNumberCellType(CellType.DataCell);
                    // The stored number is reset through m_DataList[row] with the untranslated
                    // index. The displayed cell goes through SetCellValue, which applies the
                    // insert-row shift.
                    m_DataList[row].JournalNumber = 0;
                    SetCellValue(row, "JournalNum", "自動");
                }
            }

            // This runs after either branch. In Monthly mode, RefreshRows with JournalNumber skips
            // both of its passes, so nothing changes.
            RefreshRows(GlayOutCell.JournalNumber);
        }

        /// <summary>
        /// 入力行と同じ仕訳番号の行をヒットさせ、ヒットしたか否かを戻り値で返す。
        /// </summary>
        /// <param name="row">現在行</param>
        /// <returns>検索結果。</returns>
        private bool SearchSameJournalNumber(int row)
        {
            // Overload for callers that only need to know whether a match exists; the matched
            // number is discarded.
            int journalNumber;
            return SearchSameJournalNumber(row, out journalNumber);
        }

        /// <summary>
        /// 入力行と同じ仕訳番号の行をヒットさせ、ヒットした番号と検索結果(bool)を返す。
        /// </summary>
        /// <param name="row">現在行</param>
        /// <param name="journalNumber">仕訳番号</param>
        /// <returns>検索結果。</returns>
        private bool SearchSameJournalNumber(int row, out int journalNumber)
        {
            // The match key depends on AllocationSplitMode: MgrId in Mgr mode and BuId in Bu mode.
            // Both use targetBuId to hold the id. Rows with number 0 are skipped, and so is the
            // row itself, compared through LineNumber - 1. The first match in list order wins.
            // Example: LineNumber 1 (MgrId 5, number 12) and LineNumber 2 (MgrId 5, number 0);
            // searching row 1 returns true with 12. Any other split mode returns false with 0.
            journalNumber = 0;
            int targetBuId = 0;
            BEInputSlipAllocationData data = null;

            switch (Controller.AllocationSplitMode)
            {
                case AllocationSplitMode.Mgr:
                    targetBuId = GetMgrId(row);
                    data = m_DataList.FirstOrDefault(d => targetBuId == d.MgrId && 0 != d.JournalNumber && row != d.LineNumber - 1);
                    break;
                case AllocationSplitMode.Bu:
                    targetBuId = GetBuId(row);
                    data = m_DataList.FirstOrDefault(d => targetBuId == d.BuId && 0 != d.JournalNumber && row != d.LineNumber - 1);
                    break;
                default:
                    break;
            }

            if (data != null)
            {
                journalNumber = data.JournalNumber;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 文字色が灰色の特殊行を作成します。
        /// </summary>
        /// <returns>文字色が灰色の新規列を返します。</returns>
        private TormetoRowColumn CreateRowColumn(GlayOutCell glayCell) {

            // A gray journal-number column is never built in Monthly numbering, and null is
            // returned instead.
            if( glayCell == GlayOutCell.JournalNumber && Controller.Comp.JournalNumberMode == JournalNumberMode.Monthly ) {
                return null;
            }

            string tableName = string.Empty;
            string cellName = string.Empty;

            switch( glayCell ) {
                case GlayOutCell.JournalNumber:
                    tableName = "AllocationDestination";
                    cellName = "JournalNum";
                    break;
                case GlayOutCell.Ratio:
                    tableName = "Ratio";
                    cellName = "RatioBu";
                    break;
                default:
                    throw new TormetoArgumentException("想定していない GlayOutCell が渡されました。");
            }

            // The column and cell names must match those that SetRow looks up with FindColumn, or
            // later removal will not find the column.
            TormetoRowColumn newColumn = new global::TORMETO.Controls.TormetoRowColumn(tableName);

            TormetoRowCell newCell = new global::TORMETO.Controls.TormetoRowCell(cellName);
            // Starts from the new-row style and overrides only the text colour.
            newCell.Style = TormetoColumnStyle.NewRowStyle();
            newCell.Style.ForeColor = Color.Gray;

            newColumn.Cells.Add(newCell);

            return newColumn;
        }

        /// <summary>
        /// 特殊行フラグ設定
        /// </summary>
        /// <param name="rowIndex">行Index</param>
        /// <param name="isSet">特殊行にするか</param>
        private void SetRow(int rowIndex, bool isSet, GlayOutCell glayCell )
        {
            // Fetches the row's style override, or a fresh TormetoRow when none exists. The index
            // is mapped with the same insert-row shift as SetCellValue. Here the test is rowIndex
            // against InsertRowIndex, not IsInsertingRow.
            TormetoRow row;

            // 挿入行以外へセットする場合
            if (rowIndex != TableAllocationDestination.InsertRowIndex)
            {
                // 挿入行を考えた行数に修正する。
                if (TableAllocationDestination.InsertRowIndex >= 0 && rowIndex > TableAllocationDestination.InsertRowIndex)
                {
                    row = TableAllocationDestination.Rows[rowIndex - 1] != null ? TableAllocationDestination.Rows[rowIndex - 1] : new TormetoRow();
                }
                else
                {
                    row = TableAllocationDestination.Rows[rowIndex] != null ? TableAllocationDestination.Rows[rowIndex] : new TormetoRow();
                }
            }
            else
            {
                row = TableAllocationDestination.InsertRow != null ? TableAllocationDestination.InsertRow : new TormetoRow();
            }

            TormetoRowColumn col;
            switch( glayCell ) {
                case GlayOutCell.JournalNumber:
                    col = row.FindColumn("AllocationDestination");
                    break;
                case GlayOutCell.Ratio:
                    col = row.FindColumn("Ratio");
                    break;
                default:
                    throw new TormetoArgumentException("想定していない GlayOutCell が渡されました。");
            }

            // The column is added only when absent and removed only when present, so repeated
            // calls with the same isSet leave the row unchanged.
            if (isSet && col == null)
            {
                row.Columns.Add(CreateRowColumn(glayCell) );
            }
            else if (!isSet && col != null)
            {
                row.Columns.Remove(col);
            }

            // A row left with no columns is stored as null, so the grid drops the override
            // entirely instead of keeping an empty one.
            if (row.Columns.Count == 0)
            {
                row = null;
            }

            // 挿入行以外へセットする場合
            if (rowIndex != TableAllocationDestination.InsertRowIndex)
            {
                // 挿入行を考えた行数に修正する。
                if (TableAllocationDestination.InsertRowIndex >= 0 && rowIndex > TableAllocationDestination.InsertRowIndex)
                {
                    TableAllocationDestination.Rows[rowIndex - 1] = row;
                }
                else
                {
                    TableAllocationDestination.Rows[rowIndex] = row;
                }
            }
            else
            {
                TableAllocationDestination.InsertRow = row;
            }

            // The redraw uses the untranslated rowIndex, while the stored slot above may be
            // rowIndex - 1.
            TableAllocationDestination.RedrawRow(rowIndex, true);
        }

        /// <summary>
        /// 行の特殊フラグを更新します。
        /// </summary>
        private void RefreshRows( GlayOutCell glayOutCell ) {
            // Rows are walked in m_DataList order. The first row with a key is ungrayed and later
            // rows with the same key are grayed. Example: keys A, A, B give normal, gray, normal.
            // SetRow is also called with false, which clears stale gray left by earlier edits.
            // Journal-number and ratio passes use different key builders. JournalNumber runs only
            // the first pass, Ratio only the second, and Both runs both. The journal-number pass
            // is skipped in Monthly mode.
            MgrBuUniqueKey key;
            HashSet<MgrBuUniqueKey> journalNumberHashSet = new HashSet<MgrBuUniqueKey>();
            HashSet<MgrBuUniqueKey> ratioHashSet = new HashSet<MgrBuUniqueKey>();

            m_DataList.ForEach(data => {
                if (Controller.Comp.JournalNumberMode != JournalNumberMode.Monthly && glayOutCell != GlayOutCell.Ratio ) {
                    key = Controller.CreateMgrBuUniqueKeyForJournalNumber(data.MgrId, data.BuId);
                    SetRow(data.LineNumber - 1, journalNumberHashSet.Contains(key), GlayOutCell.JournalNumber);
                    journalNumberHashSet.Add(key);
                }

                if (glayOutCell != GlayOutCell.JournalNumber ) {
                    key = Controller.CreateMgrBuUniqueKey(data.MgrId, data.BuId);
                    SetRow(data.LineNumber - 1, ratioHashSet.Contains(key), GlayOutCell.Ratio );
                    ratioHashSet.Add(key);
                }
            });
        }

        /// <summary>
        /// 挿入モードをコミットします。
        /// </summary>
        /// <param name="index">コミットする行。</param>
        /// <returns></returns>
        private bool CommitInsertingRow(int index) {
            // With no insert in progress there is nothing to commit, and the result is true. A
            // missing management unit, or a missing department when IsBuManage is set, rolls the
            // insert back and returns false.
            if (!TableAllocationDestination.IsInsertingRow) {
                return true;
            }

            BEMgr mgr = Controller.JournalMasters.GetMgr(GetMgrId(index));
            if (mgr == null) {
                TableAllocationDestination.RollbackInsertRow();
                return false;
            }

            if (IsBuManage) {
                BEBu bu = Controller.JournalMasters.GetBu(GetBuId(index));
                if (bu == null) {
                    TableAllocationDestination.RollbackInsertRow();
                    return false;
                }
            }
            // The insert row's style override is read before committing, then placed on the
            // committed row and drawn, so gray styling carries over.
            TormetoRow row = TableAllocationDestination.InsertRow;
            TableAllocationDestination.CommitInsertRow();
            if (row != null) {
                TableAllocationDestination.Rows[index] = row;
                TableAllocationDestination.Rows.DrawRow(index);
            }
            return true;
        }

        #endregion

        #region ボタンクリック時動作メソッド
        /// <summary>
        /// 保存メソッドです。
        /// </summary>
        /// <param name="isShowMessage">メッセージを表示するか。</param>
        private bool OnSave( bool isShowMessage ) {
            // Without a controller or without save permission, this returns true and saves
            // nothing.
            if( Controller == null || ! Controller.VerifyPermission( "save", ProgramId, true ) ) {
                return true;
            }
            bool result = false;
            this.WaitCursorScope( () => result = Controller.Save(true) );

            if( result ) {
                // The state is read after Save. The condition dialog opens only for continuous
                // input in insert state when not launched from a report.
                bool allocationSettingShown = false;
                //伝票入力画面が起動された直後またはインラインで呼ばれた直後は条件設定しない
                if( Controller.State == JournalClientState.Insert && Controller.IsContinuousInput && ! Controller.IsLaunchedByReport )
                    allocationSettingShown = Controller.ShowConditionDialog( AllocationConditionTabPageName.AllocationCondition, false, true );

                if( Controller.State == JournalClientState.Initial ) {
                    // IsInitializing is held true only for the focus reset.
                    Controller.IsInitializing = true;
                    FocusFirst();
                    Controller.IsInitializing = false;

                    // Scrolls back to the origin only when the grid has columns and data rows.
                    if(this.TableAllocationDestination.BodyColumns.Count > 0 && this.TableAllocationDestination.DataRowCount > 0)
                    {
                        this.TableAllocationDestination.EnsureColumnVisible(Point.Empty);
                    }

                    // The allocation destination is opened automatically only if the condition
                    // dialog reported true and the auto-show setting is on.
                    if( allocationSettingShown ) {
                        if( Controller.IsAutoShowAllocationSetting ) {
                            ShowAllocationDestination();
                        }
                    }

                } else {
                    Controller.IsInitializing = true;
                    FocusOut();
                    Controller.IsInitializing = false;
                }
            }

            return result;
        }

        /// <summary>
        /// 元に戻すボタンクリック時動作メソッドです。
        /// </summary>
        private void OnUndo() {
            if( Controller != null ) {
                // Focus resets only when Undo reports success.
                if( Controller.Undo( true ) ) {
                    FocusFirst();

                }
            }
        }

        /// <summary>
        /// 閉じるボタンクリック時動作メソッドです。
        /// </summary>
        private void OnClose() {
            this.Close();
        }

        /// <summary>
        /// 新規登録ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnNew() {
            // Leaving input can be refused, for example by the user, and then the new entry is
            // cancelled. The condition dialog opens on every new entry that gets past this check.
            if (!Controller.LeaveInput(true, LeaveInputCause.NewClick))
            {
                return;
            }

	        bool allocationSettingShown = Controller.ShowConditionDialog(AllocationConditionTabPageName.AllocationCondition, false, true);

            if (Controller.State == JournalClientState.Initial)
            { 
                FocusFirst();
                if (allocationSettingShown)
                {
                    if (Controller.IsAutoShowAllocationSetting)
                    {
                        ShowAllocationDestination();
                    }
                }
            }
        }

        /// <summary>
        /// 修正ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnModify() {
            // Unmodifiable entities are ignored. Focus moves only if entering input succeeds.
            if( !Controller.ModifiableEntity ) {
                return;
            }

            if( Controller.EnterInput() ) {
                FocusFirst();
            }

        }

        /// <summary>
        /// 再抽出ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnReload() {
            // Everything runs under the wait cursor. Focus is cleared before the master sync and
            // set again after the refresh, only in Initial or View state.
            this.WaitCursorScope( () => {
                if ( Controller.State == JournalClientState.Initial || Controller.State == JournalClientState.View ) {
                    FocusOut();
                }
                Controller.SyncCacheMaster(false);
                // An exception status from the sync or from the load shows the error and closes
                // the form. The return leaves the lambda, so later steps are skipped.
                if ( Controller.SyncMasterResult != null && Controller.SyncMasterResult.Status == BusinessStatus.Exception ) {
                    TormetoBusinessErrorBox.Show( this, Controller.SyncMasterResult, ProgramName );
                    this.Close();
                    return;
                }
                Controller.LoadMaster(false);
                if ( Controller.LoadMasterResult != null && Controller.LoadMasterResult.Status == BusinessStatus.Exception ) {
                    TormetoBusinessErrorBox.Show( this, Controller.LoadMasterResult, ProgramName );
                    this.Close();
                    return;
                }

                // For the Ssc20 app id, the first CalculateInfo text is rebuilt from the logged-on
                // user's management unit and BuGroup.
                if ( ApplicationConfig.AppId == "Ssc20" ) {
                    BEMgr mgr = Controller.MgrList.Find(x => x.Id == Controller.LogOnUser.MgrId);
                    CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, Controller.BuGroup));
                }

                InitRefDialogItem();

                this.Controller.Refresh();

                if ( Controller.State == JournalClientState.Initial || Controller.State == JournalClientState.View ) {
                    FocusFirst();
                }
            } );
        }

        /// <summary>
        /// 検索ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnSearch() {
            // Leaving input is required only in Initial or View state. In other states the search
            // dialog opens directly.
            if ( Controller.State == JournalClientState.Initial || Controller.State == JournalClientState.View ) {
                if (!Controller.LeaveInput(false, LeaveInputCause.NotSpecified))
                {
                    return;
                }
            }

            Controller.ShowConditionDialog( AllocationConditionTabPageName.Search, false );
        }

        /// <summary>
        /// 挿入ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnInsert() {
            // The insert row opens at the top of the selection. m_NotShowAuto is raised only
            // during that call.
            m_NotShowAuto = true;
            TableAllocationDestination.BeginInsertRow(TableAllocationDestination.SelectedArea.Top);
            m_NotShowAuto = false;

            if (this.Controller != null) {
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 行削除ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnLineDelete() {
            // Every removal uses index start, because each removal shifts later rows up. Example:
            // Top 2 and Height 3 give last 4, so index 2 is removed three times. The grid and
            // m_DataList are trimmed together to stay aligned. InputFrame is parked at (-1, -1)
            // while removing, then set to column 0 of start.
            BackupLastFocus();

            int start = TableAllocationDestination.SelectedArea.Top;
            int last = (start + (TableAllocationDestination.SelectedArea.Height - 1));
            TableAllocationDestination.InputFrame = new Point(-1, -1);
            for (int i = 0; i <= last - start; i++) {
                TableAllocationDestination.RemoveRow(start);
                m_DataList.RemoveAt(start);
            }
            TableAllocationDestination.InputFrame = new Point(0, start);
            // Line numbers are rebuilt before RefreshRows, because RefreshRows locates grid rows
            // through LineNumber - 1.
            SetDataLineNumber();
            RefreshRows(GlayOutCell.Both);
            CalcTotalMoney();

            // 最下行の場合は挿入行へ。
            // 最下行でない場合は元のフォーカスを復元している。
            if (start >= TableAllocationDestination.DataRowCount) {
                TableAllocationDestination.BeginInsertRow(start);
                // 最下行の挿入行を選択した場合は再挿入される前のフォーカス情報は無効なのでnull。
                FocusInfo = null;

            }
            else {
                RestoreLastFocus();
            }

            if (this.Controller != null) {
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 伝票削除ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnJournalDelete() {
            if( Controller == null || ! Controller.VerifyPermission( "save", ProgramId, true ) ) {
                return;
            }
            this.WaitCursorScope( () => Controller.Delete() );
        }

        /// <summary>
        /// 次伝票ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnJournalCopy() {
            if( Controller != null ) {
                Controller.JournalCopy();
            }
            FocusFirst();
        }

        /// <summary>
        /// 行複写ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnLineCopy() {
            List<BEInputSlipAllocationData> copyDatas = new List<BEInputSlipAllocationData>();

            // If the selection reaches past the last data row, one fewer row is copied. Example: 5
            // data rows with Y 3 and Height 3 gives 5 < 6, so rows 3 and 4 are copied.
            bool isIncluingBlankRow = m_DataList.Count < TableAllocationDestination.SelectedArea.Y + TableAllocationDestination.SelectedArea.Height ? true : false;
            int slipCount = isIncluingBlankRow ? TableAllocationDestination.SelectedArea.Height - 1 : TableAllocationDestination.SelectedArea.Height;

            copyDatas.AddRange(m_DataList.GetRange(TableAllocationDestination.SelectedArea.Y, slipCount));
            this.SetClipboardInputSlipAllocationDataList(copyDatas);
        }

        /// <summary>
        /// 行貼付ボタンクリック時動作メソッドです。
        /// </summary>
        private void OnLinePaste() {

            // True when an insert row is open somewhere other than just after the last data row.
            // In that case focus is not cleared, and the insert row is filled separately after the
            // loop.
            bool isPreInsertingRow = TableAllocationDestination.IsInsertingRow && !(TableAllocationDestination.DataRowCount == TableAllocationDestination.InsertRowIndex);

            BackupLastFocus();
            if (!isPreInsertingRow) {
                this.FocusOut();
            }

            // 貼り付けるデータのリスト。
            List<PastDataCalcTaxMoneyInfo> pastCalcTaxMoneyInfo;
            // pastCalcTaxMoneyInfo is read at the same index as pastDataList, one entry per pasted
            // row.
            List<BEInputSlipAllocationData> pastDataList = this.GetClipboardInputSlipAllocationDataList(out pastCalcTaxMoneyInfo);

            // 作成、もしくは上書きするデータ。
            BEInputSlipAllocationData data = null;

            int startRow = TableAllocationDestination.SelectedArea.Y;
            // Pasting starts at the selection top and moves down one row per item. It stops at the
            // first row where IsLinePasteEnabled returns false, and rows already written stay.
            for (int pasteDataCount = 0; pasteDataCount < pastDataList.Count; pasteDataCount++)
            {
                // 行貼付を実行できない場合は、終了する。
                if (!this.IsLinePasteEnabled(startRow))
                {
                    break;
                }

                data = pastDataList[pasteDataCount];
                // LineNumber is 1-based, one more than the row index.
                data.LineNumber = startRow + 1;

                //変数に格納して再利用
                var key = Controller.CreateMgrBuUniqueKeyForJournalNumber(data.MgrId, data.BuId);

                // Outside Monthly numbering, a pasted row takes any journal number already
                // recorded for its key, overriding the copied number.
                if (Controller.Comp.JournalNumberMode != JournalNumberMode.Monthly && this.Controller.JournalNumberDictionary.ContainsKey(key)) {
                    data.JournalNumber = this.Controller.JournalNumberDictionary[key];
                }

                // 行データの追加、更新
                if (m_DataList.Count < startRow + 1)
                {
                    m_DataList.Add(data);
                }
                else
                {
                    m_DataList[startRow] = data;
                }

                // 借方金額計算フラグがONの場合、税額計算を行う。
                if (pastCalcTaxMoneyInfo[pasteDataCount].DrCalc)
                {
                    this.CalcTax(startRow, DrCrMode.Dr);
                }

                // 貸方金額計算フラグがONの場合、税額計算を行う。
                if (pastCalcTaxMoneyInfo[pasteDataCount].CrCalc)
                {
                    this.CalcTax(startRow, DrCrMode.Cr);
                }

                // 取引内配分比の部門が被っている場合は比率をすべて等分にする
                this.SetSameBuRatio(startRow);

                startRow++;
            }

            // The insert-row path passes true to CalcMoneyByRatio. The other path passes false,
            // then resizes the grid to m_DataList and redraws its values.
            if (isPreInsertingRow)
            {
                // 挿入行のデータをセットする
                this.PasteInsertRowData();
                CalcMoneyByRatio(true);
            }
            else
            {
                CalcMoneyByRatio(false);
                TableAllocationDestination.DataRowCount = m_DataList.Count;
                TableAllocationDestination.RefreshCellValues();
            }

            RefreshRows(GlayOutCell.Both);
            CalcTotalMoney();
            RestoreLastFocus();

            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }
        }
        #endregion
    }
}
