/*
 * Checks codes typed into a journal slip grid row against master data, decides which grid cells
 * and row features may be used, and picks the next cell to focus. Each Validate method looks up
 * master records through Controller.JournalMasters. Only after every lookup succeeds does it write
 * the result into the row through a SetMaster helper, so a false return writes nothing. The
 * IsEnable checks and ControlCellsEnabled read the shared m_BEInputSlip.DataList, so the row must
 * already hold the values being tested. GetNextFocusCellName dispatches on ProgramId, and the Kmk
 * and Hojo focus helpers then choose a cell from master counts and the InputProgramClass.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using TORMETO.Controls;
using TORMETO.Services;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A210
{
	/// <summary>
    /// 伝票入力プログラムのメイン画面のクラスです。
	/// </summary>
    public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm
    {
		#region ValidateInput BODY

        /// <summary>
        /// 補助科目をバリデートします。
        /// </summary>
		private bool ValidateHojo(int row, string cellName, string code)
		{
			// 科目コードを取得
			DrCrMode drcr = GetDrCrMode(cellName);
			// The side (Dr or Cr) comes from the cell name. The Kmk already stored on that side of
			// the row is the parent under which the typed code is searched.
			int kmkId = GetKmkId(row, drcr);
			// 科目を取得
			BEKmk beKmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
			// With no Kmk on this side there is no parent for the code, so validation fails before
			// any lookup by code and nothing is written.
			if (beKmk == null)
			{
				return false;

			}
			// 補助科目を取得
			BEHojo beHojo = this.Controller.JournalMasters.GetHojo(code, beKmk.Id);
			// Sub-accounts and breakdowns are fetched by the same GetHojo call. Only a sub-account
			// (Hojo) is accepted here, so a breakdown code typed into the sub-account cell is
			// rejected.
			if (beHojo == null || beHojo.HojoType != HojoType.Hojo)
			{
				// Returning false here leaves the row's data untouched.
				return false;
            }
            // 補助科目をセット
            SetMasterHojo(row, drcr, beHojo, false);
            // SetMasterHojo is reached only after both lookups succeed. Its last argument is false
            // here, while ValidateCyu passes true to the same helper.
            return true;
        }

        /// <summary>
        /// 内訳科目をバリデートします。
        /// </summary>
        private bool ValidateCyu(int row, string cellName, string code)
		{
			// 科目コードを取得
			DrCrMode drcr = GetDrCrMode(cellName);
			// This follows the same lookup path as ValidateHojo: the side comes from the cell
			// name, the Kmk from that side of the row, and the code is searched under that Kmk's
			// Id.
			int kmkId = GetKmkId(row, drcr);
			// 科目を取得
			BEKmk beKmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
			if (beKmk == null)
			{
				return false;
			}
			// 内訳科目を取得
			BEHojo beHojo = this.Controller.JournalMasters.GetHojo(code, beKmk.Id);
			// GetHojo can return both Hojo-type and Cyu-type records, so the type check is what
			// restricts this cell to Cyu. For example, a code that resolves to a Hojo-type record
			// under the same Kmk returns false.
			if (beHojo == null || beHojo.HojoType != HojoType.Cyu)
			{
				return false;
			}
            // 補助科目をセット
            SetMasterHojo(row, drcr, beHojo, true);
            return true;
        }

        /// <summary>
        /// 詳細内訳科目をバリデートします。
        /// </summary>
        private bool ValidateSho(int row, string cellName, string code)
		{
			// 詳細内訳科目が設定可能なのは「内訳科目」のみ。
			
			// 補助IDを取得
			DrCrMode drcr = GetDrCrMode(cellName);
			// The parent is taken from the Hojo id already stored on this side of the row, not
			// from the Kmk. The Cyu cell must therefore be set before a Sho code can pass.
			int hojoId = GetHojoId(row, drcr);
			// 補助科目を取得
			BEHojo beParentHojo = this.Controller.JournalMasters.GetHojo(hojoId);
			// Example: if the row holds a Hojo-type record, or an id that GetHojo does not
			// resolve, every Sho code fails and nothing is written.
			if (beParentHojo == null || beParentHojo.HojoType != HojoType.Cyu)
			{
				return false;
			}
			// 詳細内訳科目を取得
			BEHojo beHojo = this.Controller.JournalMasters.GetSho(code, beParentHojo.Id);
			// GetSho searches by code under the parent's Id. The result must also be of type Sho
			// before it is written.
			if (beHojo == null || beHojo.HojoType != HojoType.Sho)
			{
				return false;
            }
            // 詳細内訳科目をセット
            SetMasterSho(row, drcr, beHojo);
            return true;
        }

        /// <summary>
        /// 税区分をバリデートします。
        /// </summary>
        private bool ValidateTaxClass(int row, string cellName, string code)
		{
			// 税区分を取得
			BETaxClass beTaxClass = this.Controller.JournalMasters.GetTaxClass(code);
			// An empty code gets no special handling here. It is passed to GetTaxClass and fails
			// only if no record comes back.
			if (beTaxClass == null)
			{
				return false;
			}
			// Only the Dr tax class cell name selects Dr. Any other cell name writes to the Cr
			// side.
			if (cellName == Cells.DrTaxClassCode)
			{
				SetMasterTaxClass(row, DrCrMode.Dr, beTaxClass);
			}
			else 
			{
				SetMasterTaxClass(row, DrCrMode.Cr, beTaxClass);
			}
			return true;
        }

        /// <summary>
        /// 部門をバリデートします。
        /// </summary>
        private bool ValidateBu(int row, string cellName, string code)
		{
			// 入力がない場合、存在チェックは行わない
			BEBu beBu = null;
			// A null or empty code skips the existence check. The method then reaches SetMasterBu
			// with a null record and returns true.
			if (!string.IsNullOrEmpty(code))
			{
				// 部門を取得
				beBu = this.Controller.JournalMasters.GetBu(code, true, this.Controller.MgrId);
				// A non-empty code that GetBu cannot resolve fails before anything is written.
				if (beBu == null)
				{
					return false;
				}
			}
			// As in ValidateTaxClass, every cell name other than the Dr Bu cell is treated as Cr.
			// Both branches pass true for the two trailing arguments.
			if (cellName == Cells.DrBuCode)
			{
				SetMasterBu(row, DrCrMode.Dr, beBu, true, true);
			}
            else
            {
                SetMasterBu(row, DrCrMode.Cr, beBu, true, true);
            }
            return true;
		}
		#endregion

		#region ValidateInput REM
		
        /// <summary>
        /// 摘要をバリデートします。
        /// </summary>
		private bool ValidateRem(int row, string code)
		{
			// A found record is written to the row. An unknown or empty code writes nothing.
			BERem beRem = this.Controller.JournalMasters.GetRem(code);
			if (beRem != null)
			{
                SetMasterRem(row, beRem);
			}
            // The method returns true even when no record matched, so this cell never fails
            // validation here.
            return true;
        }

        #endregion

		#region IsEnable
	
		/// <summary>
		/// 税額の入力が可能か判定する
		/// </summary>
		/// <param name="drCr"></param>
		/// <param name="row"></param>
		/// <returns></returns>
		private bool IsEnableTaxMoneyCell(DrCrMode drCr, int row)
        {

            // The program-wide setting is checked first. When it forbids editing, no row data or
            // tax class lookup is consulted.
            if (this.Controller.RefAndInputSetting.CanEditTaxMoney == false)
            {
                return false;
            }

			bool isEnable = true;
			TORMETO.Acc.BusinessEntity.BETaxClass taxClass = null;
			// Each side needs three things in turn: a tax calc mode other than NoTax, a tax class
			// with a non-zero Rate, and a non-zero money amount on that side. Example: Dr with
			// mode not NoTax, a class at rate 0.08 and DrMoney 1000 gives true, while the same row
			// with DrMoney 0 gives false.
			switch (drCr)
			{
				// 借方
				case DrCrMode.Dr:
					{
						if (m_BEInputSlip.DataList[row].DrTaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.NoTax)
						{
							isEnable = false;
						}
						else
						{
							taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].DrTaxClassId);
							// A tax class id that resolves to no record is treated like a zero
							// rate.
							if (taxClass == null || taxClass.Rate == 0m)
							{
								isEnable = false;
							}
							else
							{
								if (m_BEInputSlip.DataList[row].DrMoney == 0m)
								{
									isEnable = false;
								}
							}
						}
						break;
					}
				// 貸方
				case DrCrMode.Cr:
					{
						if (m_BEInputSlip.DataList[row].CrTaxCalcMode == TORMETO.BaseFramework.TaxCalcMode.NoTax)
						{
							isEnable = false;
						}
						else
						{
							// The Cr branch mirrors the Dr branch, reading the Cr mode, class id
							// and money of the same row.
							taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].CrTaxClassId);
							if (taxClass == null || taxClass.Rate == 0m)
							{
                                isEnable = false;
							}
							else
							{
								if (m_BEInputSlip.DataList[row].CrMoney == 0m)
								{
                                    isEnable = false;
								}
							}
						}
						break;
					}
				// Any DrCrMode value other than Dr or Cr disables the cell.
				default:
					{
                        isEnable = false;
						break;
					}
			}
			return isEnable;
		}

        /// <summary>
        /// 摘要を自動入力することができるかを判定します。
        /// </summary>
        /// <param name="row"></param>
		private bool IsEnableAutoRef(int row)
		{
			// The guards run in this order so each later check can rely on objects the earlier
			// ones proved non-null. The row range check comes before any DataList[row] access.
			if (this.Controller == null)
			{
				return false;
			}

            if (this.Controller.ModifiableEntity == false)
            {
                return false;
            }

            if (m_BEInputSlip == null)
            {
                return false;
            }
            
            // 行が範囲内であること
            if (row < 0 || row >= m_BEInputSlip.DataList.Count)
            {
                return false;
            }
            // Auto reference is offered only on a row whose money, Kmk, Bu and tax class are zero
            // on both sides. The Summary text is not checked here.
            if (m_BEInputSlip.DataList[row].DrMoney != 0m)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrMoney != 0m)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrKmkId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrKmkId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrBuId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrBuId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrTaxClassId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrTaxClassId != 0)
            {
                return false;
            }
            // The controller's AutoList must also hold at least one entry, and the view must not
            // be inserting a row.
            if (this.Controller.AutoList.Count <= 0)
            {
                return false;
            }
            if (((TORMETO.Controls.TormetoView)this.Table).IsInsertingRow == true)
            {
                return false;
            }
            return true;
		}

        /// <summary>
        /// 単価科目の参照をすることができるかを判定します。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsEnableReserveRef(int row)
        {
            // This uses the same guard pattern as IsEnableAutoRef, with two extra conditions: the
            // slip's ReserveId must be 0, and the controller state must be Input or Reserve.
            if (this.Controller == null)
            {
                return false;
            }

            if (this.Controller.ModifiableEntity == false)
            {
                return false;
            }

            if (m_BEInputSlip == null)
            {
                return false;
            }

            // 単価科目ID
            if (m_BEInputSlip.ReserveId != 0)
            {
                return false;
            }
            
            // 行
            if (row < 0)
            {
                // Negative rows are rejected before the state check and the upper bound after it.
                // Both checks happen before DataList[row] is indexed.
                return false;
            }

            // 単価科目の参照モードが対象外
            if (this.Controller.State != ClTools.JournalClientState.Input
                && this.Controller.State != ClTools.JournalClientState.Reserve)
            {
                return false;
            }

            if (row >= m_BEInputSlip.DataList.Count)
            {
                return false;
            }
            // The same eight fields as in IsEnableAutoRef must be zero. Summary is again not
            // considered.
            if (m_BEInputSlip.DataList[row].DrMoney != 0m)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrMoney != 0m)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrKmkId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrKmkId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrBuId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrBuId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrTaxClassId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrTaxClassId != 0)
            {
                return false;
            }

            // 単価科目が登録されていること
            if (this.Controller.ReserveList.Count <= 0)
            {
                // An empty ReserveList gives false even for a blank row.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 行貼付けを行なえるかを判定します。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsEnableLinePaste(int row)
        {
            // This check reads Controller and m_BEInputSlip directly, so both must be set before
            // it is called.
            if (this.Controller.ModifiableEntity == false)
            {
                return false;
            }

            // 行
            if (row < 0
                || row >= m_BEInputSlip.DataList.Count)
            {
                return false;
            }
            // A paste target must be a blank row: the same eight fields must be zero, as in the
            // two reference checks.
            if (m_BEInputSlip.DataList[row].DrMoney != 0m)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrMoney != 0m)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrKmkId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrKmkId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrBuId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrBuId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].DrTaxClassId != 0)
            {
                return false;
            }
            if (m_BEInputSlip.DataList[row].CrTaxClassId != 0)
            {
                return false;
            }
            // Summary is what separates this check from IsEnableAutoRef and IsEnableReserveRef. A
            // row holding only summary text still blocks a paste.
            if (string.IsNullOrEmpty(m_BEInputSlip.DataList[row].Summary) == false)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Excel連動セル  預金より転記 連続

        /// <summary>
        /// 連動セル用の値を取得します
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        /// <param name="newCellValue"></param>
        /// <returns></returns>
		private object GetOnLineValue(int row, string cellName, object newCellValue)
        {
            // The typed value is kept when it is non-null and its string form is non-empty. Only
            // an empty value is replaced.
            object ret = newCellValue;

            // 空でない場合はそのまま。
            if (newCellValue != null && !string.IsNullOrEmpty(newCellValue.ToString()))
            {
                return ret;
            }

            // 空の場合は上行の同一セルを参照
            if (cellName == Cells.DrKmkCode
                || cellName == Cells.CrKmkCode)
            {
                // Row 0 has no row above, so the empty value is returned unchanged. Example: an
                // empty DrKmkCode on row 3 returns the view's DrKmkCode value for row 2, which may
                // itself be empty.
                if (row < 1)
                {
                    return ret;
                }
                // The fallback is read from the view's cell through GetCellValue, not from
                // m_BEInputSlip.
                ret = ((TORMETO.Controls.TormetoView)this.Table).GetCellValue(row - 1, cellName);
            }
            else if (cellName == Cells.DrHojoCode
                || cellName == Cells.CrHojoCode
                || cellName == Cells.DrCyuCode
                || cellName == Cells.CrCyuCode)
            {
                if (row < 1)
                {
                    return ret;
                }
                ret = ((TORMETO.Controls.TormetoView)this.Table).GetCellValue(row - 1, cellName);
            }
            else if (cellName == Cells.DrShoCode
                || cellName == Cells.CrShoCode)
            {
                if (row < 1)
                {
                    return ret;
                }
                ret = ((TORMETO.Controls.TormetoView)this.Table).GetCellValue(row - 1, cellName);
            }
            else if (cellName == Cells.DrBuCode
                || cellName == Cells.CrBuCode)
            {
                if (row < 1)
                {
                    return ret;
                }
                ret = ((TORMETO.Controls.TormetoView)this.Table).GetCellValue(row - 1, cellName);
            }
            else if (cellName == Cells.RemText)
            {
                // Among the Rem cells only RemText copies down. RemCode and the money, tax and
                // number cells fall through.
                if (row < 1)
                {
                    return ret;
                }
                ret = ((TORMETO.Controls.TormetoView)this.Table).GetCellValue(row - 1, cellName);
            }

            // Cells not named above reach this point with ret still equal to the empty input.
            return ret;
        }

        #endregion

        /// <summary>
        /// セルの入力可否を制御します。
        /// </summary>
        /// <param name="row"></param>
		private void ControlCellsEnabled(int row)
		{
			// すべて描画
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrKmkCode).Enabled  = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrMoney).Enabled    = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.RemCode).Enabled    = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.RemText).Enabled    = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrKmkCode).Enabled  = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrMoney).Enabled    = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrTaxMoney).Enabled = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrTaxMoney).Enabled = true;
			((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.Number1).Enabled    = true;
            ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.Number2).Enabled    = true;

			// 科目IDチェック
			if (m_BEInputSlip.DataList[row].DrKmkId != 0)
			{
                // The basic cells have just been enabled. The Dr side is now narrowed from the Kmk
                // stored on the row, fetched with true as the second argument, unlike the
                // validation lookups, which pass false.
                TORMETO.Acc.BusinessEntity.BEKmk target01 = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true);
				// If the id resolves to no record, the Dr Hojo, Cyu, tax class and Bu cells keep
				// their earlier Enabled state, and DrTaxMoney stays enabled from the reset above.
				if (target01 != null)
				{
					((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrHojoCode).Enabled		= JournalCommonTools.GetHojoEnabled(target01);
					((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrCyuCode).Enabled		= JournalCommonTools.GetCyuEnabled(target01);
					((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrTaxClassCode).Enabled	= JournalCommonTools.GetTaxClassEnabled(target01);
                    // 部門管理が「なし」のときはセルの初期化はしない
                    if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrBuCode).Enabled = JournalCommonTools.GetBuEnabled(target01, this.Controller.XComp.Comp);
                    }
                    // 科目が消費税科目の場合は、消費税金額は常に入力不可
                    if (JournalCommonTools.IsConsumptionTaxKmk(target01) == true)
                    {
                        ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrTaxMoney).Enabled = false;
                    }
                    else
                    {
                        ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrTaxMoney).Enabled = IsEnableTaxMoneyCell(DrCrMode.Dr, row);
                    }
				}
			}
			else
			{
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrHojoCode).Enabled   = false;
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrCyuCode).Enabled   = false;
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrShoCode).Enabled   = false;
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrTaxClassCode).Enabled = false;
                // 部門管理が「なし」のときはセルの初期化はしない
                if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrBuCode).Enabled = false;
                }
                ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrTaxMoney).Enabled = false;
            }

			// The Cr side repeats the Dr steps. CrShoCode is left to the Hojo-based block below,
			// which sets it on every call.
			if (m_BEInputSlip.DataList[row].CrKmkId != 0)
			{
                TORMETO.Acc.BusinessEntity.BEKmk target01 = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true);
				if (target01 != null)
				{
					((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrHojoCode).Enabled		= JournalCommonTools.GetHojoEnabled(target01);
					((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrCyuCode).Enabled		= JournalCommonTools.GetCyuEnabled(target01);
					((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrTaxClassCode).Enabled	= JournalCommonTools.GetTaxClassEnabled(target01);
                    // 部門管理が「なし」のときはセルの初期化はしない
                    if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
				        ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrBuCode).Enabled		= JournalCommonTools.GetBuEnabled(target01, this.Controller.XComp.Comp);
                    }
                    // 科目が消費税科目の場合は、消費税金額は常に入力不可
                    if (JournalCommonTools.IsConsumptionTaxKmk(target01) == true)
                    {
                        ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrTaxMoney).Enabled = false;
                    }
                    else
                    {
    					((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrTaxMoney).Enabled	= IsEnableTaxMoneyCell(DrCrMode.Cr, row);
                    }

                }
			}
			else
			{
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrHojoCode).Enabled		= false;
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrCyuCode).Enabled		= false;
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrTaxClassCode).Enabled 	= false;
                // 部門管理が「なし」のときはセルの初期化はしない
                if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrBuCode).Enabled = false;
                }
                ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrTaxMoney).Enabled	= false;
			}

            // 補助科目に小科目があったら入力を許す
			if (m_BEInputSlip.DataList[row].DrHojoId > 0)
			{
                // The Sho cell is decided last and overrides the Dr no-Kmk branch. It is enabled
                // only when the row holds a positive Hojo id that resolves to a record for which
                // GetShoEnabled is true.
                TORMETO.Acc.BusinessEntity.BEHojo target01 = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].DrHojoId);
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrShoCode).Enabled	= 
                    (target01 != null) && JournalCommonTools.GetShoEnabled(target01);
			}
			else
			{
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.DrShoCode).Enabled	= false;
			}

			if (m_BEInputSlip.DataList[row].CrHojoId > 0)
			{
                // The same rule applies to the Cr side: a Hojo id of 0, or an id that does not
                // resolve, disables CrShoCode.
                TORMETO.Acc.BusinessEntity.BEHojo target01 = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].CrHojoId);
                ((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrShoCode).Enabled =
                    (target01 != null) && JournalCommonTools.GetShoEnabled(target01);
			}
			else
			{
				((TORMETO.Controls.TormetoView)this.Table).BodyColumns.GetCell(TORMETO.Acc.ClTools.Cells.CrShoCode).Enabled	= false;
			}
		}

		#region 次のフォーカス位置を抽出


        /// <summary>
        /// 科目の次のフォーカス位置を取得します。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetNextCellName_Kmk(int row, DrCrMode drCr, TORMETO.Acc.BusinessEntity.InputProgramClass programClass)
		{
            // drcrDefine supplies the body cell names for the requested side, so the same steps
            // return Dr or Cr cell names.
            IDrCrDefine drcrDefine = this.GetDrCrDefine(drCr);

            // 科目によって補助科目の必須化が変わる可能性があるため再取得する
            TORMETO.Acc.BusinessEntity.BEKmk beKmk = this.Controller.JournalMasters.GetKmk(GetKmkId(row, drCr), false);
            // With no Kmk on this side, the method returns an empty string. The exception is the
            // Dr side in the Kokuyo program with IsInputRemByCode off, where focus goes to
            // RemText.
            if (beKmk == null)
            {
                // 相手無しで全角スペースが入力されても相手科目が取れない場合は、入力不可で決定すれば終わりになる。
                if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Dr
                    && programClass == TORMETO.Acc.BusinessEntity.InputProgramClass.Kokuyo
                    && this.Controller.RefAndInputSetting.IsInputRemByCode == false)
                {
                    return TORMETO.Acc.ClTools.Cells.RemText;
                }
                return string.Empty;
            }
            // 科目にぶら下がっている補助科目が存在する場合、必ず補助科目のフォーカスを当ててエラーにする
            if (beKmk.HojoCount > 1)
            {
                // A count above 1 forces focus onto the Hojo cell even when a value is present,
                // while a count of exactly 1 passes on. Example: HojoCount 3 returns the Hojo cell
                // name, and HojoCount 1 continues to the Cyu check.
                return drcrDefine.BodyHojoCodeName;
            }
            if (beKmk.CyuCount > 1)
            {
                // This is tested after HojoCount, so a Kmk with both counts above 1 goes to the
                // Hojo cell.
                return drcrDefine.BodyCyuCodeName;
            }


            // 補助に内訳がひもづいていなければ、詳細内訳科目は作成できない
            if (beKmk.CyuCount == 1)
            {
                // The Sho check runs only when CyuCount is exactly 1, using the Hojo id already on
                // the row. With a count above 1 the method has already returned.
                TORMETO.Acc.BusinessEntity.BEHojo beHojo = this.Controller.JournalMasters.GetHojo(GetHojoId(row, drCr));
                if (beHojo != null)
                {
                    // 内訳科目にぶら下がっている詳細内訳科目が存在する場合、必ず詳細内訳科目のフォーカスを当ててエラーにする。
                    if (beHojo.ShoCount > 1)
                    {
                        return drcrDefine.BodyShoCodeName;
                    }
                }
            }

            // Kokuyo on Dr is handed to GetNextCellName_TaxAndBuAndRem. Kokuyo on Cr and Rensou on
            // either side go to GetNextCellName_TaxAndBuAndMoney.
            switch (programClass)
            {
                case InputProgramClass.Kokuyo:
                    if (drCr == DrCrMode.Dr)
                    {
                        return GetNextCellName_TaxAndBuAndRem(drCr, beKmk);
                    }
                    else
                    {
                        return GetNextCellName_TaxAndBuAndMoney(drCr, beKmk);
                    }
                case InputProgramClass.Rensou:
                    return GetNextCellName_TaxAndBuAndMoney(drCr, beKmk);
                default:
                    // Any other InputProgramClass throws TormetoArgumentException instead of
                    // returning a cell name.
                    throw new TORMETO.BaseFramework.TormetoArgumentException("想定してない入力プログラムが指定されました。");
            }
        }

        /// <summary>
        /// 補助科目の次のフォーカス位置を取得します。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetNextCellName_Hojo(int row, DrCrMode drCr, TORMETO.Acc.BusinessEntity.InputProgramClass programClass)
        {
            IDrCrDefine drcrDefine = this.GetDrCrDefine(drCr);


            // 補助科目によって小科目・税・部門の必須化が変わる可能性があるため再取得する
            TORMETO.Acc.BusinessEntity.BEHojo beHojo = this.Controller.JournalMasters.GetHojo(GetHojoId(row, drCr));
            // A missing Hojo gives the same result as a missing Kmk in GetNextCellName_Kmk:
            // RemText for Kokuyo Dr with IsInputRemByCode off, otherwise an empty string.
            if (beHojo == null)
            {
                // 相手無しで全角スペースが入力されても相手科目が取れない場合は、入力不可で決定すれば終わりになる。
                if (drCr == TORMETO.Acc.BusinessEntity.DrCrMode.Dr
                    && programClass == TORMETO.Acc.BusinessEntity.InputProgramClass.Kokuyo
                    && this.Controller.RefAndInputSetting.IsInputRemByCode == false)
                {
                    return TORMETO.Acc.ClTools.Cells.RemText;
                }
                return string.Empty;
            }

            // 補助にぶら下がっている小科目が存在し、必ず小科目のフォーカスを当ててエラーにする
            if (beHojo.HojoType == HojoType.Cyu && beHojo.ShoCount > 1)
            {
                // Only a Cyu-type record with more than one Sho sends focus to the Sho cell. A
                // Hojo-type record skips this step whatever its ShoCount.
                return drcrDefine.BodyShoCodeName;
            }

            // The Kmk for the next step comes from the record's own KmkId, not from the row.
            TORMETO.Acc.BusinessEntity.BEKmk beKmk = this.Controller.JournalMasters.GetKmk(beHojo.KmkId, false);
            // The dispatch matches GetNextCellName_Kmk, including the exception for an unknown
            // program class.
            switch (programClass)
            {
                case InputProgramClass.Kokuyo:
                    if (drCr == DrCrMode.Dr)
                    {
                        return GetNextCellName_TaxAndBuAndRem(drCr, beKmk);
                    }
                    else
                    {
                        return GetNextCellName_TaxAndBuAndMoney(drCr, beKmk);
                    }
                case InputProgramClass.Rensou:
                    return GetNextCellName_TaxAndBuAndMoney(drCr, beKmk);
                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException("想定してない入力プログラムが指定されました。");
            }
        }

        /// <summary>
        /// 次のフォーカス位置を抽出
        /// </summary>
        /// <param name="row"></param>
        /// <param name="focusedCellName"></param>
		/// <param name="direction"></param>
		/// <remarks>[方向キー入力] ['Enter][Tab]キーの取得</remarks>
        private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
        {
            // A210 and A710 use the Kokuyo rules, and A220 and A720 use the Rensou rules. Any
            // other ProgramId yields an empty string.
            switch (ProgramId)
			{
                case "A210":
                case "A710":
                    return GetNextFocusCellNameKokuyo(row, focusedCellName, direction);

				case "A220":
				case "A720":
                    return GetNextFocusCellNameRensou(row, focusedCellName, direction);

				default:
                    return string.Empty;
			}
		}
        #endregion
    }
}
