/*
 * Event handlers for the journal-entry form. Dropping files onto the grid or the form queues them
 * as DocumentItem entries on the controller's EDocIntegrator and then asks the controller to add
 * the upload job. Focus, date and journal-number events call Controller.EnterInput or BeginChanged
 * and keep m_BEInputSlip's header in step with the screen. Consumption-tax commands rewrite the
 * calculation mode of grid rows and set per-row manual flags in m_TaxCalcModeSettingInfoList,
 * which BatchSwitchingTax later reads to pick the next mode. CommandManager_Command routes each
 * command item to its handler or flips a Controller flag, and CommandManager_UpdateCommandUI sets
 * the same items' Enabled and Checked state.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.EDocIntegration.Models;
using TORMETO.EDocIntegration.CompTagModels;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.UIParts;
using TORMETO.EDocIntegration;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 仕訳入力 メインフォーム(単一プロセス用)
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region 画面共通メソッド
        #region ドラッグ＆ドロップ

        /// <summary>
        /// ドラッグドロップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_DragDrop(object sender, DragEventArgs e)
        {
            // Only a Copy effect goes on. MainForm_DragEnter sets Copy for file-drop data when
            // uploads are allowed, so any other drag ends here without touching the slip.
            if (e.Effect != DragDropEffects.Copy)
            {
                return;
            }

            // ドロップされた表示行のインデックス取得
            Point p = Table.PointToClient(new Point(e.X, e.Y));
            // The event's screen coordinates are first converted to grid-client coordinates.
            // GetBodyRowIndex then maps them to a body row, and a negative result is treated below
            // as a drop outside the rows.
            int dropLineNo = Table.GetBodyRowIndex(p);

            // In Search state, a drop onto a listed row whose RemId is 0 is refused. Drops past
            // the last row (index >= DataList.Count) or outside the body still go through.
            // Example: with 4 listed rows, dropping on row 2 with RemId 0 returns, while index 6
            // continues.
            if (Controller.State == JournalClientState.Search   // 検索状態で
                && dropLineNo >= 0 && dropLineNo < m_BEInputSlip.DataList.Count     // ドロップした行が隠れていなくて
                    && m_BEInputSlip.DataList[dropLineNo].RemId == 0)    // 非表示明細行ではない
            {
                // Styles the drag put on rows are reset and the icons refreshed even on this
                // refused path.
                ClearColumnStyle();
                // 非表示明細の途中に仕訳行を割り込ませないよう ドロップを抑止
                return;
            }

            // A journal still being registered asynchronously cannot take attachments. The user is
            // told, and the drop is abandoned before EnterInput, so no state changes.
            if (Controller.IsDisplayingModifiedJournalAsyncRegistering)
            {
                TormetoMessageBox.ShowInformation(this, "登録中の伝票にアップロードはできません。", Controller.ClientInfo.Caption);
                ClearColumnStyle();
                return;
            }

            // Input mode is entered and the pending cell edit committed before the files are
            // queued, so the job added below sees the slip as currently typed.
            Controller.EnterInput();
            Table.ValidateInputCellValue();

            // 複数ファイルを並び替えてコントローラに受け渡す
            string[] ff = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Array.Sort orders the paths with the default string comparer, so files are queued in
            // name order rather than the order the shell supplied. For example, b.pdf, a.pdf
            // becomes a.pdf, b.pdf.
            Array.Sort(ff);
            // IEnumerable拡張メソッドを使用する部分
            foreach (DocumentItem item in ff.Select(file => new DocumentItem(file, DocumentItemState.Uploading)))
            {
                // 割り込ませるのではなく、合計と仕訳を連結した後に並び替えるので、
                // 行番号を登録済み仕訳(合計)相当に抑えるよう試みるものとする。
                BEInputSlipData dropData = dropLineNo >= 0 ? m_BEInputSlip.DataList.ElementAtOrDefault(dropLineNo) : null;
                // Every file from one drop gets the same LineNumber: that of the drop row, or 0
                // when the index is negative or past the end of DataList, where ElementAtOrDefault
                // yields null. Example: dropLineNo 7 on a 5-row list gives 0.
                item.LineNumber = dropData != null ? dropData.LineNumber : 0;
                // All items are queued before the single job call below, which also receives the
                // raw drop index.
                Controller.EDocIntegrator.Items.Add(item);
            }
            Controller.EDocIntegrator_ItemJobAdd_ForDragDrop(m_BEInputSlip, dropLineNo);
            // Runs after the job is added, clearing the drag styling and refreshing the e-document
            // icons.
            ClearColumnStyle();
        }

        /// <summary>
        /// ドラッグ＆ドロップで突然スタイルが追加されたので
        /// 強制的に初期化を試みます。
        /// </summary>
        private void ClearColumnStyle()
        {
            // Only data rows 0 to DataRowCount-1 are visited, and setting Style to null removes
            // any per-row style set on them.
            foreach (TormetoRow row in Enumerable.Range(0, Table.DataRowCount).Select(index => Table.Rows[index]))
            {
                row.Style = null;
            }

            // アイコン状態を更新
            RefreshEDocIconChanged();
        }

        #endregion

        #region フォーカスが移った時

        /// <summary>
        /// フォーカスが移った時(伝票番号)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputControl_Enter(object sender, EventArgs e)
        {
            // Only the journal-number box triggers numbering. Any other sender just falls through
            // to EnterInput.
            if (sender.Equals(LabeledTextBoxDenpNum))
            {
                // In Consecutive2 numbering mode, an unassigned number (0) is filled in on entry,
                // using the next number for the slip's current date.
                if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Consecutive2   // 2016/09　連番2
                    && Controller.JournalNumber == 0)
                {
                    // 登録時に再採番出来るように 0 伝票として画面に表示する方法をとる。
                    Controller.JournalNumber = Controller.GetNextJournalNumber(LabeledDate.Date);

                    // とりま 0 なら 1 にしておく。
                    // 0 のときは何かエラーに使っている…
                    if (Controller.JournalNumber == 0)
                    {
                        // A next number of 0 is replaced by 1, so the box never shows 0 after this
                        // entry path.
                        Controller.JournalNumber = 1;
                    }

                    LabeledTextBoxDenpNum.Text = Controller.JournalNumber.ToString();
                    // The whole number is selected so that typing replaces it.
                    LabeledTextBoxDenpNum.SelectAll();

                }
            }

            if (Controller != null)
            {
                Controller.EnterInput();
            }
        }

        /// <summary>
        /// フォーカスが移った時(セットマネージャ)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetMgr_Enter(object sender, EventArgs e)
        {
            // Entering the set-manager control starts input mode the same way as the other input
            // controls.
            if (Controller != null)
            {
                Controller.EnterInput();
            }
        }

        #endregion

        #region 日付変更時

        /// <summary>
        /// 日付変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledDate_DateChanged(object sender, EventArgs e)
        {
            // ロード中なら何もしない
            if (Controller.IsInitializing)
            {
                // Date changes raised while the form is loading neither mark the slip as changed
                // nor recalculate anything.
                return;
            }

            // 新規状態なら
            if (Controller.State == JournalClientState.New)
            {
                // 入力した日付を次回起動時に使用するため更新する
                Controller.DefaultDate = LabeledDate.IntDate;
            }

            if (Controller != null)
            {
                // BeginChanged is called before the header date is written. Its return value is
                // ignored here, unlike the tax commands, which abort when it returns false. The
                // header date is set before the budget balance and grid refresh, so both see the
                // new date.
                Controller.BeginChanged();
            }

            // ビジネスエンティティの日付を変更する
            m_BEInputSlip.Header.Date = LabeledDate.IntDate;

            // 予算案残を計算
            Controller.CalculateBudgetBalance();

            // グリッド内の日付を振りなおす
            Table.RefreshCellValues();
        }

        /// <summary>
        /// 伝票番号 Validatingイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledTextBoxDenpNum_Validating2(object sender, ValidatingEventArgs e)
        {
            // Nothing is checked while loading or when the box is read-only, so the number cannot
            // change through validation then.
            if (Controller.IsInitializing || LabeledTextBoxDenpNum.ReadOnly)
            {
                return;
            }


            if (string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text))
            {
                // 入力が空の場合、現在の伝票番号を表示するだけ。
                // 他のフィールドにも影響する再セットや、再採番が行われないように抑えるため。
                // DateChangedでセットしている。
                // 2016/09/16 ※現在の伝票番号をフィールドにセットしても再採番は行われていないご様子…

                e.Cancel = true;
                // Cancelling and restoring Controller.JournalNumber means an empty box is never
                // accepted; the previous number simply reappears.
                LabeledTextBoxDenpNum.Text = Controller.JournalNumber.ToString();
                return;
            }

            // int.TryParse with its default style accepts surrounding spaces and a sign, so " 12 "
            // and "-5" parse. "12a" and values above Int32.MaxValue do not.
            int jnum;
            // Text that is not a number throws TormetoException instead of being corrected in
            // place.
            if (int.TryParse(LabeledTextBoxDenpNum.Text, out jnum) == false)
            {
                // 0 で登録にいけるか判定を試みる。
                throw new TormetoException("伝票番号に設定された値が不正です。");
            }

            // A parsed 0 is rewritten to "1" in the box only. Controller.JournalNumber itself is
            // not changed here.
            if (jnum == 0)
            {
                // 2016/09/16 再採番モードであっても0は返せない様子。
                // … 再採番モードだった場合、登録までいく先で何かしらはじかれる？
                LabeledTextBoxDenpNum.Text = "1";
            }
        }

        private void LabeledTextBoxDenpNum_TextChanged(object sender, EventArgs e)
        {
            // Text written while m_IsStateChanging is set is ignored, so programmatic refreshes do
            // not mark the slip as changed.
            if (m_IsStateChanging)
            {
                return;
            }

            // Typing a number marks the slip as changed only in search mode or Consecutive2
            // numbering. In other modes the text change alone starts no edit.
            if (Controller.IsSearchModeOn || Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Consecutive2)

            {
                if (Controller != null)
                {
                    Controller.BeginChanged();
                }
            }
        }
        #endregion
        #endregion

        #region コマンドメソッド
        #region 設定

        /// <summary>
        /// 表_消費税項目(借方)
        /// </summary>
        /// <param name="commandItem"></param>
        private void OnCommandItemTaxDr(TormetoCommandItem commandItem)
        {
            // When BeginChanged returns false the command aborts. The double toggle leaves Checked
            // at the value it had on entry, and no row, flag or budget figure is touched.
            if (Controller != null && Controller.BeginChanged() == false)
            {
                commandItem.Checked = !commandItem.Checked;
                commandItem.Checked = !commandItem.Checked;
                return;
            }

            // SelectedArea.Y up to Bottom-1 covers every selected row. For example, Y=2 with
            // Height=3 processes rows 2, 3 and 4.
            for (int row = Table.SelectedArea.Y; row < Table.SelectedArea.Bottom; row++)
            {
                // Each row's debit mode is set before its manual flag. Once flagged,
                // IsDisplayTaxCalcMode treats that side as shown even without a positive DrKmkId.
                OnTaxDr(commandItem, row);

                // 消費税計算モード手入力設定を"手入力"に設定
                m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr = true;
            }

            // The budget balance is recalculated once, after all selected rows have changed,
            // rather than per row.
            Controller.CalculateBudgetBalance();
        }

        /// <summary>
        /// 表_消費税項目(貸方)
        /// </summary>
        /// <param name="commandItem"></param>
        private void OnCommandItemTaxCr(TormetoCommandItem commandItem)
        {
            // Same abort rule as the debit command: a false BeginChanged leaves the item's Checked
            // value as it was and changes nothing.
            if (Controller != null && Controller.BeginChanged() == false)
            {
                commandItem.Checked = !commandItem.Checked;
                commandItem.Checked = !commandItem.Checked;
                return;
            }

            // Credit side of the same loop. Only IsManualSetting_Cr is set; the debit flags stay
            // as they were.
            for (int row = Table.SelectedArea.Y; row < Table.SelectedArea.Bottom; row++)
            {
                OnTaxCr(commandItem, row);

                // 消費税計算モード手入力設定を"手入力"に設定
                m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr = true;
            }

            Controller.CalculateBudgetBalance();
        }

        /// <summary>
        /// 一括変換消費税
        /// </summary>
        private void BatchSwitchingTax()
        {
            // Unlike the per-side tax commands, a false BeginChanged does not stop the batch
            // switch.
            if (Controller != null)
            {
                Controller.BeginChanged();
            }

            // 初期表示行数取得（フィールド）
            int rowIndex = 0;
            // The company-wide mode is the fallback when no row decides the next mode.
            TaxCalcMode taxMode = Controller.XComp.Comp.TaxCalcMode;

            // 表が選択されているかつ現在仕訳が表示されている場合
            if (Table.SelectedArea.Y != -1)
            {
                // With a selection, only its first row decides the new mode for every row
                // processed below.
                rowIndex = Table.SelectedArea.Y;
                BEInputSlipData targetData = m_BEInputSlip.DataList[rowIndex];

                // 行計算モードの取得
                TaxCalcMode drTaxMode = targetData.DrTaxCalcMode;
                TaxCalcMode crTaxMode = targetData.CrTaxCalcMode;

                // 手入力設定が0で科目のコードが空の場合、表示しない状態を設定する
                if (!IsDisplayTaxCalcMode(m_TaxCalcModeSettingInfoList[rowIndex].IsManualSetting_Dr, targetData.DrKmkId))
                {
                    // A debit side with no manual flag and a DrKmkId not above 0 is treated as Na.
                    // Na matches none of the switch rules, so such a side cannot steer the result.
                    drTaxMode = TaxCalcMode.Na;
                }

                // 手入力設定が0で科目のコードが空の場合、表示しない状態を設定する
                if (!IsDisplayTaxCalcMode(m_TaxCalcModeSettingInfoList[rowIndex].IsManualSetting_Cr, targetData.CrKmkId))
                {
                    // Same rule for the credit side. If both sides become Na, GetSwtchTaxCalcMode
                    // returns the company mode.
                    crTaxMode = TaxCalcMode.Na;
                }

                // 行計算モードにより
                taxMode = GetSwtchTaxCalcMode(drTaxMode, crTaxMode);
            }
            else
            {
                // 現在の行が手入力設定の場合は消費税計算モードには切替を行う。
                if (m_TaxCalcModeSettingInfoList[rowIndex].IsManualSetting_Dr
                    || m_TaxCalcModeSettingInfoList[rowIndex].IsManualSetting_Cr)
                {
                    // Without a selection, row 0 decides, and only when one of its sides was set
                    // manually. Otherwise the company mode is used as it is.
                    BEInputSlipData targetData = m_BEInputSlip.DataList[rowIndex];
                    taxMode = GetSwtchTaxCalcMode(targetData.DrTaxCalcMode, targetData.CrTaxCalcMode);
                }
            }

            // 計算モード：外税・内税・非課税の反対に切り替える
            OnTaxDr(taxMode, false, -1);
            // Both overloads run with row -1 before any per-row work. The loop below then applies
            // taxMode row by row through ChangeTaxCalcMode.
            OnTaxCr(taxMode, false, -1);

            int offSetRow = 0;
            int totalRowCount = 0;

            // 選択行ありの場合
            if (Table.ContainsFocus && Table.SelectedArea.Height > 0)
            {
                // The selection counts only while the grid has focus. A selection left in an
                // unfocused grid falls to the 999-row branch.
                offSetRow = Table.SelectedArea.Y;
                totalRowCount = Table.SelectedArea.Height;
            }
            else
            {
                // Without a focused selection, rows 0 through 998 are processed.
                totalRowCount = 999;
            }

            for (int i = 0; i < totalRowCount; i++)
            {
                // Example: offSetRow 3 with totalRowCount 2 touches rows 3 and 4.
                int currentRow = offSetRow + i;

                ChangeTaxCalcMode(currentRow, DrCrMode.Dr, taxMode);
                ChangeTaxCalcMode(currentRow, DrCrMode.Cr, taxMode);

                // 消費税計算モード手入力設定を"手入力"に設定
                m_TaxCalcModeSettingInfoList[currentRow].IsManualSetting_Dr = true;
                // After a batch switch, both sides of every processed row count as manual. Their
                // mode is then shown even without a positive kmkId, and the next switch reads it.
                m_TaxCalcModeSettingInfoList[currentRow].IsManualSetting_Cr = true;
            }

            Controller.CalculateBudgetBalance();
        }

        /// <summary>
        /// Returns true when the side was set manually or carries a positive kmkId. For example,
        /// (false, 0) gives false, while (false, 15) and (true, 0) give true.
        /// </summary>
        private bool IsDisplayTaxCalcMode(bool isManualSetting, int kmkId)
        {
            return isManualSetting || kmkId > 0;
        }

        /// <summary>
        /// Checks Exclude first, then Include, then None, so Exclude on either side wins; the cycle
        /// is Exclude to None to Include to Exclude. Example: Dr Include with Cr None returns
        /// Exclude. Dr Na with Cr Na falls through to the company's TaxCalcMode.
        /// </summary>
        private TaxCalcMode GetSwtchTaxCalcMode(TaxCalcMode drTaxCalcMode, TaxCalcMode crTaxCalcMode)
        {
            if (drTaxCalcMode == TaxCalcMode.Exclude || crTaxCalcMode == TaxCalcMode.Exclude)
            {
                return TaxCalcMode.None;
            }

            if (drTaxCalcMode == TaxCalcMode.Include || crTaxCalcMode == TaxCalcMode.Include)
            {
                return TaxCalcMode.Exclude;
            }

            if (drTaxCalcMode == TaxCalcMode.None || crTaxCalcMode == TaxCalcMode.None)
            {
                return TaxCalcMode.Include;
            }


            return Controller.XComp.Comp.TaxCalcMode;
        }

        /// <summary>
        /// 伝票区分
        /// </summary>
        /// <param name="commandItem"></param>
        private void OnCommandItemJournalClass(TormetoCommandItem commandItem)
        {
            // 編集可能状態になるタイミングで直前入力不可になるか？
            if (Controller != null && Controller.BeginChanged() == false)
            {
                // 直前入力不可になった場合は以前の状態に戻す
                commandItem.Checked = !commandItem.Checked;
                commandItem.Checked = !commandItem.Checked;
                return;
            }

            // The journal class is applied before LastSelectJournalClass is recorded. An item that
            // matches none of the four branches leaves the last selection unchanged.
            OnJournalClass(commandItem);
            if (commandItem == CommandItemJournalClassBegin)
            {
                Controller.LastSelectJournalClass = JournalClass.Begin;
            }
            else if (commandItem == CommandItemJournalClassClosing1)
            {
                Controller.LastSelectJournalClass = JournalClass.Close1;
            }
            else if (commandItem == CommandItemJournalClassClosing2)
            {
                Controller.LastSelectJournalClass = JournalClass.Close2;
            }
            else if (commandItem == CommandItemJournalClassClosing3)
            {
                Controller.LastSelectJournalClass = JournalClass.Close3;
            }
        }

        #endregion

        #region CommandManager

        /// <summary>
        /// コマンドマネージャハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Each branch calls one handler and returns, so at most one action runs per command.
            // An unmatched item does nothing, and because items are tested in order, the first
            // equal item wins.
            if (e.CommandItem == CommandItemSave)
            {
                // 保存

                // 保存
                OnSave();

                return;
            }
            else if (e.CommandItem == CommandItemNew)
            {
                // 新規
                OnNew();

                return;
            }
            else if (e.CommandItem == CommandItemModify)
            {
                // 修正入力
                OnModify();

                return;
            }
            else if (e.CommandItem == CommandItemBefore)
            {
                // キャンセル
                OnUndo();

                return;
            }
            else if (e.CommandItem == CommandItemClose)
            {
                //　終了
                OnClose();

                return;
            }
            // This is a plain if rather than else if. It behaves the same, because every earlier
            // branch returns.
            if (e.CommandItem == CommandItemReload)
            {
                // 最新のデータに変更
                OnReload();

                return;
            }
            else if (e.CommandItem == CommandItemSeach)
            {
                // 検索
                OnSearch();

                return;
            }
            else if (e.CommandItem == CommandItemInsert)
            {
                // 行挿入
                OnInsert();

                return;
            }
            else if (e.CommandItem == CommandItemLineDelete)
            {
                // 行削除
                OnLineDelete();

                return;
            }
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                // 伝票削除
                OnJournalDelete();

                return;
            }
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                // 伝票複写
                OnJournalCopy();

                return;
            }
            else if (e.CommandItem == CommandItemLineCopy)
            {
                // 行複写
                OnLineCopy();

                return;
            }
            else if (e.CommandItem == CommandItemLinePaste)
            {
                // 行貼付
                OnLinePaste();

                return;
            }
            else if (e.CommandItem == CommandItemSelectAll)
            {
                // 全選択
                OnSelectAll();

                return;
            }
            else if (e.CommandItem == CommandItemPrevious)
            {
                // 前仕訳へ
                OnPrevious();

                return;
            }
            else if (e.CommandItem == CommandItemNext)
            {
                // 次仕訳へ
                OnNext();

                return;
            }
            else if (e.CommandItem == CommandItemHojo)
            {
                // 補助摘要登録
                OnHojo();

                return;
            }
            else if (e.CommandItem == CommandItemNumber)
            {
                // 番号修正
                OnNumber();

                return;
            }
            else if (e.CommandItem == CommandItemMaster)
            {
                // 名称マスタ設定
                OnMaster();

                return;
            }
            else if (e.CommandItem == CommandItemRef)
            {
                // 経過データ
                OnRef();

                return;
            }
            else if (e.CommandItem == CommandItemInputSetting)
            {
                // 入力制限設定
                OnInputSetting();

                return;
            }
            else if (e.CommandItem == CommandItemBuGroupChange)
            {
                // 部門グループ切替
                OnBuGroupChange();

                return;
            }
            else if (e.CommandItem == CommandItemInitBuSetting)
            {
                // 初期部門設定
                OnInitBuSetting();

                return;
            }
            else if (e.CommandItem == CommandItemTaxDrNo || e.CommandItem == CommandItemTaxDrIn || e.CommandItem == CommandItemTaxDrOut)
            {
                // 消費税（借方）
                OnCommandItemTaxDr(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemTaxCrNo || e.CommandItem == CommandItemTaxCrIn || e.CommandItem == CommandItemTaxCrOut)
            {
                // 消費税（貸方）
                OnCommandItemTaxCr(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemBatchSwitchingTax)
            {
                // 一括変換消費税
                BatchSwitchingTax();

                return;
            }
            else if (e.CommandItem == CommandItemAuto)
            {
                // 自動仕訳
                OnAuto();

                return;
            }
            else if (e.CommandItem == CommandItemReserve)
            {
                // 予約仕訳
                OnReserve();

                return;
            }
            else if (e.CommandItem == CommandItemLabel)
            {
                // ラベル
                OnLabel();

                return;
            }
            else if (e.CommandItem == CommandItemJournalClassBegin
                || e.CommandItem == CommandItemJournalClassClosing1
                || e.CommandItem == CommandItemJournalClassClosing2
                || e.CommandItem == CommandItemJournalClassClosing3)
            {
                // 伝票区分
                OnCommandItemJournalClass(e.CommandItem);
                return;
            }
            else if (e.CommandItem == CommandItemInTran)
            {
                // 振替入力
                OnInTran();
                return;
            }
            else if (e.CommandItem == CommandItemMainMenu)
            {
                // メインメニュー
                OnMainMenu();
                return;
            }
            else if (e.CommandItem == CommandItemPrint)
            {
                // Printing and the reference-journal report go straight to the controller's
                // dialogs; no UI state is changed here.
                Controller.ShowRegisteredJournalOutputConditionDialog(false);
                return;
            }
            else if (e.CommandItem == CommandItemPrintRefJournal)
            {
                Controller.ShowRefJournalOutputConditionDialog();
                return;
            }
            else if (e.CommandItem == CommandItemPrintWhenClose)
            {
                // These items are toggles, and each click flips its controller flag.
                // CommandManager_UpdateCommandUI sets the print items' check marks from these
                // flags.
                Controller.IsClosingOutput = !Controller.IsClosingOutput;
                return;
            }
            else if (e.CommandItem == CommandItemPrintByConfirming)
            {
                Controller.IsConfirmOutput = !Controller.IsConfirmOutput;
                return;
            }
            else if (e.CommandItem == CommandItemNextKickedJournal)
            {
                Controller.IsNextKickJournal = !Controller.IsNextKickJournal;
                return;
            }
            else if(e.CommandItem == CommandItemInputDifference)
            {
                OnInputDifference();
                return; 
            }
            else if (e.CommandItem == CommandItemLineDeleteByConfirming)
            {
                Controller.IsLineDeleteByConfirming = !Controller.IsLineDeleteByConfirming;
                return;
            }
            else if (e.CommandItem == CommandItemZanInfo)
            {
                Controller.ShowBudgetBalanceDialog();
                return;
            }
        }

        /// <summary>
        /// Sets Enabled and Checked for one command item per call, mostly mirroring the branches of
        /// CommandManager_Command. Items with no branch here keep their current state.
        /// </summary>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // 保存
            if (e.CommandItem == CommandItemSave)
            {
                UpdateSave(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemNew)
            {
                // 新規入力
                UpdateNew(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemModify)
            {
                // 修正入力
                UpdateModify(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemBefore)
            {
                // キャンセル
                UpdateUndo(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemSeach)
            {
                // 検索
                UpdateSearch(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemInsert)
            {
                // 行挿入
                UpdateInsert(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemLineDelete)
            {
                // 行削除
                UpdateLineDelete(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                // 伝票削除
                UpdateJournalDelete(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                // 伝票複写
                UpdateJournalCopy(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemLineCopy)
            {
                // 行複写
                UpdateLineCopy(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemLinePaste)
            {
                // 行貼付
                UpdateLinePaste(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemSelectAll)
            {
                // 全選択
                UpdateSelectAll(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemPrevious)
            {
                // 前仕訳へ
                UpdatePrevious(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemNext)
            {
                // 次仕訳へ
                UpdateNext(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemHojo)
            {
                // 補助摘要登録
                UpdateHojo(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemNumber)
            {
                // 番号修正
                UpdateNumber(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemTaxDrNo || e.CommandItem == CommandItemTaxDrIn || e.CommandItem == CommandItemTaxDrOut)
            {
                // 消費税（借方）
                UpdateTaxDr(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemTaxCrNo || e.CommandItem == CommandItemTaxCrIn || e.CommandItem == CommandItemTaxCrOut)
            {
                // 消費税（貸方）
                UpdateTaxCr(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemBatchSwitchingTax)
            {
                // 一括変換消費税
                UpdateBatchSwitchingTax(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemInitBuSetting)
            {
                // 初期部門設定
                UpdateInitBuSetting(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemAuto)
            {
                // 自動仕訳
                UpdateAuto(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemReserve)
            {
                // 予約仕訳
                UpdateReserve(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemLabel)
            {
                // ラベル
                UpdateLabel(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemInTran)
            {
                // 振替入力
                UpdateInTran(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemJournalClassBegin
                || e.CommandItem == CommandItemJournalClassClosing1
                || e.CommandItem == CommandItemJournalClassClosing2
                || e.CommandItem == CommandItemJournalClassClosing3)
            {
                // 伝票区分
                UpdateJournalClass(e.CommandItem);
                return;
            }
            else if (e.CommandItem == CommandItemRef)
            {
                // 経過データ
                UpdateRef(e.CommandItem);

                return;
            }
            else if (e.CommandItem == CommandItemUpdateByConfirming)
            {
                // 仕訳登録時に修正する
                UpdateUpdateByConfirming(e.CommandItem);
                return;
            }
            else if (e.CommandItem == CommandItemPrint)
            {
                //「伝票を出力する」
                CommandItemPrint.Enabled = Controller.IsClosingOutput && Controller.HasOutputTargetJournal;
                return;
            }
            else if (e.CommandItem == CommandItemPrintRefJournal)
            {
                CommandItemPrintRefJournal.Enabled = CanPrintRefJournal();
                return;
            }
            else if (e.CommandItem == CommandItemPrintWhenClose)
            {
                // The check mark reflects only IsClosingOutput. The print item above is enabled
                // only while that flag is on and the controller has a target journal.
                CommandItemPrintWhenClose.Checked = Controller.IsClosingOutput;
                return;
            }
            else if (e.CommandItem == CommandItemPrintByConfirming)
            {
                // Confirm-printing can be chosen only while print-on-close is on and the form was
                // not launched by another client. Its check mark still shows IsConfirmOutput even
                // when disabled.
                CommandItemPrintByConfirming.Enabled = Controller.IsClosingOutput && !Controller.IsLaunchedByClient;
                CommandItemPrintByConfirming.Checked = Controller.IsConfirmOutput;
                return;
            }
            else if (e.CommandItem == CommandItemNextKickedJournal)
            {
                UpdateNextKickedJournal(e.CommandItem);
                return;
            }
            else if (e.CommandItem == CommandItemInputDifference)
            {
                // Entering the difference is offered only in a DrMoney or CrMoney cell, and only
                // when the footer Diff is present and not decimal zero. For example, Diff 1500 in
                // DrMoney enables it; Diff 0, or any other cell, disables it.
                if (Table.InputName == "DrMoney" || Table.InputName == "CrMoney")
                {
                    object difference = Table.GetFootCellValue("Diff");
                    CommandItemInputDifference.Enabled = difference != null && !difference.Equals(decimal.Zero);
                }
                else
                {
                    CommandItemInputDifference.Enabled = false;
                }
                return;
            }
            else if (e.CommandItem == CommandItemLineDeleteByConfirming)
            {
                UpdateLineDeleteByConfirming(e.CommandItem);
                return;
            }
            else if (e.CommandItem == CommandItemZanInfo)
            {
                UpdateZanInfo(e.CommandItem);
                return;
            }
            else if (e.CommandItem == CommandItemMaster)
            {
                // 「名称マスタ設定」
                e.CommandItem.Enabled = Controller.CurrentTermEntitySelected;
                return;
            }
        }

        /// <summary>
        /// 経過データ印刷可否判定
        /// </summary>
        private bool CanPrintRefJournal()
        {
            // Reference-journal printing needs Search or Modify state; every other state returns
            // false.
            if (Controller.State != JournalClientState.Search &&
                Controller.State != JournalClientState.Modify)
            {
                return false;
            }

            // Printing is also refused while an undo state is active.
            if (Controller.UndoState)
            {
                return false;
            }

            // Temporary and confirmed slips are excluded. Other slip states fall through to the
            // term-entity check.
            if (Controller.SlipState == SlipState.Temporary ||
                Controller.SlipState == SlipState.Confirmed)
            {
                return false;
            }

            return Controller.CurrentTermEntitySelected;
        }

        #endregion

        #region 操作

        /// <summary>
        /// 画面スタイル変更
        /// </summary>
        private void DisplayMenuItemSlipStyle_Click(object sender, EventArgs e)
        {
            // 画面スタイル
            DisplaySlipStyle displayStyle = DisplaySlipStyle.V12_Original;
            // Any sender other than the two menu items keeps the V12 default.
            if (sender.Equals(DisplayMenuItemStyle_V12))
            {
                displayStyle = DisplaySlipStyle.V12_Original;
            }
            else if (sender.Equals(DisplayMenuItemStyle_Normal))
            {
                displayStyle = DisplaySlipStyle.V11_Original;
            }

            OnDisplayMenuItemSlipStyleClick(displayStyle);

            DisplayMenuItemStyle_V12.Checked = false;
            DisplayMenuItemStyle_Normal.Checked = false;

            // The check marks follow Controller.DisplaySlipStyle after the change, not the
            // requested style, so they show the style actually in effect. A style outside these
            // two cases leaves both unchecked.
            switch (Controller.DisplaySlipStyle)
            {
                case DisplaySlipStyle.V12_Original:
                    DisplayMenuItemStyle_V12.Checked = true;
                    break;

                case DisplaySlipStyle.V11_Original:
                    DisplayMenuItemStyle_Normal.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// 仕訳登録時に修正する
        /// </summary>
        private void SettingMenuItemIsUpdateByConfirming_Click(object sender, EventArgs e)
        {
            // The controller flag takes whatever Checked value the menu item holds when Click
            // runs.
            this.Controller.IsUpdateByConfirming = SettingMenuItemIsUpdateByConfirming.Checked;
        }
        #endregion
        #endregion

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Each guard returns without setting e.Effect. Copy is offered only when the
            // controller, AllowDrop and an enabled upload area are all present.
            if (Controller == null)
            {
                return;
            }

            if (!AllowDrop)
            {
                return;
            }

            if (Controller.EDocUploadDataArea == null)
            {
                return;
            }

            if (!Controller.EDocUploadDataArea.Enabled)
            {
                return;
            }

            // Only file-list data is accepted; text or other formats get None.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // The upload area is checked again at drop time, so an area disabled after DragEnter
            // refuses the files.
            if (!Controller.EDocUploadDataArea.Enabled)
            {
                return;
            }

            // Same refusal as the grid drop for a journal that is still registering
            // asynchronously.
            if (Controller.IsDisplayingModifiedJournalAsyncRegistering)
            {
                TormetoMessageBox.ShowInformation(this, "登録中の伝票にアップロードはできません。", Controller.ClientInfo.Caption);
                return;
            }

            Controller.EnterInput();
            // The pending cell edit is committed before files are queued, as in Table_DragDrop.
            Table.ValidateInputCellValue();

            // 複数ファイルを並び替えてコントローラに受け渡す
            string[] ff = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Sorted by name as in Table_DragDrop, but form-level drops set no LineNumber on the
            // items.
            Array.Sort(ff);
            // IEnumerable拡張メソッドを使用する部分
            foreach (DocumentItem item in ff.Select(file => new DocumentItem(file, DocumentItemState.Uploading)))
            {
                Controller.EDocIntegrator.Items.Add(item);
            }

            // A read-only entity is switched to Modify state before the job is added, so the
            // upload proceeds and the slip stays in Modify state afterwards.
            if (!Controller.ModifiableEntity)
            {
                // リードオンリーの場合にはアップロードを行い
                // その後に修正状態へ切り替える。
                Controller.State = JournalClientState.Modify;
            }
            // No drop row is passed, unlike the grid handler, and ClearColumnStyle is not called
            // on this path.
            Controller.EDocIntegrator_ItemJobAdd_ForDragDrop(m_BEInputSlip);
        }
    }
}
