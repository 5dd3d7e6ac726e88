/*
 * Event handlers of the journal entry form. They turn edits to the management group, department,
 * remark, date and slip number controls into controller calls, mostly BeginChanged to mark the
 * slip as being edited. CommandManager_Command routes each command item to an On* action, and
 * CommandManager_UpdateCommandUI routes the state refresh to the matching Update* method. The
 * department list depends on the chosen management group, so a group change rebinds the department
 * box and may clear and disable it. The field m_BuId keeps the last department id seen, so
 * repeated notifications are ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A270
{
	/// <summary>
	/// 会計システム 伝票入力画面
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
		#region イベントの定義
		private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
		{
			// A missing selection and a target that is not a BEMgr both give null, which counts as
			// id 0. When that id equals the controller's MgrId, nothing is rebound and
			// BeginChanged is not called.
			var selectedMgr = (CodeSetMgr.SelectedData as BEMgrEx)?.Target as BEMgr;
			if ((selectedMgr != null ? selectedMgr.Id : 0) == this.Controller.MgrId) return;

			this.Controller.BeginChanged();

			//管理グループの設定
			this.Controller.Mgr = selectedMgr;

			//部門選択用データの更新
			if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
			{
				// Mgr is read back after the assignment, so the check sees the value the
				// controller holds.
				var wasMgrEmpty = this.Controller.Mgr == null;
				// The department choices are filtered by the new group and reloaded from data, so
				// departments of the previous group drop out.
				CodeSetBu.FilterMgr = this.Controller.Mgr;
				CodeSetBu.BindData(DataBindingDirection.ViewFromData);
				//管理グループが未選択の場合は部門を空とし、入力不可とする
				if (wasMgrEmpty) CodeSetBu.SetSelectedData(0, false);
				CodeSetBu.Enabled = !wasMgrEmpty;
			}
		}

		/// <summary>
		/// 各摘要欄の TextChanged イベントハンドラ
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void EditCodeSetRem_RemTextChanged(object sender, EventArgs e)
		{
			// The null check keeps text changes that arrive before Controller is set from
			// throwing.
			if (this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
		}

        /// <summary>
        /// 部門に変更があった場合
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CodeSetBu_SelectedDataChanged(object sender, System.EventArgs e)
        {
            var newBu = (CodeSetBu.SelectedData as BEBuEx)?.Target as BEBu;
            // A null selection counts as 0. For example, choosing the same department again, or
            // clearing a box that is already empty, compares equal and returns without marking a
            // change.
            if ((newBu?.Id ?? 0) == m_BuId) return;
            if (null != this.Controller)
            {
                this.Controller.BeginChanged();
            }
            // Clearing resets m_BuId to 0, so choosing any real department afterwards counts as a
            // change.
            if (newBu is null)
            {
                m_BuId = 0;
                return;
            }
            else m_BuId = newBu.Id;
        }

		/// <summary>
		/// 入力コントロールが Enter したことを通知する
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void InputControl_Enter(object sender, System.EventArgs e)
		{
            //伝票番号
			if (sender.Equals(LabeledTextBoxDenpNum))
			{
				//伝票番号
				if (this.Controller.JournalNumber == 0)
				{
                    //伝票日付から次伝票番号を、取得
					this.Controller.JournalNumber = this.Controller.GetNextJournalNumber(LabeledDate.Date);
					// A slip number of 0 means no number. When GetNextJournalNumber returns 0, the
					// box starts at 1 instead.
					if (this.Controller.JournalNumber == 0)
					{
						this.Controller.JournalNumber = 1;
					}
					LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
					// The selection length covers the whole generated number, so typing can
					// overwrite it.
					LabeledTextBoxDenpNum.SelectionLength = LabeledTextBoxDenpNum.Text.Length;
				}
			}

			if (null != this.Controller)
			{
				this.Controller.EnterInput();
			}
		}

		/// <summary>
		/// 伝票番号の文字列が妥当かどうか検査し、必要なら修正する
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void LabeledTextBoxDenpNum_Validating2(object sender, ValidatingEventArgs e)
		{
			// Skipped while loading, when the number cannot be edited and while a new slip has no number
			// yet (its box stays empty until entered, and Mono validates every box on closing), so
			// programmatic text is never rejected.
			if (this.Controller.IsInitializing || LabeledTextBoxDenpNum.ReadOnly
				|| (this.Controller.JournalNumber == 0 && string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text)))
			{
				return;
			}

			// An emptied box is rejected once a number has been assigned. Cancel keeps the focus
			// and the text is restored from JournalNumber, so clearing "15" puts "15" back.
			if (string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text))
			{
				e.Cancel = true;
				LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
				return;
			}

			int intJournalNumber = 0;
			// Non-numeric text such as "12a" throws an exception instead of cancelling validation.
			if (!int.TryParse(LabeledTextBoxDenpNum.Text, out intJournalNumber))
			{
				throw new TormetoException("伝票番号に設定された値が不正です。");
			}

			// "0" or "00" becomes "1", which matches the rule in InputControl_Enter that 0 is
			// never used as a slip number.
			if (intJournalNumber == 0)
			{
				LabeledTextBoxDenpNum.Text = "1";
			}
		}



		/// <summary>
		/// 伝票日付 の DateChanged イベントハンドラ
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void LabeledDate_DateChanged(object sender, EventArgs e)
		{
			if (this.Controller.IsInitializing)
			{
				return;
			}

			// Only a new slip takes the date as its default. The old default is captured before it
			// is overwritten, so UpdateTaxClass receives both the previous date and the new one.
			if (this.Controller.State == JournalClientState.New)
			{
				var oldDate = this.Controller.DefaultDate;
				this.Controller.DefaultDate = LabeledDate.IntDate;
				this.UpdateTaxClass(oldDate, LabeledDate.IntDate);
			}

			if (this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
		}

		private void LabeledTextBoxDenpNum_TextChanged(object sender, EventArgs e)
		{
			// Typing in the slip number marks the slip changed only while search mode is on.
			if (this.Controller.IsSearchModeOn && this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
		}

		/// <summary>
		/// Each command item is matched by reference. Items that match none of the branches are
		/// ignored.
		/// </summary>
		private void CommandManager_Command(object sender, CommandItemEventArgs e)
		{
			if (e.CommandItem == this.CommandItemSave)
			{
				this.OnSave();
			}
			else if (e.CommandItem == this.CommandItemNew)
			{
				this.OnNew();
			}
			else if (e.CommandItem == CommandItemModify)
			{
				this.OnModify();
			}
			else if (e.CommandItem == this.CommandItemBefore)
			{
				this.OnUndo();
			}
			else if (e.CommandItem == this.CommandItemClose)
			{
				this.OnClose();
			}
			else if (e.CommandItem == this.CommandItemReload)
			{
				this.OnReload();
			}
			else if (e.CommandItem == this.CommandItemSeach)
			{
				this.OnSearch();
			}
			else if (e.CommandItem == this.CommandItemJournalDelete)
			{
				this.OnJournalDelete();
			}
			else if (e.CommandItem == this.CommandItemRef)
			{
				this.OnRef();
			}
			else if (e.CommandItem == this.CommandItemInputSetting)
			{
				this.OnInputSetting();
			}
			else if (e.CommandItem == CommandItemBuGroupChange)
			{
				this.OnBuGroupChange();
			}
			else if (e.CommandItem == CommandItemCalculateOutputSyushiAndCashFlow)
			{
				this.OnCalculateOutputSyushiAndCashFlow();
			}
			else if (e.CommandItem == this.CommandItemTaxBothNo ||
				e.CommandItem == this.CommandItemTaxBothIn ||
				e.CommandItem == this.CommandItemTaxBothOut)
			{
				// When BeginChanged refuses, Checked is toggled twice and ends at its starting
				// value. Otherwise, including when Controller is null, the focus is backed up and
				// restored and FocusInfo is cleared before OnTaxBoth applies the chosen item.
				if (null != this.Controller && !this.Controller.BeginChanged())
				{
					e.CommandItem.Checked = !e.CommandItem.Checked;
					e.CommandItem.Checked = !e.CommandItem.Checked;
				}
				else
				{
					this.BackupLastFocus();
					this.RestoreLastFocus();
					this.FocusInfo = null;
					this.OnTaxBoth(e.CommandItem);
				}
			}
			else if (e.CommandItem == this.CommandItemMainMenu)
			{
				this.OnMainMenu();
			}
		}

		/// <summary>
		/// Only the listed items get their state updated. Others, such as Close or Reload, keep
		/// their current state.
		/// </summary>
		private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
		{
			if (e.CommandItem == this.CommandItemSave)
			{
				this.UpdateSave(e.CommandItem);
			}
			else if (e.CommandItem == this.CommandItemNew)
			{
				this.UpdateNew(e.CommandItem);
			}
			else if (e.CommandItem == CommandItemModify)
			{
				this.UpdateModify(e.CommandItem);
			}
			else if (e.CommandItem == this.CommandItemBefore)
			{
				this.UpdateUndo(e.CommandItem);
			}
			else if (e.CommandItem == this.CommandItemSeach)
			{
				this.UpdateSearch(e.CommandItem);
			}
			else if (e.CommandItem == this.CommandItemJournalDelete)
			{
				this.UpdateJournalDelete(e.CommandItem);
			}
			else if (e.CommandItem == this.CommandItemTaxBothNo ||
				e.CommandItem == this.CommandItemTaxBothIn ||
				e.CommandItem == this.CommandItemTaxBothOut)
			{
				this.UpdateTaxBoth(e.CommandItem);
			}
			else if (e.CommandItem == this.CommandItemUpdateByConfirming)
			{
				this.UpdateUpdateByConfirming(e.CommandItem);
			}
		}

		private void SettingMenuItemIsUpdateByConfirming_Click(object sender, EventArgs e)
		{
			// The controller flag copies the menu item's Checked value as it stands when Click is
			// handled.
			this.Controller.IsUpdateByConfirming = this.SettingMenuItemIsUpdateByConfirming.Checked;
		}

		private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each tab's Tag must hold a JournalTabPageName. Tabs tagged None are skipped.
			JournalTabPageName selectedTabpageName = (JournalTabPageName)this.TabControl.SelectedTab.Tag;
			if (selectedTabpageName == JournalTabPageName.None)
				return;

			var ptbl = this.GetTable(selectedTabpageName);

			// The table's cell values are refreshed first, and then CalcMoney recomputes amounts
			// for the same tab.
			ptbl.RefreshCellValues();
			
			CalcMoney(selectedTabpageName);
		}

		#endregion
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only when disposing is true, while the base
			// call runs in both cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
