/*
 * Part of the MainForm journal-entry form: these methods push a chosen date, Kmk or Hojo into the
 * input grid cells and into the matching row of m_BEInputSlip, and keep the dependent fields in
 * step. Setting a Kmk first clears its Hojo, Sho and tax class, then derives a new tax class and
 * tax calc mode from the master. It may then auto-select a single Hojo, reflect the internal
 * transaction type and recalculate tax. SetMasterHojo follows the same pattern one level down,
 * with Sho. Each nested setter ends with its own CalcTax call, so one Kmk change recalculates tax
 * several times.
 */
using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client;
using TORMETO.Acc.Client.Journal;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;


namespace TORMETO.Acc.Client.Journal.A260
{
	/// <summary>
	/// 仕訳入力フォームのクラス
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
		#region - メソッド -

		/// <summary>
		/// 日付を設定する
		/// </summary>
		/// <param name="row">セットする行</param>
		/// <param name="date">日付に設定する日付</param>
		private void SetDate(int row, IntDate date)
		{
			// The entered date is passed through ClTool.AdjustDate together with the company's
			// StartDate and EndDate, and the result is what gets stored.
			IntDate newDate = TORMETO.Acc.ClCommon.ClTool.AdjustDate(Controller.XComp.Comp.StartDate, Controller.XComp.Comp.EndDate, date);

			// セル値の再設定
			if (newDate != date)
			{
				// The cell is rewritten only when the adjusted date differs, so the grid always
				// shows the value that ends up in the slip header.
				TableInput.SetCellValue(row, "Date", newDate);
			}

			m_BEInputSlip.Header.Date = newDate;

			// Only while a new slip is being added does the adjusted date also become the
			// controller's DefaultDate; in other states DefaultDate is left untouched.
			if (Controller.State == JournalClientState.AddNew)
			{
				this.Controller.DefaultDate = newDate;
			}

		}


		/// <summary>
		/// 科目を設定する
		/// </summary>
		/// <param name="drCr">借方/貸方 </param>
		/// <param name="kmk">科目データ</param>
		/// <param name="setAutoHojo">
		///		科目の補助数が1の場合に、自動で補助を設定するか。
		///		(レコードを設定する場合はTrue、参照の場合はfalse)</param>
		private void SetMasterKmk(int row, DrCrMode drCr, TORMETO.Acc.BusinessEntity.BEKmk kmk, bool setAutoHojo)
		{
			// Stays null on the path where kmk is null; the tax class has already been cleared by
			// the SetMasterTaxClass(row, drCr, null) call below.
			TORMETO.Acc.BusinessEntity.BETaxClass taxClass = null;

			// Tax class lookups below resolve against the Date cell of TableInput.InputRow, not
			// against the row parameter.
			IntDate date = (IntDate)TableInput.GetCellValue(TableInput.InputRow, "Date");

			// 科目変更の前にまずは補助に空白値を設定しておくことで補助科目のマスタから科目への継承を解除する
			this.SetMasterHojo(row, drCr, null, false);
			// 小補助を空白値にする
			this.SetMasterSho(row, drCr, null);

			// 課税区分に空白値を設定しておくことで課税区分のマスタから科目への継承を解除する
			this.SetMasterTaxClass(row, drCr, null);

			// 借方科目
			if (drCr == DrCrMode.Dr)
			{
				// 固定科目設定の部門が未設定、または科目の部門管理が無効の場合
				if (m_FixItem.DrBuId == 0 || ClTools.JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp) == false)
				{
					// 借方部門をクリアする
					this.SetMasterBu(row, drCr, null, false, ClTools.JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp));
				}

				// By this point the Dr Bu has been cleared if no fixed DrBuId is set or if the Kmk
				// has Bu management disabled. A null Kmk then empties the code and name cells and
				// resets DrKmkId to 0.
				if (kmk == null)
				{
					// 科目コード
					TableInput.SetCellValue(row, "DrKmkCode", String.Empty);
					// 科目名
					TableInput.SetCellValue(row, "DrKmkText", String.Empty);
					// 科目ID
					m_BEInputSlip.DataList[row].DrKmkId = 0;

					// IN:自科目未設定
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr == false)
					{
						// The mode is reset to NoInput only when the user has not set the Dr tax
						// calc mode by hand on this row.
						OnTaxDr(TaxCalcMode.NoInput, false);
					}
				}
				else
				{
					// 科目コード
					TableInput.SetCellValue(row, "DrKmkCode", kmk.Code);
					// 科目名
					TableInput.SetCellValue(row, "DrKmkText", kmk.Name);
					// 科目ID
					m_BEInputSlip.DataList[row].DrKmkId = kmk.Id;

					// The starting tax class comes from the Kmk's DrTaxClassId, switched for the
					// row date against Controller.TaxClassList.
					taxClass = ClCommon.ClTool.SwitchTaxClass(kmk.DrTaxClassId, date, Controller.TaxClassList);

					// インボイス対応
					int hojoId = ClTools.JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
					// Only a positive Hojo id replaces the tax class with the invoice-specific
					// one; zero or a negative id keeps the class derived from the Kmk.
					if (hojoId > 0)
					{
						taxClass = ClTools.JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, date, hojoId, Controller.JournalMasters);
					}
					// The tax class is set explicitly for the Dr side, whatever drCr was passed;
					// within this branch the two are always equal.
					this.SetMasterTaxClass(row, DrCrMode.Dr, taxClass);

					// 仕訳単位設定(【入】金額優先/【伝】自科目割戻方式/【伝】借方割戻方式)
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr == false)
					{
						// The mode is chosen in priority order: the Kmk's own mode, and the
						// company's mode when the Kmk has NoInput. ZeroAuto is always applied as
						// Auto. For example, a NoInput Kmk in a ZeroAuto company ends up as
						// OnTaxDr(Auto).
						if (kmk.TaxCalcMode == TaxCalcMode.NoInput)
						{
							if (Controller.XComp.Comp.TaxCalcMode == TaxCalcMode.ZeroAuto)
							{
								this.OnTaxDr(TaxCalcMode.Auto);
							}
							else
							{
								this.OnTaxDr(Controller.XComp.Comp.TaxCalcMode);
							}
						}
						else
						{
							if (kmk.TaxCalcMode == TaxCalcMode.ZeroAuto)
							{
								this.OnTaxDr(TaxCalcMode.Auto);
							}
							else
							{
								this.OnTaxDr(kmk.TaxCalcMode);
							}
						}
					}


					// A Kmk with exactly one Hojo gets that Hojo (element 0 of its list) filled in
					// automatically, with setAutoSho false. When setAutoHojo is false, as on
					// reference, nothing is auto-filled.
					if (kmk.HojoCount == 1 & setAutoHojo == true)
					{
						// 補助を設定する
						BEHojo hojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
						this.SetMasterHojo(row, drCr, hojo, false);
					}
					else if (kmk.CyuCount == 1 & setAutoHojo == true)
					{
						// 補助を設定する
						BEHojo cyu = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
						// For a Kmk with exactly one Cyu, setAutoSho is passed as true, so
						// SetMasterHojo also fills in the Sho when that Cyu has exactly one.
						this.SetMasterHojo(row, drCr, cyu, true);
					}
				}
			}
			// 貸方科目
			else if (drCr == DrCrMode.Cr)
			{
				// 固定科目設定の部門が未設定、または科目の部門管理が無効の場合
				if (m_FixItem.CrBuId == 0 || ClTools.JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp) == false)
				{
					// 貸方部門をクリアする
					this.SetMasterBu(row, drCr, null, false, ClTools.JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp));
				}

				// The Cr branch mirrors the Dr branch but uses the Cr cells, CrBuId, CrKmkId, the
				// Kmk's CrTaxClassId and IsManualSetting_Cr.
				if (kmk == null)
				{

					// 科目コード
					TableInput.SetCellValue(row, "CrKmkCode", String.Empty);
					// 科目名
					TableInput.SetCellValue(row, "CrKmkText", String.Empty);
					// 科目ID
					m_BEInputSlip.DataList[row].CrKmkId = 0;

					// IN:自科目未設定
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr == false)
					{
						OnTaxCr(TaxCalcMode.NoInput, false);
					}
				}
				else
				{
					// 科目コード
					TableInput.SetCellValue(row, "CrKmkCode", kmk.Code);
					// 科目名
					TableInput.SetCellValue(row, "CrKmkText", kmk.Name);
					// 科目ID
					m_BEInputSlip.DataList[row].CrKmkId = kmk.Id;

					// The Cr side derives its tax class from CrTaxClassId rather than
					// DrTaxClassId.
					taxClass = ClCommon.ClTool.SwitchTaxClass(kmk.CrTaxClassId, date, Controller.TaxClassList);

					// インボイス対応
					int hojoId = ClTools.JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
					if (hojoId > 0)
					{
						taxClass = ClTools.JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, date, hojoId, Controller.JournalMasters);
					}
					this.SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

					// 仕訳単位(【入】金額優先/【伝】自科目割戻方式/【伝】借方割戻方式)
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr == false)
					{
						// This follows the same priority as the Dr side: Kmk mode, then company
						// mode, with ZeroAuto mapped to Auto.
						if (kmk.TaxCalcMode == TaxCalcMode.NoInput)
						{
							if (Controller.XComp.Comp.TaxCalcMode == TaxCalcMode.ZeroAuto)
							{
								this.OnTaxCr(TaxCalcMode.Auto);
							}
							else
							{
								this.OnTaxCr(Controller.XComp.Comp.TaxCalcMode);
							}
						}
						else
						{
							if (kmk.TaxCalcMode == TaxCalcMode.ZeroAuto)
							{
								this.OnTaxCr(TaxCalcMode.Auto);
							}
							else
							{
								this.OnTaxCr(kmk.TaxCalcMode);
							}
						}
					}


					if (kmk.HojoCount == 1 & setAutoHojo == true)
					{
						// 補助を設定する
						BEHojo hojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
						this.SetMasterHojo(row, drCr, hojo, false);
					}
					else if (kmk.CyuCount == 1 & setAutoHojo == true)
					{
						// 補助を設定する
						BEHojo cyu = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
						this.SetMasterHojo(row, drCr, cyu, true);
					}
				}
			}

			//内部取引
			this.ReflectInTran(row);

			// 税額計算
			this.CalcTax(row, drCr);
		}

		/// <summary>
		/// 内部取引を反映する
		/// </summary>
		/// <param name="row">内部取引を反映する入力テーブルの行</param>
		private void ReflectInTran(int row)
		{
			// 手動設定済み、または自動設定しない場合は何もしない
			if (m_InTranSettings[row].Manual == true || this.Controller.RefAndInputSetting.IsAutoInTran == false)
			{
				// A row whose internal transaction was set manually, or a setting that disables
				// automatic internal transactions, leaves InTranType untouched.
				return;
			}

			// 反映対象の内部取引を取得
			TORMETO.Acc.BusinessEntity.InTranType inTran = ClTools.JournalCommonTools.GetInTran(
				this.Controller.Comp.BuManageMode,
				this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true),
				this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true));

			// 既存の内部取引がある場合は、反映対象の内部取引が自動のときは反映しない
			if (m_InTranSettings[row].Existing == true
				&& inTran == TORMETO.Acc.BusinessEntity.InTranType.Auto)
			{
				// An existing internal transaction is never overwritten by an Auto result. Any
				// other result from GetInTran replaces it and refreshes the row icon.
				return;
			}

			// 反映する内部取引でデータを更新
			m_BEInputSlip.DataList[row].InTranType = inTran;

			// 内部取引アイコン表示
			this.UpdateInTranIcon(row, true);
		}

		/// <summary>
		/// 補助を設定する
		/// </summary>
		/// <param name="row">入力している行</param>
		/// <param name="drCr">借方/貸方</param>
		/// <param name="hojo">補助データ</param>
		/// <param name="setAutoSho">
		///		補助の小補助数が1の場合に、自動で小補助を設定するか。
		///		(レコードを設定する場合はTrue、参照の場合はfalse)</param>
		private void SetMasterHojo(int row, DrCrMode drCr, BEHojo hojo, bool setAutoSho)
		{
			// This remains null when hojo is null; only the non-null branches derive and set a tax
			// class.
			TORMETO.Acc.BusinessEntity.BETaxClass taxClass = null;
			TORMETO.BaseFramework.IntDate date = (TORMETO.BaseFramework.IntDate)TableInput.GetCellValue(TableInput.InputRow, "Date");

			// 補助科目変更の前にまずは小補助に空白値を設定しておくことで小補助のマスタから相手先補助への継承を解除する
			this.SetMasterSho(row, drCr, null);

			// 借方補助
			if (drCr == DrCrMode.Dr)
			{
				if (hojo == null)
				{
					// 補助コード
					TableInput.SetCellValue(row, "DrHojoCode", String.Empty);
					// A null Hojo clears both the Hojo and Cyu code cells, because either one may
					// hold the current code.
					TableInput.SetCellValue(row, "DrCyuCode", String.Empty);
					// 補助名
					TableInput.SetCellValue(row, "DrHojoText", String.Empty);
					// 補助ID
					m_BEInputSlip.DataList[row].DrHojoId = 0;

				}
				else
				{
					// BeginChanged is called only when the Hojo actually differs from the one
					// already stored on the row. Selecting the same Hojo again does not mark a
					// change.
					if (m_BEInputSlip.DataList[row].DrHojoId != hojo.Id)
					{
						Controller.BeginChanged();
					}
					// Hojo-type records write to the HojoCode cell and every other type writes to
					// the CyuCode cell; both types share the HojoText name cell.
					if (hojo.HojoType == HojoType.Hojo)
					{
						// 補助コード
						TableInput.SetCellValue(row, "DrHojoCode", hojo.Code);
					}
					else
					{
						TableInput.SetCellValue(row, "DrCyuCode", hojo.Code);
					}
					// 補助名
					TableInput.SetCellValue(row, "DrHojoText", hojo.Name);
					// 補助ID
					m_BEInputSlip.DataList[row].DrHojoId = hojo.Id;

					taxClass = ClCommon.ClTool.SwitchTaxClass(hojo.DrTaxClassId, date, Controller.TaxClassList);

					int hojoId = ClTools.JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
					// Unlike SetMasterKmk, this branch passes the found Hojo id to
					// SwitchTaxClassForInvoice without first checking that it is positive.
					taxClass = ClTools.JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, date, hojoId, Controller.JournalMasters);
					this.SetMasterTaxClass(row, DrCrMode.Dr, taxClass);

					// 与えられた補助と貸方の補助で課税区分が不整合の場合は、貸方の課税区分を適正なものに修正する
					if (ClTools.JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(hojo.Id, this.m_BEInputSlip.DataList[row].CrHojoId, this.m_BEInputSlip.DataList[row].CrTaxClassId, Controller.JournalMasters))
					{
						// When the new Dr Hojo and the current Cr Hojo leave the Cr tax class
						// inconsistent, the Cr class is re-derived from its own current
						// CrTaxClassId, using the Hojo id found for this side.
						TORMETO.Acc.BusinessEntity.BETaxClass adjTaxClass = ClTools.JournalCommonTools.SwitchTaxClassForInvoice(this.m_BEInputSlip.DataList[row].CrTaxClassId, date, hojoId, Controller.JournalMasters);
						this.SetMasterTaxClass(row, DrCrMode.Cr, adjTaxClass);
					}

					//仕訳単位(【入】金額優先/【伝】自科目割戻方式/【伝】借方割戻方式)
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr == false)
					{
						// A Hojo with NoInput falls back to the row's Dr Kmk mode, and then to the
						// company mode if the Kmk is missing or also NoInput. ZeroAuto becomes
						// Auto at every level.
						if (hojo.TaxCalcMode == TaxCalcMode.NoInput)
						{
							BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, false);
							if (kmk != null && kmk.TaxCalcMode != TaxCalcMode.NoInput)
							{
								if (kmk.TaxCalcMode == TaxCalcMode.ZeroAuto)
								{
									this.OnTaxDr(TaxCalcMode.Auto);
								}
								else
								{
									this.OnTaxDr(kmk.TaxCalcMode);
								}
							}
							else
							{
								if (Controller.XComp.Comp.TaxCalcMode == TaxCalcMode.ZeroAuto)
								{
									this.OnTaxDr(TaxCalcMode.Auto);
								}
								else
								{
									this.OnTaxDr(Controller.XComp.Comp.TaxCalcMode);
								}
							}
						}
						else
						{
							if (hojo.TaxCalcMode == TaxCalcMode.ZeroAuto)
							{
								this.OnTaxDr(TaxCalcMode.Auto);
							}
							else
							{
								this.OnTaxDr(hojo.TaxCalcMode);
							}
						}
					}

					// A Sho is auto-filled only when the caller asked for it and this Hojo has
					// exactly one Sho, taken as element 0 of GetShoListByCyuId.
					if (hojo.ShoCount == 1 & setAutoSho)
					{
						// 小補助を設定する
						BEHojo sho = Controller.JournalMasters.GetShoListByCyuId(hojo.Id)[0];
						this.SetMasterSho(row, drCr, sho);
					}
				}
			}
			// 貸方補助科目
			else if (drCr == DrCrMode.Cr)
			{
				// The Cr branch mirrors the Dr branch with the Cr cells and CrHojoId, CrTaxClassId
				// and IsManualSetting_Cr. Here the Dr side's tax class is the one adjusted for
				// consistency.
				if (hojo == null)
				{
					// 補助コード
					TableInput.SetCellValue(row, "CrHojoCode", String.Empty);
					TableInput.SetCellValue(row, "CrCyuCode", String.Empty);
					// 補助名
					TableInput.SetCellValue(row, "CrHojoText", String.Empty);
					// 補助ID
					m_BEInputSlip.DataList[row].CrHojoId = 0;
				}
				else
				{
					if (m_BEInputSlip.DataList[row].CrHojoId != hojo.Id)
					{
						Controller.BeginChanged();
					}
					if (hojo.HojoType == HojoType.Hojo)
					{
						// 補助コード
						TableInput.SetCellValue(row, "CrHojoCode", hojo.Code);
					}
					else
					{
						TableInput.SetCellValue(row, "CrCyuCode", hojo.Code);
					}
					// 補助名
					TableInput.SetCellValue(row, "CrHojoText", hojo.Name);
					// 補助ID
					m_BEInputSlip.DataList[row].CrHojoId = hojo.Id;

					taxClass = ClCommon.ClTool.SwitchTaxClass(hojo.CrTaxClassId, date, Controller.TaxClassList);

					int hojoId = ClTools.JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
					taxClass = ClTools.JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, date, hojoId, Controller.JournalMasters);
					this.SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

					// 与えられた補助と借方の補助で課税区分が不整合の場合は、借方の課税区分を適正なものに修正する
					if (ClTools.JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(hojo.Id, this.m_BEInputSlip.DataList[row].DrHojoId, this.m_BEInputSlip.DataList[row].DrTaxClassId, Controller.JournalMasters))
					{
						TORMETO.Acc.BusinessEntity.BETaxClass adjTaxClass = ClTools.JournalCommonTools.SwitchTaxClassForInvoice(this.m_BEInputSlip.DataList[row].DrTaxClassId, date, hojoId, Controller.JournalMasters);
						this.SetMasterTaxClass(row, DrCrMode.Dr, adjTaxClass);
					}

					//仕訳単位(【入】金額優先/【伝】自科目割戻方式/【伝】借方割戻方式)
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr == false)
					{
						// The fallback for the Cr mode reads the row's CrKmkId, then the company
						// mode.
						if (hojo.TaxCalcMode == TaxCalcMode.NoInput)
						{
							BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, false);
							if (kmk != null && kmk.TaxCalcMode != TaxCalcMode.NoInput)
							{
								if (kmk.TaxCalcMode == TaxCalcMode.ZeroAuto)
								{
									this.OnTaxCr(TaxCalcMode.Auto);
								}
								else
								{
									this.OnTaxCr(kmk.TaxCalcMode);
								}
							}
							else
							{
								if (Controller.XComp.Comp.TaxCalcMode == TaxCalcMode.ZeroAuto)
								{
									this.OnTaxCr(TaxCalcMode.Auto);
								}
								else
								{
									this.OnTaxCr(Controller.XComp.Comp.TaxCalcMode);
								}
							}
						}
						else
						{
							if (hojo.TaxCalcMode == TaxCalcMode.ZeroAuto)
							{
								this.OnTaxCr(TaxCalcMode.Auto);
							}
							else
							{
								this.OnTaxCr(hojo.TaxCalcMode);
							}
						}
					}

					if (hojo.ShoCount == 1 & setAutoSho)
					{
						// 小補助を設定する
						BEHojo sho = Controller.JournalMasters.GetShoListByCyuId(hojo.Id)[0];
						// The Sho is set after the tax class and mode, so the later CalcTax sees
						// the completed Hojo and Sho selection.
						this.SetMasterSho(row, drCr, sho);
					}
				}
			}

			// 税額計算
			this.CalcTax(row, drCr);
		}

		#endregion
	}
}
