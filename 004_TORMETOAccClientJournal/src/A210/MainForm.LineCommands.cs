/*
 * Handles the entry form's menu commands for slip lines: the debit and credit tax-calculation
 * buttons, inserting, deleting and copying lines, selecting all, filling in the balancing amount,
 * opening master maintenance, choosing the journal class, and opening the label and posting-period
 * dialogs. Several collections are addressed by the same row index: the grid Table,
 * m_BEInputSlip.DataList, m_TaxCalcModeSettingInfoList, m_InTranSettings and the controller's line
 * data. For that reason, insert and delete change every one of them in one pass. Each then
 * renumbers attachments, resets the tax buttons without recalculating, restores focus, and finally
 * refreshes the budget balance.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClCommon.Dialogs;
using TORMETO.Acc.ClCommon.RefDialogs;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Commands;
using TORMETO.ElectronicBanking.ClassParts;
using TORMETO.OutputTools;
using TORMETO.Controls;
using TORMETO.Acc.Client.Journal.Properties;
using TORMETO.UITools;
using TORMETO.Acc.UIParts.Heading;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.RefButton;
using TORMETO.Acc.UIParts.Label;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;

#endregion

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 入金伝票入力のクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
	{
        #region 借方税計算

        /// <summary>
        /// Maps a mode to its debit button and goes through the item overload, which always passes
        /// isNeedCalc as true, so the row is recalculated. Only Max skips recalculation. A mode
        /// value outside the four cases does nothing at all.
        /// </summary>
        private void OnTaxDr( TaxCalcMode mode, int row )
        {
            switch( mode )
            {
                case TaxCalcMode.NonCalculation : OnTaxDr( this.CommandItemTaxDrNo, row ); break;
                case TaxCalcMode.InsideCalculation : OnTaxDr( this.CommandItemTaxDrIn, row ); break;
                case TaxCalcMode.OutsideCalculation : OnTaxDr( this.CommandItemTaxDrOut, row ); break;
                // Max means no mode, so every button is cleared and recalculation is never run,
                // whatever the caller asks.
                case TaxCalcMode.Max : OnTaxDr(null,false, row); break;
            }
        }

        /// <summary>
        /// Same mapping as the two-argument overload, except that the caller's isNeedCalc is passed
        /// through for the three real modes.
        /// </summary>
        private void OnTaxDr( TaxCalcMode mode, bool isNeedCalc, int row )
        {
            switch (mode)
            {
                case TaxCalcMode.NonCalculation: OnTaxDr(this.CommandItemTaxDrNo, isNeedCalc, row); break;
                case TaxCalcMode.InsideCalculation: OnTaxDr(this.CommandItemTaxDrIn, isNeedCalc, row); break;
                case TaxCalcMode.OutsideCalculation: OnTaxDr(this.CommandItemTaxDrOut, isNeedCalc, row); break;
                case TaxCalcMode.Max: OnTaxDr(null, false, row); break;
            }
        }

        /// <summary>
        /// Shorthand used where a button press should both update the display and recalculate the
        /// row.
        /// </summary>
        private void OnTaxDr(TormetoCommandItem item, int row)
        {
            OnTaxDr( item, true, row );
        }

        /// <summary>
        /// Shared worker for every debit overload. It resets the three buttons, checks the given
        /// one, writes the matching text into the debit line of CalculateInfo, and only when
        /// isNeedCalc is true stores the mode on the row and recalculates. A null item leaves every
        /// button unchecked, so the text goes blank and modePanel stays Max.
        /// </summary>
        private void OnTaxDr(TormetoCommandItem item, bool isNeedCalc, int row)
        {
            // 借方税計算ボタン群の押下状態を解除
            this.CommandItemTaxDrNo.Checked = false;
            this.CommandItemTaxDrIn.Checked = false;
            this.CommandItemTaxDrOut.Checked = false;

            // 指定の税計算ボタンの押下状態を設定
            if( item != null )
            {
                // All three buttons were just cleared, so at most one ends up checked. The
                // branches below read the state back from the buttons instead of from item.
                item.Checked = true;
            }

            // 行データへの税計算区分設定用
            TaxCalcMode modePanel = TaxCalcMode.Max;

            // 計算情報行の TextBox 名を取得
            int rowTextBox = this.CalculateInfo.DataRowCount - 2;

            // 押下状態により情報行テキストを設定
            if( this.CommandItemTaxDrNo.Checked )
            {
                // 税計算をしないが押下状態
                this.CalculateInfo.SetText( rowTextBox, string.Format("【 借方 : {0} 】", "税計算しない") );
                // modePanel is what ChangeTaxCalcMode later stores on the row. Each branch sets it
                // together with the label so the two always agree.
                modePanel = TaxCalcMode.NonCalculation;
            }
            else if( this.CommandItemTaxDrIn.Checked )
            {
                // 内税が押下状態
                this.CalculateInfo.SetText( rowTextBox, string.Format("【 借方 : {0} 】", "内税自動計算") );
                modePanel = TaxCalcMode.InsideCalculation;
            }
            else if( this.CommandItemTaxDrOut.Checked )
            {
                // 外税が押下状態
                this.CalculateInfo.SetText( rowTextBox, string.Format("【 借方 : {0} 】", "外税自動計算") );
                modePanel = TaxCalcMode.OutsideCalculation;
            }
            else
            {
                // When no button is checked, full-width spaces keep the label width while showing
                // no mode.
                this.CalculateInfo.SetText( rowTextBox, string.Format("【 借方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000" ) );
            }

            // アクティブ行に借方税計算区分を設定
            if (isNeedCalc)
            {
                // The row receives modePanel, which stays Max when no button is checked. CalcMoney
                // runs after ChangeTaxCalcMode, so by then the row already holds the new mode.
                // With isNeedCalc false the row argument is never read, which is why display-only
                // callers pass -1.
                this.ChangeTaxCalcMode( row, DrCrMode.Dr, modePanel );
                this.CalcMoney();
            }
        }

        #endregion

        #region 貸方税計算

        /// <summary>
        /// Credit-side twin of the debit mapping: each mode goes to its credit button with
        /// recalculation, Max clears the buttons without it, and other values do nothing.
        /// </summary>
        private void OnTaxCr( TaxCalcMode mode, int row)
        {
            switch( mode )
            {
                case TaxCalcMode.NonCalculation : OnTaxCr( this.CommandItemTaxCrNo, row ); break;
                case TaxCalcMode.InsideCalculation : OnTaxCr( this.CommandItemTaxCrIn, row ); break;
                case TaxCalcMode.OutsideCalculation : OnTaxCr( this.CommandItemTaxCrOut, row ); break;
                case TaxCalcMode.Max : OnTaxCr(null,false, row); break;
            }
        }

        /// <summary>
        /// Credit-side mapping that passes the caller's isNeedCalc through. Max still forces false.
        /// </summary>
        private void OnTaxCr( TaxCalcMode mode, bool isNeedCalc, int row)
        {
            switch (mode)
            {
                case TaxCalcMode.NonCalculation: OnTaxCr(this.CommandItemTaxCrNo, isNeedCalc, row); break;
                case TaxCalcMode.InsideCalculation: OnTaxCr(this.CommandItemTaxCrIn, isNeedCalc, row); break;
                case TaxCalcMode.OutsideCalculation: OnTaxCr(this.CommandItemTaxCrOut, isNeedCalc, row); break;
                case TaxCalcMode.Max: OnTaxCr(null, false, row); break;
            }
        }

        /// <summary>
        /// Credit button press with recalculation of the given row.
        /// </summary>
        private void OnTaxCr(TormetoCommandItem item, int row)
        {
            OnTaxCr( item, true, row );
        }


        /// <summary>
        /// Credit-side worker. It follows the same steps as the debit one but uses the last line of
        /// CalculateInfo (DataRowCount - 1), where the debit worker uses the one above it
        /// (DataRowCount - 2). The two sides therefore never overwrite each other's text.
        /// </summary>
        private void OnTaxCr(TormetoCommandItem item, bool isNeedCalc, int row)
        {
            // 貸方税計算ボタン群の押下状態を解除
            this.CommandItemTaxCrNo.Checked = false;
            this.CommandItemTaxCrIn.Checked = false;
            this.CommandItemTaxCrOut.Checked = false;

            // 指定の税計算ボタンの押下状態を設定
            if (item != null)
            {
                item.Checked = true;
            }

            // 行データへの税計算区分設定用
            TaxCalcMode modePanel = TaxCalcMode.Max;

            // 計算情報行の TextBox 名を取得
            int rowTextBox = this.CalculateInfo.DataRowCount - 1;

            // 押下状態により情報行テキストを設定
            if( this.CommandItemTaxCrNo.Checked )
            {
                // 税計算をしないが押下状態
                this.CalculateInfo.SetText(rowTextBox, string.Format("【 貸方 : {0} 】", "税計算しない") );
                modePanel = TaxCalcMode.NonCalculation;
            }
            else if( this.CommandItemTaxCrIn.Checked )
            {
                // 内税が押下状態
                this.CalculateInfo.SetText( rowTextBox, string.Format("【 貸方 : {0} 】", "内税自動計算") );
                modePanel = TaxCalcMode.InsideCalculation;
            }
            else if( this.CommandItemTaxCrOut.Checked )
            {
                // 外税が押下状態
                this.CalculateInfo.SetText( rowTextBox, string.Format("【 貸方 : {0} 】", "外税自動計算") );
                modePanel = TaxCalcMode.OutsideCalculation;
            }
            else
            {
                // The same blank label the debit side uses when no credit button is checked, and
                // modePanel stays Max.
                this.CalculateInfo.SetText( rowTextBox, string.Format("【 貸方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000") );
            }

            // アクティブ行に貸方税計算区分を設定
            if (isNeedCalc)
            {
                // Stores the credit mode on the row before CalcMoney runs. Both calls are skipped
                // when only the display is being refreshed.
                this.ChangeTaxCalcMode(row, DrCrMode.Cr, modePanel);
                this.CalcMoney();
            }
        }

        #endregion

        #region 行挿入

        /// <summary>
        /// Inserts a blank line above the top of the selection. The grid row is opened first, then
        /// the slip list, controller line data, attachment numbers, tax-mode settings and
        /// posting-period settings are shifted at that index. Only after all of these is the grid
        /// insert committed. Focus is saved beforehand and restored once the lists agree again.
        /// </summary>
        private void OnInsert()
        {
            // 直前のフォーカスの行と列を退避しておく
            BackupLastFocus();

            #region 行挿入

            // 最後行を除く行数検証
            this.m_NotShowAuto = true;
            // m_NotShowAuto is raised only around BeginInsertRow, so anything that checks it while
            // the grid opens the row can tell that an insert is in progress.
            this.Table.BeginInsertRow(this.Table.SelectedArea.Top);
            // After the grid opens the row, the slip list drops index 998 before inserting, so its
            // length does not change. This requires at least 999 lines in the list, and whatever
            // sits at index 998 is discarded.
            this.m_NotShowAuto = false;

            // 自動集計情報の行数調整
            m_BEInputSlip.DataList.RemoveAt(998);
            // The new line starts with the company's default tax calculation mode on both the
            // debit and credit sides, not the mode of a neighbouring row.
            m_BEInputSlip.DataList.Insert(Table.SelectedArea.Top, new BEInputSlipData() { DrTaxCalcMode = this.Controller.XComp.Comp.TaxCalcMode, CrTaxCalcMode = this.Controller.XComp.Comp.TaxCalcMode });
            // SetDataLineNumber runs after both the removal and the insertion, so it sees the
            // lines in their final order.
            m_BEInputSlip.SetDataLineNumber();
            // 画面表示を更新せずに、コントローラのLineDataListのみ更新
            this.Controller.InsertInputSlipData(Table.SelectedArea.Top);

            // Attachments are renumbered only when the upload area is enabled. The +1 turns the
            // zero-based grid row into the line number stored in CurrentLineNumber. For example,
            // inserting at row 2 passes 3.
            if (this.Controller.EDocUploadDataArea.Enabled)
            {
                // EDocItems の行番号を調整する
                AdjustEDocIntegratorItemsByInsertRow(Table.SelectedArea.Top + 1);
            }

            // 税計算モードリストに新しい行の計算モードを設定
            this.m_TaxCalcModeSettingInfoList.InsertItem(Table.SelectedArea.Top);
            
            // 計上期間の行数調整
            m_InTranSettings.Insert(Table.SelectedArea.Top);
            
            // 表示調整
            this.Table.CommitInsertRow();
            // Matches the removal from the slip list: CommitInsertRow adds a grid row, and
            // dropping row 999 brings the grid back to its fixed row count.
            this.Table.RemoveRow(999);
            // After the icons are refreshed, both tax calls pass Max, false and -1. They only
            // clear the buttons and blank the info text. No row's stored mode changes and nothing
            // is recalculated.
            this.RefreshEDocIconChanged();
            // 借方税計算区分ボタン
            this.OnTaxDr(TaxCalcMode.Max, false, -1);
            // 貸方税計算区分ボタン
            this.OnTaxCr(TaxCalcMode.Max, false, -1);

            // 直前のフォーカスの行と列を復帰する
            RestoreLastFocus();

            // The null check comes after Controller has already been used above, and it is used
            // again on the next line.
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }

            // The budget balance is recalculated last, once the grid, lists and focus are all back
            // in place.
            this.Controller.CalculateBudgetBalance();

            #endregion
        }

        /// <summary>
        /// 行挿入に伴って、UploadDataArea の EDocItems の CurrentLineNumber を調整する
        /// </summary>
        /// <param name="lineNumber">挿入された行</param>
        private void AdjustEDocIntegratorItemsByInsertRow(int lineNumber)
        {
            // EDocItemsの実伝票番号を調整する
            this.Controller.EDocItems.ForEach(eDocItem =>
            {
                // Uses >= so an attachment on the line where the insert happens stays with its
                // original slip line, which now sits one row lower.
                if (eDocItem.CurrentLineNumber >= lineNumber)
                {
                    eDocItem.CurrentLineNumber++;
                }
            });
        }

        #endregion

        #region 行削除

        /// <summary>
        /// Deletes every selected line. When the controller asks for confirmation, a dialog is
        /// shown first, and a "no" answer leaves everything untouched. The grid, slip list,
        /// tax-mode list and posting-period list each keep a fixed length, because every removal is
        /// paired with a blank entry appended at the end.
        /// </summary>
        private void OnLineDelete()
        {
            Int32 top;
            Int32 height;

            // 確認が必要な場合は確認ダイアログ表示
            if (this.Controller.IsLineDeleteByConfirming)
            {
                Boolean isLineDeleteByConfirming;
                // The checkbox choice from the dialog is written back before the answer is
                // checked, so it is kept even when the user declines the deletion.
                Boolean isYes = JournalCommonTools.ShowConfirmLineDeleteMessage(this, this.ProgramName, out isLineDeleteByConfirming);
                // チェックボックス反映
                this.Controller.IsLineDeleteByConfirming = isLineDeleteByConfirming;

                // 削除フラグ判定
                if (isYes == false)
                {
                    // 処理しない。
                    return;
                }
            }

            // 直前のフォーカスの行と列を退避しておく
            BackupLastFocus();

            #region 行削除
            // 値を取得
            top = this.Table.SelectedArea.Top;
            // Top and Height are read once, before the loop changes the grid. For example, top 2
            // and height 3 remove grid rows 4, 3 and 2 in that order, while the slip list removes
            // index 2 three times.
            height = this.Table.SelectedArea.Height;

            // Rows are deleted from the bottom of the selection upward, so the grid indexes still
            // to be removed do not shift while earlier ones are taken out. Each pass keeps the
            // grid and the slip list at a constant length by adding a blank line at the end.
            for (Int32 outIndex = top + height - 1; outIndex >= top; outIndex--)
            {
                // 対象行を削除
                this.Table.RemoveRow(outIndex);
                // RemoveRow lowers the row count, and it is raised again here so the freed last
                // slot can take a blank TormetoRow.
                this.Table.DataRowCount++;

                //  末尾に空白行を挿入
                this.Table.Rows[this.Table.DataRowCount - 1] = new TormetoRow();

                // バインドしているビジネスエンティティから行を削除
                m_BEInputSlip.DataList.RemoveAt(top);
                // The slip list always removes at top, because after each removal the next
                // selected line slides up into that index. A default line is then added at the end
                // to keep the length fixed.
                m_BEInputSlip.DataList.Add(new BEInputSlipData() { DrTaxCalcMode = this.Controller.XComp.Comp.TaxCalcMode, CrTaxCalcMode = this.Controller.XComp.Comp.TaxCalcMode });

                // 計算モードをリストから削除する
                this.m_TaxCalcModeSettingInfoList.RemoveItem(outIndex);

                // 計上期間設定値をリストから削除する
                m_InTranSettings.Remove(outIndex);
            }

            // Line numbers are rebuilt once, after every deletion, and not inside the loop.
            m_BEInputSlip.SetDataLineNumber();
            // 画面表示を更新せずに、コントローラのLineDataListのみ更新
            this.Controller.RemoveInputSlipData(top, height);

            // As with insert, top + 1 converts the first deleted row to a line number. The height
            // is the number of lines whose attachments are dropped.
            if (this.Controller.EDocUploadDataArea.Enabled)
            {
                // EDocItems と EDocIntegrator.Items の行番号を調整する
                AdjustEDocIntegratorItemsByRemoveRow(top + 1, height);
            }

            // After the deletion, row top holds the line that followed the selection, or a blank
            // line. The tax buttons are set to show its modes without recalculating. If a side has
            // no manual setting and no account (id 0), its buttons are cleared instead of showing
            // the stored mode.
            this.RefreshEDocIconChanged();

            // アクティブ行に税計算方式を設定
            if (!this.m_TaxCalcModeSettingInfoList[top].IsManualSetting_Dr
                && this.m_BEInputSlip.DataList[top].DrKmkId == 0)
            {
                this.OnTaxDr(TaxCalcMode.Max, false, -1);
            }
            else
            {
                this.OnTaxDr(this.m_BEInputSlip.DataList[top].DrTaxCalcMode, false, -1);
            }

            // This is the same rule as for the debit side, checked against the credit manual flag
            // and the credit account.
            if (!this.m_TaxCalcModeSettingInfoList[top].IsManualSetting_Cr
                && this.m_BEInputSlip.DataList[top].CrKmkId == 0)
            {
                this.OnTaxCr(TaxCalcMode.Max, false, -1);
            }
            else
            {
                this.OnTaxCr(this.m_BEInputSlip.DataList[top].CrTaxCalcMode, false, -1);
            }

            // 直前のフォーカスの行と列を復帰する
            RestoreLastFocus();

            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }

            // Recalculated once for the whole deletion, after focus has been restored.
            this.Controller.CalculateBudgetBalance();
            #endregion
        }

        /// <summary>
        /// 行削除に伴って、UploadDataArea の EDocItems と EDocIntegrator.Items の LineNumber を調整する
        /// </summary>
        /// <param name="startLineNumber">削除された開始行</param>
        /// <param name="count">削除された件数</param>
        private void AdjustEDocIntegratorItemsByRemoveRow(int startLineNumber, int count)
        {
            // 削除対象の明細行の UploadDataArea.EDocItems の EDocIntegrator.Items の明細伝票と伝票書類を削除
            this.Controller.EDocItems.RemoveAll(eDocItem => eDocItem.CurrentLineNumber >= startLineNumber && eDocItem.CurrentLineNumber < startLineNumber + count);
            // The range is half-open, so with start 3 and count 2 the lines removed are 3 and 4. A
            // later line 7 then becomes 5.
            this.Controller.EDocIntegrator.Items.RemoveAll(item => item.LineNumber >= startLineNumber && item.LineNumber < startLineNumber + count);

            // EDocItemsの実伝票番号を調整する
            this.Controller.EDocItems.ForEach(eDocItem =>
            {
                if (eDocItem.CurrentLineNumber >= startLineNumber + count)
                {
                    eDocItem.CurrentLineNumber = eDocItem.CurrentLineNumber - count;
                }
            });

            // The link button count follows the integrator's item list after the deleted lines'
            // documents are taken out.
            this.EDocLinkButton.DocumentCount = this.Controller.EDocIntegrator.Items.Count;
        }

        #endregion

        #region 全行選択

        /// <summary>
        /// Sets the selection to all data rows, with a width equal to the number of heading columns
        /// starting at column 0.
        /// </summary>
        private void OnSelectAll()
        {
            // 選択領域(すべての見出し列とデータ行)を再設定する
            this.Table.SelectedArea = new Rectangle(0, 0, this.Table.HeadColumns.Count, this.Table.DataRowCount);

            // Scrolling to the top-left cell is attempted only when there is at least one body
            // column and one data row. An empty grid gets the selection but no scrolling.
            if (this.Table.BodyColumns.Count > 0 &&
                this.Table.DataRowCount > 0)
            {
                // 処理可能であれば、選択領域の左上に移動する
                this.Table.EnsureColumnVisible(new Point(0, 0));
            }
        }

        #endregion

        #region 自動

        private void OnAuto()
        {
            // Opens the automatic-entry reference dialog for the row being edited, which is
            // Table.InputRow, not the top of the selection.
            this.ShowAutoRefDialog(this.Table.InputRow, true);
        }

        #endregion

        #region 参照

        private void OnRef()
        {
            // Does nothing unless the grid holds focus. In that case the reference button of the
            // current cell is triggered as if it had been clicked.
            if (this.Table.ContainsFocus)
            {
                this.Table.PerformRefClick();
            }
        }

        #endregion

        #region 次の行に進む

        /// <summary>
        /// Focus moves to the "Number1" column of Table.InputRow only when the current cell's value
        /// passes validation. On failure the cursor stays where it is.
        /// </summary>
        private void OnNumber()
        {
            // 入力値を確定する
            if (this.Table.ValidateInputCellValue())
            {
                // 次の行の科目にフォーカスを移動する
                SetCellFocus(this.Table.InputRow, "Number1");
            }
        }

        #endregion

        #region 補助先

        private void OnHojo()
        {
            // The validation result is ignored here, so the sub-account reference dialog opens
            // whether or not the current value was accepted.
            this.Table.ValidateInputCellValue();

            // 参照
            this.ShowHojoExRefDialog();
        }

        #endregion

        #region アクティブセル差額計算

        /// <summary>アクティブセルに貸借の差額を入力します。</summary>
        private void OnInputDifference()
        {
            // 入力セルが金額入力部分のどっち側か判定する
            DrCrMode mode = this.Table.InputName == "DrMoney" ? DrCrMode.Dr : DrCrMode.Cr;

            // 明細入力行以外の値の貸方合計及び借方合計を計算
            decimal drTotalMoney = 0;
            // The side comes only from the input column's name. Any column other than "DrMoney" is
            // treated as the credit side.
            decimal crTotalMoney = 0;
            // Example: entering on the debit of row 0, with another line at debit 300 plus outside
            // tax 30 and credit totalling 1000, gives drTotal 330. The gap is then 1000 - 330 =
            // 670.
            for (int i = 0; i < m_BEInputSlip.DataList.Count; i++)
            {
                BEInputSlipData data = m_BEInputSlip.DataList[i];

                // Every side of every line is totalled except the cell being entered. Outside-tax
                // amounts are added because they lie outside the stored money.
                if (this.Table.InputRow != i || mode != DrCrMode.Dr)
                {
                    drTotalMoney += data.DrMoney;
                    if (data.DrTaxCalcMode == TaxCalcMode.OutsideCalculation)
                    {
                        drTotalMoney += data.DrTaxMoney;
                    }
                }

                if (this.Table.InputRow != i || mode != DrCrMode.Cr)
                {
                    crTotalMoney += data.CrMoney;
                    if (data.CrTaxCalcMode == TaxCalcMode.OutsideCalculation)
                    {
                        crTotalMoney += data.CrTaxMoney;
                    }
                }
            }

            // 差額行に設定する値
            decimal difValue = (mode == DrCrMode.Dr) ? crTotalMoney - drTotalMoney : drTotalMoney - crTotalMoney;

            // 差額行に入力できる値の範囲チェック
            if (difValue > 99999999999m || difValue < -9999999999m)
            {
                // A gap above 99,999,999,999 or below -9,999,999,999 returns at once, so the cell,
                // its tax and the budget balance stay unchanged.
                return;
            }

            // 統制科目かどうかの取得用
            BEKmk crKmk = this.Controller.JournalMasters.GetKmk(this.m_BEInputSlip.DataList[Table.InputRow].CrKmkId, false);
            // Both accounts of the input row are fetched whichever side is being entered. Only the
            // one matching mode is checked against the consumption-tax accounts.
            BEKmk drKmk = this.Controller.JournalMasters.GetKmk(this.m_BEInputSlip.DataList[Table.InputRow].DrKmkId, false);

            // 消費税科目以外で差額入力時は消費税を計算する
            // 内消費税として純額金額で差額行に入力される
            if (mode == DrCrMode.Dr && this.m_BEInputSlip.DataList[Table.InputRow].DrTaxCalcMode == TaxCalcMode.OutsideCalculation
                && !JournalCommonTools.IsConsumptionTaxKmk(drKmk))
            {
                // 自動調整値を問わず、対応消費税を計算し、この値をもって、自動調整値を調整する
                decimal taxMoney = CalcOutsideTaxMoneyForAutoAdjustInput(difValue, this.m_BEInputSlip.DataList[Table.InputRow].DrTaxClassId, this.m_BEInputSlip.DataList[Table.InputRow].DrKmkId, this.m_BEInputSlip.DataList[Table.InputRow].DrHojoId);
                // The gap is treated as tax-inclusive and split in two. For example, if the tax
                // computed for a gap of 1100 is 100, the line gets 1000 as money and 100 as
                // outside tax, so the side again totals 1100 and balances.
                difValue = difValue - taxMoney;

                this.SetMoney(Table.InputRow, DrCrMode.Dr, difValue);
                this.SetTaxMoney(Table.InputRow, DrCrMode.Dr, taxMoney, TaxCalcMode.OutsideCalculation);
                // The computed tax is also stored as the original tax amount for this side.
                m_BEInputSlip.DataList[Table.InputRow].DrTaxOrgMoney = taxMoney;
            }
            // 内消費税として純額金額で差額行に入力される
            else if (mode == DrCrMode.Cr && this.m_BEInputSlip.DataList[Table.InputRow].CrTaxCalcMode == TaxCalcMode.OutsideCalculation
                && !JournalCommonTools.IsConsumptionTaxKmk(crKmk))
            {
                // 自動調整値を問わず、対応消費税を計算し、この値をもって、自動調整値を調整する
                decimal taxMoney = CalcOutsideTaxMoneyForAutoAdjustInput(difValue, this.m_BEInputSlip.DataList[Table.InputRow].CrTaxClassId, this.m_BEInputSlip.DataList[Table.InputRow].CrKmkId, this.m_BEInputSlip.DataList[Table.InputRow].CrHojoId);
                // Credit-side version of the same split, using the credit tax class, account and
                // sub-account of the input row.
                difValue = difValue - taxMoney;

                this.SetMoney(Table.InputRow, DrCrMode.Cr, difValue);
                this.SetTaxMoney(Table.InputRow, DrCrMode.Cr, taxMoney, TaxCalcMode.OutsideCalculation);
                m_BEInputSlip.DataList[Table.InputRow].CrTaxOrgMoney = taxMoney;
            }
            else
            {
                // Any other case enters the full gap and lets the normal tax calculation for the
                // line run.
                this.SetMoney(Table.InputRow, mode, difValue);
                // CalcTax works out the line's tax from the full gap just set, according to the
                // row's own mode for that side.
                this.CalcTax(Table.InputRow, mode);
            }

            this.Controller.CalculateBudgetBalance();
        }

        /// <summary>
        /// 仕訳自動調整入力用に外税の計算時
        /// </summary>
        /// <param name="money"></param>
        /// <param name="taxClassId"></param>
        /// <param name="kmkId"></param>
        /// <param name="hojoId"></param>
        private decimal CalcOutsideTaxMoneyForAutoAdjustInput(decimal money, int taxClassId, int kmkId, int hojoId)
        {
            // A tax class that is not found returns 0. The caller then enters the whole gap as
            // money, with zero outside tax.
            BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(taxClassId);
            if (taxClass == null)
            {
                return 0;
            }

            // The gap already contains the tax, so the tax is taken out inclusively even though
            // the line itself uses outside tax. Max as the starting rounding type is what reaches
            // CalcTaxMoney when the account is not found.
            TaxCalcMode calcModeForCalcTax = TaxCalcMode.InsideCalculation;
            TaxRoundType roundType = TaxRoundType.Max;

            // 税処理単位が 経理情報設定 のときは
            // 科目、補助の順に着目してもっとも上位にある端数処理方法を設定する
            BEKmk kmkData = this.Controller.JournalMasters.GetKmk(kmkId, false);
            // Rounding comes from the most specific setting that is not Max. With sub-accounts the
            // order is sub-account, then account, then company. Without sub-accounts it is
            // account, then company.
            if (kmkData != null)
            {
                // For an account without sub-accounts, the hojo setting is never looked at.
                if (kmkData.HojoCount == 0)
                {
                    // 科目に基づいて端数処理区分を設定
                    if (kmkData.TaxRoundMode != TaxRoundType.Max)
                    {
                        roundType = kmkData.TaxRoundMode;
                    }
                    else
                    {
                        roundType = this.Controller.XComp.Comp.TaxRoundMode;
                    }
                }
                else
                {
                    // 補助を取得する
                    BEHojo hojoData = this.Controller.JournalMasters.GetHojo(hojoId);
                    // A missing sub-account, or one left at Max, falls through to the account and
                    // then to the company setting.
                    if (hojoData != null && hojoData.TaxRoundMode != TaxRoundType.Max)
                    {
                        // 補助に基づいて端数処理区分を設定
                        roundType = hojoData.TaxRoundMode;
                    }
                    else if (kmkData.TaxRoundMode != TaxRoundType.Max)
                    {
                        // 科目に基づいて端数処理区分を設定
                        roundType = kmkData.TaxRoundMode;
                    }
                    else
                    {
                        roundType = this.Controller.XComp.Comp.TaxRoundMode;
                    }
                }
            }


            // 差額に含まれる消費税額を計算する
            return JournalCommonTools.CalcTaxMoney(money, taxClass, calcModeForCalcTax, roundType, this.Controller.Comp);
        }

        #endregion

        #region マスタメンテナンス

        private void OnMaster()
        {
            // Builds the list of masters the user can open. It starts with "new" entries for each
            // master type. For a saved slip, it also lists the accounts and sub-accounts used on
            // the selected row. The selected entry is launched only when the dialog ends with OK,
            // and the using block disposes the dialog either way.
            using( var dialog = new AccZoomTargetSelectDialog( this.Controller.ClientInfo ) )
            {
                dialog.SelectType = ZoomTargetType.ComboBox;
                dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Kmk, IsNew = true } );
                dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Hojo, IsNew = true } );
                dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Ko, IsNew = true } );
                dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Saki, IsNew = true } );

                // 部門管理ありの時、部門を追加
                if ( this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage && this.Controller.ClientInfo.AppAlias != "Jiman" )
                {
                    // Departments are offered only when department management is on and the
                    // application alias is not "Jiman".
                    dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Bu, IsNew = true } );
                }

                dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Dummy1, IsNew = true } );
                dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Dummy2, IsNew = true } );
                dialog.ZoomTargetMasterItems.Add( new ZoomTargetMasterItem() { MasterType = MasterType.Dummy3, IsNew = true } );

                // SelectedArea.Y is the top row of the selection. The existing-master entries
                // below read that row of the slip list.
                int selectedRow = this.Table.SelectedArea.Y;
                // Existing masters are offered only for a slip that is not new and a row that is
                // selected. The "new" entries are always listed first.
                if (this.m_BEInputSlip.SlipState != SlipState.New && selectedRow >= 0)
                {
                    // The debit sub-account and its partner are looked up on their own, but each
                    // is listed only when every level above it was found. For example, a
                    // sub-account whose account is missing is not listed.
                    BEKmk drKmkData = this.Controller.JournalMasters.GetKmk(this.m_BEInputSlip.DataList[selectedRow].DrKmkId, true);
                    BEHojo drHojoData = this.Controller.JournalMasters.GetHojo(this.m_BEInputSlip.DataList[selectedRow].DrHojoId);
                    BEHojo drShoData = this.Controller.JournalMasters.GetHojo(this.m_BEInputSlip.DataList[selectedRow].DrShoId);
                    if (drKmkData != null)
                    {
                        // 借方科目
                        dialog.ZoomTargetMasterItems.Add(
                            new ZoomTargetMasterItem() { MasterType = MasterType.Kmk, IsNew = false, Id = drKmkData.Id, Code = drKmkData.Code, Name = drKmkData.Name } );

                        // 借方科目、借方補助ともにあり
                        if (drHojoData != null)
                        {
                            // 借方補助
                            dialog.ZoomTargetMasterItems.Add(
                                new ZoomTargetMasterItem() { MasterType = drHojoData.HojoType == HojoType.Hojo ? MasterType.Hojo : MasterType.Ko, IsNew = false, Id = drHojoData.Id, Code = drHojoData.Code, Name = drHojoData.Name } );

                            // 借方科目、借方補助、借方補助先すべてあり
                            if (drShoData != null)
                            {
                                // 借方補助先
                                dialog.ZoomTargetMasterItems.Add(
                                    new ZoomTargetMasterItem() { MasterType = MasterType.Saki, IsNew = false, Id = drShoData.Id, Code = drShoData.Code, Name = drShoData.Name } );
                            }
                        }
                    }

                    BEKmk crKmkData = this.Controller.JournalMasters.GetKmk(this.m_BEInputSlip.DataList[selectedRow].CrKmkId, true);
                    BEHojo crHojoData = this.Controller.JournalMasters.GetHojo(this.m_BEInputSlip.DataList[selectedRow].CrHojoId);
                    BEHojo crShoData = this.Controller.JournalMasters.GetHojo(this.m_BEInputSlip.DataList[selectedRow].CrShoId);
                    // Credit entries are skipped when their Id matches the debit one, so the same
                    // master is never listed twice. Because the checks are nested, when the credit
                    // account equals the debit account, neither the credit sub-account nor its
                    // partner is listed, even if they differ.
                    if (crKmkData != null)
                    {
                        // 貸方科目は借方科目と異なるとき
                        if (( drKmkData == null ) || ( drKmkData != null && crKmkData.Id != drKmkData.Id ))
                        {
                            // 貸方科目
                            dialog.ZoomTargetMasterItems.Add(
                                new ZoomTargetMasterItem() { MasterType = MasterType.Kmk, IsNew = false, Id = crKmkData.Id, Code = crKmkData.Code, Name = crKmkData.Name } );

                            // 貸方科目、貸方補助ともにあり
                            if (crHojoData != null)
                            {
                                // 貸方補助は借方補助と異なるとき
                                if (( drHojoData == null ) || ( drHojoData != null && crHojoData.Id != drHojoData.Id ))
                                {
                                    // 貸方補助
                                    dialog.ZoomTargetMasterItems.Add(
                                        new ZoomTargetMasterItem() { MasterType = crHojoData.HojoType == HojoType.Hojo ? MasterType.Hojo : MasterType.Ko, IsNew = false, Id = crHojoData.Id, Code = crHojoData.Code, Name = crHojoData.Name } );

                                    // 貸方科目、貸方補助、貸方補助先すべてあり
                                    if (crShoData != null)
                                    {
                                        // 貸方補助先は借方補助先と異なるとき
                                        if( ( drShoData == null ) || ( drShoData != null && crShoData.Id != drShoData.Id ) )
                                        {
                                            // 貸方補助先
                                            dialog.ZoomTargetMasterItems.Add(
                                                new ZoomTargetMasterItem() { MasterType = MasterType.Saki, IsNew = false, Id = crShoData.Id, Code = crShoData.Code, Name = crShoData.Name } );
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                dialog.ShowDialog( this );
                // SelectedItem is cast with as, so anything other than a ZoomTargetMasterItem
                // reaches LaunchMaster as null.
                if( dialog.DialogResult == DialogResult.OK )
                {
                    this.Controller.LaunchMaster( dialog.SelectedItem as ZoomTargetMasterItem );
                }
            }
        }

        #endregion

        #region 仕訳区分

        /// <summary>
        /// Maps a journal class to its button. Any value other than these four does nothing.
        /// </summary>
        private void OnJournalClass( JournalClass journalClass)
        {
            switch( journalClass )
            {
                case JournalClass.Begin: OnJournalClass( this.CommandItemJournalClassBegin ); break;
                case JournalClass.Close1 : OnJournalClass( this.CommandItemJournalClassClosing1 ); break;
                case JournalClass.Close2 : OnJournalClass( this.CommandItemJournalClassClosing2 ); break;
                case JournalClass.Close3 : OnJournalClass( this.CommandItemJournalClassClosing3 ); break;
            }
        }

        /// <summary>
        /// item must not be null, because it is checked before any test. If it is not one of the
        /// four buttons, the image and SelectedJournalClass keep their old values, yet the header
        /// text still takes item's CommandName.
        /// </summary>
        private void OnJournalClass( TormetoCommandItem item )
        {
            // 仕訳区分ボタン群の押下状態を解除
            CommandItemJournalClassBegin.Checked = false;
            CommandItemJournalClassClosing1.Checked = false;
            CommandItemJournalClassClosing2.Checked = false;
            CommandItemJournalClassClosing3.Checked = false;

            // 指定の仕訳区分ボタンの押下状態を設定
            item.Checked = true;

            // 押下状態により仕訳区分プロパティ、ツールボタンとボタンタイトルイメージを設定
            if( item == this.CommandItemJournalClassBegin )
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_月初;
                this.SelectedJournalClass = JournalClass.Begin;
            }
            else if( item == this.CommandItemJournalClassClosing1 )
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_決算1;
                this.SelectedJournalClass = JournalClass.Close1;
            }
            else if( item == this.CommandItemJournalClassClosing2 )
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_決算2;
                this.SelectedJournalClass = JournalClass.Close2;
            }
            else if( item == this.CommandItemJournalClassClosing3 )
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_決算3;
                this.SelectedJournalClass = JournalClass.Close3;
            }
            
            // 見出し情報の仕訳区分にも設定
            this.HeaderLabel.RightText = "【" + item.CommandName + "】";
            // The header's journal class is kept in step with the selection before the budget
            // balance condition is refreshed.
            this.m_BEInputSlip.Header.JournalClass = this.SelectedJournalClass;

            // This runs last, after the slip header already holds the new class.
            this.Controller.RefreshBudgetBalanceCondition();
        }

        #endregion
        #region 自由項目（ ユーザ定義項目 ）

        private void OnLabel()
        {
            // Opens the label dialog for the top row of the selection, which may differ from the
            // row being edited.
            this.ShowLabelDialog(this.Table.SelectedArea.Top);
        }

        #region 計上期間

        private void OnInTran()
        {
            // Opens the posting-period dialog for the top row of the selection. Its settings are
            // the ones kept aligned in m_InTranSettings by insert and delete.
            this.ShowInTranDialog(this.Table.SelectedArea.Top);
        }

        #endregion
		
        /// <summary>
        /// Copies the selected lines to the clipboard in order. A selection of height 0 copies an
        /// empty list.
        /// </summary>
        private void OnLineCopy()
        {
            //選択範囲を取得
            List<BEInputSlipData> clipBoard = new List<BEInputSlipData>();
            // GetRange throws an exception if the selection runs past the end of the list. The
            // copied lines are the same objects held in the slip list.
            clipBoard.AddRange(m_BEInputSlip.DataList.GetRange(this.Table.SelectedArea.Y, this.Table.SelectedArea.Height));

            //選択行をクリップボードに設定
            SetClipboardInputSlipList(clipBoard);
        }

		#endregion

	}
}
