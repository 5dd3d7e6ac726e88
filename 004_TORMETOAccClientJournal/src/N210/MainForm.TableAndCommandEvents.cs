/*
 * Handles the events of the allocation-destination detail table, the date control, input-control
 * focus and the command manager for the allocation journal entry screen. When a cell is left,
 * TableAllocationDestination_ValidatingCell decides whether its value really changed. It then runs
 * a per-cell validator or auto-fills dependent master fields, and records the next focus target in
 * m_NextCellName or in the up/down flags. The row-insert handlers keep m_DataList in step with the
 * table rows. Edits and date changes call Controller.BeginChanged. CommandManager_Command sends
 * each command item to its On... method, and CommandManager_UpdateCommandUI sends it to an
 * Update... method or sets Enabled directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N210
{
    /// <summary>
    /// 按分仕訳入力画面。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {



        #region ■イベント(コントロールのイベント)

        /// <summary>
        /// 按分先明細テーブルのセル変更開始前イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableAllocationDestination_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            //セルの確定後フォーカスの移動先
            m_NextCellName = string.Empty;

            // These focus results are cleared at the start of every validation, so values from an
            // earlier cell cannot carry over. They are set again only at the end, when the cell is
            // valid or the cancel still moves.
            m_IsUpKeyByFocusChanged = false;

            m_IsDownKeyByFocusChanged = false;


            //キー情報を取り出す
            Keys key = args.KeyData & Keys.KeyCode;
            // The modifier bits are split from the key code so that Shift+Tab can be told apart
            // from Tab. For Shift+Tab, shiftCtrlAlt is Shift and key is Tab.
            Keys shiftCtrlAlt = args.KeyData & Keys.Modifiers;

            //エンター入力かどうか
            bool isForward = true;
            // Movement counts as backward for Shift+Tab, Shift+Return, Left or Up; anything else,
            // Down included, counts as forward. Ctrl+Shift+Tab gives Shift|Control, which is not
            // equal to Shift, so it counts as forward.
            if ((shiftCtrlAlt == Keys.Shift && (key == Keys.Tab || key == Keys.Return)) ||
                 key == Keys.Left || key == Keys.Up)
                isForward = false;


            //新しい値と、古い値
            string newValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();
            // Null becomes an empty string, so the comparisons below treat null and "" the same.
            string curValue = args.CurValue == null ? string.Empty : args.CurValue.ToString();

            // A value counts as changed when exactly one side is empty, or when both are non-empty
            // and differ as text. "" against "" is unchanged, and "10" against "010" is changed,
            // because the check does not compare numbers.
            bool valueIsChanged = false;
            if (!string.IsNullOrEmpty(newValue) && string.IsNullOrEmpty(curValue) ||
                 string.IsNullOrEmpty(newValue) && !string.IsNullOrEmpty(curValue) ||
                 !string.IsNullOrEmpty(newValue) && !string.IsNullOrEmpty(curValue) && !newValue.Equals(curValue))
            {
                valueIsChanged = true;
            }

            //フォーカス移動方法
            m_ValidatingCause = args.Cause;

            //検証結果
            bool isValid = true;

            //確認中のセルを取得
            string cellName = args.CellName;

            //確認中の行
            int rowIndex = args.Point.Y;

            //オンライン新規追加
            if (args.Cause == ValidatingCause.ByUser && isForward && key != Keys.Down && string.IsNullOrEmpty(newValue) &&
                 (cellName != "RemText"))
            {
                // A forward user move (not Down) out of a blank cell other than RemText takes the
                // row's on-line value. If that value differs from the current text, it is adopted
                // as the new value and counts as a change.
                string onLineValue = GetOnLineValue(rowIndex, cellName);
                if ((!string.IsNullOrEmpty(onLineValue) && string.IsNullOrEmpty(curValue)) ||
                    (string.IsNullOrEmpty(onLineValue) && !string.IsNullOrEmpty(curValue)) ||
                    (!string.IsNullOrEmpty(onLineValue) && !string.IsNullOrEmpty(curValue) && !onLineValue.Equals(curValue)))
                {
                    valueIsChanged = true;
                    //オンラインの値を設定する
                    newValue = onLineValue;
                }
                else
                {
                    // When the on-line value gives nothing new, the move is cancelled with
                    // MoveForCancel. Because MoveForCancel is true, the next-focus step at the end
                    // still runs.
                    args.Cancel = true;
                    args.MoveForCancel = true;
                }
            }

            // This is the unchanged branch. A blank forward user entry still goes to the code
            // validators with an empty value. A non-empty unchanged value drives auto-fill of
            // dependent master fields.
            if (!valueIsChanged)
            {
                //入力が無い時、このコントロールは実行しません
                if (string.IsNullOrEmpty(newValue) && args.Cause == ValidatingCause.ByUser && isForward)
                {
                    // Only these code cells are validated when empty. Blank journal-number,
                    // account and tax-class cells pass through here without a check.
                    if (cellName == "MgrCode")
                    {
                        //管理コードのチェック
                        isValid = ValidateMgr(rowIndex, newValue);
                    }
                    else if (
                        cellName == "MainBuCode" || cellName == "MatchBuCode")
                    {
                        //部門のチェック
                        isValid = ValidateBu(rowIndex, cellName, newValue);
                    }
                    else if (cellName == "DrHojoCode" || cellName == "CrHojoCode")
                    {
                        //補助のチェック
                        isValid = ValidateHojo(rowIndex, cellName, newValue);
                    }
                    else if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
                    {
                        //中分類のチェック
                        isValid = ValidateCyu(rowIndex, cellName, newValue);
                    }
                    else if (cellName == "DrShoCode" || cellName == "CrShoCode")
                    {
                        //小分類のチェック
                        isValid = ValidateSho(rowIndex, cellName, newValue);
                    }
                }

                // The debit or credit side is taken from the cell name and selects which pair of
                // row fields the master lookups read and write.
                DrCrMode drCrMode = GetDrCrMode(cellName);

                if (!string.IsNullOrEmpty(newValue))
                {
                    // For an account code, a row with no hojo gets the first hojo of the account
                    // when the account has exactly one hojo or one cyu. A row that has a hojo with
                    // exactly one sho and no sho set gets that sho.
                    if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
                    {
                        //科目の自動摘要
                        BEKmk tempKmk = Controller.JournalMasters.GetKmk
                            (GetKmkId(rowIndex, drCrMode), false);
                        if (tempKmk != null)
                        {
                            BEHojo tempHojo = Controller.JournalMasters.GetHojo
                                (GetHojoId(rowIndex, drCrMode));

                            if (tempHojo == null && (tempKmk.HojoCount == 1 || tempKmk.CyuCount == 1))
                            {
                                // Taking index 0 relies on the list being non-empty whenever the
                                // count checked above is 1.
                                tempHojo = Controller.JournalMasters.GetHojoListByKmkId(tempKmk.Id)[0];
                                SetMasterHojo(rowIndex, drCrMode, tempHojo, true);
                            }
                            else if (tempHojo != null && tempHojo.ShoCount == 1 && GetShoId(rowIndex, drCrMode) == 0)
                            {
                                List<BEHojo> tempShoList = Controller.JournalMasters.GetShoListByCyuId(tempHojo.Id);

                                SetMasterSho(rowIndex, drCrMode, tempShoList[0]);
                            }
                        }
                        // Rows at or past m_DataList.Count, such as a row still being inserted,
                        // skip the debit/credit pairing check. A failed check only shows a
                        // message; it does not cancel the cell.
                        if (args.Cause == ValidatingCause.ByUser && isForward && m_DataList.Count > rowIndex)
                        {
                            BEKmk drKmk = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex, DrCrMode.Dr), false);
                            BEKmk crKmk = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex, DrCrMode.Cr), false);
                            if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                            {
                                //仕訳を確認してください。
                                ShowInformationMessage("仕訳を確認してください。");
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(newValue))
                {
                    // A middle-class (cyu) code fills in the sho automatically when its hojo has
                    // exactly one sho and the row has none yet, using the same rule as the account
                    // branch.
                    if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
                    {
                        //中分類の自動摘要
                        BEHojo tempHojo = Controller.JournalMasters.GetHojo
                            (GetHojoId(rowIndex, drCrMode));

                        if (tempHojo != null && tempHojo.ShoCount == 1 && GetShoId(rowIndex, drCrMode) == 0)
                        {
                            List<BEHojo> tempShoList = Controller.JournalMasters.GetShoListByCyuId(tempHojo.Id);

                            SetMasterSho(rowIndex, drCrMode, tempShoList[0]);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(newValue) && cellName == "MgrCode")
                {
                    //管理の自動摘要
                    List<BEBu> tempBuList = Controller.GetBuListByMgrId(GetMgrId(rowIndex));

                    // The main department is filled only when the manager code maps to exactly one
                    // department and the row has no main department yet (GetBuId returns 0).
                    if (tempBuList != null && tempBuList.Count == 1 && GetBuId(rowIndex, true) == 0)
                    {
                        SetMasterBu(rowIndex, "MainBuCode", tempBuList[0]);
                    }
                }
            }
            //入力が有る (空白を入力した場合チェックが行われないように)
            else if (cellName == "MgrCode")
            {
                //管理コードのチェック
                isValid = ValidateMgr(rowIndex, newValue);
            }
            else if (cellName == "MainBuCode")
            {
                //部門のチェック
                isValid = ValidateBu(rowIndex, cellName, newValue);
            }
            //セルの名前チェック
            else if (args.CellName == "JournalNum")
            {
                // The journal number is validated only while the cell is enabled for this row.
                // Otherwise isValid stays true.
                if (this.IsJournalNumberCellEnabled(rowIndex))
                {
                    //伝票番号チェック
                    isValid = ValidateJournalNumber(rowIndex, newValue);
                }
            }
            //■比率
            else if (args.CellName == "RatioBu")
            {
                //比率(事業)
                decimal ratio = decimal.Zero;

                // An empty ratio becomes zero, which is the same value the Space key passes to
                // reset the ratio. Text that does not parse as a decimal throws TormetoException,
                // and this handler does not catch it.
                if (!string.IsNullOrEmpty(newValue) && !decimal.TryParse(newValue, out ratio))
                {
                    //セルに設定された比率(事業)が不正です。
                    throw new TormetoException("セルに設定された比率(事業)が不正です。");
                }

                SetBuRatio(rowIndex, ratio, true);
            }
            else if (args.CellName == "RatioKmk")
            {
                //比率(科目)
                decimal ratio = decimal.Zero;

                if (!string.IsNullOrEmpty(newValue) && !decimal.TryParse(newValue, out ratio))
                {
                    //セルに設定された比率(科目)が不正です。
                    throw new TormetoException("セルに設定された比率(科目)が不正です。");
                }

                // The account ratio is handled like the department ratio, but SetKmkRatio is
                // called without the extra flag.
                SetKmkRatio(rowIndex, ratio);
            }
            //■科目系
            else if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
            {
                //勘定科目
                isValid = ValidateKmk(rowIndex, cellName, newValue);

                // Unlike the unchanged branch, this pairing check does not require a user-caused
                // validation. It runs for any forward move on a row that has data.
                if (isForward && m_DataList.Count > rowIndex)
                {
                    BEKmk drKmk = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex, DrCrMode.Dr), false);
                    BEKmk crKmk = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex, DrCrMode.Cr), false);

                    if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                    {
                        //仕訳を確認してください。
                        ShowInformationMessage("仕訳を確認してください。");
                    }
                }
            }
            else if (cellName == "DrHojoCode" || cellName == "CrHojoCode")
            {
                //補助科目
                isValid = ValidateHojo(rowIndex, cellName, newValue);
            }
            else if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
            {
                //中分類
                isValid = ValidateCyu(rowIndex, cellName, newValue);
            }
            else if (cellName == "DrShoCode" || cellName == "CrShoCode")
            {
                //小分類
                isValid = ValidateSho(rowIndex, cellName, newValue);
            }
            else if ("DrTaxClassCode" == cellName || "CrTaxClassCode" == cellName)
            {
                //税区分
                isValid = ValidateTaxClass(rowIndex, cellName, newValue);
            }
            //■部門系
            else if (cellName == "MatchBuCode")
            {
                //部門
                isValid = ValidateBu(rowIndex, cellName, newValue);
            }
            //■摘要系
            else if (cellName == "RemCode")
            {
                //一行摘要
                ValidateRem(rowIndex, newValue);

                //キャンセルすると再ペイントしないので摘要コードで入力抑止をしていると正常な値を再設定しても再描画されません。
                //他に良い方法が見つからなかったのでこの方法を採用しています。

                //一行摘要コード入力からセル移動を行うと無条件で入力系コントロールにフォーカスを戻す。
                args.Cancel = true;
                // The remark code cell is always cancelled. Only a plain Tab (no modifiers, since
                // KeyData is compared whole) clears the code and returns early, which skips
                // ControlCellsEnabled and the next-focus step, so m_NextCellName stays empty.
                if (args.KeyData == Keys.Tab)
                {
                    //一行摘要コードを空欄に戻す
                    SetCellValue(rowIndex, cellName, string.Empty);
                    args.MoveForCancel = false;
                    return;
                }
                //↑キーを推下してもセルの移動はしない。
                args.MoveForCancel = true;
            }
            else if (cellName == "RemText")
            {
                //摘要最大桁プラス１マスの支払先テキストチェック
                SetMasterRem(rowIndex, newValue, false);
            }
            //■金額系
            else if (cellName == "DrMoney" || cellName == "CrMoney")
            {
                //借方金額・貸方金額
                decimal oldMoney = decimal.Zero;
                // Both the old and the new amount are parsed. Empty text counts as zero, and text
                // that does not parse throws.
                decimal newMoney = decimal.Zero;

                if (!string.IsNullOrEmpty(curValue) && !decimal.TryParse(curValue, out oldMoney))
                {
                    //セルに設定された金額が不正です。
                    throw new TormetoException("セルに設定された金額が不正です。");
                }
                if (!string.IsNullOrEmpty(newValue) && !decimal.TryParse(newValue, out newMoney))
                {
                    //セルに設定された金額が不正です。
                    throw new TormetoException("セルに設定された金額が不正です。");
                }

                // The amount and its tax are recalculated when the numeric value changed or the
                // new value is zero. With old "1000" and new "1,000", both parse to 1000 under the
                // default number style, so nothing is recalculated. With 0 and 0, the zero is
                // applied again.
                if (newMoney != oldMoney || newMoney == decimal.Zero)
                {
                    DrCrMode tempMode = GetDrCrMode(cellName);
                    SetMoney(rowIndex, tempMode, newMoney, true);
                    CalcTax(rowIndex, tempMode);
                }
            }
            else if (cellName == "DrTaxMoney" || cellName == "CrTaxMoney")
            {
                DrCrMode tempMode = GetDrCrMode(cellName);

                // A tax amount is always applied without comparing to the old value. Empty text
                // becomes zero, and the calculation mode comes from the controller for this side.
                decimal newMoney = decimal.Zero;

                if (!string.IsNullOrEmpty(newValue) && !decimal.TryParse(newValue, out newMoney))
                {
                    //セルに設定された金額が不正です。
                    throw new TormetoException("セルに設定された金額が不正です。");
                }
                SetTaxMoney(rowIndex, tempMode, newMoney, Controller.GetAllocationSourceTaxCalcMode(tempMode));
            }

            // Cell enabled states are refreshed on every path that reaches here, before the
            // validity result is applied.
            ControlCellsEnabled(rowIndex);

            //エラーがあったらキャンセル
            if (!isValid)
            {
                args.Cancel = true;
                // An invalid value cancels the move. MoveForCancel is false only for a forward
                // user move, so an invalid entry holds focus only when the user tries to go
                // forward.
                args.MoveForCancel = (args.Cause == ValidatingCause.ByUser && isForward) ? false : true;
            }

            // The next focus is worked out when the cell is valid or the cancel still moves. Up
            // and Down set flags instead of a cell name, and other keys ask GetNextFocusCellName
            // with the direction. Validations not caused by the user leave m_NextCellName empty.
            if (isValid || args.MoveForCancel)
            {
                //リターンキーを押して確定の場合
                if (args.Cause == ValidatingCause.ByUser)
                {
                    if (key == Keys.Up || key == Keys.Down)
                    {
                        m_NextCellName = string.Empty;
                        m_IsUpKeyByFocusChanged = (key == Keys.Up);
                        m_IsDownKeyByFocusChanged = (key == Keys.Down);
                    }
                    else
                        m_NextCellName = GetNextFocusCellName(rowIndex, cellName, isForward);
                }
            }
        }

        /// <summary>
        /// 按分先明細テーブルのセル変更終了時イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableAllocationDestination_ValidatedCell(object sender, CellEventArgs args)
        {
            // After an amount or tax amount cell is committed, the journal total is recalculated
            // from the row data.
            if (args.CellName == "DrMoney" || args.CellName == "CrMoney"
                 ||
                 args.CellName == "DrTaxMoney" || args.CellName == "CrTaxMoney")
            {
                //伝票合計金額計算
                CalcTotalMoney();
            }
            else if ((args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode"))
            {
                // The tax class cell's text is set to empty after every validation of that cell.
                SetCellValue(args.Point.Y, args.CellName, string.Empty);
            }
        }

        /// <summary>
        /// 按分先明細テーブルのセル変更後発生イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableAllocationDestination_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            if (this.Controller != null)
            {
                // Any cell edit starts the controller's change-state handling. The result of
                // BeginChanged is not used here.
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 按分先明細テーブルのセルヘルプ発生イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableAllocationDestination_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            int dataRow = e.Point.Y;
            // While a row is being inserted and not yet entered (EnterInputRow adds its data),
            // table rows after the insert point are shifted by one from m_DataList. For example,
            // with an insert at 2, table row 3 maps to data row 2. Once entered, rows map one to one.
            if (TableAllocationDestination.IsInsertingRow && TableAllocationDestination.InsertRowIndex <= e.Point.Y
                && m_DataList.Count <= TableAllocationDestination.DataRowCount)
            {
                // The row being inserted has no entry in m_DataList yet, so no tip is shown for
                // it; Cancel is not set either.
                if (TableAllocationDestination.InsertRowIndex == e.Point.Y)
                {
                    return;
                }
                dataRow = e.Point.Y - 1;
            }

            //名称ポップヘルプの処理
            string cellName = e.CellName;
            // This covers rows past the end, which have no data to show.
            if (m_DataList.Count <= dataRow)
            {
                return;
            }
            if (cellName == "Label")
            {
                // Only the Label cell gives a tip, taken from the row's LabelString. An empty
                // label cancels the tip.
                e.TipText = m_DataList[dataRow].LabelString;
                if (string.IsNullOrEmpty(e.TipText))
                    e.Cancel = true;
            }
        }


        /// <summary>
        /// 按分先明細テーブルの行挿入、行削除キャンセルイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableAllocationDestination_RollbackedInsertingRow(object sender, EventArgs e)
        {
            // When InputRow has no entry in m_DataList, for example a row that was never entered,
            // there is nothing to remove.
            if (m_DataList.Count - 1 < TableAllocationDestination.InputRow)
            {
                return;
            }

            //Listから行を削除する
            m_DataList.RemoveAt(TableAllocationDestination.InputRow);

            //行番号修正
            SetDataLineNumber();

            //画面再表示
            RefreshRows(GlayOutCell.Both);

            //金額合計計算
            CalcTotalMoney();
        }

        /// <summary>
        /// 按分先明細テーブルの行挿入、行削除開始時イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableAllocationDestination_BeganInsertingRow(object sender, EventArgs e)
        {
            // IsInitializing is raised while the new row is blanked, and the finally block lowers
            // it even if SetCellValue throws. LabeledDate_DateChanged returns early while this
            // flag is set.
            Controller.IsInitializing = true;
            try
            {
                //新規行に摘要初期値をセットする
                foreach (TormetoColumn column in TableAllocationDestination.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        //伝票番号を自動採番の場合
                        if (Controller.AutoNumberMode && cell.Name == "JournalNum")
                        {
                            // With automatic numbering, the journal number cell shows "自動". Every
                            // other cell of every body column in the inserted row is set to empty.
                            SetCellValue(TableAllocationDestination.InsertRowIndex, cell.Name, "自動");
                        }
                        else
                        {
                            SetCellValue(TableAllocationDestination.InsertRowIndex, cell.Name, string.Empty);
                        }
                    }
                }

            }
            finally
            {
                Controller.IsInitializing = false;
            }

        }

        /// <summary>
        /// 按分先明細テーブルの特殊キー押下イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableAllocationDestination_SpecialKeyDown(object sender, SpecialKeyEventArgs e)
        {
            // Only keys pressed on a cell are handled; other table elements pass through.
            if (e.ElementType != ViewElementType.Cell)
            {
                return;
            }

            //SHIFT/ALTキー情報を除いたキー情報
            Keys keyData = e.KeyData & Keys.KeyCode;

            int rowIndex = e.Point.Y;
            string cellName = e.CellName;

            //スペースキー押下
            if (keyData == Keys.Space)
            {
                //■比率
                if (cellName == "RatioBu")
                {
                    //比率(事業)のデフォルト比率へのリセット
                    SetBuRatio(rowIndex, decimal.Zero, true);

                    //フォーカスを金額合計へ
                    SetCellFocus(rowIndex, "DrMoney");
                }
                // This continues the same else-if chain, so each cell name is handled once.
                else if (cellName == "RatioKmk")
                {
                    //比率(科目)のデフォルト比率へのリセット
                    SetKmkRatio(rowIndex, decimal.Zero);

                    //フォーカスを金額合計へ
                    SetCellFocus(rowIndex, "DrMoney");
                }
                //■金額系
                else if (cellName == "DrMoney" || cellName == "CrMoney")
                {
                    //借方金額・貸方金額
                    DrCrMode tempMode = GetDrCrMode(cellName);
                    // Space zeroes the amount. On the debit side, focus moves to the next cell. On
                    // the credit side, the inserting row is committed and focus may go to a
                    // manager code.
                    SetMoney(rowIndex, tempMode, decimal.Zero, true);
                    if (tempMode == DrCrMode.Dr)
                    {
                        MoveFocusNextCell(rowIndex, cellName);
                    }
                    else if (tempMode == DrCrMode.Cr)
                    {
                        // When another row exists after rowIndex, MgrCode gets focus on rowIndex+1
                        // if CommitInsertingRow returned true, and on rowIndex itself otherwise.
                        // For example, from row 3 with a committed insert, focus goes to row 4.
                        bool isInsert = this.CommitInsertingRow(rowIndex);

                        if (TableAllocationDestination.DataRowCount > rowIndex + 1)
                        {
                            //管理にフォーカスを移す
                            this.SetCellFocus(rowIndex + (isInsert ? 1 : 0), "MgrCode");
                        }
                    }
                    else
                    {
                        // Any side other than debit or credit throws. The total is recalculated
                        // only after the debit or credit path completes.
                        throw new TormetoException("想定していない貸借区分が渡されました。");
                    }
                    //合計金額計算
                    CalcTotalMoney();
                }
                //摘要
                else if (cellName == "RemCode")
                {
                    //一行摘要クリア
                    SetMasterRem(rowIndex, string.Empty);
                    // Clearing the remark sends focus to MatchBuCode when department management is
                    // on, and to CrKmkCode otherwise.
                    SetCellFocus(rowIndex, (IsBuManage ? "MatchBuCode" : "CrKmkCode"));
                }
                else
                {
                    // Other cells return without setting Handled, so the Space key keeps its
                    // normal behaviour there.
                    return;
                }

                //イベントブロック
                e.Handled = true;
            }
        }

        /// <summary>
        /// 按分先明細テーブルのサイズ変更イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableAllocationDestination_Resize(object sender, EventArgs e)
        {
            // The sender is cast directly to TormetoTable, so this handler is meant to be attached
            // only to a table.
            TormetoTable sender_Table = (TormetoTable)sender;

            TormetoCell remCell = sender_Table.BodyColumns.GetCell("RemText");

            // A table without a RemText cell needs no resize.
            if (remCell == null)
            {
                return;
            }

            ControlSizeUnit unit = new ControlSizeUnit(sender_Table);

            // The text width is expressed in base-width units: the cell width at row 0 minus the
            // reference button width, divided by BaseWidth. For example, a 300-pixel cell with a
            // 20-pixel button and a base width of 10 gives 28. The height is fixed at 2 units.
            float width = (float)(sender_Table.GetCellRectangle(sender_Table, 0, remCell.Name).Width - unit.RefButtonWidth) / unit.BaseWidth;
            remCell.InputTextBounds = new System.Drawing.RectangleF(0, 0, width, 2);
        }

        /// <summary>
        /// 入力コントロールがフォーカスを貰ったときのイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputControl_Enter(object sender, EventArgs e)
        {
            //登録処理中でなければ、状態変更前確認開始
            if (this.Controller != null)
            {
                // Focus on the tab control itself does not start input handling; every other input
                // control does.
                if (!(sender is TormetoTabControl))
                {
                    this.Controller.EnterInput();
                }
            }

            if (m_DataList.Count == 0)
            {
                // With no data rows, the selection and input frame are moved to -1, so no cell
                // appears selected.
                TableAllocationDestination.SelectedArea = new Rectangle(-1, -1, 0, 0);
                TableAllocationDestination.InputFrame = new Point(-1, -1);
            }
        }

        /// <summary>
        /// 年月日コントロールの日付が変更された時に、呼び出されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledDate_DateChanged(object sender, EventArgs e)
        {
            // Date changes made while the screen is being initialized are ignored. That includes
            // the blanking done by BeganInsertingRow.
            if (Controller.IsInitializing)
            {
                return;
            }

            //新規状態の時だけデフォルトを変更する
            if (Controller.State == JournalClientState.New)
            {
                // The default date follows the control only in the New state. In other states the
                // change only starts change-state handling.
                Controller.DefaultDate = LabeledDate.IntDate;
            }

            //状態変更前確認
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }
        }


        #endregion


        #region ■メニュー/コマンド

        /// <summary>
        /// メニュー、コマンドの実行が必要な場合に発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            //保存
            if (e.CommandItem == CommandItemSave)
            {
                // Each command item is compared in turn, and the first match wins. Items that
                // match nothing are ignored. Save is called with true.
                OnSave(true);
            }
            //新規
            else if (e.CommandItem == CommandItemNew)
            {
                OnNew();
            }
            //修正
            else if (e.CommandItem == CommandItemModify)
            {
                OnModify();
            }
            //前へ
            else if (e.CommandItem == CommandItemBefore)
            {
                OnUndo();
            }
            //閉じる
            else if (e.CommandItem == CommandItemClose)
            {
                OnClose();
            }
            //再表示
            else if (e.CommandItem == CommandItemReload)
            {
                OnReload();
            }
            //該当仕訳検索
            else if (e.CommandItem == CommandItemSeach)
            {
                OnSearch();
            }
            //行挿入
            else if (e.CommandItem == CommandItemInsert)
            {
                OnInsert();
            }
            //行削除
            else if (e.CommandItem == CommandItemLineDelete)
            {
                OnLineDelete();
            }
            //仕訳削除
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                OnJournalDelete();
            }
            //伝票複写
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                OnJournalCopy();
            }
            //行複写
            else if (e.CommandItem == CommandItemLineCopy)
            {
                OnLineCopy();
            }
            //行貼り付け
            else if (e.CommandItem == CommandItemLinePaste)
            {
                OnLinePaste();
            }
            //すべて選択
            else if (e.CommandItem == CommandItemSelectAll)
            {
                OnSelectAll();
            }
            //補助科目
            else if (e.CommandItem == CommandItemHojo)
            {
                OnHojo();
            }
            //一行摘要
            else if (e.CommandItem == CommandItemRef)
            {
                OnRef();
            }
            //入力環境設定
            else if (e.CommandItem == CommandItemInputSetting)
            {
                OnInputSetting();
            }
            //一括部門設定
            else if (e.CommandItem == CommandItemBuGroupChange)
            {
                OnBuGroupChange();
            }
            //ラベル
            else if (e.CommandItem == CommandItemLabel)
            {
                OnLabel();
            }
            //インターフェイス変換情報
            else if (e.CommandItem == CommandItemInTran)
            {
                OnInTran();
            }
            //画面モード切替
            else if (e.CommandItem == CommandItemMainMenu)
            {
                OnMainMenu();
            }
            //入力区分コマンド
            else if (e.CommandItem == CommandItemJournalClassBegin ||
                     e.CommandItem == CommandItemJournalClassClosing1 ||
                     e.CommandItem == CommandItemJournalClassClosing2 ||
                     e.CommandItem == CommandItemJournalClassClosing3 ||
                     e.CommandItem == CommandItemJournalClassNormal)
            {
                // The five journal-class items share one handler, which checks the change state
                // before switching.
                OnCommandItemJournalClass(e.CommandItem);
            }
            //按分基準
            else if (e.CommandItem == CommandItemAllocationBasis)
            {
                OnAllocationBasis();
            }
            //按分対象
            else if (e.CommandItem == CommandItemAllocationCondition)
            {
                OnAllocationCondition();
            }
            //按分再計算
            else if (e.CommandItem == CommandItemReCalcAllocationMoney)
            {
                OnReCalcAllocationMoney();
            }
            //按分後表示
            else if (e.CommandItem == CommandItemChangeResultSetting)
            {
                OnChangeResultSetting();
            }
            //按分科目設定
            else if (e.CommandItem == CommandItemAllocationDestination)
            {
                OnAllocationDestination();
            }
            //データ一覧の並び替え
            else if (e.CommandItem == CommandItemSortDataList)
            {
                OnSortDataList();
            }
                //伝票チェックリスト
            else if (e.CommandItem == CommandItemCheckInputSlip)
            {
                OnCheckInputSlip();
            }
                //按分情報の自動表示
            else if (e.CommandItem == CommandItemIsAutoShowAllocationSetting)
            {
                // The auto-show setting is copied from the menu item's Checked state, not from the
                // command item.
                Controller.IsAutoShowAllocationSetting = SettingMenuItemIsAutoShowAllocationSetting.Checked;
            }
        }

        /// <summary>
        /// メニュー、コマンドのUIを更新する必要がある場合に発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            //保存
            if (e.CommandItem == CommandItemSave)
            {
                // UI updates follow the same first-match order as the command dispatch. Items with
                // no branch keep their current state.
                UpdateSave(e.CommandItem);
            }
            //新規
            else if (e.CommandItem == CommandItemNew)
            {
                UpdateNew(e.CommandItem);
            }
            //修正
            else if (e.CommandItem == CommandItemModify)
            {
                UpdateModify(e.CommandItem);
            }
            //前へ
            else if (e.CommandItem == CommandItemBefore)
            {
                UpdateUndo(e.CommandItem);
            }
            //該当仕訳検索
            else if (e.CommandItem == CommandItemSeach)
            {
                UpdateSearch(e.CommandItem);
            }
            //行挿入
            else if (e.CommandItem == CommandItemInsert)
            {
                UpdateInsert(e.CommandItem);
            }
            //行削除
            else if (e.CommandItem == CommandItemLineDelete)
            {
                UpdateLineDelete(e.CommandItem);
            }
            //仕訳削除
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                UpdateJournalDelete(e.CommandItem);
            }
            //仕訳複写
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                UpdateJournalCopy(e.CommandItem);
            }
            //行複写
            else if (e.CommandItem == CommandItemLineCopy)
            {
                UpdateLineCopy(e.CommandItem);
            }
            //行貼り付け
            else if (e.CommandItem == CommandItemLinePaste)
            {
                UpdateLinePaste(e.CommandItem);
            }
            //すべて選択
            else if (e.CommandItem == CommandItemSelectAll)
            {
                UpdateSelectAll(e.CommandItem);
            }
            //補助科目
            else if (e.CommandItem == CommandItemHojo)
            {
                UpdateHojo(e.CommandItem);
            }
            //一行摘要
            else if (e.CommandItem == CommandItemRef)
            {
                UpdateRef(e.CommandItem);
            }
            //ラベル
            else if (e.CommandItem == CommandItemLabel)
            {
                UpdateLabel(e.CommandItem);
            }
            //インターフェイス変換情報
            else if (e.CommandItem == CommandItemInTran)
            {
                UpdateInTran(e.CommandItem);
            }
            //入力区分 - コマンド
            else if (
                e.CommandItem == CommandItemJournalClassBegin ||
                e.CommandItem == CommandItemJournalClassClosing1 ||
                e.CommandItem == CommandItemJournalClassClosing2 ||
                e.CommandItem == CommandItemJournalClassClosing3 ||
                e.CommandItem == CommandItemJournalClassNormal)
            {
                UpdateJournalClass(e.CommandItem);
            }
            //確認しながら入力する
            else if (e.CommandItem == CommandItemUpdateByConfirming)
            {
                UpdateUpdateByConfirming(e.CommandItem);
            }
            //連続/再表示モードの切り替え
            else if (e.CommandItem == CommandItemContinuousInput)
            {
                UpdateContinuousInput(e.CommandItem);
            }
            //按分基準の更新処理
            else if (e.CommandItem == CommandItemAllocationBasis)
            {
                UpdateAllocationBasis(e.CommandItem);
            }
            //按分の再計算処理
            else if (e.CommandItem == CommandItemReCalcAllocationMoney)
            {
                UpdateReCalcAllocationMoney(e.CommandItem);
            }
            //データ一覧の並び替え
            else if (e.CommandItem == CommandItemSortDataList)
            {
                UpdateSortDataList(e.CommandItem);
            }
            //按分コマンド
            else if (e.CommandItem == CommandItemChangeResultSetting
                || e.CommandItem == CommandItemAllocationDestination
                || e.CommandItem == CommandItemAllocationCondition)
            {
                // These allocation commands are enabled only in the New or Modify state, and are
                // disabled when there is no controller.
                e.CommandItem.Enabled = (this.Controller != null) &&
                    (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.Modify);
            }
            //按分コマンド
            else if (e.CommandItem == CommandItemAllocationSourceCopy)
            {
                // Copying the allocation source is enabled in every state except Search.
                e.CommandItem.Enabled = (this.Controller.State != JournalClientState.Search);
            }
                //伝票チェックリスト
            else if (e.CommandItem == CommandItemCheckInputSlip)
            {
                // The slip checklist is enabled only while viewing in the Reference state, when
                // the screen was not launched by the client and the slip is not in the Reserve
                // state.
                e.CommandItem.Enabled = (this.Controller.State == JournalClientState.Reference &&
                                        !this.Controller.IsLaunchedByClient &&
                                        this.Controller.SlipState != SlipState.Reserve);
            }
        }

        /// <summary>
        /// 入力区分のコマンド
        /// </summary>
        private void OnCommandItemJournalClass(TormetoCommandItem commandItem)
        {
            //状態変更確認結果によって、値の切り替えを行う
            if (Controller != null && !Controller.BeginChanged())
            {
                // When BeginChanged returns false, Checked is toggled twice, which ends on its
                // starting value, and OnJournalClass is skipped.
                commandItem.Checked = !commandItem.Checked;
                commandItem.Checked = !commandItem.Checked;
                return;
            }
            OnJournalClass(commandItem);
        }

        /// <summary>
        /// 機能メニュー - 保存確認のサブメニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingMenuItemIsUpdateByConfirming_Click(object sender, EventArgs e)
        {
            // The confirm-before-save flag takes the menu item's Checked state at the time of the
            // click.
            Controller.IsUpdateByConfirming = this.SettingMenuItemIsUpdateByConfirming.Checked;
        }

        /// <summary>
        /// 連続入力メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingMenuItemContinuousInput_Click(object sender, EventArgs e)
        {
            // The continuous-input flag is copied from the menu item's Checked state in the same
            // way.
            Controller.IsContinuousInput = this.SettingMenuItemContinuousInput.Checked;
        }

        /// <summary>
        /// 機能メニュー(右クリック) - 按分元金額をコピーのメニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuItemLineCopyAllocationSource_Click(object sender, EventArgs e)
        {
            // The allocation source text is wrapped in a DataObject, which stores it under its own
            // type's format. It is then handed to ClipboardHelper together with this form and the
            // client info.
            DataObject data = new DataObject();
            data.SetData(Controller.GetAllocationSourseItemText());
            ClipboardHelper.SetDataObject(data, this, Controller.ClientInfo);
        }

        
        #endregion


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose. The base dispose
            // always runs, whatever the flag.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
