/*
 * Tracks whether the form is closing, forwards the short helper overloads to fuller ones with
 * fixed defaults, and copies a list of entries into the slip's rows from a given row on. The copy
 * also resets each written row's tax-mode and manual flags, registers its subjects and
 * sub-accounts for budget balances, then refreshes the grid and marks the slip as changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 振替伝票入力の画面のうち、画面のファイルが呼ぶのにどのファイルにもなかった部分です。
    /// </summary>
    public partial class MainForm
    {
        /// <summary>画面を閉じている途中か（閉じる確かめの間の登録では次の伝票を出しません）</summary>
        public bool IsClosing { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The flag is set before the base handler runs, so closing handlers see it as true.
            // The finally block resets it to false when a handler cancels the close.
            this.IsClosing = true;
            try
            {
                base.OnFormClosing(e);
            }
            finally
            {
                // 閉じるのを取りやめたら元に戻します。
                this.IsClosing = !e.Cancel;
            }
        }

        /// <summary>伝票全体（行番号 0）の電子証憑の行番号の扱いです。</summary>
        private ILineNumberProvider CreateLineNumberProvider()
        {
            return this.CreateLineNumberProvider(0);
        }

        /// <summary>行に入力されているセルの値です（空なら上の行の値。GetOnLineValue(int, string, object) と同じ決まり）。</summary>
        private object GetOnLineValue(int row, string cellName)
        {
            return this.GetOnLineValue(row, cellName, this.Table.GetCellValue(row, cellName));
        }

        /// <summary>借方の税計算を切り替えます（画面の入力行）。</summary>
        private void OnTaxDr(TaxCalcMode mode, bool isNeedCalc)
        {
            this.OnTaxDr(mode, isNeedCalc, -1);
        }

        /// <summary>貸方の税計算を切り替えます（画面の入力行）。</summary>
        private void OnTaxCr(TaxCalcMode mode, bool isNeedCalc)
        {
            this.OnTaxCr(mode, isNeedCalc, -1);
        }

        /// <summary>
        /// 自動仕訳・仕訳予約の明細を row 行目から写します（行ペーストと同じく、伝票の行がなくなるか、写せない行で止まり、変更ありとして登録できるようにします）。
        /// </summary>
        private void SetDataList<T>(List<T> dataList, int row, Func<int, bool> enableRow) where T : IInputSlipData
        {
            // Example: starting at row 3 on a 5-row slip with 4 entries copies only into rows 3
            // and 4. A row where enableRow is false stops the copy, and later rows stay unchanged.
            for (int rowIndex = row, j = 0; rowIndex < m_BEInputSlip.DataList.Count && j < dataList.Count; rowIndex++, j++)
            {
                if (!enableRow(rowIndex))
                {
                    break;
                }
                BEInputSlipData newData = JournalCommonTools.CreateInputSlipData<BEInputSlipData>(dataList[j]);
                // LineNumber is 1-based, so row index 3 gets line number 4.
                newData.LineNumber = rowIndex + 1;
                m_BEInputSlip.DataList[rowIndex] = newData;

                this.m_TaxCalcModeSettingInfoList.InitializeListItem(rowIndex);
                // Manual is true for every in-transaction type except Auto.
                this.m_InTranSettings[rowIndex].Manual = newData.InTranType != InTranType.Auto;

                // Both the debit and the credit subject and sub-account are registered for the
                // budget-balance lookups.
                this.Controller.AddBudgetBalanceKmkDict(this.Controller.JournalMasters.GetKmk(newData.DrKmkId), DrCrMode.Dr);
                this.Controller.AddBudgetBalanceHojoDict(this.Controller.JournalMasters.GetHojo(newData.DrHojoId), DrCrMode.Dr);
                this.Controller.AddBudgetBalanceKmkDict(this.Controller.JournalMasters.GetKmk(newData.CrKmkId), DrCrMode.Cr);
                this.Controller.AddBudgetBalanceHojoDict(this.Controller.JournalMasters.GetHojo(newData.CrHojoId), DrCrMode.Cr);
            }
            // The refresh and BeginChanged run even when no row was copied.
            this.Table.RefreshCellValues();
            this.Controller.BeginChanged();
        }
    }
}
