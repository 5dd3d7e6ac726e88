/*
 * Decides, for one row of the TableDenp journal grid, which body cells can be edited and where
 * focus goes on Enter or Shift+Enter. ControlCellsDisable turns the body cells off, and
 * ControlCellsEnabled turns them back on for one row, judging the sub-code and tax cells from the
 * Dr (Main) and Cr (Match) account masters looked up through Controller.JournalMasters.
 * GetNextFocusCellName picks a GetNextCellName_* helper from the focused cell's name; the helper
 * reads the row's account, sub-account and tax data and returns the next cell name, or
 * string.Empty when no move is defined. GetOnLineValue fills blank code and summary cells from the
 * row above. ShowAutoRefDialog loads the auto-entry reference popup and places it under the row's
 * KmkCodeMain cell.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.ClientTemplates.OutputClients;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 出力帳票メインフォーム
	/// </summary>
	public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
	{
		#region メソッド

        /// <summary>
        /// Sets Enabled to false on the body cells of both sides, plus the remark, summary and
        /// number cells. ControlCellsEnabled can then switch them back on for the row in use.
        /// </summary>
        private void ControlCellsDisable()
		{
			bool enabled = false;

			// The cell names here must match the column names used by ControlCellsEnabled and the
			// focus helpers below, since all of them address cells by string.
			TableDenp.BodyColumns.GetCell("MoneyTextMain").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("ConsumptionTaxTextMain").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("KmkCodeMain").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("HojoCodeMain").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("CyuCodeMain").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("ShoCodeMain").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("TaxClassCodeMain").Enabled = enabled;
			// The BuCode cells are only touched when BuManageMode is not NotManage. Otherwise they
			// keep whatever state they had.
			if (this.Controller.GetBuManageMode != BuManageMode.NotManage)
			{
				TableDenp.BodyColumns.GetCell("BuCodeMain").Enabled = enabled;
			}

			TableDenp.BodyColumns.GetCell("RemCode").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("Summary").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("Number1").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("Number2").Enabled = enabled;

			TableDenp.BodyColumns.GetCell("KmkCodeMatch").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("HojoCodeMatch").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("CyuCodeMatch").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("ShoCodeMatch").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("TaxClassCodeMatch").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("MoneyTextMatch").Enabled = enabled;
			TableDenp.BodyColumns.GetCell("ConsumptionTaxTextMatch").Enabled = enabled;
			if (this.Controller.GetBuManageMode != BuManageMode.NotManage)
			{
				TableDenp.BodyColumns.GetCell("BuCodeMatch").Enabled = enabled;
			}
		}

        /// <summary>
        /// Returns the value to store in a cell: a non-empty new value as given, or, for blank
        /// account, sub-code, department or summary cells, the value of the same cell one row up.
        /// For example, a blank Summary on row 3 takes row 2's Summary. Row 0 has no row above, so
        /// it keeps the blank value.
        /// </summary>
        private object GetOnLineValue(int row, string cellName, object newCellValue)
        {
            object value = newCellValue;

            // A value counts as blank when it is null or its ToString() is empty. Any other value
            // is returned at once, whatever the cell.
            if (newCellValue != null && !string.IsNullOrEmpty(newCellValue.ToString()))
                return value;

            if (cellName == "KmkCodeMain" || cellName == "KmkCodeMatch")
            {
                // Every branch uses the same guard and lookup. Only the set of cell names differs,
                // so a new copy-down cell needs only another name test.
                if (row < 1)
                    return value;
                value = TableDenp.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "HojoCodeMain" || cellName == "HojoCodeMatch"
                || cellName == "CyuCodeMain" || cellName == "CyuCodeMatch")
            {
                if (row < 1)
                    return value;
                value = TableDenp.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "ShoCodeMain" || cellName == "ShoCodeMatch")
            {
                if (row < 1)
                    return value;
                value = TableDenp.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "BuCodeMain" || cellName == "BuCodeMatch")
            {
                if (row < 1)
                    return value;
                value = TableDenp.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "Summary")
            {
                if (row < 1)
                    return value;
                value = TableDenp.GetCellValue(row - 1, cellName);
            }
            // Cells outside the listed names, such as money or tax cells, return the blank new
            // value as it came in, with no copy-down.
            return value;
        }

		/// <summary>
		/// 各列のセルを編集モードに応じた状態にします
		/// </summary>
		/// <param name="row"></param>
		private void ControlCellsEnabled(int row)
		{
            // With no data source or no Comp there is nothing to judge against, so the cells keep
            // their current state.
            if (Controller.DataSource == null || Comp == null)
                return;

            // These cells are enabled on every row regardless of the account chosen.
            TableDenp.BodyColumns.GetCell("KmkCodeMain").Enabled = true;
            TableDenp.BodyColumns.GetCell("MoneyTextMain").Enabled = true;
            TableDenp.BodyColumns.GetCell("RemCode").Enabled = true;
            TableDenp.BodyColumns.GetCell("Summary").Enabled = true;
            TableDenp.BodyColumns.GetCell("Number1").Enabled = true;
            TableDenp.BodyColumns.GetCell("Number2").Enabled = true;
            TableDenp.BodyColumns.GetCell("KmkCodeMatch").Enabled = true;
            TableDenp.BodyColumns.GetCell("MoneyTextMatch").Enabled = true;

            // The tax-money cells are judged per side. Dr reads MainElements and Cr reads
            // MatchElements inside IsEnableTaxMoneyCell.
            BEDealReceivedJournal denpEntity = GetDenpEntity(row);
            //消費税
            BEKmk kmkMain = Controller.JournalMasters.GetKmk(ViewDocument.InputSlipDataList[row].MainElements.KmkId, false);
            // kmkMain may be null when KmkId has no master record. IsEnableTaxMoneyCell passes it
            // on to Controller.IsConsumptionTaxKmk.
            TableDenp.BodyColumns.GetCell("ConsumptionTaxTextMain").Enabled = IsEnableTaxMoneyCell(DrCrMode.Dr, row, kmkMain);
            BEKmk kmkMatch = Controller.JournalMasters.GetKmk(ViewDocument.InputSlipDataList[row].MatchElements.KmkId, false);
            TableDenp.BodyColumns.GetCell("ConsumptionTaxTextMatch").Enabled = IsEnableTaxMoneyCell(DrCrMode.Cr, row, kmkMatch);

            // 科目から補助選択有効判定
            if (denpEntity.MainElements.KmkId != 0)
            {
                // If the account id is set but no master is found, the Main sub-code, tax class
                // and department cells keep the state they had before.
                if (kmkMain != null)
                {
                    TableDenp.BodyColumns.GetCell("HojoCodeMain").Enabled = JournalCommonTools.GetHojoEnabled(kmkMain);
                    TableDenp.BodyColumns.GetCell("CyuCodeMain").Enabled = JournalCommonTools.GetCyuEnabled(kmkMain);
                    TableDenp.BodyColumns.GetCell("TaxClassCodeMain").Enabled = JournalCommonTools.GetTaxClassEnabled(kmkMain);
                    if (Controller.GetBuManageMode != BuManageMode.NotManage)
                        TableDenp.BodyColumns.GetCell("BuCodeMain").Enabled = GetBuEnabled(kmkMain);
                }
            }
            else
            {
                // With no account chosen, the sub-code cells are disabled but the tax class stays
                // editable.
                TableDenp.BodyColumns.GetCell("HojoCodeMain").Enabled = false;
                TableDenp.BodyColumns.GetCell("CyuCodeMain").Enabled = false;
                TableDenp.BodyColumns.GetCell("ShoCodeMain").Enabled = false;
                // ShoCodeMain is set here too, but the HojoId check further down runs later, so
                // that later step decides the final state of ShoCodeMain.
                TableDenp.BodyColumns.GetCell("TaxClassCodeMain").Enabled = true;
                if (Controller.GetBuManageMode != BuManageMode.NotManage)
                    TableDenp.BodyColumns.GetCell("BuCodeMain").Enabled = false;
            }
            // 相手科目から補助選択有効判定
            if (denpEntity.MatchElements.KmkId != 0)
            {
                if (kmkMatch != null)
                {
                    TableDenp.BodyColumns.GetCell("HojoCodeMatch").Enabled = JournalCommonTools.GetHojoEnabled(kmkMatch);
                    TableDenp.BodyColumns.GetCell("CyuCodeMatch").Enabled = JournalCommonTools.GetCyuEnabled(kmkMatch);
                    TableDenp.BodyColumns.GetCell("TaxClassCodeMatch").Enabled = JournalCommonTools.GetTaxClassEnabled(kmkMatch);
                    if (Controller.GetBuManageMode != BuManageMode.NotManage)
                        TableDenp.BodyColumns.GetCell("BuCodeMatch").Enabled = GetBuEnabled(kmkMatch);
                }
            }
            else
            {
                TableDenp.BodyColumns.GetCell("HojoCodeMatch").Enabled = false;
                TableDenp.BodyColumns.GetCell("CyuCodeMatch").Enabled = false;
                TableDenp.BodyColumns.GetCell("ShoCodeMatch").Enabled = false;
                TableDenp.BodyColumns.GetCell("TaxClassCodeMatch").Enabled = true;
                if (Controller.GetBuManageMode != BuManageMode.NotManage)
                    TableDenp.BodyColumns.GetCell("BuCodeMatch").Enabled = false;
            }

            // 子科目有効判定
            if (denpEntity.MainElements.HojoId > 0)
            {
                // The Sho cell depends on the chosen sub-account (HojoId > 0), not on the account.
                // GetShoEnabled judges it from that sub-account's master.
                BEHojoSimple hojoMain = Controller.JournalMasters.GetHojoSimple(denpEntity.MainElements.HojoId);
                TableDenp.BodyColumns.GetCell("ShoCodeMain").Enabled = JournalCommonTools.GetShoEnabled(hojoMain);
            }
            else
            {
                // A HojoId of zero or below means no sub-account is chosen, so its child code
                // cannot be entered.
                TableDenp.BodyColumns.GetCell("ShoCodeMain").Enabled = false;
            }

            if (denpEntity.MatchElements.HojoId > 0)
            {
                BEHojoSimple hojoMatch = Controller.JournalMasters.GetHojoSimple(denpEntity.MatchElements.HojoId);
                TableDenp.BodyColumns.GetCell("ShoCodeMatch").Enabled = JournalCommonTools.GetShoEnabled(hojoMatch);
            }
            else
            {
                TableDenp.BodyColumns.GetCell("ShoCodeMatch").Enabled = false;
            }
		}

		/// <summary>
		/// 課税区分・科目から消費税が入力可能かを返します。
		/// </summary>
		/// <param name="drCr"></param>
		/// <param name="row"></param>
		/// <param name="kmk"></param>
		/// <returns></returns>
		private bool IsEnableTaxMoneyCell(DrCrMode drCr, int row, BEKmk kmk)
		{
            BEDealJournalElements denpMain;
            
            // Only one branch of the conditional runs, so GetDenpEntity is called once.
            denpMain = drCr == DrCrMode.Dr ? GetDenpEntity(row).MainElements : GetDenpEntity(row).MatchElements;

            // A tax class id with no matching class in DataSource disables the tax-money cell
            // outright.
            if (Controller.DataSource.GetTaxClass(denpMain.TaxClassId) != null)
            {
                // 消費税が0円以外かつ金額が0円以外かつ科目区分が消費税以外時
                // 課税区分が非課税、不課税以外（外税の時）
                if (Controller.DataSource.GetTaxClass(denpMain.TaxClassId).Rate != 0 && denpMain.Money != 0
                && !Controller.IsConsumptionTaxKmk(kmk)
                 && denpMain.TaxCalcMode != TaxCalcMode.NoTax
                 && denpMain.TaxCalcMode != TaxCalcMode.NonSubject)
                {
                    // Enabled only when all hold: the rate is non-zero, the money is non-zero, the
                    // account is not a consumption-tax account, and the calc mode is neither NoTax
                    // nor NonSubject. For example, a rate of 10 with money 0 returns false.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

		}
        
		/// <summary>
		/// Used by the forward focus helpers to decide whether to stop at the TaxClass cell. Unlike
		/// IsEnableTaxMoneyCell, it reads the row from ViewDocument.InputSlipDataList and the tax
		/// class from JournalMasters.
		/// </summary>
		private bool GetTaxMoneyEnable(DrCrMode drCr, int row, BEKmk kmk)
		{
            BEDealReceivedJournal denpMain;
            
            // The same row's Main or Match elements supply the tax class id, calc mode and money,
            // chosen by drCr.
            denpMain = this.ViewDocument.InputSlipDataList[row];
			
			int taxClassId = drCr == DrCrMode.Dr ? denpMain.MainElements.TaxClassId : denpMain.MatchElements.TaxClassId;
			TaxCalcMode calcMode = drCr == DrCrMode.Dr ? denpMain.MainElements.TaxCalcMode : denpMain.MatchElements.TaxCalcMode;

            // An unknown tax class id returns false before kmk is read.
            BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(taxClassId);
            if (taxClass != null)
            {
                // 税率が0以外かつ金額が0円以外かつ科目区分が出金・入金で、演算区分が非課税以外の時
                if (taxClass.Rate != 0 && (drCr == DrCrMode.Dr ? denpMain.MainElements.Money : denpMain.MatchElements.Money) != 0 &&
                    (kmk.SpecialMode == KmkSpecialMode.Deposit || kmk.SpecialMode == KmkSpecialMode.Withdrawal) &&
                    calcMode != TaxCalcMode.NoTax)
                {
                    // True needs a non-zero rate, non-zero money on that side, an account with
                    // SpecialMode Deposit or Withdrawal, and a calc mode other than NoTax. kmk is
                    // dereferenced only once the rate and money tests pass, so it must be non-null
                    // by then.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
		}
        #region ユーザ入力支援
		/// <summary>
		/// 科目コードリファレンスダイアログにオートマスタリストを表示します。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="showMessage"></param>
		private void ShowAutoRefDialog(int row, bool showMessage)
		{
			// Does nothing if the dialog was never created or is already on screen. A second call
			// while it is open does not reload its items.
			if (this.m_RefDialogAuto == null || this.m_RefDialogAuto.Visible)
			{
				return;
			}

			// Keeps only auto entries with no manager, department or account lock, whose MgrId is
			// 0 or equals the data source's MgrId. An entry with MgrId 0 therefore appears for
			// every manager.
			List<TORMETO.Acc.BusinessEntity.BEAuto> autoList = Controller.AutoList.FindAll(delegate(TORMETO.Acc.BusinessEntity.BEAuto auto)
			{
				return auto.MgrLockType == MasterLockType.None &&
					auto.BuLockType == MasterLockType.None &&
					auto.KmkLockType == MasterLockType.None &&
					((auto.MgrId == 0) || (auto.MgrId == Controller.DataSource.MgrId));
			});

			// The item list is replaced, not appended, so each opening shows only the current
			// filter result.
			this.m_RefDialogAuto.Items.Clear();
			this.m_RefDialogAuto.Items.AddRange(autoList);

			// When nothing is displayable the dialog stays hidden. The information message appears
			// only if showMessage is true.
			if (!this.m_RefDialogAuto.HasDisplayItems)
			{
				if (showMessage)
				{
					//表示できるデータがありません。
					TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.Controller.ClientInfo.Caption);
				}
				return;
			}

			// The dialog is placed just below the row's KmkCodeMain cell. The cell rectangle,
			// taken relative to this form, is mapped to screen coordinates by PointToScreen.
			Rectangle rect = TableDenp.GetCellRectangle(this, row, "KmkCodeMain");
			this.m_RefDialogAuto.Location = this.PointToScreen(new Point(rect.X, rect.Bottom));
			this.m_RefDialogAuto.Show(this);
		}
		
		#endregion
		private bool GetBuEnabled(TORMETO.Acc.BusinessEntity.BEKmk kmk)
		{
			// A MgrId of 0 always disables the department cell, whatever the account says.
			if (Controller.DataSource.MgrId == 0)
			{
				return false;
			}
			// Otherwise JournalCommonTools decides from the account and Comp.
			return JournalCommonTools.GetBuEnabled(kmk, this.Comp);
		}

		/// <summary>
		/// Maps the focused cell to the next cell name: direction true moves forward (Enter), false
		/// moves backward (Shift+Enter). A cell name not listed for the given direction returns
		/// string.Empty; examples are Number2 or the tax-money cells forward, and KmkCodeMain
		/// backward.
		/// </summary>
		private string GetNextFocusCellName(int row, string focusedCellName,bool direction)
		{
			string nextCellName = string.Empty;

			// Both side accounts are looked up up front because several branches need the
			// department flag of either side.
			BEKmk kmkMain = Controller.JournalMasters.GetKmk(this.ViewDocument.InputSlipDataList[row].MainElements.KmkId, false);
			BEKmk kmkMatch = Controller.JournalMasters.GetKmk(this.ViewDocument.InputSlipDataList[row].MatchElements.KmkId, false);

			// Either account may be null here; it is passed as-is to GetBuEnabled.
			bool isBuEnabledMain = GetBuEnabled(kmkMain);
			bool isBuEnabledMatch = GetBuEnabled(kmkMatch);
            
           

			// Forward order runs through the Main side, ending at MoneyTextMain. It moves on to
			// KmkCodeMatch and the Match side, then to RemCode, Summary, Number1 and Number2. The
			// helpers skip cells the row's masters leave unused.
			if (direction == true)
			{
				// Enterキーによる次のセル
				if (focusedCellName == "KmkCodeMain")
				{
					nextCellName = GetNextCellName_Kmk(row, DrCrMode.Dr, direction);
				}
				else if (focusedCellName == "HojoCodeMain")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
				else if (focusedCellName == "CyuCodeMain")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
				else if (focusedCellName == "ShoCodeMain")
				{
					// From Sho there is no further sub-code, so the tax, department or money
					// choice goes straight to GetNextCellName_TaxAndBuAndMoney.
					nextCellName = GetNextCellName_TaxAndBuAndMoney(DrCrMode.Dr, kmkMain);
				}
				else if (focusedCellName == "TaxClassCodeMain")
				{
					nextCellName = GetNextCellName_TaxClass(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
				else if (focusedCellName == "BuCodeMain")
				{
					nextCellName = GetNextCellName_Bu(row, DrCrMode.Dr, direction);
				}
				else if (focusedCellName == "MoneyTextMain")
				{
					nextCellName = GetNextCellName_Money(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
				else if (focusedCellName == "KmkCodeMatch")
				{
					nextCellName = GetNextCellName_Kmk(row, DrCrMode.Cr, direction);
				}
				else if (focusedCellName == "HojoCodeMatch")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Cr, isBuEnabledMatch, direction);
				}
				else if (focusedCellName == "CyuCodeMatch")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Cr, isBuEnabledMatch, direction);
				}
				else if (focusedCellName == "ShoCodeMatch")
				{
					nextCellName = GetNextCellName_TaxAndBuAndMoney(DrCrMode.Cr, kmkMatch);
				}
				else if (focusedCellName == "TaxClassCodeMatch")
				{
					nextCellName = GetNextCellName_TaxClass(row, DrCrMode.Cr, isBuEnabledMatch, direction);
				}
				else if (focusedCellName == "BuCodeMatch")
				{
					nextCellName = GetNextCellName_Bu(row, DrCrMode.Cr, direction);
                    nextCellName = "MoneyTextMatch";
				}
				else if (focusedCellName == "MoneyTextMatch")
				{
					nextCellName = GetNextCellName_Money(row, DrCrMode.Cr, isBuEnabledMatch, direction);
				}
				else if (focusedCellName == "RemCode")
				{
                    // The trailing cells are fixed in order and need no master lookup.
                    nextCellName = "Summary";
				}
				else if (focusedCellName == "Summary")
				{
                    nextCellName = "Number1";
				}
				else if (focusedCellName == "Number1")
				{
                    nextCellName = "Number2";
				}
			}
			else
			{
				// Shift＋Enterキーによる前のセル
				
				if (focusedCellName == "Number2")
				{
					nextCellName = "Number1";
				}
				else if (focusedCellName == "Number1")
				{
					nextCellName = "Summary";
				}
				else if (focusedCellName == "Summary")
				{
					nextCellName = "RemCode";
				}
                else if (focusedCellName == "RemCode")
                {
                    // Backward from RemCode goes to the Match side, which GetNextCellName_RemCode
                    // resolves using the Match account.
                    nextCellName = GetNextCellName_RemCode(row, direction,kmkMatch);
                }

                // 貸方側
				else if (focusedCellName == "ConsumptionTaxTextMatch")
				{
					nextCellName = "MoneyTextMatch";
				}
				else if (focusedCellName == "MoneyTextMatch")
				{
					nextCellName = GetNextCellName_Money(row, DrCrMode.Cr, isBuEnabledMatch,direction);
				}
				else if (focusedCellName == "BuCodeMatch")
				{
					nextCellName = GetNextCellName_Bu(row, DrCrMode.Cr,direction);
				}
				else if (focusedCellName == "TaxClassCodeMatch")
				{
					nextCellName = GetNextCellName_TaxClass(row, DrCrMode.Cr, isBuEnabledMatch,direction);
				}
				else if (focusedCellName == "ShoCodeMatch")
				{
					nextCellName = GetNextCellName_Sho(row, DrCrMode.Cr, isBuEnabledMatch, direction);

				}
				else if (focusedCellName == "CyuCodeMatch")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Cr, isBuEnabledMatch, direction);
				}
				else if (focusedCellName == "HojoCodeMatch")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Cr, isBuEnabledMatch, direction);
				}
				else if (focusedCellName == "KmkCodeMatch")
				{
					// Backward from KmkCodeMatch crosses to the Main side's money or tax-money
					// cell.
					nextCellName = GetNextCellName_Kmk(row, DrCrMode.Cr, direction);
				}

                // 借方側
				else if (focusedCellName == "ConsumptionTaxTextMain")
				{
					nextCellName = "MoneyTextMain";
				}
				else if (focusedCellName == "MoneyTextMain")
				{
					nextCellName = GetNextCellName_Money(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
				else if (focusedCellName == "BuCodeMain")
				{
					nextCellName = GetNextCellName_Bu(row, DrCrMode.Dr, direction);
				}
				else if (focusedCellName == "TaxClassCodeMain")
				{
					nextCellName = GetNextCellName_TaxClass(row, DrCrMode.Dr, isBuEnabledMatch, direction);
				}
				else if (focusedCellName == "ShoCodeMain")
				{
					nextCellName = GetNextCellName_Sho(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
				else if (focusedCellName == "CyuCodeMain")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
				else if (focusedCellName == "HojoCodeMain")
				{
					nextCellName = GetNextCellName_Hojo(row, DrCrMode.Dr, isBuEnabledMain, direction);
				}
			}
			// string.Empty is returned when no branch matched.
			return nextCellName;
		}

        /// <summary>
        /// Forward from the department cell always goes to the same side's money cell. Backward
        /// walks up the code chain and stops at the first cell the account uses: TaxClass, then
        /// Sho, Cyu, Hojo, and finally Kmk.
        /// </summary>
        private string GetNextCellName_Bu(int row, DrCrMode drCr, bool direction)
		{
			BEKmk kmk = Controller.JournalMasters.GetKmk(GetDataKmkId(row, drCr), false);
			if (direction)
			{
				return drCr == DrCrMode.Dr ? "MoneyTextMain" : "MoneyTextMatch";
			}

			// A missing account or one that allows a tax class goes back to TaxClass. For example,
			// an account with a fixed tax class and ShoCount 2 goes back to Sho.
			if (kmk == null || JournalCommonTools.GetTaxClassEnabled(kmk))
			{
				return drCr == DrCrMode.Dr ? "TaxClassCodeMain" : "TaxClassCodeMatch";
			}

			// The kmk != null tests are redundant after the previous return but harmless.
			if (kmk != null && kmk.ShoCount > 0)
			{
				return drCr == DrCrMode.Dr ? "ShoCodeMain" : "ShoCodeMatch";
			}

			if (kmk != null && kmk.CyuCount > 0)
			{
				return drCr == DrCrMode.Dr ? "CyuCodeMain" : "CyuCodeMatch";
			}

			if (kmk != null && kmk.HojoCount > 0)
			{
				return drCr == DrCrMode.Dr ? "HojoCodeMain" : "HojoCodeMatch";
			}

			return drCr == DrCrMode.Dr ? "KmkCodeMain" : "KmkCodeMatch";
        }

		/// <summary>
		/// 科目から、次のセルを求めます。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCr"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		private string GetNextCellName_Kmk(int row, DrCrMode drCr, bool direction)
		{
			// Forward from an account cell picks the first sub-code cell with a real choice to
			// make; backward crosses to the other side or to the row's end.
			BEKmk kmk = Controller.JournalMasters.GetKmk(GetDataKmkId(row, drCr), false);

			if (direction)
			{
				if (kmk == null)
				{
                    return drCr == DrCrMode.Dr ? "TaxClassCodeMain" : "TaxClassCodeMatch";
				}

				// Counts above 1 mean a choice is needed. An account with exactly one Hojo or Cyu
				// does not stop at that cell on Enter.
				if (kmk.HojoCount > 1)
				{
                    return drCr == DrCrMode.Dr ? "HojoCodeMain" : "HojoCodeMatch";
				}

				if (kmk.CyuCount > 1)
				{
					return drCr == DrCrMode.Dr ? "CyuCodeMain" : "CyuCodeMatch";
				}
				// With a single Cyu, the chosen sub-account decides: Sho gets focus only when it
				// offers more than one child. For example, ShoCount 3 goes to Sho and ShoCount 1
				// falls through.
				if (kmk.CyuCount == 1)
				{
					BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(GetDataHojoId(row, drCr));

					if (hojo != null)
					{
						if (hojo.ShoCount > 1)
						{
							return drCr == DrCrMode.Dr ? "ShoCodeMain" : "ShoCodeMatch";
						}
					}
				}

				// When no sub-code cell needs input, tax class, department or money is chosen by
				// GetNextCellName_TaxAndBuAndMoney.
				return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
			}
			else
			{
				// Backward from the Match account lands on the Main side. The Main consumption-tax
				// cell is chosen only when the Main account allows a tax class (or is missing) and
				// Main TaxMoney is above 0; otherwise MoneyTextMain.
				if (drCr == DrCrMode.Cr)
				{
					BEDealReceivedJournal denp = GetDenpEntity(row);
					BEKmk kmkMain = Controller.JournalMasters.GetKmk(GetDataKmkId(row, DrCrMode.Dr), false);

					if (kmkMain == null || JournalCommonTools.GetTaxClassEnabled(kmkMain))
					{
						if (denp.MainElements.TaxMoney > 0)
							return "ConsumptionTaxTextMain";
					}
					return "MoneyTextMain";

				}
				else
				{
					// Backward from the Main account returns Number2, the last cell in the forward
					// order.
					return "Number2";
				}
			}			
		}

		/// <summary>
		/// 補助から、次のセル方向を求めます。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCr"></param>
		/// <param name="isBuEnabled"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		private string GetNextCellName_Hojo(int row, DrCrMode drCr, bool isBuEnabled, bool direction)
		{
			// Serves both the Hojo and Cyu cells. Either way the sub-account is read through
			// GetDataHojoId.
			BEKmk kmk = Controller.JournalMasters.GetKmk(GetDataKmkId(row, drCr), false);
			BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(GetDataHojoId(row, drCr));
            if (direction)
            {
                // With no sub-account chosen, Enter yields string.Empty, which
                // GetNextFocusCellName passes back unchanged.
                if (hojo == null)
                    return string.Empty;

                if (hojo != null)
                {
                    // Only a Cyu-type sub-account with more than one child sends focus to Sho.
                    if (hojo.HojoType == HojoType.Cyu)
                    {
                        if (hojo.ShoCount > 1)
                        {
                            return drCr == DrCrMode.Dr ? "ShoCodeMain" : "ShoCodeMatch";
                        }
                    }
                }
                // The TaxClass cell is visited when GetTaxMoneyEnable holds, that is for deposit
                // or withdrawal accounts with a taxed, non-zero amount. Otherwise the department
                // cell is next if enabled.
                if (GetTaxMoneyEnable(drCr, row, kmk))
                {
                    return drCr == DrCrMode.Dr ? "TaxClassCodeMain" : "TaxClassCodeMatch";
                }
                if (isBuEnabled)
                {
                    return drCr == DrCrMode.Dr ? "BuCodeMain" : "BuCodeMatch";
                }

                return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
            }
            else
            {

                
                // Backward from any Hojo or Cyu cell always returns to the same side's account
                // cell.
                return drCr == DrCrMode.Dr ? "KmkCodeMain" : "KmkCodeMatch";
            }
		}

		/// <summary>
		/// 子科目から、次のセルを求めます。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCr"></param>
		/// <param name="isBuEnabled"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		private string GetNextCellName_Sho(int row, DrCrMode drCr, bool isBuEnabled, bool direction)
		{

            // Looks up the chosen child sub-account via GetDataShoId. Forward follows the same
            // tax, department and money order as the Hojo helper.
            BEKmk kmk = Controller.JournalMasters.GetKmk(GetDataKmkId(row, drCr), false);
            BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(GetDataShoId(row, drCr));
            if (direction)
            {
                // With no child chosen, Enter yields string.Empty.
                if (hojo == null)
                    return string.Empty;

                if (GetTaxMoneyEnable(drCr, row, kmk))
                {
                    return drCr == DrCrMode.Dr ? "TaxClassCodeMain" : "TaxClassCodeMatch";
                }
                if (isBuEnabled)
                {
                    return drCr == DrCrMode.Dr ? "BuCodeMain" : "BuCodeMatch";
                }

                return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
            }
            else
            {
                // Backward from Sho always goes to the Cyu cell of the same side, even when the
                // account uses Hojo instead.
                return drCr == DrCrMode.Dr ? "CyuCodeMain" : "CyuCodeMatch";
            }

		}

		/// <summary>
		/// 消費税から、次のセルを求めます。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCr"></param>
		/// <param name="isBuEnabled"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		private string GetNextCellName_TaxClass(int row, DrCrMode drCr, bool isBuEnabled, bool direction)
		{   // 部門
            // Forward from the tax class depends only on isBuEnabled: department if enabled, else
            // money. No master is read.
            if (direction)
            {
                string bumon = drCr == DrCrMode.Dr ? "BuCodeMain" : "BuCodeMatch";
                string money = drCr == DrCrMode.Dr ? "MoneyTextMain" : "MoneyTextMatch";

                if (!isBuEnabled)
                {
                    return money;
                }
                else
                {
                    return bumon;
                }
            }
			// Backward needs the account, the sub-account and the child to find the deepest code
			// cell that is in use.
			BEKmk kmk = Controller.JournalMasters.GetKmk(GetDataKmkId(row, drCr), false);
			BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(GetDataHojoId(row, drCr));
			BEHojoSimple sho = Controller.JournalMasters.GetHojoSimple(GetDataShoId(row, drCr));

			string shoName = drCr == DrCrMode.Dr ? "ShoCodeMain" : "ShoCodeMatch";
			string cyuName = drCr == DrCrMode.Dr ? "CyuCodeMain" : "CyuCodeMatch";
			string hojoName = drCr == DrCrMode.Dr ? "HojoCodeMain" : "HojoCodeMatch";
			string kmkName = drCr == DrCrMode.Dr ? "KmkCodeMain" : "KmkCodeMatch";

			if (kmk == null)
			{
				return kmkName;
			}

			// A chosen child always wins and returns Sho. With none, an account with Hojo entries
			// goes to Hojo, and a Cyu account goes to Cyu unless its sub-account has children.
			if (sho == null)
			{
				if (kmk.HojoCount > 0)
				{
					kmkName = hojoName;
				}
				else if (kmk.CyuCount > 0)
				{
					kmkName = cyuName;
					// For example, HojoCount 0, CyuCount 2 and a sub-account with ShoCount 3
					// return Sho even though no child is chosen yet.
					if (hojo != null && hojo.ShoCount > 0)
					{
						return shoName;
					}
				}
			}
			else
			{
				// A non-null sho means a child sub-account is set, so Sho is the nearest cell
				// back.
				return shoName;
			}
			// kmkName may have been replaced with the Hojo or Cyu name above. It stays the account
			// cell when the account has neither.
			return kmkName;
		}

		/// <summary>
		/// 金額から、次のセルを求めます。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCr"></param>
		/// <param name="isBuEnabled"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		private string GetNextCellName_Money(int row, DrCrMode drCr, bool isBuEnabled, bool direction)
		{
            // Forward from money leaves the side: Dr goes to KmkCodeMatch and Cr goes to RemCode.
            if (direction)
            {

                return drCr == DrCrMode.Dr ? "KmkCodeMatch" : "RemCode";
            }

			// Backward from money visits the department first when it is enabled.
			if (isBuEnabled)
			{
				return drCr == DrCrMode.Dr ? "BuCodeMain" : "BuCodeMatch";
			}

			BEKmk kmk = Controller.JournalMasters.GetKmk(GetDataKmkId(row, drCr), false);
			// Then the tax class, if the account allows one or is missing; otherwise the deepest
			// sub-code in use.
			if (kmk == null || JournalCommonTools.GetTaxClassEnabled(kmk))
			{
				return drCr == DrCrMode.Dr ? "TaxClassCodeMain" : "TaxClassCodeMatch";
			}

			if (kmk != null)
			{
				// Hojo is tested before Cyu. An account with both counts above 0 goes back to
				// Hojo.
				if (kmk.HojoCount > 0)
				{
					return drCr == DrCrMode.Dr ? "HojoCodeMain" : "HojoCodeMatch";
				}
				else if (kmk.CyuCount > 0)
				{
					BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(GetDataHojoId(row, drCr));

					if (hojo != null && hojo.ShoCount > 0)
					{
						return drCr == DrCrMode.Dr ? "ShoCodeMain" : "ShoCodeMatch";
					}
					return drCr == DrCrMode.Dr ? "CyuCodeMain" : "CyuCodeMatch";
				}
			}
			// An account with no tax class, Hojo or Cyu returns to its own account cell.
			return drCr == DrCrMode.Dr ? "KmkCodeMain" : "KmkCodeMatch";
		}
        #endregion 
	}
}
