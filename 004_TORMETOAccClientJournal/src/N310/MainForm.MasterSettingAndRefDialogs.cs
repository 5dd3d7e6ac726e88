/*
 * Keeps the slip rows in m_BEInputSlip.DataList in step with the grid and the Dr/Cr code-setting
 * panels as the user picks masters (補助, 中分類, 内訳, 部門, 税区分, 摘要) or as amounts are set. Selecting a
 * 補助 or 内訳 resolves a tax class by date and invoice rules, writes it through SetMasterTaxClass and
 * ends in CalcTax, so one pick can recompute tax several times. Amount setters update the grid
 * only for the side that the grid's money mode currently shows, but always update the row data.
 * The reference-dialog methods fill a popup from the controller's master lists and open it
 * asynchronously with BeginInvoke, owned by this form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Services;
using TORMETO.ControlUtil;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.Client.Journal.N310
{
	/// <summary>
	/// 通常起票(３１０)の画面クラスです
	/// </summary>
	public partial class MainForm : JournalCommonClientBase, IOutputMainForm
	{
		#region private メソッドの定義

		/// <summary>
		/// マスタの補助を設定します。
		/// </summary>
		void SetMasterHojo(int row, DrCrMode drCrMode, BEHojo hojo, bool isSetCell)
		{
			// タイムスタンプ用の補助ハッシュテーブルに追加
			Controller.AddBudgetBalanceHojoDict(hojo, drCrMode);

			// Every 補助/中分類 pick first clears the row's 内訳 for this side (cells, id and tax),
			// because ShowShoRefDialog lists 内訳 by their parent CyuId.
			SetMasterSho(row, drCrMode, null, isSetCell);

			// On the null path the row's tax class id is left as it was; only CalcTax at the end
			// runs.
			BETaxClass taxClass = null;
			AccLabeledCodeSetting setting = GetCodeSetting(drCrMode);
			if (hojo == null)
			{
				if (isSetCell)
				{
					Table.TableControl.SetCellValue(row, "HojoCode", string.Empty);
					Table.TableControl.SetCellValue(row, "CyuCode", string.Empty);
					Table.TableControl.SetCellValue(row, "HojoCyuShoText", string.Empty);
				}
				SetHojoId(row, drCrMode, 0);
			}
			else
			{
				// Only a different id marks the slip changed, so re-picking the same master is not
				// counted as an edit; clearing to null never calls BeginChanged here.
				if ((drCrMode == DrCrMode.Dr && m_BEInputSlip.DataList[row].DrHojoId != hojo.Id)
					|| (drCrMode == DrCrMode.Cr && m_BEInputSlip.DataList[row].CrHojoId != hojo.Id))
				{
					this.Controller.BeginChanged();
				}

				// With isSetCell the codes go into the grid; otherwise the choice is pushed to
				// this side's code-setting panel. HojoCode and CyuCode share the HojoCyuShoText
				// name cell, and a HojoType other than Hojo or Cyu writes only the name.
				if (isSetCell)
				{
					if (hojo.HojoType == HojoType.Hojo)
					{
						Table.TableControl.SetCellValue(row, "HojoCode", hojo.Code);
					}
					else if (hojo.HojoType == HojoType.Cyu)
					{
						Table.TableControl.SetCellValue(row, "CyuCode", hojo.Code);
					}
					Table.TableControl.SetCellValue(row, "HojoCyuShoText", hojo.Name);
				}
				else
				{
					if (hojo.HojoType == HojoType.Hojo)
					{
						setting.SetSelectedData(CodeSetTypeEnum.Hojo, hojo.Id, false);
					}
					else if (hojo.HojoType == HojoType.Cyu)
					{
						setting.SetSelectedData(CodeSetTypeEnum.Cyu, hojo.Id, false);
					}
				}
				// The id is stored before the tax lookup so that FindReferenceHojoId sees the
				// newly chosen 補助.
				SetHojoId(row, drCrMode, hojo.Id);

				// Tax class comes in two steps: the master's tax class id for this side is
				// switched for the slip date against TaxClassList, then switched again for invoice
				// rules using the reference 補助 found for the row.
				taxClass = ClTool.SwitchTaxClass(GetTaxClassId(hojo, drCrMode), this.LabeledDate.IntDate, Controller.TaxClassList);

				int refHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCrMode, Controller.JournalMasters);
				taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, this.LabeledDate.IntDate, refHojoId, Controller.JournalMasters);

				SetMasterTaxClass(row, drCrMode, taxClass, isSetCell);

				// Once this side is settled, the opposite side's tax class may be realigned to
				// match the new 補助.
				AdjustMatchTaxClassForInvoice(row, hojo.Id, drCrMode, isSetCell);
			}

			// 税の再計算
			CalcTax(row, drCrMode);
		}

		/// <summary>
		/// 反対側の税区分が仕入・経費、かつ、反対側の補助科目が相手補助なら、税区分をマッチングの相手補助に合わせる
		/// </summary>
		private void AdjustMatchTaxClassForInvoice(int row, int hojoId, DrCrMode drCrMode, bool isSetCell)
		{
			// Checks the side opposite to the one just set; for example, setting the Cr 補助 tests
			// and may change the Dr tax class on the same row.
			DrCrMode checkMode = (drCrMode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr;

			if (checkMode == DrCrMode.Dr)
			{
				// hojoId is the 補助 just chosen on the other side; it is the reference passed into
				// SwitchTaxClassForInvoice.
				if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(hojoId, m_BEInputSlip.DataList[row].DrHojoId, m_BEInputSlip.DataList[row].DrTaxClassId, Controller.JournalMasters))
				{
					BETaxClass taxClass = JournalCommonTools.SwitchTaxClassForInvoice(m_BEInputSlip.DataList[row].DrTaxClassId, this.LabeledDate.IntDate, hojoId, Controller.JournalMasters);
					SetMasterTaxClass(row, DrCrMode.Dr, taxClass, isSetCell);
				}
			}
			else if (checkMode == DrCrMode.Cr)
			{
				if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(hojoId, m_BEInputSlip.DataList[row].CrHojoId, m_BEInputSlip.DataList[row].CrTaxClassId, Controller.JournalMasters))
				{
					BETaxClass taxClass = JournalCommonTools.SwitchTaxClassForInvoice(m_BEInputSlip.DataList[row].CrTaxClassId, this.LabeledDate.IntDate, hojoId, Controller.JournalMasters);
					SetMasterTaxClass(row, DrCrMode.Cr, taxClass, isSetCell);
				}
			}
		}

		/// <summary>
		/// マスタの内訳を設定します。
		/// </summary>
		/// <remarks>
		/// 引数がnullの場合、マスタ、画面をクリアします。
		/// </remarks>
		void SetMasterSho(int row, DrCrMode drCrMode, BEHojo sho, bool isSetCell)
		{
			// タイムスタンプ用の補助ハッシュテーブルに追加
			Controller.AddBudgetBalanceHojoDict(sho, drCrMode);

			// As with 補助, a null 内訳 clears the id and cells but leaves the tax class id untouched.
			BETaxClass taxClass = null;
			if (sho == null)
			{
				if (isSetCell)
				{
					Table.TableControl.SetCellValue(row, "ShoCode", string.Empty);
					Table.TableControl.SetCellValue(row, "HojoCyuShoText", string.Empty);
				}
				SetShoId(row, drCrMode, 0);
			}
			else
			{
				// GetShoId reads this side's current 内訳 id, so an unchanged selection does not
				// mark the slip changed.
				if (GetShoId(row, drCrMode) != sho.Id)
				{
					this.Controller.BeginChanged();
				}

				if (isSetCell)
				{
					Table.TableControl.SetCellValue(row, "ShoCode", sho.Code);
					Table.TableControl.SetCellValue(row, "HojoCyuShoText", sho.Name);
				}
				else
				{
					GetCodeSetting(drCrMode).SetSelectedData(CodeSetTypeEnum.Sho, sho.Id, false);
				}
				SetShoId(row, drCrMode, sho.Id);

				// Same two-step tax lookup as SetMasterHojo, starting from the 内訳's own tax class
				// id for this side.
				taxClass = ClTool.SwitchTaxClass(GetTaxClassId(sho, drCrMode), this.LabeledDate.IntDate, Controller.TaxClassList);

				int refHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCrMode, Controller.JournalMasters);
				taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, this.LabeledDate.IntDate, refHojoId, Controller.JournalMasters);

				SetMasterTaxClass(row, drCrMode, taxClass, isSetCell);
			}

			// 税の再計算
			CalcTax(row, drCrMode);
		}

		/// <summary>
		/// マスタの部門を設定します。
		/// </summary>
		void SetMasterBu(BEBu bu, bool setCommonBu)
		{
			// A null 部門 falls back to the common 部門 for Controller.MgrId only when setCommonBu is
			// true; if it is still null, every row gets id 0.
			if (bu == null)
			{
				if (setCommonBu)
				{
					bu = this.Controller.JournalMasters.GetCommonBu(this.Controller.MgrId, true);
				}
			}

			// One 部門 applies to the whole slip: each row's Dr and Cr 部門 ids are overwritten with
			// the same value. No change flag or tax recalculation happens here.
			m_BEInputSlip.DataList.ForEach(
				inputSlip =>
				{
					inputSlip.DrBuId = (bu == null) ? 0 : bu.Id;
					inputSlip.CrBuId = (bu == null) ? 0 : bu.Id;
				});
		}

		/// <summary>
		/// マスタの税区分を設定します。
		/// </summary>
		void SetMasterTaxClass(int row, DrCrMode drCrMode, BETaxClass taxClass, bool isSetCell = true)
		{
			// define supplies the side-specific cell names, so the same code serves Dr and Cr.
			IDrCrDefine define = GetDrCrDefine(drCrMode);
			if (taxClass == null)
			{
				// A null tax class is stored as id 0 and shown as an empty code cell.
				SetTaxClassId(row, drCrMode, 0);
				if (isSetCell)
				{
					Table.TableControl.SetCellValue(row, define.BodyNameTaxClassCode, string.Empty);
				}
			}
			else
			{
				SetTaxClassId(row, drCrMode, taxClass.Id);
				if (isSetCell)
				{
					Table.TableControl.SetCellValue(row, define.BodyNameTaxClassCode, taxClass.Code);
				}
			}

			// 税の再計算
			CalcTax(row, drCrMode);
		}

		/// <summary>
		/// マスタの摘要を設定します。
		/// </summary>
		void SetMasterRem(int row, string remText)
		{
			this.SetMasterRem(row, remText, true);
		}

		/// <summary>
		/// マスタの摘要を設定します。
		/// </summary>
		/// <remarks>
		/// 引数がnullの場合、マスタ、画面をクリアします。
		/// </remarks>
		void SetMasterRem(int row, string remText, bool isSetCell)
		{
			// null and empty are treated alike; the grid gets the full text while Summary gets the
			// length-adjusted form.
			string actualRemText = string.IsNullOrEmpty(remText) ? string.Empty : remText;
			if (isSetCell)
			{
				Table.TableControl.SetCellValue(row, "RemText", actualRemText);
			}
			m_BEInputSlip.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(actualRemText);

			// The slip is marked changed on every call, even when the text is unchanged.
			if (this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
		}

		/// <summary>
		/// マスタの摘要を設定します。
		/// </summary>
		/// <remarks>
		/// 引数がnullの場合、マスタ、画面をクリアします。
		/// </remarks>
		void SetMasterRem(int row, BERem rem)
		{
			// Unlike the string overload, the null case always writes the grid cell.
			if (rem == null)
			{
				Table.TableControl.SetCellValue(row, "RemText", string.Empty);
				m_BEInputSlip.DataList[row].Summary = string.Empty;
			}
			else
			{
				string remText = string.Empty;
				// How the 摘要 name is merged depends on which cell is being edited. From RemCode it
				// is appended to the current RemText cell, so "ABC" plus a name "DEF" gives
				// "ABCDEF". From RemText, AdjastRemText merges it with the input state. From any
				// other cell, remText stays empty and the cell is cleared.
				if (Table.TableControl.InputName == "RemCode")
				{
					object o = Table.TableControl.GetCellValue(row, "RemText");
					string buffer = (o == null) ? rem.Name : o.ToString() + rem.Name;
					remText = buffer;
				}
				else if (Table.TableControl.InputName == "RemText")
				{
					remText = ClTool.AdjastRemText(Table.TableControl.GetInputCellState(), rem.Name);
				}

				Table.TableControl.SetCellValue(row, "RemText", remText);

				// Summary is length-adjusted with 64 as the limit, while the grid cell keeps the
				// full merged text.
				m_BEInputSlip.DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(remText, 64);
			}

			if (this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
		}

		/// <summary>
		/// The grid is written only when its money mode shows this side; the row data is always
		/// updated.
		/// </summary>
		void SetMoney(int row, DrCrMode drCrMode, decimal money)
		{
			if (drCrMode == DrCrMode.Dr)
			{
				if (m_TableController.DrCrMoneyMode == DrCrMode.Dr)
				{
					// A zero amount shows as blank cells, and the tax amount and tax-mode marker
					// are blanked with it.
					if (money == decimal.Zero)
					{
						this.Table.TableControl.SetCellValue(row, "DrMoney", string.Empty);
						this.Table.TableControl.SetCellValue(row, "DrTaxMoney", string.Empty);
						this.Table.TableControl.SetCellValue(row, "DrTaxCalcMode", string.Empty);
					}
					else
					{
						this.Table.TableControl.SetCellValue(row, "DrMoney", money);
					}
				}
				m_BEInputSlip.DataList[row].DrMoney = money;
			}
			else if (drCrMode == DrCrMode.Cr)
			{
				if (m_TableController.DrCrMoneyMode == DrCrMode.Cr)
				{
					if (money == decimal.Zero)
					{
						this.Table.TableControl.SetCellValue(row, "CrMoney", string.Empty);
						this.Table.TableControl.SetCellValue(row, "CrTaxMoney", string.Empty);
						this.Table.TableControl.SetCellValue(row, "CrTaxCalcMode", string.Empty);
					}
					else
					{
						this.Table.TableControl.SetCellValue(row, "CrMoney", money);
					}
				}
				m_BEInputSlip.DataList[row].CrMoney = money;
			}
		}

		/// <summary>
		/// 伝票番号を設定します。
		/// </summary>
		void SetVoucher(string voucher)
		{
			this.Table.VoucherText = voucher;
			// The voucher number is slip-wide: every row's Number1 gets the same value.
			m_BEInputSlip.DataList.ForEach(data => data.Number1 = voucher);
		}

		/// <summary>
		/// 小切手番号を設定します。
		/// </summary>
		void SetCheckNumber(string checkNumber)
		{
			this.Table.CheckNumberText = checkNumber;
			// The check number is copied into each row's Number2, like the voucher number.
			m_BEInputSlip.DataList.ForEach(data => data.Number2 = checkNumber);
		}

		/// <summary>
		/// 備考を設定します。
		/// </summary>
		public void SetRemarks(string remarks)
		{
			this.Table.RemarksText = remarks;
			// Remarks belong to the slip header (Keiri), not to individual rows.
			m_BEInputSlip.Keiri.Remarks = remarks;
		}

		void SetTaxMoney(int row, DrCrMode drCrMode, decimal taxMoney)
		{
			IDrCrDefine define = GetDrCrDefine(drCrMode);
			// The cells change only when this side is the one the grid displays; the row data
			// below is updated regardless.
			if (drCrMode == m_TableController.DrCrMoneyMode)
			{
				if (taxMoney == decimal.Zero)
				{
					Table.TableControl.SetCellValue(row, define.BodyNameTaxMoney, string.Empty);
					Table.TableControl.SetCellValue(row, define.BodyNameTaxCalcMode, string.Empty);
				}
				else
				{
					Table.TableControl.SetCellValue(row, define.BodyNameTaxMoney, taxMoney);
					// The tax-mode cell shows "(" for inner tax, ">" for outer tax and blank
					// otherwise.
					if (m_TaxCalcMode == TaxCalcMode.Inner)
					{
						Table.TableControl.SetCellValue(row, define.BodyNameTaxCalcMode, "(");
					}
					else if (m_TaxCalcMode == TaxCalcMode.Outer)
					{
						Table.TableControl.SetCellValue(row, define.BodyNameTaxCalcMode, ">");
					}
					else
					{
						Table.TableControl.SetCellValue(row, define.BodyNameTaxCalcMode, string.Empty);
					}
				}
			}
			// Any side other than Dr or Cr throws, after the cells may already have been written.
			switch (drCrMode)
			{
				case DrCrMode.Dr:
					m_BEInputSlip.DataList[row].DrTaxMoney = taxMoney;
					break;
				case DrCrMode.Cr:
					m_BEInputSlip.DataList[row].CrTaxMoney = taxMoney;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		/// <summary>
		/// Works out this side's amount and tax from an entered amount. The saved original tax is
		/// reset to zero first, so the early returns leave it at zero.
		/// </summary>
		void SetReverseDrCrMoney(int row, DrCrMode drCrMode, decimal money)
		{
			SetTaxOrgMoney(row, drCrMode, decimal.Zero);
			BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(GetTaxClassId(row, drCrMode));
			// With no tax class, or a missing or consumption-tax 科目, only the tax is zeroed and
			// the amount itself is not written by this method.
			if (taxClass == null)
			{
				SetTaxMoney(row, drCrMode, 0M);
				return;
			}

			BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(drCrMode), false);
			// Cut is only a placeholder; it is replaced by GetTaxRoundType once a usable 科目 is
			// found.
			TaxRoundType taxRoundType = TaxRoundType.Cut;
			if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk))
			{
				SetTaxMoney(row, drCrMode, 0M);
				return;
			}

			taxRoundType = GetTaxRoundType(row, drCrMode, kmk);
			decimal taxMoney = 0M;
			if (m_TaxCalcMode != TaxCalcMode.None)
			{
				// Outer tax is recomputed as inner tax on the gross figure. The opposite side's
				// tax amount is added back, tax is taken out of that total, and the remainder
				// becomes the net amount. For example, 1000 plus an opposite tax of 100 gives
				// 1100; if CalcTaxMoney returns 100 for 1100, the amount stays 1000.
				if (m_TaxCalcMode == TaxCalcMode.Outer)
				{
					money += (drCrMode == DrCrMode.Dr) ? m_BEInputSlip.DataList[row].CrTaxMoney : m_BEInputSlip.DataList[row].DrTaxMoney;
					taxMoney = JournalCommonTools.CalcTaxMoney(money, taxClass, TaxCalcMode.Inner, taxRoundType, Controller.Comp);
					money -= taxMoney;
				}
				else
				{
					// For inner tax the amount is kept as entered and only the tax is computed;
					// with TaxCalcMode.None the tax stays 0.
					taxMoney = JournalCommonTools.CalcTaxMoney(money, taxClass, m_TaxCalcMode, taxRoundType, Controller.Comp);
				}
			}

			SetMoney(row, drCrMode, money);
			SetTaxMoney(row, drCrMode, taxMoney);
			// The computed tax is also saved as the original tax, which was zeroed at the start.
			SetTaxOrgMoney(row, drCrMode, taxMoney);
		}

		#endregion

		#region 画面制御用メソッド

		public void ShowWorkerState()
		{
			// Shows a busy label; HideWorkerState hides it, and the text is set again on each
			// call.
			this.BusyStatusLabel.Text = "登録中...";
			this.BusyStatusLabel.Visible = true;
		}

		public void HideWorkerState()
		{
			this.BusyStatusLabel.Visible = false;
		}

		/// <summary>
		/// コントロール群を指定した状態に設定します。
		/// </summary>
		public void ChangeControlsEnabled(bool enabled, bool eDocEnabled)
		{
			// Layout is suspended so that the many Enabled changes cause one layout pass at the
			// end.
			this.SuspendLayout();

			foreach (TormetoColumn column in Table.TableControl.BodyColumns)
			{
				foreach (TormetoCell cell in column.Cells)
				{
					cell.Enabled = enabled;
				}
			}

			this.CodeSetMgr.Enabled = enabled;
			this.LabeledDate.Enabled = enabled;
			this.LabeledTextBoxDenpNum.Enabled = enabled;
			this.CodeSetService.Enabled = enabled;

			this.CodeSettingDr.Enabled = enabled;
			this.CodeSettingCr.Enabled = enabled;

			// The e-document button and form drag-and-drop follow eDocEnabled, separately from the
			// other controls.
			this.Table.EDocButton.Enabled = eDocEnabled;

			this.Table.ChangeControlsEnabled(enabled);

			this.AllowDrop = eDocEnabled;	//ドラック＆ドロップの判定：外側のフォーム

			this.ResumeLayout(true);
			this.PerformLayout();
		}

		/// <summary>
		/// 参照ダイアログ（補助）を表示します。
		/// </summary>
		private void ShowHojoRefDialog(int row)
		{
			// A missing dialog is reported with the same message as an empty list.
			if (this.RefDialogHojo == null)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}
			this.RefDialogHojo.Location = ClTool.GetPopupLocation(Table.TableControl.RefButton);

			// The side comes from the grid's current input style, not from a parameter, so row
			// only feeds the preselection.
			DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);
			int kmkId = GetKmkId(drCrMode);
			this.RefDialogHojo.Items.Clear();
			this.RefDialogHojo.HojoType = HojoType.Hojo;
			// Only unlocked entries under this side's 科目 are listed.
			this.RefDialogHojo.Items.AddRange(Controller.HojoList.FindAll(hojo => hojo.KmkLockType == MasterLockType.None && hojo.KmkId == kmkId));
			if (!this.RefDialogHojo.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}
			this.RefDialogHojo.SelectedItem = GetSelectedItem(row, drCrMode, HojoType.Hojo);
			// BeginInvoke opens the popup after the current event finishes, with this form as
			// owner.
			BeginInvoke(new Action<IWin32Window>(this.RefDialogHojo.Show), this);
		}

		/// <summary>
		/// 参照ダイアログ（中分類）を表示します。
		/// </summary>
		private void ShowCyuRefDialog(int row)
		{
			if (this.RefDialogHojo == null)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}
			this.RefDialogHojo.Location = ClTool.GetPopupLocation(Table.TableControl.RefButton);

			DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);
			int kmkId = GetKmkId(drCrMode);
			this.RefDialogHojo.Items.Clear();
			this.RefDialogHojo.HojoType = HojoType.Cyu;
			// Uses the same filter as the 補助 dialog; only the dialog's HojoType differs.
			this.RefDialogHojo.Items.AddRange(Controller.HojoList.FindAll(cyu => cyu.KmkLockType == MasterLockType.None && cyu.KmkId == kmkId));
			if (!this.RefDialogHojo.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}
			this.RefDialogHojo.SelectedItem = GetSelectedItem(row, drCrMode, HojoType.Cyu);
			BeginInvoke(new Action<IWin32Window>(this.RefDialogHojo.Show), this);
		}

		/// <summary>
		/// 参照ダイアログ（内訳）を表示します。
		/// </summary>
		private void ShowShoRefDialog(int row)
		{
			if (this.RefDialogHojo == null)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}
			this.RefDialogHojo.Location = ClTool.GetPopupLocation(Table.TableControl.RefButton);

			DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);
			int cyuId = GetHojoId(row, drCrMode);
			this.RefDialogHojo.Items.Clear();
			this.RefDialogHojo.HojoType = HojoType.Sho;
			// 内訳 are listed by the row's current 補助/中分類 id for this side, so the list depends on
			// the 中分類 picked first.
			this.RefDialogHojo.Items.AddRange(Controller.HojoList.FindAll(sho => sho.KmkLockType == MasterLockType.None && sho.CyuId == cyuId));
			if (!this.RefDialogHojo.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}
			this.RefDialogHojo.SelectedItem = GetSelectedItem(row, drCrMode, HojoType.Sho);
			BeginInvoke(new Action<IWin32Window>(this.RefDialogHojo.Show), this);
		}

		/// <summary>
		/// 参照ダイアログを表示します。
		/// </summary>
		private void ShowHojoExRefDialog()
		{
			// Unlike the other dialogs, a missing dialog returns without a message.
			if (this.RefDialogHojoEx == null)
			{
				return;
			}
			this.RefDialogHojoEx.Location = ClTool.GetPopupLocation(Table.TableControl.RefButton);

			//補助名と中分類名が混ざったデータリストを作成
			this.RefDialogHojoEx.Items.Clear();
			// The whole HojoList is passed in, with no 科目 filter and no preselected item.
			this.RefDialogHojoEx.Items.AddRange(JournalCommonTools.CreateHojoRemList(Controller.HojoList));

			if (!this.RefDialogHojoEx.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}
			BeginInvoke(new Action<IWin32Window>(this.RefDialogHojoEx.Show), this);
		}

		/// <summary>
		/// 参照ダイアログ（税区分）を表示します。
		/// </summary>
		private void ShowTaxClassRefDialog(int row, string cellName)
		{
			if (this.RefDialogTax == null)
			{
				return;
			}

			this.RefDialogTax.Location = ClTool.GetPopupLocation(Table.TableControl.RefButton);

			List<BETaxClass> filterTaxClassList = null;

			this.RefDialogTax.Items.Clear();

			BETaxClass drTaxClass = null;

			// Any cell name other than DrTaxClassCode is treated as the credit side, so drTaxClass
			// may hold the Cr tax class.
			if (cellName == "DrTaxClassCode")
			{
				drTaxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].DrTaxClassId);
			}
			else
			{
				drTaxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].CrTaxClassId);
			}

			if (drTaxClass != null)
			{
				filterTaxClassList = ClTool.GetFilteredTaxClassList(Controller.TaxClassList, drTaxClass.Code, Controller.XComp.Comp);
			}

			// When there is no current tax class, or its filtered list is empty, the dialog falls
			// back to the company-wide filtered list.
			if (filterTaxClassList != null && filterTaxClassList.Count > 0)
			{
				this.RefDialogTax.Items.AddRange(filterTaxClassList);
			}
			else
			{
				this.RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
			}

			if (!this.RefDialogTax.HasDisplayItems)
			{
				this.ShowInformationMessage("表示できるデータがありません。");
				return;
			}

			// Preselects the row's current tax class, which may be null.
			this.RefDialogTax.SelectedItem = drTaxClass;

			this.RefDialogTax.ShowAllEntityCheckBoxChecked = false;

			BeginInvoke(new Action<IWin32Window>(this.RefDialogTax.Show), this);
		}

		#endregion
	}
}
