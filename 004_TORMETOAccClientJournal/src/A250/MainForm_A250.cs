/*
 * Handles the journal entry screen's events for this part of MainForm. It builds table rows and
 * running balances from the controller's calculation results, sends command-bar commands and their
 * UI-state updates to per-command methods, switches the slip display style, and reacts when the
 * management code changes. Calculation results arrive in batches through
 * Controller_CalcResultChanged. The first batch, seen while the table has no data rows, sizes both
 * the table and m_LineTotalMoneyList, and later batches fill entries by row index. Balances are
 * chained through m_LineTotalMoneyList, so each entry depends on a neighbour computed earlier: the
 * row above when sorted, the row below otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.EBTool;
using TORMETO.Services;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Dialogs;
using Tormeto = TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A250
{
	public partial class MainForm : JournalCommonClientBase
	{
		#region 再計算イベント

		/// <summary>
		/// Applies one batch of calculated slips to the table and m_LineTotalMoneyList: it restyles
		/// each affected row, works out that row's signed amount and stores the amount with its
		/// running balance. It then either opens the table for input (first batch) or refreshes the
		/// cells and the head balance.
		/// </summary>
		private void Controller_CalcResultChanged(object sender, CalcResultChangedEventArgs e)
		{
			// 行の金額
			decimal findErrorLineCount = 0;
			bool isExistsZanLine = false;
			bool isTemporary = false;

			// 行総残高リストを総伝票行数で初期化
			if (this.Table.DataRowCount == 0)
			{
				// Only on the first batch: the placeholder rows start disabled, and the balance
				// list grows by AllDetailCount null entries so that later batches can assign
				// entries by index.
				for (int i = 0; i < e.AllDetailCount; ++i)
					// 伝票行数分の行を作成
					this.Table.Rows[i] = new TormetoRow { Enabled = false };
				this.m_LineTotalMoneyList.AddRange(new LineTotalInfo[e.AllDetailCount]);
			}

			for (int i = 0; i < e.CalcedInputSlip.Count; ++i)
			{
				BEInputSlip currentInputSlip = null;
				int calcTargetIndex = 0;

				// 今回計算した対象伝票のうち、取得対象だった伝票を取ってくる
				if (e.IsSort)
				{
					// Sorted order: slip i belongs to row i, so rows are filled top-down.
					currentInputSlip = e.CalcedInputSlip[i];
					calcTargetIndex = i;
				}
				else
				{
					// Unsorted order: slips are read from the end of the batch and rows are filled
					// upward from PrevFindTopIndex. For example, with PrevFindTopIndex 10 the last
					// slip goes to row 9, the one before it to row 8, and so on. This order lets
					// each row use the row below it, which is already computed.
					currentInputSlip = e.CalcedInputSlip[e.CalcedInputSlip.Count - i - 1];
					calcTargetIndex = e.PrevFindTopIndex - i - 1;
				}

				// 計算した行を削除する
				this.Table.Rows[calcTargetIndex] = null;

				// A temporary header zeroes this row's amount further down, so it adds nothing to
				// the running balance.
				isTemporary = (currentInputSlip.Header.State == JournalState.Temporary);

				// 計算結果が仮伝票になった場合
				if (currentInputSlip.SlipState == SlipState.Temporary)
				{
					// 今回1度だけ行単位の仮伝票かどうか判定する
					if (!isExistsZanLine)
						isExistsZanLine = true;

					// A temporary-result slip replaces the cleared row with a locked row.
					TormetoRow line = new TormetoRow();
					line.Locked = true;
					this.Table.Rows[calcTargetIndex] = line;
				}
				else
				{
					// 9おくり伝票の場合
					if (currentInputSlip.SlipState == SlipState.Total)
					{
						// 行色を変更する
						int displayLineIndex = calcTargetIndex;
						// When an insertion row is shown at or above this row, the displayed
						// position shifts down by one. The stripe colour must follow that
						// position: InsertRowIndex 3 and row 4 give display index 5, which is odd,
						// so the alternate back colour is used.
						if (this.Table.IsInsertingRow && this.Table.InsertRowIndex <= calcTargetIndex)
							++displayLineIndex;
                        Color rowBackgroundColor = (displayLineIndex % 2 == 0) ? this.Table.BodyColumns.DefaultStyle.BackColor : this.Table.BodyColumns.DefaultAltStyle.BackColor;
                        TormetoRow currentRow = this.Table.Rows[calcTargetIndex];
						if (currentRow == null)
							currentRow = new TormetoRow()
							{
								Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor1,
									rowBackgroundColor)
							};
						else
							currentRow.Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor1,
								rowBackgroundColor);
						// The row object is reassigned even when it already existed, because the
						// row was set to null earlier in this iteration.
						this.Table.Rows[calcTargetIndex] = currentRow;
					}
					// 不一致でゼロ行
                    if ((currentInputSlip.MainDrCrMode == DrCrMode.Dr && currentInputSlip.DataList[0].DrTaxMoney == 0 && currentInputSlip.DataList[0].CrTaxMoney != 0)
                        || (currentInputSlip.MainDrCrMode == DrCrMode.Cr && currentInputSlip.DataList[0].CrTaxMoney == 0 && currentInputSlip.DataList[0].DrTaxMoney != 0))
					{
						// 税額セルの色を変更する
						this.SetTaxCellColor(calcTargetIndex, false);
					}
				}

                // Sign for the amount below. The main Dr/Cr side chosen by DefinePlusMinus decides
                // whether the row adds to or subtracts from the balance.
                int plusOrMinus = DefinePlusMinus(currentInputSlip.MainDrCrMode) ? 1 : -1;

                // 小計残高作成
                if (currentInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // 借方
                    if (currentInputSlip.DataList[0].DrTaxCalcMode == TaxCalcMode.Out)
                    {
                        // 税抜表示
                        findErrorLineCount = currentInputSlip.DataList[0].DrMoney + currentInputSlip.DataList[0].DrTaxMoney;
                    }
                    else
                    {
                        // 同額・税込み表示
                        findErrorLineCount = currentInputSlip.DataList[0].DrMoney;
                    }
                }
                else
                {
                    // 貸方
                    if (currentInputSlip.DataList[0].CrTaxCalcMode == TaxCalcMode.Out)
                    {
                        // 税抜表示
                        findErrorLineCount = currentInputSlip.DataList[0].CrMoney + currentInputSlip.DataList[0].CrTaxMoney;
                    }
                    else
                    {
                        // 同額・税込み表示
                        findErrorLineCount = currentInputSlip.DataList[0].CrMoney;
                    }
                }
                
                // 貸借区分が計算に加味されているため、ここで計算する
                findErrorLineCount = findErrorLineCount * plusOrMinus;

                // Temporary headers contribute zero, while Money and TotalMoney are still recorded
                // for the row.
                if (isTemporary)
                    findErrorLineCount = 0;

				if (e.IsSort)
				{
					// A header Id of 0 marks the row as an error line, handled in the else branch.
					if (currentInputSlip.Header.Id != 0)
					{
						// 最初の行
						if (calcTargetIndex == 0)
						{
							// Top row: the running balance starts from the controller's ZenZan.
							// For example, with ZenZan 5000 and an amount of 1100, TotalMoney is
							// 6100.
							this.m_LineTotalMoneyList[calcTargetIndex] =
								new LineTotalInfo()
								{
									Money = findErrorLineCount,
									TotalMoney = findErrorLineCount + this.Controller.ZenZan,
									IsTemporary = isTemporary
								};
						}
						else
						{
							// Searches backward from the row above for the nearest entry not
							// flagged as an error line, so error rows (TotalMoney 0) are skipped
							// in the chain.
							int plusLineIndex = this.m_LineTotalMoneyList.FindLastIndex
								(calcTargetIndex - 1, target => !target.IsErrorLine);

							// Adds this amount to the balance of that earlier entry. If no earlier
							// entry is found or it is still null, the chain restarts from ZenZan
							// as for the top row.
							this.m_LineTotalMoneyList[calcTargetIndex] =
								(plusLineIndex != -1
								&& this.m_LineTotalMoneyList[plusLineIndex] != null) ?
								new LineTotalInfo()
								{
									Money = findErrorLineCount,
									TotalMoney = this.m_LineTotalMoneyList[plusLineIndex].TotalMoney + findErrorLineCount,
									IsTemporary = isTemporary
								}
								:
								new LineTotalInfo()
								{
									Money = findErrorLineCount,
									TotalMoney = findErrorLineCount + this.Controller.ZenZan,
									IsTemporary = isTemporary
								};
						}
					}
					else
					{
						// Error lines keep their amount but get TotalMoney 0 and are flagged so
						// that later balance searches skip them.
						this.m_LineTotalMoneyList[calcTargetIndex] = new LineTotalInfo()
						{
							Money = findErrorLineCount,
							TotalMoney = 0M,
							IsTemporary = isTemporary,
							IsErrorLine = true
						};

						this.SetErrorRowDisabledForSort(calcTargetIndex);
					}
				}
				else
				{
					if (currentInputSlip.Header.Id != 0)
					{
						// Unsorted order works from the bottom up: the last detail row takes the
						// controller's LastLineTotalMoney as its balance.
						if (calcTargetIndex == e.AllDetailCount - 1)
						{
							this.m_LineTotalMoneyList[calcTargetIndex] =
								 new LineTotalInfo()
								 {
									 Money = findErrorLineCount,
									 TotalMoney = this.Controller.LastLineTotalMoney,
									 IsTemporary = isTemporary
								 };
						}
						else
						{
							// Balance of the row below minus that row's own amount. For example,
							// if the row below has TotalMoney 6100 and Money 1100, this row's
							// TotalMoney is 5000. The row below must already hold an entry, which
							// the upward iteration order provides.
							this.m_LineTotalMoneyList[calcTargetIndex] =
								new LineTotalInfo()
								{
									Money = findErrorLineCount,
									TotalMoney = this.m_LineTotalMoneyList[calcTargetIndex + 1].TotalMoney
										- this.m_LineTotalMoneyList[calcTargetIndex + 1].Money,
									IsTemporary = isTemporary
								};
						}
					}
					else
					{
						this.m_LineTotalMoneyList[calcTargetIndex] = new LineTotalInfo()
						{
							Money = findErrorLineCount,
							TotalMoney = 0M,
							IsTemporary = isTemporary,
							IsErrorLine = true
						};

						this.SetErrorRowDisabledForSort(calcTargetIndex);
					}
				}
			}

			// The table still has no data rows only on the first batch; this is where its row
			// count is set and input is enabled.
			if (this.Table.DataRowCount == 0)
			{
				this.Cursor = Cursors.Default;

				this.Table.DataRowCount = e.AllDetailCount;
				this.Table.LastRowInsertMode = true;
				this.Table.TabStop = true;
				this.Table.Select();
				this.Table.BodyColumns.GetCell("Date").Enabled = true;
				// Focuses the Date cell at the row index equal to the row count, one past the last
				// data row.
				this.SetCellFocus(this.Table.DataRowCount, "Date");
			}
			else
			{
				// アクティブな伝票が空の場合の対応
				if (this.Controller.SelectedEntity == null)
				{
					// With no active slip, the slip under the selected row becomes active with its
					// own slip state, provided a row is selected and that row holds a slip.
					if (this.Table.SelectedArea.Y >= 0)
					{
						if (this.Controller.InputSlipList[this.Table.SelectedArea.Y] != null)
						{
							this.Controller.UpdateActiveEntity(
								this.Controller.InputSlipList[this.Table.SelectedArea.Y],
                                this.Controller.InputSlipList[this.Table.SelectedArea.Y].SlipState);
						}
					}
				}

				this.Table.RefreshCellValues();
				this.SetHeadZanMoney();
			}
		}

		/// <summary>
		/// When calculation ends and no batch has sized the table, the Date cell of row 0 is
		/// enabled for input. The head balance is refreshed in every case.
		/// </summary>
		private void Controller_CalcFinished(object sender, EventArgs e)
		{
			if (this.Table.DataRowCount == 0)
			{
				this.Table.LastRowInsertMode = true;
				this.Table.TabStop = true;
				this.Table.BodyColumns.GetCell("Date").Enabled = true;
				this.SetCellFocus(this.Table.DataRowCount, "Date");
			}
			this.SetHeadZanMoney();
		}

		#endregion

		#region 画面固有の CommadManager ハンドラ

		/// <summary>
		/// Routes each command-bar item to its handler by reference comparison. Only the first
		/// matching branch runs.
		/// </summary>
		private void CommandManager_Command(object sender, CommandItemEventArgs e)
		{
			if (e.CommandItem == this.CommandItemSave)
				this.OnSave();
			else if (e.CommandItem == this.CommandItemBefore)
				this.OnUndo();
			else if (e.CommandItem == this.CommandItemClose)
				this.OnClose();
			else if (e.CommandItem == this.CommandItemReload)
				this.OnReload();
			else if (e.CommandItem == this.CommandItemQuickSearch)
				this.OnQuickSearch();
			else if (e.CommandItem == this.CommandItemSort)
				this.OnSort();
			else if (e.CommandItem == this.CommandItemInsert)
				this.OnInsert();
			else if (e.CommandItem == this.CommandItemLineDelete)
				this.OnLineDelete();
			else if (e.CommandItem == this.CommandItemLineCopy)
				this.OnLineCopy();
			else if (e.CommandItem == this.CommandItemLinePaste)
				this.OnLinePaste();
			else if (e.CommandItem == this.CommandItemHojo)
				this.OnHojo();
			else if (e.CommandItem == this.CommandItemNumber)
				this.OnNumber();
            else if (e.CommandItem == this.CommandItemChangeDrCr)
                this.OnChangeDrCr();
			else if (e.CommandItem == this.CommandItemMaster)
				this.OnMaster();
			else if (e.CommandItem == this.CommandItemRef)
				this.OnRef();
			else if (e.CommandItem == this.CommandItemInputSetting)
				this.OnInputSetting();
			else if (e.CommandItem == this.CommandItemBuGroupChange)
				this.OnBuGroupChange();
			else if (e.CommandItem == this.CommandItemInitBuSetting)
				this.OnInitBuSetting();
			else if (e.CommandItem == this.CommandItemTaxMatchNo
				|| e.CommandItem == this.CommandItemTaxMatchIn
				|| e.CommandItem == this.CommandItemTaxMatchOut)
			{
				// If the controller refuses to start a change, the command returns before the tax
				// mode, the manual-setting flag or the budget balance is touched.
				if (this.Controller != null && !this.Controller.BeginChanged())
				{
					// 不正なので選択されなかった状態に戻す
					e.CommandItem.Checked = !e.CommandItem.Checked;
					e.CommandItem.Checked = !e.CommandItem.Checked;
					return;
				}

				// 入力中の行の取得
				// OnTaxMatch は InputName が空の場合に一般列を取得しにいくため、ここで初期化しておく
				if (string.IsNullOrEmpty(this.Table.InputName))
				{
					// 選択行の日付にフォーカスを設定する
					this.SetCellFocus(this.Table.SelectedArea.Y, "Date");
				}
				this.OnTaxMatch(e.CommandItem);
				// Records that the tax calculation mode was set by hand after OnTaxMatch has
				// applied it.
				this.m_DisplayEntity.IsTaxCalcModeManualSetting_Match = true;

                CalculateBudgetBalance();     // 指定行予算情報再計算
			}
			else if (e.CommandItem == this.CommandItemAuto)
				this.OnAuto();
			else if (e.CommandItem == this.CommandItemLabel)
				this.OnLabel();
			else if (e.CommandItem == this.CommandItemInTran)
				this.OnInTran();
			else if (e.CommandItem == this.CommandItemZanInfo)
				this.Controller.ShowBudgetBalanceDialog();
			else if (e.CommandItem == this.CommandItemMainMenu)
				this.OnMainMenu();
		}

		#endregion

		#region 画面固有の UpdateCommandUI ハンドラ

		/// <summary>
		/// Refreshes the state of each command item through its Update method. Close, Ref and
		/// MainMenu have no branch here, so this handler leaves their state unchanged.
		/// </summary>
		private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
		{
			if (e.CommandItem == this.CommandItemSave)
				this.UpdateSave(e.CommandItem);
			else if (e.CommandItem == this.CommandItemBefore)
				this.UpdateUndo(e.CommandItem);
			else if (e.CommandItem == this.CommandItemReload)
				this.UpdateReload(e.CommandItem);
			else if (e.CommandItem == this.CommandItemQuickSearch)
				this.UpdateQuickSearch(e.CommandItem);
			else if (e.CommandItem == this.CommandItemSort)
				this.UpdateSort(e.CommandItem);
			else if (e.CommandItem == this.CommandItemInsert)
				this.UpdateInsert(e.CommandItem);
			else if (e.CommandItem == this.CommandItemLineDelete)
				this.UpdateLineDelete(e.CommandItem);
			else if (e.CommandItem == this.CommandItemLineCopy)
				this.UpdateLineCopy(e.CommandItem);
			else if (e.CommandItem == this.CommandItemLinePaste)
				this.UpdateLinePaste(e.CommandItem);
			else if (e.CommandItem == this.CommandItemHojo)
				this.UpdateHojo(e.CommandItem);
			else if (e.CommandItem == this.CommandItemNumber)
				this.UpdateNumber(e.CommandItem);
            else if (e.CommandItem == this.CommandItemChangeDrCr)
                this.UpdateChangeDrCr(e.CommandItem);
			else if (e.CommandItem == this.CommandItemMaster)
				this.UpdateMaster(e.CommandItem);
			else if (e.CommandItem == this.CommandItemInputSetting)
				this.UpdateInputSetting(e.CommandItem);
			else if (e.CommandItem == this.CommandItemBuGroupChange)
				this.UpdateBuGroupChange(e.CommandItem);
			else if (e.CommandItem == this.CommandItemInitBuSetting)
				this.UpdateInitBuSetting(e.CommandItem);
			else if (e.CommandItem == this.CommandItemTaxMatchNo
				|| e.CommandItem == this.CommandItemTaxMatchIn
				|| e.CommandItem == this.CommandItemTaxMatchOut)
				this.UpdateTaxMatch(e.CommandItem);
			else if (e.CommandItem == this.CommandItemAuto)
				this.UpdateAuto(e.CommandItem);
			else if (e.CommandItem == this.CommandItemLabel)
				this.UpdateLabel(e.CommandItem);
			else if (e.CommandItem == this.CommandItemInTran)
				this.UpdateInTran(e.CommandItem);
			else if (e.CommandItem == this.CommandItemZanInfo)
				this.UpdateZanInfo(e.CommandItem);
		}

		#endregion

		#region イベントハンドラ
		#region 表示設定メニューの表示スタイル選択コードハンドラ

		/// <summary>
		/// The clicked menu item picks the style, and SpecForm is the fallback for any other
		/// sender.
		/// </summary>
		private void DisplayMenuItemSlipStyle_Click(object sender, EventArgs e)
		{
			DisplaySlipStyle slipStyle = DisplaySlipStyle.SpecForm;
			if (sender.Equals(DisplayMenuItemStyle_V12))
				slipStyle = DisplaySlipStyle.SpecForm;
			else if (sender.Equals(DisplayMenuItemStyle_Normal))
				slipStyle = DisplaySlipStyle.Normal;

			this.OnDisplayMenuItemSlipStyleClick(slipStyle);

			// チェックマークをクリアする
			this.DisplayMenuItemStyle_V12.Checked = false;
			this.DisplayMenuItemStyle_Normal.Checked = false;

			// The check marks follow the controller's resulting DisplaySlipStyle rather than the
			// clicked item. Any other style value leaves both items unchecked.
			switch (this.Controller.DisplaySlipStyle)
			{
				case DisplaySlipStyle.SpecForm:
					this.DisplayMenuItemStyle_V12.Checked = true;
					break;
				case DisplaySlipStyle.Normal:
					this.DisplayMenuItemStyle_Normal.Checked = true;
					break;
			}

			// 定型仕訳画面と通常仕訳画面は、残高列のテキストサイズが異なるため、残高を再描画する
			if (this.Table.DataRowCount > 0)
				this.SetHeadZanMoney();
		}

		#endregion

		#region コードセット参照ボタン押下コードハンドラ

		/// <summary>
		/// 参照ボタン押下時、編集中の場合は入力行を確定する。
		/// </summary>
		private void CodeSet_ClickReferButton(object sender,  System.ComponentModel.CancelEventArgs e)
		{
            // Committing the row being edited before the reference dialog opens. The event is not
            // cancelled here, so the reference continues.
            if (this.Controller.IsEditing)
            {
                this.Table.ValidateInputRow();
            }
		}

		#endregion

		#region 管理コードコードハンドラ
		#region セレクトイベント

		private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
		{
            // Unwraps the selected BEMgrEx to its BEMgr. An empty selection or a wrapper of
            // another type gives null, which is compared as Id 0.
            BEMgr selectedMgr = (this.CodeSetMgr.SelectedData as BEMgrEx)?.Target as BEMgr;
            // Selecting the management code that is already current does nothing. For example,
            // clearing the selection while MgrId is 0 returns here, so nothing is re-initialized.
            if ((selectedMgr?.Id ?? 0) == this.Controller.MgrId) return;

            this.Controller.Mgr = selectedMgr;

            this.UpdateKmkWindLock();

			// 会計管理マスター変更によるコード設定項目の初期化処理
			this.InitializeCodeSettingItems();

			// Department handling runs only when the company manages departments.
			if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
			{
				if (this.Controller.Mgr != null
					&& !this.Controller.IsAsyncLoading)
				{
					// The initial department is looked up only when a management code is set and
					// the controller is not loading asynchronously.
					this.Controller.InitialBu = this.Controller.JournalMasters.GetInitialBu
						(this.Controller.MgrId, false);
				}

				if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
				{
					// 部門コードセットにデータバインドされてなかったら設定する
					if (this.CodeSetBu.BindingEntity == null)
					{
						// The department code set is bound once, with departments whose lock type
						// is None. Later changes only update its filter and binding.
						ConditionData codeSetBuData = new ConditionData();

						// 廃止となっていない部門を部門コードセットに設定する
						codeSetBuData.BuList.AddRange(this.Controller.BuList.FindAll
							(bu => bu.BuLockType == MasterLockType.None));

						this.CodeSetBu.BindingEntity = new ConditionEx() { ConditionData = codeSetBuData };
						this.CodeSetBu.ClientProcess = this.Controller.ClientInfo;
					}

					this.CodeSetBu.FilterMgr = this.Controller.Mgr;
					// Pushes the bound data into the code set under the new management-code
					// filter. The code set stays disabled until a management code is chosen.
					this.CodeSetBu.BindData(Tormeto.DataBindingDirection.TargetToSource);
					this.CodeSetBu.Enabled = this.Controller.Mgr != null;
					this.SetCodeSetBuDefaultValue();
				}
			}

			// 伝票を検索中の場合は検索を終了する
			if (this.Controller.IsSearchModeOn)
				this.Controller.EndSearch();

            // Called on every real management-code change after any search has ended.
            this.Controller.RefreshBudgetBalanceCondition();
        }

		#endregion
		#endregion
		#endregion

		#region フォームイベントオーバーライド

		/// <summary>
		/// Disposes the designer component container before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
