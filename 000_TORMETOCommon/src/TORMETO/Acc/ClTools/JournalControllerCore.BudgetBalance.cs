/*
 * Keeps one lazily built budget balance condition and recalculates whenever the slip, its rows or
 * the selected row change. Callers set the modified slip, rebuild the account and sub-account
 * dictionaries from its rows, and choose a 1-based row. CalculateBudgetBalance checks the view and
 * the condition, sends the condition to the budget balance service, and then either fills the view
 * or clears it. The settings dialog edits the same condition object and recalculates on OK.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票入力の予算残表示: 選択行の科目・補助の予算額、実績額、予算残を画面の予算残表示（BudgetView）に出します。
    /// 集計する科目・補助は伝票の明細から辞書（KmkDict/HojoDict）に集め、集計は予算残の集計（CPBudgetBalance）が行います。
    /// </summary>
    public abstract partial class JournalControllerCore
    {
        private BEBudgetBalanceCondition m_BudgetBalanceCondition;

        /// <summary>予算残の集計条件</summary>
        public BEBudgetBalanceCondition BudgetBalanceCondition
        {
            get
            {
                // Built on first access, so KmkDict and HojoDict are never null afterwards; the
                // calculation mode starts as per-slip.
                if (m_BudgetBalanceCondition == null)
                {
                    m_BudgetBalanceCondition = new BEBudgetBalanceCondition
                    {
                        CalcMode = BudgetBalanceCalcMode.Slip,
                        KmkDict = new Dictionary<int, BEKmk>(),
                        HojoDict = new Dictionary<int, BEHojo>(),
                    };
                }
                return m_BudgetBalanceCondition;
            }
        }

        /// <summary>予算残表示の設定を保存するプログラムID</summary>
        protected virtual string BudgetBalanceProgramId
        {
            // A program ID P gives "PBudget".
            get { return this.ClientInfo.ProgramId + "Budget"; }
        }

        /// <summary>予算残表示を初期化します。</summary>
        protected virtual void InitializeBudgetBalanceView()
        {
            if (m_MainForm.BudgetView != null)
            {
                m_MainForm.BudgetView.Initialize(this.Comp, false);
            }
        }

        /// <summary>予算残を集計できるか（集計する設定で、表示があり、選択行と伝票がある）</summary>
        protected virtual bool CanCalculateBudgetBalance()
        {
            return m_MainForm.BudgetView != null && m_MainForm.BudgetView.Visible
                && this.BudgetBalanceCondition.IsCalculate
                && this.BudgetBalanceCondition.SelectedLine > 0
                && this.BudgetBalanceCondition.ModifiedSlip != null
                && this.BudgetBalanceCondition.SelectedLine <= this.BudgetBalanceCondition.ModifiedSlip.DataList.Count;
        }

        /// <summary>集計する伝票（画面で修正中の伝票）を設定します。</summary>
        public void SetBudgetBlanceModifiedEntity(BEInputSlip modifiedSlip)
        {
            this.BudgetBalanceCondition.ModifiedSlip = modifiedSlip;
        }

        /// <summary>集計する科目を加えます。</summary>
        public void AddBudgetBalanceKmkDict(BEKmk kmk, DrCrMode drCrMode)
        {
            // A null account is skipped, and an ID already present keeps the first instance added.
            if (kmk != null && !this.BudgetBalanceCondition.KmkDict.ContainsKey(kmk.Id))
            {
                this.BudgetBalanceCondition.KmkDict.Add(kmk.Id, kmk);
            }
        }

        /// <summary>集計する補助（中・小科目）を加えます。</summary>
        public void AddBudgetBalanceHojoDict(BEHojo hojo, DrCrMode drCrMode)
        {
            if (hojo != null && !this.BudgetBalanceCondition.HojoDict.ContainsKey(hojo.Id))
            {
                this.BudgetBalanceCondition.HojoDict.Add(hojo.Id, hojo);
            }
        }

        /// <summary>伝票の明細の科目・補助で集計する辞書を作り直します。</summary>
        protected void SetBudgetBalanceKmkAndHojoDictionaryByModifiedEntity<TData>(List<TData> dataList) where TData : IDrCrKmkAndHojo
        {
            // Both dictionaries are cleared first, so IDs from removed rows drop out; a null list
            // leaves them empty.
            this.BudgetBalanceCondition.KmkDict.Clear();
            this.BudgetBalanceCondition.HojoDict.Clear();
            if (dataList == null)
            {
                return;
            }
            foreach (TData data in dataList)
            {
                // Each row adds account, sub-account and minor account on both sides; a null
                // lookup result is skipped by the Add methods.
                this.AddBudgetBalanceKmkDict(this.JournalMasters.GetKmk(data.DrKmkId), DrCrMode.Dr);
                this.AddBudgetBalanceHojoDict(this.JournalMasters.GetHojo(data.DrHojoId), DrCrMode.Dr);
                // Minor accounts go into HojoDict together with sub-accounts, keyed by their own
                // IDs.
                this.AddBudgetBalanceHojoDict(this.JournalMasters.GetHojo(data.DrShoId), DrCrMode.Dr);
                this.AddBudgetBalanceKmkDict(this.JournalMasters.GetKmk(data.CrKmkId), DrCrMode.Cr);
                this.AddBudgetBalanceHojoDict(this.JournalMasters.GetHojo(data.CrHojoId), DrCrMode.Cr);
                this.AddBudgetBalanceHojoDict(this.JournalMasters.GetHojo(data.CrShoId), DrCrMode.Cr);
            }
        }

        /// <summary>修正中の伝票で集計する辞書を作り直します。</summary>
        protected void RefreshBudgetBalanceKmkDict()
        {
            BEInputSlip slip = this.BudgetBalanceCondition.ModifiedSlip;
            this.SetBudgetBalanceKmkAndHojoDictionaryByModifiedEntity(slip == null ? null : slip.DataList);
        }

        /// <summary>集計条件を修正中の伝票で作り直して集計します。</summary>
        public void RefreshBudgetBalanceCondition()
        {
            // The dictionaries are rebuilt before calculating, so the result reflects the current
            // rows.
            this.RefreshBudgetBalanceKmkDict();
            this.CalculateBudgetBalance();
        }

        /// <summary>予算残を表示する行（1から、0は表示なし）を選んで集計します。</summary>
        public void SetBudgetBalanceSelectedLine(int selectedLine)
        {
            // An out-of-range line is still stored; CanCalculateBudgetBalance then makes the
            // calculation clear the view.
            this.BudgetBalanceCondition.SelectedLine = selectedLine;
            this.CalculateBudgetBalance();
        }

        /// <summary>選択行の予算残を集計して表示します。集計できないときは表示を消します。</summary>
        public void CalculateBudgetBalance()
        {
            BudgetBalanceView view = m_MainForm.BudgetView;
            if (view == null)
            {
                // With no view there is nothing to show or clear.
                return;
            }
            if (!this.CanCalculateBudgetBalance())
            {
                view.ClearCellValues();
                return;
            }
            // The current company is set on the condition just before each call.
            this.BudgetBalanceCondition.Comp = this.Comp;
            BusinessEntityResult<BEBudgetBalance> result
                = CPBudgetBalanceFactory.Create().Calculate(this.ClientInfo.CallerId, this.BudgetBalanceCondition);
            // An error or an empty result clears the view, so no earlier figures stay shown.
            if (result.Status == BusinessStatus.Error || result.Target == null)
            {
                view.ClearCellValues();
                return;
            }
            view.SetCellValues(result.Target);
        }

        /// <summary>予算残表示の設定画面を出し、設定が変われば集計し直します。</summary>
        public void ShowBudgetBalanceDialog()
        {
            using (var dialog = new BudgetBalanceSettingDialog(this.BudgetBalanceCondition))
            {
                // Cancel leaves the view as it was, and the using block disposes the dialog either
                // way.
                if (dialog.ShowDialog(m_MainForm) == System.Windows.Forms.DialogResult.OK)
                {
                    this.CalculateBudgetBalance();
                }
            }
        }
    }
}
