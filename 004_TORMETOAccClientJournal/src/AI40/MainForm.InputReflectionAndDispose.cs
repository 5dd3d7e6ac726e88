/*
 * Copies values entered in the slip input fields into the slip grid TableDenp and, for some
 * fields, into the slip entities held by ViewDocument, using the same row index for both. Money
 * and tax go to the Main or Match column pair chosen by DrCrMode, and a zero value is shown as an
 * empty cell. ReflectMgr re-syncs the CodeSetMgr selector from the first slip, and ReflectInTran
 * recomputes the pass-through type from both account entries unless the row was set manually.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CodeSet;
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// ワンステップデータ入力メインフォームです。
    /// </summary>
    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {

        #region 入力欄の反映
        private void ReflectSummary(string summary, int inputRow)
        {
            // Summary is written only to the grid; unlike Number1 and Number2, the slip entity is
            // not updated here.
            TableDenp.SetCellValue(inputRow, "Summary", summary ?? string.Empty);
        }

        private void ReflectNumber1(string number1, int inputRow)
        {
            TableDenp.SetCellValue(inputRow, "Number1", number1 ?? string.Empty);
            // The entity keeps the raw value, so a null stays null there while the grid shows an
            // empty string.
            this.ViewDocument.InputSlipDataList[inputRow].Number1 = number1;
        }

        private void ReflectNumber2(string number2, int inputRow)
        {
            TableDenp.SetCellValue(inputRow, "Number2", number2 ?? string.Empty);
            this.ViewDocument.InputSlipDataList[inputRow].Number2 = number2;
        }

        /// <summary>共通</summary>
        private void ReflectMoney(decimal money, DrCrMode drcr, int inputRow)
        {
            // Dr selects the Main column and MainElements, and any other mode selects Match; for
            // example, Dr writes MoneyTextMain and MainElements.Money.
            string fieldName = drcr == DrCrMode.Dr ?
                "MoneyTextMain" : "MoneyTextMatch";
            var elm = drcr == DrCrMode.Dr ?
                GetDenpEntity(inputRow).MainElements :
                GetDenpEntity(inputRow).MatchElements;

            // A zero amount shows a blank cell, but the entity below still receives 0.
            if (money == 0M)
            {
                TableDenp.SetCellValue(inputRow, fieldName, string.Empty);
            }
            else
            {
                TableDenp.SetCellValue(inputRow, fieldName, money);
            }

            elm.Money = money;
        }

        /// <summary>共通</summary>
        private void ReflectTaxMoney(decimal taxMoney, decimal money, BETaxClass taxClass, TaxCalcMode mode, DrCrMode drcr, int inputRow)
        {
            // With a null tax class, the tax is also treated as zero.
            if (taxClass != null)
            {
                // Tax is forced to zero at a zero rate, for the non-taxable mode (税計算しない), or
                // when the amount is zero, so no tax is shown without a base amount.
                if (taxClass.Rate == 0M || mode == TaxCalcMode.NotTaxable || money == 0M)
                {
                    taxMoney = 0M;
                }
            }
            else
            {
                taxMoney = 0M;
            }

            string fieldNameTax = drcr == DrCrMode.Dr ?
                "ConsumptionTaxTextMain" : "ConsumptionTaxTextMatch";
            string fieldNameMode = drcr == DrCrMode.Dr ?
                "TaxCalcModeMain" : "TaxCalcModeMatch";

            // The tax mark appears only next to a nonzero tax. For example, taxMoney 100 with
            // money 1000 and a nonzero rate fills both cells, while money 0 blanks both. Only grid
            // cells change here, not the entity.
            if (taxMoney != 0M)
            {
                TableDenp.SetCellValue(inputRow, fieldNameTax, taxMoney);
                TableDenp.SetCellValue(inputRow, fieldNameMode, GetTaxMark(mode));
            }
            else
            {
                TableDenp.SetCellValue(inputRow, fieldNameTax, string.Empty);
                TableDenp.SetCellValue(inputRow, fieldNameMode, string.Empty);
            }
        }

        /// <summary>
        /// 伝票グリッドの共通部分などをリフレッシュする
        /// </summary>
        private void ReflectMgr()
        {
            // This returns before any document is loaded. First() needs at least one slip in the
            // list.
            if (ViewDocument == null || ViewDocument.InputSlipDataList == null) return;

            var slip = ViewDocument.InputSlipDataList.First();

            // 管理を反映
            int mgrId = 0;
            // Because && binds tighter than ||, the DataSource id is used when the slip has no
            // MgrId or when both account ids are zero. For example, MgrId 5 with both KmkId values
            // at 0 still falls back.
            if (slip.MgrId == 0 || slip.MainElements.KmkId == 0 && slip.MatchElements.KmkId == 0)
                mgrId = Controller.DataSource.MgrId;
            else
                mgrId = slip.MgrId;

            var mgr = Controller.JournalMasters.GetMgr(mgrId, false);
            // An unknown id leaves the selector and lock state untouched.
            if (mgr == null) return;

            m_RefDialogEx.UpdateKmkWindLock(mgr.Id);
            // The selector is unlocked so SetSelectedData can change it, and the lock is restored
            // from ExistsLockMaster at the end. With a lock master, the selection is kept.
            CodeSetMgr.Locked = false;
            if (!ViewDocument.ExistsLockMaster)
                CodeSetMgr.SetSelectedData(mgrId, false);

            if (Comp.BuManageMode != BuManageMode.NotManage && IsTableStatusModify())
            {
                // The initial unit is taken from the unit chosen above.
                Controller.DataSource.InitialBu = Controller.JournalMasters.GetInitialBu(mgrId, false);
            }

            CodeSetMgr.Locked = ViewDocument.ExistsLockMaster;
            CodeSetMgr.Enabled = IsTableStatusModify();
        }
        #endregion

        #region イベント処理

        /// <summary>消費税転嫁対象性の反映</summary>
        private void ReflectInTran(int row)
        {
            // Rows set manually, or a disabled automatic setting, keep their current value.
            if (m_InTranSettings[row].Manual || !m_RefAndInputSetting.IsAutoInTran) return;

            BEDealReceivedJournal slip = this.ViewDocument.InputSlipDataList[row];

            InTranType newValue = JournalCommonTools.GetInTran(
                this.Controller.GetBuManageMode,
                this.Controller.JournalMasters.GetKmk(slip.MainElements.KmkId, true),
                this.Controller.JournalMasters.GetKmk(slip.MatchElements.KmkId, true));

            // A recalculated None does not clear the type on an existing row.
            if (m_InTranSettings[row].Existing && newValue == InTranType.None) return;

            slip.InTranType = newValue;
            UpdateInTranIcon(row, false);
        }

        private void ShowAmountBreakdownDialog(object sender, EventArgs e)
        {
            // Without a selected header, no dialog opens. The using block disposes the dialog
            // after the modal call returns.
            if (SelectedHeader == null) return;

            using (var dlg = new AmountBreakdownDialog(SelectedHeader))
                dlg.ShowDialog(this);
        }
        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
