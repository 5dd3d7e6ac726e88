/*
 * Handles the journal entry form's grid, split input control, reference dialog and menu command
 * events by routing each one either to the controller or to rows of m_BEAuto.DataList. The grid
 * gets cell contents from Table_DemandCellData, which turns the ids stored on each row into codes
 * and names through Controller.JournalMasters. The focus, value-change and row-leave handlers
 * adjust money, tax class codes and cell enablement. Edits call Controller.BeginChanged unless
 * m_IsInitializing or InputUndoState is set, and m_IsInitializing is raised around the form's own
 * cell writes so that those writes are skipped. Menu commands are matched by comparing the item
 * with the form's m_CommandItem fields, and UpdateCommandUI uses the same matching to refresh
 * enabled state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A190
{
	public partial class InputForm : EntityInputForm
	{
		#region ◆ テーブル ------------------------------

		/// <summary>
		/// EnterInputRowイベント
		/// </summary>
		private void Table_EnterInputRow(object sender, InputRowEventArgs args)
		{
            // Starts as true so that with no controller, or outside the input label state, the row
            // gets its normal per-row enablement; Controller.EnterInput can clear it through the
            // ref parameter.
            bool cancel = true;
            if (Controller != null && LabelState == LabelStateType.InputState)
            {
                Controller.EnterInput(ref cancel);
            }
            // A true cancel leaves enablement to ControlCellsEnabled for the entered row, while a
            // false one disables the body cells.
            if (cancel)
            {
                this.ControlCellsEnabled(args.RowIndex);

            }
            else
            {
                // Walks every body column and every cell in it, so the whole grid body is disabled
                // and not only the entered row.
                foreach (TormetoColumn  tormetoCol in Table.BodyColumns)
                {
                    foreach (TormetoCell cell in tormetoCol.Cells)
                        cell.Enabled = false;
                }
            }
		}

		/// <summary>
		/// CellValueChangedイベント
		/// </summary>
		private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
		{
			// Set while the form writes cells itself, such as the tax class code rewrite on focus,
			// so those writes do not mark the slip as changed.
			if (m_IsInitializing)
				return;

			// During undo the restored values must not start a new change, so BeginChanged is
			// skipped while InputUndoState is true.
			if ( (Controller != null) && (! InputUndoState))
				Controller.BeginChanged();
		}

		/// <summary>
		/// GotCellFocusイベント
		/// </summary>
		private void Table_GotCellFocus(object sender, CellEventArgs args)
		{
			#region 摘要コード参照

			// Remark copy runs only when the setting is on and focus arrived with no validation
			// cause or by mouse click; any other cause leaves the cell as it is.
			if (args.CellName == "RemText")
			{
				if (m_RefAndInputSetting.IsRemCopy && 
					(m_ValidatingCause == ValidatingCause.None ||
					 m_ValidatingCause == ValidatingCause.MouseClick))
				{
					// The online remark is fetched only when the current value is null or empty,
					// so text the user already entered is never replaced.
					object value = Table.GetCellValue(args.Point.Y, args.CellName);
					//オリジナルの摘要列フォーカイベント
					if (value == null || string.IsNullOrEmpty(value.ToString()))
					{
						//オンライン摘要文字列を取得
						object remoteValue = GetOnLineValue(args.Point.Y, args.CellName, value);
						string remote = remoteValue == null ? string.Empty : remoteValue.ToString();
						// An empty or null remote result leaves the remark cell blank.
						if (!string.IsNullOrEmpty(remote))
							SetMasterRem(args.Point.Y, remote);
					}

				}
			}

			#endregion
			#region 金額

			else if (args.CellName == "CrMoney")
			{
				// When the row has a credit account, a non-zero debit amount and a credit amount
				// still at zero, focusing the credit money cell fills it from the debit side.
				// Example: DrMoney 1000 and CrMoney 0 gives a credit cell of 1000, CrMoney stored
				// as 1000, and recalculated totals. A non-zero CrMoney is left untouched.
				if (m_BEAuto.DataList[args.Point.Y].CrKmkId != 0)
				{
					if (m_BEAuto.DataList[args.Point.Y].DrMoney != Decimal.Zero)
					{
						if (m_BEAuto.DataList[args.Point.Y].CrMoney == Decimal.Zero)
						{
							// The shown text and the stored amount are set separately:
							// SetCellValue changes the cell, and SetMoney writes the credit side
							// of the row.
							Table.SetCellValue(args.Point.Y, args.CellName, m_BEAuto.DataList[args.Point.Y].DrMoney.ToString());
							this.SetMoney(args.Point.Y, DrCrMode.Cr, Decimal.Parse(m_BEAuto.DataList[args.Point.Y].DrMoney.ToString()));
							// 入れた金額を合計に含める（そのまま確定すると検証後の再計算は起きない）
							CalcMoney();
						}
					}
				}
			}

			#endregion
			#region 消費税

			else if (args.CellName == "DrTaxClassCode" && DisplayRowCountType == DisplaySlipStyle.DisplayV12)
			{
				// In V12 style, focusing a tax class code cell rewrites it with the code of the
				// row's stored tax class id. If GetTaxClass returns null, the cell keeps whatever
				// was typed.
				int id = m_BEAuto.DataList[args.Point.Y].DrTaxClassId;
				BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(id);
				if (taxClass != null)
				{
					// Raised only around the write so that Table_CellValueChanged skips
					// BeginChanged for it, then cleared at once so that later user edits count
					// again.
					m_IsInitializing = true;
					Table.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
					m_IsInitializing = false;
				}
			}
			else if (args.CellName == "CrTaxClassCode"  && DisplayRowCountType == DisplaySlipStyle.DisplayV12)
			{
				// Credit-side counterpart of the debit tax class rewrite above, using
				// CrTaxClassId.
				int id = m_BEAuto.DataList[args.Point.Y].CrTaxClassId;
				BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(id);
				if (taxClass != null)
				{
					m_IsInitializing = true;
					Table.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
					m_IsInitializing = false;
				}
			}


			#endregion
			#region 入力列自動表示

			// This chain runs after the one above whatever branch that took, so a tax class code
			// cell can get its code rewritten and then also open its reference dialog. Each
			// debit/credit pair is gated by its own setting.
			if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
			{
				if (m_RefAndInputSetting.IsKmkRefDialogShowAuto)
					Table.PerformRefClick();
			}
			else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
			{
				if (m_RefAndInputSetting.IsHojoRefDialogShowAuto)
					Table.PerformRefClick();						
			}
			else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
			{
				if (m_RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
					Table.PerformRefClick(); 				
			}
			else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
			{
				if (m_RefAndInputSetting.IsShoKmkRefDialogShowAuto)
					Table.PerformRefClick(); 				
			}
			else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
			{
				if (m_RefAndInputSetting.IsTaxClassRefDialogShowAuto)
					Table.PerformRefClick();
			}
			else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
			{
				if (m_RefAndInputSetting.IsBuRefDialogShowAuto)
					Table.PerformRefClick();				
			} 
			else if (args.CellName == "RemCode")
			{
				if (m_RefAndInputSetting.IsRemRefDialogShowAuto)
					Table.PerformRefClick();				
			}
	

			#endregion
		}

		/// <summary>
		/// SelectedRangeChangedイベント
		/// </summary>
		private void Table_SelectedAreaChanged(object sender, System.EventArgs e)
		{
			// The row position is only updated for a single-row selection; a multi-row selection
			// keeps the previous text. Y is zero-based, so Y = 4 shows "5 / 999".
			if (Table.SelectedArea.Height == 1)
			{
				int index = Table.SelectedArea.Y + 1;
				m_SelectedRowIndexLabel.Text = string.Format("{0} / {1}", index.ToString(), 999.ToString());
			}

			// Runs for every selection change, including multi-row ones.
			this.RefreshCalcInfo();
		}

		/// <summary>
		/// DemandCellDataイベント
		/// </summary>
		private void Table_DemandCellData(object sender, DemandCellEventArgs args)
		{
			// Starts empty so that every branch returning early, such as a missing account or a
			// department that is not enabled, shows a blank cell.
			args.NewValue = string.Empty;
            #region 勘定科目、補助科目、中分類、消費税区分、部門

			// Codes and names are looked up from the row's ids on each request, so the grid always
			// shows the current master values instead of stored text.
			if (args.Name == "DrKmkCode")
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].DrKmkId ,false);
				args.NewValue =	kmk != null ? kmk.Code : string.Empty;
				return;
			}
			else if(args.Name == "CrKmkCode")
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].CrKmkId ,false);
				args.NewValue =	kmk != null ? kmk.Code : string.Empty; ;
				return;
			}
			else if (args.Name == "DrKmkText")
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].DrKmkId ,false);
				args.NewValue =	kmk != null ? kmk.Name : string.Empty;
				return;
			}
			else if(args.Name == "CrKmkText")
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].CrKmkId ,false);
				args.NewValue =	kmk != null ? kmk.Name : string.Empty; ;
				return;
			}
			else if(args.Name == "DrHojoCode")
			{
				// Hojo and Cyu columns both read DrHojoId; the HojoType of the found record
				// decides which column shows the code. A Hojo record fills the Hojo column and
				// leaves the Cyu column blank, and a Cyu record does the reverse.
				BEHojoSimple hojo =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].DrHojoId);
				args.NewValue = hojo != null && hojo.HojoType == HojoType.Hojo ? hojo.Code : string.Empty;
				return;
			}
			else if(args.Name == "CrHojoCode")
			{
				BEHojoSimple hojo =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].CrHojoId);
				args.NewValue = hojo != null && hojo.HojoType == HojoType.Hojo ? hojo.Code : string.Empty;
				return;
			}
			else if(args.Name == "DrCyuCode")
			{
				// Same lookup as the Hojo code column, but the code appears only for a Cyu record.
				BEHojoSimple hojo =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].DrHojoId);
				args.NewValue = hojo != null && hojo.HojoType == HojoType.Cyu ? hojo.Code : string.Empty;
				return;
			}
			else if(args.Name == "CrCyuCode")
			{
				BEHojoSimple hojo =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].CrHojoId);
				args.NewValue = hojo != null && hojo.HojoType == HojoType.Cyu ? hojo.Code : string.Empty;
				return;
			}
			else if(args.Name == "DrHojoText")
			{
				// The text column shows the name for either HojoType, unlike the two code columns.
				BEHojoSimple hojo =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].DrHojoId);
				args.NewValue = hojo != null ? hojo.Name : string.Empty;
				return;
			}
			else if(args.Name == "CrHojoText")
			{
				BEHojoSimple hojo =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].CrHojoId);
				args.NewValue = hojo != null ? hojo.Name : string.Empty;
				return;
			}
			else if(args.Name == "DrShoCode")
			{
				// Sho values come from the same GetHojoSimple lookup, keyed by DrShoId, with no
				// type check.
				BEHojoSimple  sho =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].DrShoId);
				args.NewValue =	sho != null ? sho.Code : string.Empty;
				return;
			}
			else if(args.Name == "CrShoCode")
			{
				BEHojoSimple  sho =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].CrShoId);
				args.NewValue =	sho != null ? sho.Code : string.Empty;
				return;
			}
			else if (args.Name == "DrShoText")
			{
				BEHojoSimple  sho =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].DrShoId);
				args.NewValue =	sho != null ? sho.Name : string.Empty;
				return;
			}
			else if(args.Name == "CrShoText")
			{
				BEHojoSimple  sho =	Controller.JournalMasters.GetHojoSimple(m_BEAuto.DataList[args.RowIndex].CrShoId);
				args.NewValue =	sho != null ? sho.Name : string.Empty;
				return;
			}
			else if (args.Name == "DrTaxClassCode" && DisplayRowCountType == DisplaySlipStyle.DisplayNormal)
			{
				// The tax class code is shown only when the row's debit account resolves; without
				// an account the cell stays blank even if a tax class id is stored. In Normal
				// style only the code column is filled here.
				if (Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].DrKmkId ,false) == null)
					return;

				BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[args.RowIndex].DrTaxClassId);
				args.NewValue = taxClass != null ? taxClass.Code : string.Empty;
				return;
			}
			else if(args.Name == "CrTaxClassCode" && DisplayRowCountType == DisplaySlipStyle.DisplayNormal)
			{
				if (Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].CrKmkId ,false) == null)
					return;

				BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[args.RowIndex].CrTaxClassId);
				args.NewValue = taxClass != null ? taxClass.Code : string.Empty;
				return;
			}
			else if (args.Name == "DrTaxClassName" && DisplayRowCountType == DisplaySlipStyle.DisplayV12)
			{
				// In V12 style the name column is filled instead, with the same account check.
				if (Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].DrKmkId ,false) == null)
					return;

				BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[args.RowIndex].DrTaxClassId);
				args.NewValue = taxClass != null ? taxClass.Name : string.Empty;
				return;
			}
			else if(args.Name == "CrTaxClassName" && DisplayRowCountType == DisplaySlipStyle.DisplayV12)
			{
				if (Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].CrKmkId ,false) == null)
					return;

				BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[args.RowIndex].CrTaxClassId);
				args.NewValue = taxClass != null ? taxClass.Name : string.Empty;
				return;
			}
			else if(args.Name == "DrBuCode")
			{
				// The department code stays blank when GetBuEnabled rejects the row's account, and
				// a null account is passed to it as is.
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].DrKmkId ,false);
				if (! GetBuEnabled(kmk))
					return;

				BEBu bu = Controller.JournalMasters.GetBu(m_BEAuto.DataList[args.RowIndex].DrBuId ,false);
				args.NewValue = bu != null ? bu.Code : string.Empty;
				return;
			}
			else if(args.Name == "CrBuCode")
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].CrKmkId ,false);
				if (! GetBuEnabled(kmk))
					return;

				BEBu bu = Controller.JournalMasters.GetBu(m_BEAuto.DataList[args.RowIndex].CrBuId ,false);
				args.NewValue = bu != null ? bu.Code : string.Empty;
				return;
			}
			else if(args.Name == "DrBuText"  && DisplayRowCountType == DisplaySlipStyle.DisplayV12)
			{
				// Department names are supplied only in V12 style, behind the same GetBuEnabled
				// check.
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].DrKmkId ,false);
				if (! GetBuEnabled(kmk))
					return;

				BEBu bu = Controller.JournalMasters.GetBu(m_BEAuto.DataList[args.RowIndex].DrBuId ,false);
				args.NewValue = bu != null ? bu.Name : string.Empty;
				return;
			}
			else if(args.Name == "CrBuText"  && DisplayRowCountType == DisplaySlipStyle.DisplayV12)
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[args.RowIndex].CrKmkId ,false);
				if (! GetBuEnabled(kmk))
					return;

				BEBu bu = Controller.JournalMasters.GetBu(m_BEAuto.DataList[args.RowIndex].CrBuId ,false);
				args.NewValue = bu != null ? bu.Name : string.Empty;
				return;
			}


			#endregion
			#region 貸方金額、借方金額

			else if(args.Name == "DrMoney")
			{
				// A zero amount is shown as a blank cell rather than 0, and a non-zero amount is
				// passed as a decimal, not as a string.
				if( m_BEAuto.DataList[args.RowIndex].DrMoney != Decimal.Zero)
					args.NewValue = m_BEAuto.DataList[args.RowIndex].DrMoney;
				return;
			}
			else if(args.Name == "CrMoney")
			{
				if( m_BEAuto.DataList[args.RowIndex].CrMoney != Decimal.Zero)
					args.NewValue = m_BEAuto.DataList[args.RowIndex].CrMoney;
				return;
			}

			#endregion
			#region ラベル

			else if ( args.Name == "Label")
			{
				// LabelId 0 means no label and maps to -1; any other id maps to a zero-based
				// index, so LabelId 3 gives 2.
				if (m_BEAuto.DataList[args.RowIndex].LabelId == 0)
					args.NewValue = -1;
				else
					args.NewValue = m_BEAuto.DataList[args.RowIndex].LabelId-1;
                return;
            }
            else if ( args.Name == "InTranName")
            {
                // The cell value is an image index worked out from the row's InTranType.
                args.NewValue = JournalCommonTools.GetInTranImageIndex(m_BEAuto.DataList[args.RowIndex].InTranType);
                return;
            }

			#endregion
			#region 摘要、番号１～２

			else if(args.Name == "RemText")
			{
				// Summary, Number1 and Number2 are passed through as stored, with no master
				// lookup.
				args.NewValue = m_BEAuto.DataList[args.RowIndex].Summary;
				return;
			}
			else if(args.Name == "Number1")
			{
				args.NewValue = m_BEAuto.DataList[args.RowIndex].Number1;
				return;
			}
			else if(args.Name == "Number2")
			{
				args.NewValue = m_BEAuto.DataList[args.RowIndex].Number2;
				return;
			}

#endregion
			#region NULL
			else
			{
				// Reached for unknown names and for style-bound columns requested in the other
				// display style, such as DrTaxClassCode in V12, which therefore show blank.
				args.NewValue = string.Empty;
			}
			#endregion
		}

		/// <summary>
		/// LeaveInputRowイベント
		/// </summary>
		private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
		{
			// The modifiers are masked off to get the bare key. Tab or Enter count unless the
			// modifiers are exactly Shift, and Right counts with any modifiers.
			Keys key = args.KeyData & Keys.KeyCode;
			if (((args.KeyData & Keys.Modifiers) != Keys.Shift &&
				(key == Keys.Tab || key == Keys.Return)) || key == Keys.Right)
			{
				// Moving forward out of CrMoney or CrTaxMoney on row index 998 cancels the leave,
				// so focus stays on that row; other rows and cells are not affected.
				if (Table.InputName == "CrMoney" || Table.InputName == "CrTaxMoney")
				{
					if (args.RowIndex == 998)
					{
						args.Cancel = true;
						return;
					}
				}
			}
		}

		/// <summary>
		/// PopupTipHelpイベント
		/// </summary>
		private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
		{
			#region ラベル

			if (e.CellName == "Label")
			{
				// The label tip shows the row's LabelString, and no tip appears when it is empty.
				e.TipText = m_BEAuto.DataList[e.Point.Y].LabelString;
				if (string.IsNullOrEmpty(e.TipText))
					e.Cancel = true;
			}
			#endregion


			// Tax class and department tips exist only in Normal style; in V12 this block is
			// skipped entirely.
			if (DisplayRowCountType == DisplaySlipStyle.DisplayNormal)
			{
				#region 消費税区分、部門
				if (e.CellName == "DrTaxClassCode")
				{
					e.TipText = JournalCommonTools.GetTaxClassPopupText(m_BEAuto.DataList[e.Point.Y].DrTaxClassId, Controller.TaxClassList);
				}
				else if (e.CellName == "CrTaxClassCode")
				{
					e.TipText = JournalCommonTools.GetTaxClassPopupText(m_BEAuto.DataList[e.Point.Y].CrTaxClassId, Controller.TaxClassList);
				}

				// Department tips are built only when BuManageMode is not NotManage, from the
				// row's department and account on the same side.
				if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
				{
					if (e.CellName == "DrBuCode")
					{
						e.TipText = JournalCommonTools.GetBuPopupText(m_BEAuto.DataList[e.Point.Y].DrBuId, m_BEAuto.DataList[e.Point.Y].DrKmkId, Controller.Comp, Controller.JournalMasters);
					}
					else if(e.CellName == "CrBuCode")
					{
						e.TipText = JournalCommonTools.GetBuPopupText(m_BEAuto.DataList[e.Point.Y].CrBuId, m_BEAuto.DataList[e.Point.Y].CrKmkId, Controller.Comp, Controller.JournalMasters);
					}
				}
				// Any tip text still empty after these assignments cancels the popup.
				if (string.IsNullOrEmpty(e.TipText))
					e.Cancel = true;
				#endregion
			}
		}

		#endregion

		#region ◆ 二分割コントロール --------------------

		/// <summary>
		/// Enterイベント
		/// </summary>
		private void InputControl_Enter(object sender, System.EventArgs e)
		{
			// The split input control calls the parameterless EnterInput, unlike the grid, which
			// passes a cancel flag by ref.
			if (Controller != null)
				Controller.EnterInput();
		}

		/// <summary>
		/// ValueChangedイベント
		/// </summary>
		private void InputControl_ValueChanged(object sender, System.EventArgs e)
		{
			// Same change rule as the grid, but without the m_IsInitializing check.
			if ( (Controller != null) && (! InputUndoState))
				Controller.BeginChanged();
		}

		#endregion

		#region ◆ 画面情報ボタン -----------------------

		/// <summary>
		/// 再表示クリック
		/// </summary>
		private void Reload_Click(object sender, System.EventArgs e)
		{
			OnEditRefresh();
		}
		#endregion

		#region ◆ 参照ダイアログ ------------------------

		/// <summary>
		/// ShowAllEntityCheckedChangedイベント
		/// </summary>
		private void m_RefDialogTaxClass_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs args)
		{
			// The list is rebuilt on every toggle. When checked it shows the full filtered tax
			// class list; when unchecked it narrows by the current row's tax class code.
			m_RefDialogTax.Items.Clear();
			if (args.Checked)
			{
				m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.Comp));
			}
			else
			{
				BETaxClass taxClass = null;
                // Any input cell other than DrTaxClassCode uses the credit side of the current
                // input row.
                if (Table.InputName == "DrTaxClassCode")
                {
                    taxClass = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[Table.InputRow].DrTaxClassId);
                }
                else
                {
                    taxClass = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[Table.InputRow].CrTaxClassId);
                }
				// With no tax class on the row, the unnarrowed list is used, so the dialog is
				// never left empty because of that.
				if (taxClass != null)
				{
					m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, taxClass.Code, Controller.Comp));
				}
				else
				{
					m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.Comp));
				}
			}

			// Called after Items is replaced so that the dialog's list shows the new contents.
			m_RefDialogTax.UpdateListEntities();
		}

		/// <summary>
		/// ShowAllEntityCheckedChangedイベント
		/// </summary>
		private void m_RefDialogRem_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
		{
			// Checked shows every remark in Controller.RemList; unchecked shows the remarks
			// filtered for the current input row.
			m_RefDialogRem.Items.Clear();
			if (e.Checked)
				m_RefDialogRem.Items.AddRange(Controller.RemList);
			else
			{
                m_RefDialogRem.Items.AddRange(Controller.JournalMasters.GetFilteredRemList(m_BEAuto.DataList[Table.InputRow]));
			}
			m_RefDialogRem.UpdateListEntities();
		}

		#endregion


		#region ◆ コマンド ------------------------------

		/// <summary>
		/// Commandイベント
		/// </summary>
		private void CommandManager_Command(object sender, CommandItemEventArgs e)
		{
			// Items are matched by reference and the first match wins; unknown items are ignored.
			// Each tax command pairs a side with a calculation mode, and the confirm-delete item
			// flips Controller.IsLineDeleteByConfirming directly instead of calling a handler.
			if (e.CommandItem == m_CommandItemLineCopy)
				OnLineCopy();
			else if (e.CommandItem == m_CommandItemLinePaste)
				OnLinePaste();
			else if (e.CommandItem == m_CommandItemLineInsert)
				OnLineInsert();
			else if (e.CommandItem == m_CommandItemLineDelete)
				OnLineDelete();
			else if (e.CommandItem == m_CommandItemSelectAll) 
				OnSelectAll();
			else if (e.CommandItem == m_CommandItemTaxDrNoneSpecified) 
				OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.Unknown);
			else if (e.CommandItem == m_CommandItemTaxDrNo) 
				OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.Non);
			else if (e.CommandItem == m_CommandItemTaxDrIn) 
				OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.Uchi);
			else if (e.CommandItem == m_CommandItemTaxDrOut) 
				OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.Soto);
			else if (e.CommandItem == m_CommandItemTaxCrNoneSpecified) 
				OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.Unknown);
			else if (e.CommandItem == m_CommandItemTaxCrNo) 
				OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.Non);
			else if (e.CommandItem == m_CommandItemTaxCrIn) 
				OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.Uchi);
			else if (e.CommandItem == m_CommandItemTaxCrOut) 
				OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.Soto);
			else if (e.CommandItem == m_CommandItemInputSetting) 
				OnInputSetting();
			else if (e.CommandItem == m_CommandItemInitBuSetting) 
				OnInitBuSetting();
			else if (e.CommandItem == m_CommandItemDisplayStyleNormal) 
				OnDisplayStyle(DisplaySlipStyle.DisplayNormal);
            else if (e.CommandItem == m_CommandItemDisplayStyleV12)
                OnDisplayStyle(DisplaySlipStyle.DisplayV12);
            else if (e.CommandItem == m_CommandItemLineDeleteByConfirming)
                Controller.IsLineDeleteByConfirming = !Controller.IsLineDeleteByConfirming;
            else if (e.CommandItem == m_CommandItemLabel)
                OnLabel();
            else if (e.CommandItem == m_CommandItemInTran)
                OnInTran();

		}

		/// <summary>
		/// UpdateCommandUIイベント
		/// </summary>
		private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
		{
			#region 編集メニュー

			// Any item whose type is Ref goes to UpdateRef before the later checks, so such an
			// item never reaches the input support, display or tool branches. InputSetting is
			// always enabled, and InitBuSetting is enabled only when MgrId is non-zero.
			if (e.CommandItem == m_CommandItemLineCopy)
				UpdateLineCopy(e.CommandItem);
			else if (e.CommandItem == m_CommandItemLinePaste)
				UpdateLinePaste(e.CommandItem);
			else if (e.CommandItem == m_CommandItemLineInsert)
				UpdateLineInsert(e.CommandItem);
			else if (e.CommandItem == m_CommandItemLineDelete)
				UpdateLineDelete(e.CommandItem);

			#endregion
			#region 参照メニュー

			else if (e.CommandItem.CommandItemType == CommandItemType.Ref)
				UpdateRef(e.CommandItem);

			#endregion
			#region 入力支援メニュー

			else if (e.CommandItem == m_CommandItemInputSetting)
				m_CommandItemInputSetting.Enabled = true;
			else if (e.CommandItem == m_CommandItemInitBuSetting)
				m_CommandItemInitBuSetting.Enabled = (Controller.MgrId != 0);

			#endregion
			#region 表示メニュー

			else if (e.CommandItem == m_CommandItemDisplayStyleNormal)
				UpdateDisplayStyleNormal(m_CommandItemDisplayStyleNormal);
			else if (e.CommandItem == m_CommandItemDisplayStyleV12)
				UpdateDisplayStyleV12(m_CommandItemDisplayStyleV12);

			#endregion
			#region ツールメニュー

            else if (e.CommandItem == m_CommandItemLineDeleteByConfirming)
                UpdateLineDeleteByConfirming(e.CommandItem);
            else if (e.CommandItem == m_CommandItemLabel)
                UpdateLineLabel(e.CommandItem);
			else if (e.CommandItem == m_CommandItemInTran)
                UpdateLineInTran(e.CommandItem);

            #endregion
        }
		#endregion

		#region ◆ コントロール参照ダイアログ ------------

		/// <summary>
		/// Validatingイベント
		/// </summary>
		private void LabeledTextBoxCode_Validating(object sender, CancelEventArgs e)
		{
			// The guide label is set only for a new entry, never cancels validation, and takes its
			// text from CodeSetMasterList when launched by the client and from LabeledTextBoxCode
			// otherwise.
			if (LabelState == LabelStateType.NewState)
			{
				string text = Controller.IsLaunchedByClient ? this.CodeSetMasterList.CodeText : this.LabeledTextBoxCode.Text;
				this.SetGuideLabel(text);
			}
		}

		/// <summary>
		/// コード参照ダイアログを表示
		/// </summary>
		private void CodeSetMasterList_ClickReferButton(object sender, System.EventArgs e)
		{
			//ダイアログを作成
			if (m_RefDialogAuto == null)
			{
				// The dialog is created on the first click and reused afterwards; its items are
				// loaded from Controller.AutoList only at this creation.
				m_RefDialogAuto = new AccRefDialog<BEAuto>(Controller.ClientInfo);
				m_RefDialogAuto.SortColumnType = RefColumnType.Code;
				m_RefDialogAuto.StartPosition = FormStartPosition.Manual;
				m_RefDialogAuto.AutoStartPosition = false;

				m_RefDialogAuto.Items.AddRange(Controller.AutoList);
				m_RefDialogAuto.IsReferenceOnly = true;
				m_RefDialogAuto.MgrList = Controller.MgrList;
			}

			//参照権限がない場合は表示しない
			if (Controller.AutoList.Count == 0 || ! m_RefDialogAuto.HasDisplayItems)
			{
				// Shown when AutoList is empty or the dialog has nothing to display, and the
				// dialog is then not opened.
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", MessageCaption);
				return;
			}

			//表示位置を決定
			m_RefDialogAuto.Location = ClTool.GetPopupLocation(this.CodeSetMasterList.ReferButton);

			//ダイアログの表示
			m_RefDialogAuto.ShowDialog(this);
			// After the dialog closes, focus moves backward from the refer button to the previous
			// tab stop, wrapping around if needed.
			SelectNextControl(this.CodeSetMasterList.ReferButton, false, true, true, true);
		}

		#endregion

	}
}
