/*
 * Handles the events of the allocation condition dialog. When a modal reference dialog closes, its
 * result is passed to the handler for that dialog. The result list's selection drives
 * m_SelectedInputSlipAllocationId and whether OK is enabled, and a search clears the list and asks
 * the OnBeginSerch subscriber to refill it. On the input side, date and department changes are
 * pushed into the related setting controls. On the calculation side, CalcCondition is kept matched
 * to the chosen allocation basis and result item. State shared across handlers includes
 * CalcCondition, m_IsInitializing and m_LastSelectedBuIsNoSpecify.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦条件ダイアログです。
    /// </summary>
    /// <typeparam name="T">伝票クラス</typeparam>
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        #region イベント

        #region 参照ダイアログイベント

        /// <summary>
        /// 参照ダイアログFormClosedイベント
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベントパラメータ</param>
        void RefDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a modal close is routed on, so a reference dialog closed while shown modelessly
            // is ignored here.
            if (!(sender as Form).Modal) return;

            // The sender is compared by reference with each held dialog in turn; the first match
            // handles the close and returns, and an unmatched sender does nothing.
            if (sender == m_RefDialogEx)
            {
                // Modalダイアログの終了
                RefDialogEntityExClosed(m_RefDialogEx.DialogResult);
                return;
            }

            if (sender == m_RefDialogTax)
            {
                // Modalダイアログの終了
                RefDialogTaxClassClosed(m_RefDialogTax.DialogResult);
                return;
            }

            if (sender == m_RefDialogBu)
            {
                // Modalダイアログの終了
                RefDialogBuClosed(m_RefDialogBu.DialogResult);
                return;
            }

            if (sender == m_RefDialogRem)
            {
                // Modalダイアログの終了
                RefDialogRemClosed(m_RefDialogRem.DialogResult);
                return;
            }

            if (sender == m_RefDialogAuto)
            {
                // Modalダイアログの終了
                RefDialogAutoClosed(m_RefDialogAuto.DialogResult);
                return;
            }
        }

        #endregion

        #region ListView

        private void ListViewResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, the id is reset to 0 and OK is disabled, so the dialog cannot
            // be confirmed without a row.
            if (ListViewResult.SelectedItems.Count == 0)
            {
                this.m_SelectedInputSlipAllocationId = 0;
                this.ButtonOK.Enabled = false;
                return;
            }

            // Only the first selected item counts, and its Tag must hold an
            // InputSlipAllocationInfo or the cast throws.
            this.m_SelectedInputSlipAllocationId = ((InputSlipAllocationInfo)ListViewResult.SelectedItems[0].Tag).Id;
            this.ButtonOK.Enabled = true;
        }

        private void ListViewResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // 左ボタンのダブルクリックで実行
            if (e.Button == MouseButtons.Left)
            {
                // Confirming by double-click goes through the OK button's own click handling, so
                // both paths behave the same.
                this.ButtonOK.PerformClick();
            }
        }

        #endregion

        #region 絞込みパネルイベント

        /// <summary>
        /// A search runs only when RetrieveSerachCondition succeeds; m_FindCondition is then handed
        /// to the subscriber.
        /// </summary>
        private void ButtonBeginSearch_Click(object sender, EventArgs e)
        {
            // 条件が不正なら戻る
            if (!this.RetrieveSerachCondition())
            {
                return;
            }

            // 検索
            this.WaitCursorScope(() =>
            {
                // Old rows are cleared first, so results never mix with the previous search; with
                // no subscriber the list simply stays empty.
                this.ListViewResult.Items.Clear();

                if (this.OnBeginSerch != null)
                {
                    var args = new OnBeginSerchEventArgs();
                    args.FindCondition = this.m_FindCondition;
                    this.OnBeginSerch(this, args);

                    // Only when rows were added are they sorted with the current sorter, sized to
                    // their headers, and the first one selected and focused; the selection raises
                    // SelectedIndexChanged, which sets the id and enables OK.
                    if (this.ListViewResult.Items.Count > 0)
                    {
                        this.ListViewResult.Sort();
                        this.ListViewResult.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        this.ListViewResult.Items[0].Selected = true;
                        this.ListViewResult.Focus();
                    }
                }
            });
        }

        #endregion

        #region 入力側_日付期間入力イベント

        private void RangeDateSettingSourseCalc_FromDateChanged(object sender, DateChangedEventArgs e)
        {
            // Date range changes are copied straight into the journal class setting so both
            // controls hold the same period.
            this.JournalClassSettingSourceCalc.IntDateFrom = e.NewDate;
        }

        private void RangeDateSettingSourseCalc_ToDateChanged(object sender, DateChangedEventArgs e)
        {
            this.JournalClassSettingSourceCalc.IntDateTo = e.NewDate;
        }

        #endregion

        #region 入力側_部門入力イベント

        private void LabeledCodeSettingMgrBuSourceCalc_SelectedBuChanged(object sender, EventArgs e)
        {
            // A null SelectedBu means "no department specified".
            bool selectedNoSpecify = (this.LabeledCodeSettingMgrBuSourceCalc.SelectedBu == null);
            // The base account setting depends on the department only in AllKmk mode; other modes
            // skip this block.
            if (m_Controller.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // True only when the no-specify state flips. For example, going from no department
                // (true) to a chosen one (false) rebuilds the setting, but switching between two
                // departments does not.
                if ((m_LastSelectedBuIsNoSpecify && !selectedNoSpecify)
                    || (!m_LastSelectedBuIsNoSpecify && selectedNoSpecify != false))
                {
                    // The old selection is dropped, and BS accounts are allowed only with no
                    // department and PL accounts only with one, before the setting is
                    // reinitialized with the filtered account list.
                    this.AllocationBaseKmkSetting.SetSelectedData(null);
                    this.AllocationBaseKmkSetting.BSEnabled = selectedNoSpecify;
                    this.AllocationBaseKmkSetting.PLEnabled = !selectedNoSpecify;

                    this.AllocationBaseKmkSetting.Initialize(m_Controller.ClientInfo,
                         AllocationMasters.GetFilteredKmkList(),
                         m_Controller.HojoList,
                         m_Controller.KmkAttributeGroupList,
                         m_Controller.Comp,
                         this.AllocationMasters,
                         m_Controller.TaxClassList);
                }
            }
            // The state is remembered in every mode, so the next change compares against the
            // latest selection.
            m_LastSelectedBuIsNoSpecify = selectedNoSpecify;
        }
        #endregion

        #region 入力側_配賦パターンイベント

        private void MultiRadioButtonAllocationPattern_SelectedValueChanged(object sender, EventArgs e)
        {
            ChangeControlStateSourceCalc();
        }

        #endregion

        #region 変換側_配賦基準イベント

        private void CodeSetAllocationBasisSourceCalc_SelectedDataChanged(object sender, EventArgs e)
        {
            // Changes raised while the dialog is being initialized must not overwrite
            // CalcCondition.
            if (m_IsInitializing) return;

            var subject = this.CodeSetAllocationBasisSourceCalc.SelectedData as BEAllocationBasis;
            // Without a basis, all calculation fields are reset to 0 or empty and the radio is
            // forced to Manual and locked.
            if (subject == null)
            {
                // 未選択時
                this.CalcCondition.AllocationBasisId = 0;
                this.CalcCondition.AllocationBasis = ClCommon.ClTool.GetInitialAllocationBasisForResult(0, string.Empty);
                this.CalcCondition.CalcKmkId = 0;
                this.CalcCondition.CalcHojoId = 0;
                this.CalcCondition.CalcShoId = 0;
                this.CalcCondition.CalculationCode = string.Empty;
                this.MultiRadioButtonAllocationBasisSourceCalc.SelectedValue = AllocationBasis.Manual;
                this.MultiRadioButtonAllocationBasisSourceCalc.Enabled = false;
            }
            else
            {
                this.CalcCondition.AllocationBasisId = subject.Id;
                // A Manual basis is replaced by the initial basis derived from its account id and
                // calculation code; any other basis is kept as is.
                this.CalcCondition.AllocationBasis = subject.AllocationBasis != AllocationBasis.Manual ? subject.AllocationBasis : ClCommon.ClTool.GetInitialAllocationBasisForResult(subject.CalcKmkId, subject.CalculationCode);
                this.CalcCondition.CalcKmkId = subject.CalcKmkId;
                this.CalcCondition.CalcHojoId = subject.CalcHojoId;
                this.CalcCondition.CalcShoId = subject.CalcShoId;
                this.CalcCondition.CalculationCode = subject.CalculationCode;
                // The radio has only two states here, so every non-Manual basis is shown as Kmk.
                this.MultiRadioButtonAllocationBasisSourceCalc.SelectedValue = (subject.AllocationBasis == AllocationBasis.Manual) ? AllocationBasis.Manual : AllocationBasis.Kmk;
                this.MultiRadioButtonAllocationBasisSourceCalc.Enabled = true;
            }

            // The result account setting is rebuilt last, after CalcCondition holds the new values
            // it reads.
            this.InitializeResultKmkSourceCalc();
        }

        private void MultiRadioButtonAllocationBasisSourceCalc_SelectedValueChanged(object sender, EventArgs e)
        {
            // CalcCondition is null until the dialog is set up, so early radio events are skipped.
            if (this.CalcCondition is null) return;
            this.AllocationResultSettingSourceCalc.Enabled = !this.IsManualSourceCalc;
        }

        #endregion

        #region 変換側_配分方法イベント

        private void MultiRadioButtonAllocationSplitModeSourceCalc_SelectedValueChanged(object sender, EventArgs e)
        {
            // Only the AllocationFromBase program uses the temporary account mode.
            if (m_InputProgramClass != InputProgramClass.AllocationFromBase)
            {
                return;
            }
            // Priority splitting forces the temporary account mode to NotUse and locks it. Other
            // modes only unlock it and do not restore an earlier value.
            if ((AllocationSplitMode)MultiRadioButtonAllocationSplitModeSourceCalc.SelectedValue == AllocationSplitMode.Priority)
            {
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Enabled = false;
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.SelectedValue = AllocationTempKmkUseMode.NotUse;
            }
            else
            {
                this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Enabled = true;
            }
        }

        #endregion

        #region 変換側_変換結果イベント

        private void AllocationResultSettingSourceCalc_ClickRefButton(object sender, EventArgs e)
        {
            // The current result item is looked up from CalcCondition by account ids or by
            // calculation code, depending on the basis; any other basis leaves it null.
            BETrialBalanceItem selectedTrialBalanceBase = null;
            this.m_RefDialogResultSourceCalc.Location = ClCommon.ClTool.GetPopupLocation(this.AllocationResultSettingSourceCalc.RefButton);

            if (AllocationPatternTool.IsAllocationBasisKmk(CalcCondition.AllocationBasis))
            {
                selectedTrialBalanceBase = this.AllocationMasters.GetTrialBalanceBase(CalcCondition.CalcKmkId, CalcCondition.CalcHojoId, CalcCondition.CalcShoId);
            }
            else if (AllocationPatternTool.IsAllocationBasisCalculation(CalcCondition.AllocationBasis))
            {
                selectedTrialBalanceBase = this.AllocationMasters.GetTrialBalanceBase(CalcCondition.CalculationCode);
            }
            this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase = selectedTrialBalanceBase;
            this.m_RefDialogResultSourceCalc.SelectedAllocationBasis = CalcCondition.AllocationBasis;

            // The delete button lets the user clear the result item from the reference dialog.
            this.m_RefDialogResultSourceCalc.DeleteButtonVisible = true;
            if (this.m_RefDialogResultSourceCalc.ShowDialog(this) == DialogResult.OK)
            {
                string text = string.Empty;

                // Nothing was selected before or after, so CalcCondition is left as it was.
                if (selectedTrialBalanceBase == null && this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase == null)
                {
                    // 変更なし
                    return;
                }
                else if ((selectedTrialBalanceBase == null && this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase != null) ||
                    (selectedTrialBalanceBase != null &&
                        (this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase == null ||
                         !(selectedTrialBalanceBase.Equals(this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase)))))
                {
                    // A cleared selection resets every id and the code, falls back to the Kmk
                    // basis and shows "指定なし". Any other outcome, including the same non-null item,
                    // continues and rewrites CalcCondition.
                    if (this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase == null)
                    {
                        // 消去のケース
                        CalcCondition.CalcKmkId = 0;
                        CalcCondition.CalcHojoId = 0;
                        CalcCondition.CalcShoId = 0;
                        CalcCondition.CalculationCode = string.Empty;
                        CalcCondition.AllocationBasis = AllocationBasis.Kmk;

                        this.AllocationResultSettingSourceCalc.NameText = "指定なし";
                        return;
                    }
                }

                // 表示設定種類ごとにCalcConditionに値を設定する
                if (this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Kmk)
                {
                    CalcCondition.CalcKmkId = this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.KmkId;

                    // Which ids are stored depends on the row type. A account or account group row
                    // stores no sub ids, a hojo or cyu row stores its HojoId, and a sho row stores
                    // the parent's CyuId as CalcHojoId and its own HojoId as CalcShoId.
                    switch (this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.KmkDataType)
                    {
                        case DataType.KmkGroupLine:
                        case DataType.KmkLine:
                            CalcCondition.CalcHojoId = 0;
                            CalcCondition.CalcShoId = 0;
                            break;
                        case DataType.HojoLine:
                        case DataType.CyuLine:

                            CalcCondition.CalcHojoId = this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.HojoId;
                            CalcCondition.CalcShoId = 0;
                            break;
                        case DataType.ShoLine:

                            CalcCondition.CalcHojoId = this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.Hojo.CyuId;
                            CalcCondition.CalcShoId = this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.HojoId;
                            break;
                        default:
                            // Any other row type cannot be mapped to ids, so it is reported as an
                            // exception rather than stored.
                            throw new TormetoException(@"科目行に想定していない行タイプが設定されています。");
                    }
                    CalcCondition.CalculationCode = string.Empty;
                    text = this.AllocationMasters.GetResultKmkItemName(this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase);
                }
                else if (this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Calculation)
                {
                    CalcCondition.CalculationCode = this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase.ItemCode;
                    CalcCondition.CalcKmkId = 0;
                    CalcCondition.CalcHojoId = 0;
                    CalcCondition.CalcShoId = 0;
                    text = this.AllocationMasters.GetResultCalculationItemName(this.m_RefDialogResultSourceCalc.SelectedTrialBalanceBase);
                    // A longer display length is set only for calculation item names.
                    this.AllocationResultSettingSourceCalc.NameTextLength = 42;
                }
                // The basis chosen in the reference dialog is applied for both account and
                // calculation items.
                CalcCondition.AllocationBasis = this.m_RefDialogResultSourceCalc.SelectedAllocationBasis;
                this.AllocationResultSettingSourceCalc.NameText = text;
            }
        }
        #endregion

        #region リストビューソートイベント

        private void ListViewResult_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The sorter takes the clicked column and its ColumnType from the column's Tag, which
            // must hold a ColumnType, before the list is resorted.
            this.m_ListViewSorter.ColumnIndex = e.Column;
            this.m_ListViewSorter.SortColumnType = (ColumnType)this.ListViewResult.Columns[e.Column].Tag;
            this.ListViewResult.Sort();
        }

        #endregion

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
