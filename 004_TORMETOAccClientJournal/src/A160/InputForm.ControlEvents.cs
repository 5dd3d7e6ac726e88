/*
 * Event handlers for the allocation-pattern input form. They keep the per-tab allocation info in
 * m_AllocationInfoDict and the currently selected entry m_SelectedAllocationInfomation in step
 * with the controls. When the selection is switched or rebuilt, the handlers first call
 * RetrieveTabControlValues, then pick the new info, then call SetTabControlValues and refresh the
 * row-index label. Handlers that alter sources or destinations reset the table's row count, clear
 * its cells and recompute totals. Most edits call Controller.BeginChanged, and the command-manager
 * handlers route command items to the line, batch-setting and pattern-copy operations and to their
 * enabled-state updates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.Client.Journal.Common;

namespace TORMETO.Acc.Client.Journal.A160
{
	/// <summary>
	/// 入力画面クラスです。
	/// </summary>
	public partial class InputForm : EntityInputForm
	{
		/// <summary>
		/// Maps the hovered table row to an index in the destination list. While a row is being
		/// inserted at or above the hovered row, the index is shifted by one: with InsertRowIndex 2
		/// and Point.Y 3, destination 4 is read.
		/// </summary>
		private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
		{
			int destinationIndex;

			if (Table.IsInsertingRow &&
				 Table.InsertRowIndex <= e.Point.Y)
			{
				destinationIndex = e.Point.Y + 1;
			}
			else
			{
				destinationIndex = e.Point.Y;
			}

			// Rows past the end of the list leave the tip untouched and return before Cancel is
			// considered.
			if (m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList.Count <= destinationIndex)
			{
				return;
			}

			var destination =
				m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList[destinationIndex].AllocationDestination;

			if (e.CellName == "Icon")
			{
				// Only the first failing check sets the text. The second message says that
				// accounts which cannot use the source's tax class are not allocated to.
				if (!Controller.ValidateDestinationFromKmkAndBuManageMode(destination.MgrId, destination.BuId, destination.KmkId))
				{
					e.TipText = MessageDefine.GetNotSettingBSKmk();
				}
				else if(!Controller.ValidateKmkWhenUnrelatedConsumptionTaxClass(SelectedSource.TaxClassId, destination.KmkId))
				{
					e.TipText = "税区分を使用できない科目には配賦されません。";
				}
				else
				{
					e.TipText = string.Empty;
				}
			}

			// An empty text cancels the popup. This covers valid destinations on the Icon cell and
			// any other cell whose incoming text is empty.
			if (string.IsNullOrEmpty(e.TipText))
			{
				e.Cancel = true;
			}
		}

        private void MultiRadioButtonAllocationMode_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignored while the form is initializing, so loading values does not rewrite the
            // allocation info.
            if (m_IsInitializing)
            {
                return;
            }

			// With no selected info, as happens while tabs are being rebuilt, only the pattern
			// flag and the controls below are updated. Otherwise the current tab is saved first so
			// that its edits survive, and then the new mode is pushed into every tab's info, not
			// just the visible one.
			if (m_SelectedAllocationInfomation != null)
			{
				// 現在のタブの情報を更新
				this.RetrieveTabControlValues(false);

				foreach (var allocationInfo in m_AllocationInfoDict.Values)
				{
					allocationInfo.UseAllocationBasis = this.IsUseAllocationBasis;
				}
			}

            m_BEAllocationPattern.UseAllocationBasisMode = IsUseAllocationBasis;

            // Runs after the pattern flag is set, so the enabled state reflects the new mode.
            this.ChangeMultiRadioButtonPrioKmkEnabled();

			// タブ情報を設定
			this.SetTabControlValues(false);

			m_SelectedRowIndexLabel.Text = this.GetSelectedRowIndexLabelText();

            // The controller is told of the change only when one is attached and InputUndoState is
            // false. The same guard recurs in the handlers below.
            if (Controller != null && !this.InputUndoState)
            {
                Controller.BeginChanged();
            }
        }

		private void MultiRadioButtonPriorKmk_SelectedValueChanged(object sender, EventArgs e)
		{
			// The prior-account choice matters only in allocation-basis mode.
			if (m_IsInitializing || !this.IsUseAllocationBasis)
			{
				return;
			}

			// Recomputes destinations for every tab. Each tab uses its own source's basis, looked
			// up by AllocationBasisId, and its base account, sub and detail ids, together with the
			// newly selected prior account.
			foreach (var allocationInfo in m_AllocationInfoDict.Values)
			{
				BEAllocationSource source = allocationInfo.SelectedSourceInfomation.AllocationSource;
				BEAllocationBasis allocationBasis = Controller.Masters.GetAllocationBasis(source.AllocationBasisId, true);

				allocationInfo.UpdateDestinations(
					allocationBasis,
					source.AllocationBasis,
					source.BaseKmkId,
					source.BaseHojoId,
					source.BaseShoId,
					this.SelectedPriorKmk);
			}

			this.SetTabControlValues(false);

			m_SelectedRowIndexLabel.Text = this.GetSelectedRowIndexLabelText();

			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

		/// <summary>
		/// 配賦基準配賦結果科目の変更
		/// </summary>
        private void MultiRadioButtonAllocationBasis_SelectedValueChanged(object sender, EventArgs e)
		{
			// Without a selected source there is nothing to update.
			if (SelectedSource == null)
			{
				return;
			}

			// Picking Manual stores Manual. Any other choice restores the result-account basis
			// remembered in SelectedSourceInfomation, which AllocationResultSetting_ClickRefButton
			// sets.
			if ((AllocationBasis)MultiRadioButtonAllocationBasis.SelectedValue == AllocationBasis.Manual)
			{
				SelectedSource.AllocationBasis = AllocationBasis.Manual;
			}
			else
			{
				SelectedSource.AllocationBasis = SelectedSourceInfomation.AllocationBasisResultKmk;
			}
			// The result-account setting is usable only for a non-Manual basis.
			AllocationResultSetting.Enabled = (SelectedSource.AllocationBasis != AllocationBasis.Manual);

			if (m_SelectedAllocationInfomation.UseAllocationBasis)
			{
				int kmkId = this.GetTargetId<BEKmk>(LabeledCodeSettingAllocationDestinationKmk.SelectedKmk);
				int hojoId = this.GetTargetId<BEHojoSimple>(LabeledCodeSettingAllocationDestinationKmk.SelectedHojoSimple);
				int shoId = this.GetTargetId<BEHojoSimple>(LabeledCodeSettingAllocationDestinationKmk.SelectedShoSimple);

				// 指定した科目と補助が入力することができないなら
				// DBから読み込んで割り出さない
				var validateResult = Controller.ValidateKmkCombination(kmkId, hojoId, shoId);
				// When the entered account, sub and detail combination is valid, destinations are
				// derived from those ids. Otherwise the overload without ids is used.
				if (validateResult.Result)
				{
					m_SelectedAllocationInfomation.UpdateDestinations(
						this.SelectedAllocationBasis,
						SelectedSource.AllocationBasis,
						kmkId,
						hojoId,
						shoId,
						this.SelectedPriorKmk);
				}
				else
				{
                    m_SelectedAllocationInfomation.UpdateDestinations(
						this.SelectedAllocationBasis,
						SelectedSource.AllocationBasis,
						this.SelectedPriorKmk);
				}

				// The row count follows the recomputed destinations, and the old cell values are
				// cleared.
				Table.DataRowCount = this.GetTableDataRowCount();
				Table.ClearCellValues(false);
			}

            // The table is reinitialized in both modes, not only in allocation-basis mode.
            this.InitializeTable();

			UpdateTotal();

			UpdateTabPabeLayout();

            if (Controller != null && !this.InputUndoState)
            {
                Controller.BeginChanged();
            }
        }

		/// <summary>
		/// 基準科目組合せ設定の選択変更時のイベントハンドラです。
		/// </summary>
		private void AllocationBaseKmkSetting_SelectedAllocationBaseKmkChanged(object sender, SelectedAllocationBaseKmkChangedEventArgs e)
		{
			// Ignored during initialization.
			if (m_IsInitializing)
			{
				return;
			}

			// 現在のタブページの情報を取得
			this.RetrieveTabControlValues(false);

			// 入力以外のデータを取得
			m_BEAllocationPattern.Code = Controller.IsLaunchedByClient ? CodeSetMasterList.CodeText : LabeledTextBoxCode.Text;
			m_BEAllocationPattern.Name = LabeledTextBoxName.Text;
			m_BEAllocationPattern.Kana = LabeledTextBoxKana.Text;

			// Localデータ用エンティティ生成
			var localEntity =
				Controller.CreateDefaultEntity(m_BEAllocationPattern, e.SelectedDataList);

			// ローカルデータクラスに変更
			UpdateLocalEntity(localEntity, false);

            // Cleared before the tab control is rebuilt so that no info from the replaced entity
            // stays selected. It is then looked up again by the selected tab's unique key.
            m_SelectedAllocationInfomation = null;

            this.InitializeTabControl(m_AllocationInfoDict.Keys);

            m_SelectedAllocationInfomation = this.GetSelectedAllocationInfo(this.SelectedKmkHojoShoUniqueKey);

            // Passes true here, unlike the mode handlers, which pass false.
            this.SetTabControlValues(true);

			m_SelectedRowIndexLabel.Text = this.GetSelectedRowIndexLabelText();

			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

		private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Nothing to do when the tab control has no pages.
            if (TabControl.TabPages.Count == 0)
            {
                return;
            }

			// 切り替える前のタブページの値を取得
			this.RetrieveTabControlValues(false);

			// The selection changes only after the previous tab's values are retrieved. Reversing
			// the order would write the old tab's controls into the new tab's info.
			m_SelectedAllocationInfomation = this.GetSelectedAllocationInfo(this.SelectedKmkHojoShoUniqueKey);

            // The shared PanelTabPage is detached from whatever parent holds it before values are
            // set for the new tab.
            PanelTabPage.Parent.Controls.Remove(PanelTabPage);

			// 選択されているタブページに値を設定
            this.SetTabControlValues(true);  
          
			m_SelectedRowIndexLabel.Text = this.GetSelectedRowIndexLabelText();
		}

		private void InputSetting_Click(object sender, EventArgs e)
		{
			// The dialog is disposed on exit. Only an OK result replaces m_RefAndInputSetting and
			// persists it through JournalProfile; cancelling leaves both untouched.
			using(var dlg = new AccRefAndInpSettingDialog(Controller.ClientInfo.ProgramId, m_RefAndInputSetting, Controller.Comp, Controller.ClientInfo))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					m_RefAndInputSetting = dlg.RefAndInputSetting;

					// 参照と入力の設定の情報を保存
					JournalProfile.SetRefAndInputSetting(Controller.ClientInfo, m_RefAndInputSetting);
				}
			}
		}

		#region イベントハンドラー
		/// <summary>
		/// コード変更時のイベントハンドラ
		/// </summary>
		private void LabeledTextBoxCode_TextChanged(object sender, EventArgs e)
		{
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

		/// <summary>
		/// 名称変更時のイベントハンドラ
		/// </summary>
		private void LabeledTextBoxName_TextChanged(object sender, EventArgs e)
		{
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

		/// <summary>
		/// フリガナ変更時のイベントハンドラ
		/// </summary>
		private void LabeledTextBoxKana_TextChanged(object sender, EventArgs e)
		{
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

		/// <summary>
		/// 入力項目入力時のイベント
		/// </summary>
		private void InputControls_Enter(object sender, EventArgs e)
		{
			// Runs on every focus entry and is not gated by the undo state.
			if (Controller != null)
			{
				Controller.EnterInput();
			}
		}
		#endregion

		/// <summary>
		/// 配賦の基準の変更イベントのハンドラです。
		/// </summary>
		private void CodeSetAllocationBasis_SelectedDataChanged(object sender, EventArgs e)
		{
			// Ignored while SetTabControlValues is writing controls, so loading a tab does not
			// recompute its source.
			if (m_IsSettingTabControlValue)
			{
				return;
			}

			// The change is marked before the source check, so it is recorded even when no source
			// is selected.
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}

			if (SelectedSource == null)
			{
				return;
			}

			int kmkId = this.GetTargetId<BEKmk>(LabeledCodeSettingAllocationDestinationKmk.SelectedKmk);
			int hojoId = this.GetTargetId<BEHojoSimple>(LabeledCodeSettingAllocationDestinationKmk.SelectedHojoSimple);
			int shoId = this.GetTargetId<BEHojoSimple>(LabeledCodeSettingAllocationDestinationKmk.SelectedShoSimple);

			// 指定した科目と補助が入力することができないなら
			// DBから読み込んで割り出さない
			var validateResult = Controller.ValidateKmkCombination(kmkId, hojoId, shoId);
			// Same validation rule as the destination update: an invalid combination falls back to
			// the overload without account ids.
			if (validateResult.Result)
			{
				m_SelectedAllocationInfomation.UpdateSource(
					this.SelectedAllocationBasis,
					kmkId,
					hojoId,
					shoId,
					this.SelectedPriorKmk);
			}
			else
			{
				m_SelectedAllocationInfomation.UpdateSource(
					this.SelectedAllocationBasis,
					this.SelectedPriorKmk);
			}

			// The radio button follows the chosen basis: a Manual basis selects Manual, any other
			// basis selects Kmk, and no basis selects Manual with the result setting disabled.
			if (this.SelectedAllocationBasis != null)
			{
				if (this.SelectedAllocationBasis.AllocationBasis == AllocationBasis.Manual)
				{
					MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Manual;
					AllocationResultSetting.Enabled = false;
				}
				else
				{
					MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Kmk;
					AllocationResultSetting.Enabled = true;
				}

				this.InitializeResultKmk(this.SelectedAllocationBasis);
			}
			else
			{
				MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Manual;	// 配賦先計上額
				AllocationResultSetting.Enabled = false;

				this.InitializeResultKmk(SelectedAllocationBasis);
			}

			// The table is cleared and resized to the updated source, and then totals and the
			// label are refreshed.
			Table.ClearCellValues(false);

			Table.DataRowCount = this.GetTableDataRowCount();

			UpdateTotal();
			m_SelectedRowIndexLabel.Text = this.GetSelectedRowIndexLabelText();
		}

		/// <summary>
		/// 配賦元部門の変更イベントのハンドラです。
		/// </summary>
        private void CodeSettingAllocationSourceBu_SelectedMgrChanged(object sender, EventArgs e)
		{
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

		/// <summary>
		/// 配賦先科目組合せの科目と補助のいすれかが変更されたときの
		/// イベントのハンドラです。
		/// </summary>
		private void CodeSettingAllocationDestinationKmk_SelectedChanged(object sender, EventArgs e)
		{
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

        /// <summary>
        /// 配賦先科目が入力終了になった時のイベントのハンドラです。
        /// </summary>
        private void CodeSettingAllocationDestinationKmk_Validated(object sender, EventArgs e)
		{
			// Applies only in allocation-basis mode with a selected source.
			if (!m_BEAllocationPattern.UseAllocationBasisMode || SelectedSource == null)
			{
				return;
			}

			int kmkId = this.GetTargetId<BEKmk>(LabeledCodeSettingAllocationDestinationKmk.SelectedKmk);
			int hojoId = this.GetTargetId<BEHojoSimple>(LabeledCodeSettingAllocationDestinationKmk.SelectedHojoSimple);
			int shoId = this.GetTargetId<BEHojoSimple>(LabeledCodeSettingAllocationDestinationKmk.SelectedShoSimple);
			// An all-zero entry skips validation and is accepted as clearing the base account. Any
			// non-zero entry must form a valid combination, or nothing changes.
			if ((kmkId != 0 ||
				 hojoId != 0 ||
				 shoId != 0) &&
				Controller.ValidateKmkCombination(kmkId, hojoId, shoId).Result == false)
			{
				return;
			}

			// 変更がない場合は落とす
			if (SelectedSource.BaseKmkId == kmkId &&
				SelectedSource.BaseHojoId == hojoId &&
				SelectedSource.BaseShoId == shoId)
			{
				return;
			}

			// Unlike the basis handler, this overload also passes the source's current basis along
			// with the entered ids.
			m_SelectedAllocationInfomation.UpdateSource(this.SelectedAllocationBasis, SelectedSource.AllocationBasis, kmkId, hojoId, shoId, this.SelectedPriorKmk);

			Table.DataRowCount = this.GetTableDataRowCount();
			Table.ClearCellValues(false);

			UpdateTotal();
			m_SelectedRowIndexLabel.Text = this.GetSelectedRowIndexLabelText();
		}

        #region コマンドイベント
        #region コマンドマネージャイベント
        /// <summary>
        /// コマンド押下時のイベント
        /// </summary>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            //一行挿入
            if (e.CommandItem == m_CommandItemLineInsert)
            {
                // Each branch compares by reference against the form's own command items. A
                // command matching none of them is ignored.
                OnLineInsert();
                return;
            }
            //一行削除
            else if (e.CommandItem == m_CommandItemLineDelete)
            {
                OnLineDelete();
                return;
            }
            //一行複写
            else if (e.CommandItem == m_CommandItemLineCopy)
            {
                OnLineCopy();
                return;
            }
            //すべて選択
            else if (e.CommandItem == m_CommandItemSelectAll)
            {
                OnSelectAll();
                return;
            }
            //配賦先一括設定
            else if (e.CommandItem == m_CommandItemAllocationBatchSetting)
            {
                OnBatchSetting();
                return;
            }
            //配賦パターンを複写
            else if (e.CommandItem == this.m_CommandItemAllocationPatternCopy)
            {
                OnAllocationPatternCopy();
                return;
            }
        }

		/// <summary>
		/// コマンド変更時のイベント
		/// </summary>
		private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
		{
			//一行複写
			if (e.CommandItem == m_CommandItemLineCopy)
			{
				// Each known item gets its own enabled-state update.
				UpdateLineCopy(e.CommandItem);
				return;
			}
			//一行挿入
			else if (e.CommandItem == m_CommandItemLineInsert)
			{
				UpdateLineInsert(e.CommandItem);
				return;
			}
			//一行削除
			else if (e.CommandItem == m_CommandItemLineDelete)
			{
				UpdateLineDelete(e.CommandItem);
				return;
			}
			//「配賦先一括設定」処理が使用可能かを判定します。
			else if (e.CommandItem == m_CommandItemAllocationBatchSetting)
			{
				UpdateBatchSetting(e.CommandItem);
				return;
			}
			else if (e.CommandItem.CommandItemType == CommandItemType.TormetoCommandItem)
			{
				//参照ボタン
				UpdateRef(e.CommandItem);
				return;
			}
			//配賦パターンを複写
			else if (e.CommandItem == this.m_CommandItemAllocationPatternCopy)
			{
				// This branch is reached only when the item's type is not TormetoCommandItem,
				// because the type check above takes any such item first.
				UpdateAllocationPatternCopy(e.CommandItem);
				return;
			}
		}
		#endregion

		/// <summary>
		/// 再取得ボタンクリック時の動作です。
		/// </summary>
		private void Reload_Click(object sender, EventArgs e)
		{
			// Reload delegates entirely to OnEditRefresh.
			OnEditRefresh();
		}
		#endregion		

		#region 配賦パターン参照ボタンクリック時のイベント
		/// <summary>
		/// 配賦パターン参照ボタンクリック時のイベント
		/// </summary>
		private void CodeSetMasterList_ClickReferButton(object sender, EventArgs e)
		{
			// The dialog is built once and reused. Its items are added only at creation, and it is
			// set to reference-only.
			if (m_RefDialogAllocationPattern == null)
			{
                m_RefDialogAllocationPattern = new AccRefDialog<BEAllocationPattern>(Controller.ClientInfo);
                m_RefDialogAllocationPattern.SortColumnType = RefColumnType.Code;
                m_RefDialogAllocationPattern.StartPosition = FormStartPosition.Manual;
				m_RefDialogAllocationPattern.AutoStartPosition = false;
				m_RefDialogAllocationPattern.Items.AddRange(Controller.AllocationPatternList);
				m_RefDialogAllocationPattern.IsReferenceOnly = true; //参照ボタンは参照専用です。
			}

			// An empty pattern list, or a dialog with nothing to display, shows an information
			// message instead of opening the dialog.
			if (Controller.AllocationPatternList.Count == 0 ||
				m_RefDialogAllocationPattern.HasDisplayItems == false)
			{
				// 表示できるデータがありません。
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}
			// The dialog is positioned from the refer button on each opening.
			m_RefDialogAllocationPattern.Location = ClTool.GetPopupLocation(CodeSetMasterList.ReferButton);
			m_RefDialogAllocationPattern.ShowDialog(this);

			// 参照のダイアログを閉じると、
			// 呼び出しボタンにフォーカスを移動します
			SelectNextControl(CodeSetMasterList.ReferButton, false, true, true, true);
		}

		private void CodeSetMasterList_CodeTextValidated(object sender, EventArgs e)
		{
			// In guide mode the guide label is refreshed from the entered code once it validates.
			if (this.LabelState == LabelStateType.GuideMode)
			{
				SetGuideLabel(CodeSetMasterList.CodeText);
			}
		}

		private void CodeSetMasterList_CodeTextChanged(object sender, EventArgs e)
		{
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}
		#endregion

		private void CodeSetRem_RemTextChanged(object sender, EventArgs e)
		{
			if (Controller != null && !this.InputUndoState)
			{
				Controller.BeginChanged();
			}
		}

		private void LabeledTextBoxCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same guide-label refresh as for the master-list code, driven by the plain code text
			// box during validation.
			if (this.LabelState == LabelStateType.GuideMode)
			{
				SetGuideLabel(LabeledTextBoxCode.Text);
			}
		}

		private void AllocationResultSetting_ClickRefButton(object sender, EventArgs e)
		{
            // Preselects the current result item. An account basis looks it up by the calc
            // account, sub and detail ids, a calculation basis looks it up by calculation code,
            // and any other basis leaves it null.
            var selectedTrialBalanceBase = default(BETrialBalanceItem);

			m_RefDialogResult.Location = ClTool.GetPopupLocation(AllocationResultSetting.RefButton);
            if (AllocationPatternTool.IsAllocationBasisKmk(this.SelectedSource.AllocationBasis))
            {
                selectedTrialBalanceBase = Controller.Masters.GetTrialBalanceBase(SelectedSource.CalcKmkId, SelectedSource.CalcHojoId, SelectedSource.CalcShoId);
            }
            else if (AllocationPatternTool.IsAllocationBasisCalculation(this.SelectedSource.AllocationBasis))
            {
                selectedTrialBalanceBase = Controller.Masters.GetTrialBalanceBase(SelectedSource.CalculationCode);
            }
            m_RefDialogResult.SelectedTrialBalanceBase = selectedTrialBalanceBase;

			m_RefDialogResult.SelectedAllocationBasis = this.SelectedSource.AllocationBasis;

            if (m_RefDialogResult.ShowDialog(this) == DialogResult.OK)
            {
                string kmkName = string.Empty;

				// The form is marked changed when the returned item differs from the preselected
				// one, whether one side is null or they are unequal.
				if ((selectedTrialBalanceBase == null && m_RefDialogResult.SelectedTrialBalanceBase != null) ||
                    (selectedTrialBalanceBase != null && m_RefDialogResult.SelectedTrialBalanceBase == null) ||
                    !selectedTrialBalanceBase.Equals(m_RefDialogResult.SelectedTrialBalanceBase))
                {
					if (Controller != null && !this.InputUndoState)
					{
						Controller.BeginChanged();
					}
				}

                // A changed basis also marks the form changed.
                if (m_RefDialogResult.SelectedAllocationBasis != SelectedSource.AllocationBasis)
                {
					Controller.BeginChanged();
				}

                // For account rows the ids are set by row type. KmkLine and KmkGroupLine clear sub
                // and detail. CyuLine and HojoLine take HojoId as the sub id. ShoLine takes the
                // parent's CyuId as the sub id and HojoId as the detail id, and any other type
                // throws.
                if (m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Kmk)
                {
                    this.SelectedSource.CalcKmkId = m_RefDialogResult.SelectedTrialBalanceBase.KmkId;

                    switch (m_RefDialogResult.SelectedTrialBalanceBase.KmkDataType)
                    {
                        case DataType.KmkGroupLine:
                        case DataType.KmkLine:
							this.SelectedSource.CalcHojoId = 0;
							this.SelectedSource.CalcShoId = 0;
                            break;

                        case DataType.CyuLine:
                        case DataType.HojoLine:
							this.SelectedSource.CalcHojoId = m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
							this.SelectedSource.CalcShoId = 0;
                            break;

                        case DataType.ShoLine:
							this.SelectedSource.CalcHojoId = m_RefDialogResult.SelectedTrialBalanceBase.Hojo.CyuId;
							this.SelectedSource.CalcShoId = m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
                            break;

                        default:
							throw new TormetoException("科目行に想定していない行タイプが設定されています。");
                    }
                    // The calculation code is cleared so that only the account form of the result
                    // is set.
                    this.SelectedSource.CalculationCode = string.Empty;

                    kmkName = Controller.Masters.GetResultKmkItemName(m_RefDialogResult.SelectedTrialBalanceBase);
                }
                else if (m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Calculation)
				{
					// A calculation item stores its code and zeroes all account ids. An item of
					// neither type leaves the ids untouched and the name empty.
					this.SelectedSource.CalculationCode = m_RefDialogResult.SelectedTrialBalanceBase.ItemCode;

					this.SelectedSource.CalcKmkId = 0;
					this.SelectedSource.CalcHojoId = 0;
					this.SelectedSource.CalcShoId = 0;

					kmkName = Controller.Masters.GetResultCalculationItemName(m_RefDialogResult.SelectedTrialBalanceBase);
                }

                // The basis is remembered in the source info as well. The basis radio handler
                // restores it from there when switching back from Manual.
                SelectedSourceInfomation.AllocationBasisResultKmk = m_RefDialogResult.SelectedAllocationBasis;
				this.SelectedSource.AllocationBasis = SelectedSourceInfomation.AllocationBasisResultKmk;

                AllocationResultSetting.NameText = kmkName;
                // Focus moves forward from the result setting after a confirmed choice.
                SelectNextControl(AllocationResultSetting, true, true, true, false);
            }
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit dispose. The base class is
			// always called.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
