/*
 * Event handlers for the allocation condition dialog turn edits in the journal table, combo boxes,
 * radio buttons, code sets and reference dialogs into updates of the allocation being edited, held
 * in m_BEInputAllocation. Table key and focus handlers fill or clear masters and amounts for the
 * debit (Dr) or credit (Cr) side named by the cell, then move focus through SetCellFocus or
 * MoveFocusNextCell. Many handlers return early while m_IsInitializing is set, so loading values
 * into controls does not fire recalculation or clearing. Reference dialogs are shown without a
 * modal loop, and their results are collected when they are hidden, through
 * RefDialog_VisibleChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CondSetting;

namespace TORMETO.Acc.Client.Journal.Common
{
	/// <summary>
	/// 按分変換条件設定ダイアログの基本クラスです。
	/// </summary>
	public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
	{
		#region テーブルコントロールのイベント

		/// <summary>
		/// 表コントロールのLostCellFocusイベントです。
		/// </summary>
		private void Table_LostCellFocus(object sender, CellEventArgs args)
		{
			// The side is taken from the cell that lost focus, and the copied department (Bu) is
			// read from the other side, so a department set on one side can follow to the other.
			DrCrMode dc = GetDrCrMode(args.CellName);
			if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode" ||
				args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode" ||
				args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode" ||
				args.CellName == "DrShoCode" || args.CellName == "CrShoCode" ||
				args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
			{
				// Work is done only when the pending focus target in m_NextCellName is a
				// department cell, so the department is filled in before the user reaches it.
				if (m_NextCellName == "DrBuCode" || m_NextCellName == "CrBuCode")
				{
					BEBu bu = null;
					if (AllocationController.RefAndInputSetting.IsMatchBuCopy) // 入力データ引継
					{
						bu = AllocationMasters.GetBu(GetBuId(dc == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
					}
					// When copying is off, or the other side has no department, the initial
					// department for this side's account (Kmk) and the current slip class (MgrId)
					// is used.
					if (bu == null)
					{
						bu = AllocationMasters.GetBu(AllocationController.GetInitialBuId(GetKmkId(dc), m_BEInputAllocation.MgrId), true);
					}
					if (bu != null)
					{
						// A department the user has already entered (id not 0) is kept; only an
						// empty one is filled.
						if (GetBuId(dc) == 0)
						{
							SetMasterBu(dc, bu, false, true);
						}

						// Focus is moved past the department cell even when the existing one is
						// kept: on the debit side to the cell after DrBuCode, on the credit side
						// straight to CrMoney.
						if (dc == DrCrMode.Dr)
						{
							m_NextCellName = GetNextFocusCellName("DrBuCode", true);
						}
						else
						{
							m_NextCellName = "CrMoney";
						}
					}
				}
			}
			// The pending target is applied and then cleared, so a later focus loss does not reuse
			// it.
			SetCellFocus(m_NextCellName);
			m_NextCellName = string.Empty;
		}

		/// <summary>
		/// 表コントロールのPopupTopHelpイベントです。
		/// </summary>
		private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
		{
			// The tooltip over the Label cell shows the full label text, and it is cancelled when
			// that text is empty, so no blank tip appears.
			if (e.CellName == "Label")
			{
				e.TipText = m_BEInputAllocation.LabelString;
				if (string.IsNullOrEmpty(e.TipText))
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// 表コントロールのSpecialKeyDownイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs e)
		{
			if (e.ElementType != ViewElementType.Cell) return;
			// Modifier bits are split from the key code, so Shift+OemMinus can be matched as a key
			// plus an exact modifier set.
			Keys keyCode = e.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
			Keys modifiers = e.KeyData & (Keys.Shift | Keys.Control | Keys.Alt);

			// スペースキーまたは[Shift]+[=]/[Shift]+[-]で入力値の調整を行う
			if (keyCode == Keys.Space || (modifiers == Keys.Shift && keyCode == Keys.OemMinus))
			{
				// Both operations run only for their own key; when one succeeds the key is marked
				// handled so that it is not also typed into the cell.
				if ((keyCode == Keys.Space && IsSpaceKeyDownOperation(e)) ||
					(modifiers == Keys.Shift && keyCode == Keys.OemMinus && IsEqualKeyDownOperation(e.CellName)))
				{
					// Both helpers return false when they did nothing, which leaves the key to
					// reach the cell as normal input.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// スペースキー押下のオペレーションです。
		/// </summary>
		/// <returns>オペレーションの成否を返します。(true成功、false失敗)。</returns>
		private bool IsSpaceKeyDownOperation(SpecialKeyEventArgs e)
		{
			#region スペースキー押下のオペレーションです。

			string cellName = e.CellName;
			DrCrMode dc = GetDrCrMode(cellName);
			// Space on an account cell clears the account and every master that depends on it on
			// that side, the department only when departments are managed, and then moves on.
			if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
			{
				SetMasterKmk(dc, null, false);
				SetMasterHojo(dc, null, false);
				SetMasterSho(dc, null);
				SetMasterTaxClass(dc, null);
				if (IsBuManage)
				{
					SetMasterBu(dc, null, false, false);
				}
				MoveFocusNextCell(cellName);
			}
			else if (cellName == "DrBuCode" || cellName == "CrBuCode")
			{
				int focusStartPos = e.TextSelectionStart;
				int focusLength = e.TextSelectionLength;

				// 部門コードにフォーカスが無い or 部門コードが全選択状態の場合のみ 初期値の設定を行う
				if (focusStartPos == 0 && focusLength == 0 || focusLength == AllocationController.Comp.BuCodeLength)
				{
					BEBu bu = null;
					if (AllocationController.RefAndInputSetting.IsMatchBuCopy)
					{
						bu = AllocationMasters.GetBu(GetBuId(dc == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
					}
					if (bu == null)
					{
						bu = AllocationMasters.GetBu(AllocationController.GetInitialBuId(GetKmkId(dc), m_BEInputAllocation.MgrId), true);
					}
					// This is called even when no department was found, with null.
					SetMasterBu(dc, bu, true, true);
					MoveFocusNextCell(cellName);
				}
				else
				{
					// Returning false lets the space be typed into a partly selected department
					// code.
					return false;
				}
			}
			else if (cellName == "DrMoney")
			{
				// Clearing the amount also clears the tax and the tax base, so no stale tax is
				// left.
				SetMoney(DrCrMode.Dr, Decimal.Zero);
				SetTaxMoney(DrCrMode.Dr, Decimal.Zero, m_BEInputAllocation.DrTaxCalcMode);
				m_BEInputAllocation.DrTaxOrgMoney = Decimal.Zero;
				MoveFocusNextCell(cellName);
			}
			else if (cellName == "CrMoney")
			{
				SetMoney(DrCrMode.Cr, Decimal.Zero);
				SetTaxMoney(DrCrMode.Cr, Decimal.Zero, m_BEInputAllocation.CrTaxCalcMode);
				// Unlike the debit amount, focus stays on CrMoney after it is cleared.
				m_BEInputAllocation.CrTaxOrgMoney = Decimal.Zero;
			}
			else if (cellName == "RemCode")
			{
				SetMasterRem(string.Empty);
				// After the remark is cleared, focus jumps directly to the credit account cell.
				SetCellFocus("CrKmkCode");
			}
			else
			{
				return false;
			}

			return true;
			#endregion
		}

		/// <summary>
		/// イコール押下のオペレーションです。
		/// </summary>
		/// <param name="cellName">操作した列名</param>
		/// <returns>オペレーションの成否を返します。(true成功、false失敗)。</returns>
		private bool IsEqualKeyDownOperation(string cellName)
		{
			#region イコール押下のオペレーションです。

			// The key fills this side's amount from the other side so the two sides balance.
			DrCrMode dc = GetDrCrMode(cellName);
			DrCrMode reverseDc = (dc == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr;
			decimal dcMoney = 0;
			if (cellName == "DrMoney" || cellName == "CrMoney")
			{
				// 反対側の金額を求める。
				dcMoney = GetMoney(reverseDc);
				// Tax-exclusive amounts on the other side are turned into gross amounts: 10000
				// plus 800 tax gives 10000 + 800 = 10800.
				if (GetTaxCalcMode(reverseDc) == TaxCalcMode.Exclude)
				{
					dcMoney += GetTaxMoney(reverseDc);
				}
				// Outside this range nothing is changed and the key is left unhandled.
				if (dcMoney > 99999999999M || dcMoney < -9999999999M)
				{
					return false;
				}
				// When this side is tax-exclusive, the gross figure is split into net and tax, so
				// the tax is computed as contained in the gross amount, which is why calcMode
				// stays Include.
				if (GetTaxCalcMode(dc) == TaxCalcMode.Exclude)
				{
					decimal decTax = 0m;
					BETaxClass taxClass = AllocationMasters.GetTaxClass(GetTaxClassId(dc));
					if (taxClass != null)
					{
						BEKmk bekmk = AllocationMasters.GetKmk(GetKmkId(dc), false);
						// Without a tax class, or for a consumption-tax account, decTax stays 0
						// and the full gross amount becomes this side's amount.
						if (!JournalCommonTools.IsConsumptionTaxKmk(bekmk)) // 消費税科目でない場合のみ税額を計算する
						{
							TaxCalcMode calcMode = TaxCalcMode.Include;
							TaxRoundType roundType = TaxRoundType.FieldSetting;
							if (bekmk != null)
							{
								// Rounding is picked by precedence: a sub-account (Hojo) setting
								// when the account has sub-accounts, then the account's own
								// setting, then the company setting; FieldSetting at a level means
								// "defer to the next level".
								if (bekmk.HojoCount == 0)
								{
									// 補助登録　なし
									if (bekmk.TaxRoundMode != TaxRoundType.FieldSetting) // 科目登録　端数処理＝会社登録
									{
										roundType = bekmk.TaxRoundMode;  // 科目登録の端数処理を適用
									}
									else
									{
										roundType = AllocationController.Comp.TaxRoundMode;  // 会社登録の端数処理を適用
									}

								}
								else //補助登録　あり
								{
									BEHojo reverseHojo = AllocationMasters.GetHojo(GetHojoId(dc));
									if (reverseHojo != null && reverseHojo.TaxRoundMode != TaxRoundType.FieldSetting)
									{
										// 補助登録　端数処理
										roundType = reverseHojo.TaxRoundMode;
									}
									else if (bekmk.TaxRoundMode != TaxRoundType.FieldSetting) // 科目登録　端数処理＝会社登録
									{
										roundType = bekmk.TaxRoundMode;  // 科目登録の端数処理を適用
									}
									else
									{
										roundType = AllocationController.Comp.TaxRoundMode;  // 会社登録の端数処理を適用
									}
								}
							}
							decTax = JournalCommonTools.CalcTaxMoney(dcMoney, taxClass, calcMode, roundType, AllocationController.Comp);
							// If the computed tax on 10800 is 800, the net amount stored below is
							// 10000 and the tax is 800.
							dcMoney -= decTax;
						}
					}

					// The tax base is set to the same tax, so later recalculation starts from this
					// value.
					SetTaxMoney(dc, decTax, TaxCalcMode.Exclude);
					SetTaxOrgMoney(dc, decTax);
					SetMoney(dc, dcMoney);
				}
				else
				{
					// For other tax modes the full amount is set and the tax is then recomputed
					// from it by CalcTax.
					SetMoney(dc, dcMoney);
					CalcTax(dc);
				}
			}
			else
			{
				return false;
			}

			return true;
			#endregion
		}

		#endregion

		#region メニュークリックのイベント

		/// <summary>
		/// 表コントロールのEnterInputRowイベントです。
		/// </summary>
		private void Table_EnterInputRow(object sender, InputRowEventArgs args)
		{
			// Cell enabled states are refreshed whenever an input row is entered.
			ControlCellsEnabled();
		}

		/// <summary>
		/// [行コピー]メニュー押下の動作を記述します。
		/// </summary>
		private void ContextMenuItemLineCopy_Click(object sender, EventArgs e)
		{
			SetClipboardInputSlipList();
		}

		/// <summary>
		/// [行貼付]メニュー押下の動作を記述します。
		/// </summary>
		private void ContextMenuItemLinePaste_Click(object sender, EventArgs e)
		{
			#region [行貼付]メニュー押下の動作を記述します。

			// Focus is saved first and restored at the end, because focus is cleared below while
			// the table is rebuilt.
			BackupLastFocus();
			// The value being edited is committed first, so the paste does not race with an
			// unfinished edit.
			Table.ValidateInputCellValue();

			// ここで表示しているポップアップウィンドウを閉じないとエラーになる
			ActiveControl = null;

			if (!IsLinePasteEnabled())
			{
				return;
			}

			PastDataCalcTaxMoneyInfo info;
			// info reports which sides need tax recomputed after the pasted row is applied.
			PasteClipboardInputSlipList(out info);

			// 手動税額入力でペーストした科目行があったらフラグをリセット
			m_TaxCalcModeSettingInfo.IsManualSetting_Dr = false;
			// Both manual tax-mode flags are reset, so the pasted row is no longer treated as
			// having a tax mode the user chose by hand.
			m_TaxCalcModeSettingInfo.IsManualSetting_Cr = false;

			// ペーストでの税額欄計算処理
			if (info.DrCalc)
			{
				CalcTax(DrCrMode.Dr);
			}
			if (info.CrCalc)
			{
				CalcTax(DrCrMode.Cr);
			}

			// 科目が入っていなかったら、税計算区分を無効にする
			if (m_BEInputAllocation.DrKmkId == 0)
			{
				OnTax(DrCrMode.Dr, TaxCalcMode.Invalid, false);
			}
			else
			{
				OnTax(DrCrMode.Dr, m_BEInputAllocation.DrTaxCalcMode, false);
			}
			if (m_BEInputAllocation.CrKmkId == 0)
			{
				OnTax(DrCrMode.Cr, TaxCalcMode.Invalid, false);
			}
			else
			{
				OnTax(DrCrMode.Cr, m_BEInputAllocation.CrTaxCalcMode, false);
			}

			// Table items are reloaded from the allocation, focus is restored, and cell enabled
			// states are refreshed after the pasted values are in place.
			SetTableItems();
			RestoreLastFocus();
			ControlCellsEnabled();

			#endregion
		}

		/// <summary>
		/// [摘要入力...]メニュー押下の動作を記述します。
		/// </summary>
		private void ContextMenuItemLabel_Click(object sender, EventArgs e)
		{
			ShowLabelDialog();
		}

		/// <summary>
		/// [変動事由情報...]メニュー押下の動作を記述します。
		/// </summary>
		private void ContextMenuItemInTran_Click(object sender, EventArgs e)
		{
			ShowInTranDialog();
		}
		#endregion
		#region タブコントロールのイベント

		/// <summary>
		/// タブコントロールのSelectedIndexChangedイベントです。
		/// </summary>
		private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// While the pages are rebuilt (SelectedTabPage's setter clears them) no page is selected.
			if (TabControl.SelectedTab == null) return;
			// On the search page the OK button gets the search caption and is enabled only when
			// exactly one result is selected; on other pages it is always enabled.
			base.OkText = (SelectedTabPage == AllocationConditionTabPageName.Search) ? SearchOKButtonText : NormalOKButtonText;
			ButtonOK.Enabled = (SelectedTabPage == AllocationConditionTabPageName.Search) ? ListViewResult.SelectedItems.Count == 1 : true;
		}

		#endregion

		#region コードセットのイベント

		/// <summary>
		/// コードセット[伝票区分]のSelectedDataChangedイベントです。
		/// </summary>
		private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
		{
			int mgrId = GetMgrIdByCodeSet();
			// Nothing happens unless the slip class really changed, so choosing the same entry
			// again does not clear departments.
			if (mgrId != m_BEInputAllocation.MgrId)
			{
				m_BEInputAllocation.MgrId = mgrId;

				// The account reference dialog is told about the new slip class through
				// UpdateKmkWindLock.
				m_RefDialogEx.UpdateKmkWindLock(m_BEInputAllocation.MgrId);

				if (IsBuManage)
				{
					if (!m_IsInitializing)
					{
						// Departments that were entered are cleared on a user change but kept
						// while loading, since those values belong to the loaded data.
						ClearBuAll();
					}
					// For slip class 0 the department list and initial department are left as they
					// were.
					if (m_BEInputAllocation.MgrId != 0)
					{
						if (m_RefDialogBu != null)
						{
							m_RefDialogBu.Items.Clear();
							// The department reference list is refilled with only the departments
							// allowed for this slip class.
							m_RefDialogBu.Items.AddRange(AllocationMasters.GetFilteredBuExList(m_BEInputAllocation.MgrId));
						}

						AllocationController.InitialBu = AllocationMasters.GetInitialBu(m_BEInputAllocation.MgrId, false);
					}
				}
			}
		}

		#endregion

		#region ラべリングコンボボックス

		/// <summary>
		/// 借方税計算方法ラべリングコンボボックスのイベントです。
		/// </summary>
		private void LabeledComboBoxDrTaxCalcMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			#region 借方税計算方法ラべリングコンボボックスのイベントです。

			if (m_IsInitializing)
			{
				return;
			}

			// The combo value is parsed back to TaxCalcMode by name (case-sensitive); this throws
			// if the value is not a TaxCalcMode name.
			TaxCalcMode changeTaxCalcMode = (TaxCalcMode)Enum.Parse(typeof(TaxCalcMode), LabeledComboBoxDrTaxCalcMode.SelectedValue.ToString(), false);

			// 変更がない場合は抜ける
			if (changeTaxCalcMode == this.GetTaxCalcMode(DrCrMode.Dr))
			{
				return;
			}

			// 手動で変更した場合、計算可能行に対しても、金額を再計算する時に手動で指定した税計算区分で計算するように変更
			this.ChangeTaxCalcMode(DrCrMode.Dr, changeTaxCalcMode);

			// 手動設定ありに変更
			m_TaxCalcModeSettingInfo.IsManualSetting_Dr = true;
			#endregion
		}

		/// <summary>
		/// 貸方税計算方法ラべリングコンボボックスのイベントです。
		/// </summary>
		private void LabeledComboBoxCrTaxCalcMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			#region 貸方税計算方法ラべリングコンボボックスのイベントです。

			if (m_IsInitializing)
			{
				return;
			}

			// Mirrors the debit handler for the credit side.
			TaxCalcMode changeTaxCalcMode = (TaxCalcMode)Enum.Parse(typeof(TaxCalcMode), LabeledComboBoxCrTaxCalcMode.SelectedValue.ToString(), false);

			// 変更がない場合は抜ける
			if (changeTaxCalcMode == this.GetTaxCalcMode(DrCrMode.Cr))
			{
				return;
			}

			// 手動で変更した場合、計算可能行に対しても、金額を再計算する時に手動で指定した税計算区分で計算するように変更
			this.ChangeTaxCalcMode(DrCrMode.Cr, changeTaxCalcMode);

			// 手動設定ありに変更
			m_TaxCalcModeSettingInfo.IsManualSetting_Cr = true;
			#endregion
		}

		#endregion

		#region マルチラジオボタン

		/// <summary>
		/// 借方貸方マルチラジオボタンのイベントです。
		/// </summary>
		private void MultiRadioButtonDrCr_SelectedValueChanged(object sender, EventArgs e)
		{
			// The radio value is stored as-is as the allocation's debit/credit mode.
			m_BEInputAllocation.DrCrMode = (DrCrMode)MultiRadioButtonDrCr.SelectedValue;
		}

		/// <summary>
		/// 配賦基準方法マルチラジオボタンのイベントです。
		/// </summary>
		private void MultiRadioButtonAllocationBasis_SelectedValueChanged(object sender, EventArgs e)
		{
			// In manual allocation the result account, date range and journal class settings have
			// no effect and are disabled.
			AllocationResultSetting.Enabled = !IsManual;
			RangeDateSetting.Enabled = !IsManual;
			JournalClassSetting.Enabled = !IsManual;
		}

		#endregion

		#region コンディショングループボックス

		/// <summary>
		/// コンディション配賦基準CodeSetのイベントです。
		/// </summary>
		private void CodeSetAllocationBasis_SelectedDataChanged(object sender, EventArgs e)
		{
			#region コンディション配賦基準CodeSetのイベントです。

			if (m_IsInitializing)
			{
				return;
			}
			// A missing selection, or data that is not a BEAllocationBasis, resets the allocation
			// to manual with all basis fields cleared.
			BEAllocationBasis basis = CodeSetAllocationBasis.SelectedData as BEAllocationBasis;
			if (basis == null)
			{
				MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Manual;
				MultiRadioButtonAllocationBasis.Enabled = false;
				m_BEInputAllocation.AllocationBasis = ClTool.GetInitialAllocationBasisForResult(0, string.Empty);
				m_BEInputAllocation.AllocationBasisId = 0;
				m_BEInputAllocation.CalcKmkId = 0;
				m_BEInputAllocation.CalcHojoId = 0;
				m_BEInputAllocation.CalcShoId = 0;
				m_BEInputAllocation.CalculationCode = string.Empty;
			}
			else
			{
				// The radio shows only Manual or Kmk, while the stored basis keeps the finer type;
				// for a manual basis that type is derived from its account id and calculation
				// code.
				MultiRadioButtonAllocationBasis.SelectedValue = ((basis.AllocationBasis == AllocationBasis.Manual) ? AllocationBasis.Manual : AllocationBasis.Kmk);
				MultiRadioButtonAllocationBasis.Enabled = true;
				m_BEInputAllocation.AllocationBasis = (basis.AllocationBasis != AllocationBasis.Manual) ? basis.AllocationBasis : ClTool.GetInitialAllocationBasisForResult(basis.CalcKmkId, basis.CalculationCode);
				m_BEInputAllocation.AllocationBasisId = basis.Id;
				m_BEInputAllocation.CalcKmkId = basis.CalcKmkId;
				m_BEInputAllocation.CalcHojoId = basis.CalcHojoId;
				m_BEInputAllocation.CalcShoId = basis.CalcShoId;
				m_BEInputAllocation.CalculationCode = basis.CalculationCode;
			}

			// 配賦基準が変わったら配賦先科目を初期化
			InitializeResultKmk();
			#endregion
		}
		#endregion

		#region 配賦先科目

		/// <summary>
		/// [今回配賦先]ボタン押下のイベントです。
		/// </summary>
		private void AllocationResultSetting_ClickRefButton(object sender, EventArgs e)
		{
			#region [参照](AllocationResultSetting.RefButton)押下のイベントです。

			BETrialBalanceItem bekmkHojoShoResult = null;

			m_RefDialogResult.Location = ClTool.GetPopupLocation(AllocationResultSetting.RefButton);

			// 配賦基準の指定方法が「任意」や「科目別集計保守明細」のものを編集した場合、データソースが残ってしまうので、この処理を追加
			if (AllocationPatternTool.IsAllocationBasisKmk(m_BEInputAllocation.AllocationBasis))
			{
				bekmkHojoShoResult = AllocationMasters.GetTrialBalanceBase(m_BEInputAllocation.CalcKmkId, m_BEInputAllocation.CalcHojoId, m_BEInputAllocation.CalcShoId);
			}
			else if (AllocationPatternTool.IsAllocationBasisCalculation(m_BEInputAllocation.AllocationBasis))
			{
				bekmkHojoShoResult = AllocationMasters.GetTrialBalanceBase(m_BEInputAllocation.CalculationCode);
			}

			m_RefDialogResult.SelectedTrialBalanceBase = bekmkHojoShoResult;
			m_RefDialogResult.SelectedAllocationBasis = m_BEInputAllocation.AllocationBasis;
			m_RefDialogResult.DeleteButtonVisible = true;

			if (m_RefDialogResult.ShowDialog(this) == DialogResult.OK)
			{
				string resultName = string.Empty;

				// Confirming with nothing before and nothing after leaves the allocation
				// unchanged.
				if (bekmkHojoShoResult == null && m_RefDialogResult.SelectedTrialBalanceBase == null)
				{
					return;// 前後が未指定なので終わる
				}
				// The result changed if exactly one of the two is null, or if they are not equal;
				// when both are equal the values below are simply written again.
				if (bekmkHojoShoResult == null && m_RefDialogResult.SelectedTrialBalanceBase != null ||
					bekmkHojoShoResult != null && m_RefDialogResult.SelectedTrialBalanceBase == null ||
					!(bekmkHojoShoResult.Equals(m_RefDialogResult.SelectedTrialBalanceBase)))
				{
					// データなしが設定された場合
					if (m_RefDialogResult.SelectedTrialBalanceBase == null)
					{
						// Clearing the result resets every result field and falls back to the
						// account basis with the "not specified" label.
						m_BEInputAllocation.CalcKmkId = 0;
						m_BEInputAllocation.CalcHojoId = 0;
						m_BEInputAllocation.CalcShoId = 0;
						m_BEInputAllocation.CalculationCode = string.Empty;
						m_BEInputAllocation.AllocationBasis = AllocationBasis.Kmk;
						// 配賦先科目ラベルの変更
						AllocationResultSetting.NameText = "指定なし";
						return;
					}
				}

				// 科目行
				if (m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Kmk)
				{
					m_BEInputAllocation.CalcKmkId = m_RefDialogResult.SelectedTrialBalanceBase.KmkId;
					// The row's data type decides which sub-ids are kept: group and account rows
					// keep only the account, sub-account and Cyu rows keep the sub-account, and
					// Sho rows store the parent's CyuId as the sub-account and the row's HojoId as
					// the Sho id.
					switch (m_RefDialogResult.SelectedTrialBalanceBase.KmkDataType)
					{
						case DataType.KmkGroupLine:
						case DataType.KmkLine:
							m_BEInputAllocation.CalcHojoId = 0;
							m_BEInputAllocation.CalcShoId = 0;
							break;
						case DataType.HojoLine:
						case DataType.CyuLine:
							m_BEInputAllocation.CalcHojoId = m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
							m_BEInputAllocation.CalcShoId = 0;
							break;
						case DataType.ShoLine:
							m_BEInputAllocation.CalcHojoId = m_RefDialogResult.SelectedTrialBalanceBase.Hojo.CyuId;
							m_BEInputAllocation.CalcShoId = m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
							break;
						default:
							// Any other row type is rejected with an exception rather than saved
							// with partial ids.
							throw new TormetoException("科目行に想定していない行タイプが設定されています。");
					}
					m_BEInputAllocation.CalculationCode = String.Empty;

					// 配賦先科目ラベルの変更
					resultName = AllocationMasters.GetResultKmkItemName(m_RefDialogResult.SelectedTrialBalanceBase);
				}
				// 集計行
				else if (m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Calculation)
				{
					// A calculation row is identified by its code only, so every account-based id
					// is cleared.
					m_BEInputAllocation.CalculationCode = m_RefDialogResult.SelectedTrialBalanceBase.ItemCode;
					m_BEInputAllocation.CalcKmkId = 0;
					m_BEInputAllocation.CalcHojoId = 0;
					m_BEInputAllocation.CalcShoId = 0;

					// 配賦先科目ラベルの変更
					resultName = AllocationMasters.GetResultCalculationItemName(m_RefDialogResult.SelectedTrialBalanceBase);
					AllocationResultSetting.NameTextLength = 42;
				}

				// The basis chosen in the dialog is taken together with the result; resultName
				// stays empty for any other item type.
				m_BEInputAllocation.AllocationBasis = m_RefDialogResult.SelectedAllocationBasis;
				AllocationResultSetting.NameText = resultName;
			}

			#endregion
		}

		#endregion

		#region 期間設定

		/// <summary>
		/// 範囲期間設定の開始年月日変更イベントです。
		/// </summary>
		private void RangeDateSetting_FromDateChanged(object sender, DateChangedEventArgs e)
		{
			// The journal class setting follows the date range, so both use the same start date.
			JournalClassSetting.IntDateFrom = e.NewDate;
		}

		/// <summary>
		/// 範囲期間設定の終了年月日変更イベントです。
		/// </summary>
		private void RangeDateSetting_ToDateChanged(object sender, DateChangedEventArgs e)
		{
			// The journal class setting follows the date range end date in the same way.
			JournalClassSetting.IntDateTo = e.NewDate;
		}
		#endregion

		#region 配賦処理方法

		/// <summary>
		/// 配賦時科目生成方法マルチラジオボタンのイベントです。
		/// </summary>
		private void MultiRadioButtonAllocationSplitMode_SelectedValueChanged(object sender, EventArgs e)
		{
			m_BEInputAllocation.AllocationSplitMode = (AllocationSplitMode)MultiRadioButtonAllocationSplitMode.SelectedValue;

			// The follow-up rule below applies only to simple allocation input.
			if (m_InputProgramClass != InputProgramClass.SimpleAllocation)
			{
				return;
			}

			// 予算は、行分割しかできない為
			// 按分分割変更（行分割の場合は、自動生成科目は○固定で変更不可とする）
			if (m_BEInputAllocation.AllocationSplitMode == AllocationSplitMode.None)
			{
				MultiRadioButtonAllocationTempKmkUseMode.Enabled = false;
				MultiRadioButtonAllocationTempKmkUseMode.SelectedValue = AllocationTempKmkUseMode.NotUse; // 作らない
			}
			else
			{
				MultiRadioButtonAllocationTempKmkUseMode.Enabled = true;
			}
		}
		#endregion

		#region 税区分ダイアログのイベント

		/// <summary>
		/// 税区分ダイアログ全てのデータを表示するか変更時のイベントです。
		/// </summary>
		private void RefDialogTax_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs args)
		{
			m_RefDialogTax.Items.Clear();
			if (args.Checked)
			{
				// 適用開始年月日、適用終了年月日共に0の税区分(標準税区分を除く)と、起算日が会計期間内に含まれる税区分を図示する
				m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(AllocationController.TaxClassList, AllocationController.Comp));
			}
			else
			{
				// 図示するデータがなければ図示する処理をしない
				BETaxClass bekmkHojoShoTax = AllocationMasters.GetTaxClass(GetTaxClassId(GetDrCrMode(Table.InputName)));
				if (bekmkHojoShoTax != null)
				{
					m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(AllocationController.TaxClassList, bekmkHojoShoTax.Code, AllocationController.Comp));
				}
				else
				{
					// この場合は参照したのは表示対象日付以外なので、ここに表示対象になる税区分は一つもない。
					m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(AllocationController.TaxClassList, AllocationController.Comp));
				}
			}
			// The list entities are refreshed after the item list is changed.
			m_RefDialogTax.UpdateListEntities();
		}

		#endregion // 税区分ダイアログのイベント

		#region 摘要ダイアログのイベント
		/// <summary>
		/// 摘要ダイアログ全てのデータを表示するか変更時のイベントです。
		/// </summary>
		private void RefDialogRem_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs args)
		{
			m_RefDialogRem.Items.Clear();
			if (args.Checked)
			{
				// すべて表示
				m_RefDialogRem.Items.AddRange(AllocationController.RemList);
			}
			else
			{
				// フィルターに通ったのみ、表示
				m_RefDialogRem.Items.AddRange(AllocationMasters.GetFilteredRemList(m_BEInputAllocation));
			}
			m_RefDialogRem.UpdateListEntities();
		}
		#endregion

		#region ダイアログ（Visibleの変更）

		/// <summary>
		/// ダイアログ(Visible)のイベントです。
		/// </summary>
		private void RefDialog_VisibleChanged(object sender, EventArgs e)
		{
			Form frm = sender as Form;
			// Only a non-modal dialog that has just been hidden is handled; showing a dialog or
			// closing a modal one does nothing here.
			if (frm.Modal || frm.Visible)
			{
				return;
			}

			// VisibleChangedを使わなくてはならないので、Closedのイベントにすると不具合が出る。
			// 入力伝票画面のイベントハンドラはそのつど参照してデータを操作するようにすれば解消されるが、
			// イベントハンドルの継承方法がClosed前提に書かれているため、今回はそのまま多重化した。
			if (sender == m_RefDialogEx)
			{
				RefDialogEntityExClosed(m_RefDialogEx.DialogResult);
			}
			else if (sender == m_RefDialogTax)
			{
				RefDialogTaxClassClosed(m_RefDialogTax.DialogResult);
			}
			else if (sender == m_RefDialogBu)
			{
				RefDialogBuClosed(m_RefDialogBu.DialogResult);
			}
			else if (sender == m_RefDialogRem)
			{
				RefDialogRemClosed(m_RefDialogRem.DialogResult);
			}
			else if (sender == m_RefDialogAuto)
			{
				RefDialogAutoClosed(m_RefDialogAuto.DialogResult);
			}
		}
		#endregion // ダイアログ

	}

}
