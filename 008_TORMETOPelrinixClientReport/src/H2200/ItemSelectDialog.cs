/*
 * Lets the user choose which of three fields (company name, customer code, contact name) are
 * printed on the estimate. On load it adds the items once and checks them from the controller's
 * EstimateCondition. On OK it writes the checked states back to the same condition.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H2200
{
    /// <summary>
    /// 見積書（応用紙）に印字する項目を選ぶダイアログです。選んだ項目は見積書の設定（EstimateCondition）に入ります。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>コントローラ</summary>
        private readonly ReportController m_Controller;

        /// <summary>アイテムが生成されているかどうか</summary>
        private bool m_ItemCreated;

        /// <summary>出力項目を選択するダイアログを作ります。</summary>
        /// <param name="controller">コントローラ</param>
        public ItemSelectDialog(ReportController controller)
        {
            m_Controller = controller;
            this.tormetoGroupBox.Text = "出力項目(&A)";
            this.Text = "出力項目の選択";
            // Allows up to three items, the same number as are added in OnLoad.
            this.MaxItemCount = 3;
        }

        /// <summary>画面を出すとき、項目を作り、見積書の設定のとおりにチェックします。</summary>
        protected override void OnLoad(EventArgs e)
        {
            // Guards against adding the items a second time if OnLoad runs more than once.
            if (!m_ItemCreated)
            {
                AddRangeListBoxItems(new List<PelrinixListBoxItem>()
                {
                    new PelrinixListBoxItem("CompanyName", "自社名"),
                    new PelrinixListBoxItem("TokuisakiCode", "得意先コード"),
                    new PelrinixListBoxItem("SenpoTantosya", "先方担当者名"),
                }.ToArray());
                m_ItemCreated = true;
            }
            // Check states are refreshed from the condition on every load, so a reopened dialog
            // shows the current settings.
            this.UpdateItem("CompanyName", m_Controller.EstimateCondition.IsCompanyName, true);
            this.UpdateItem("TokuisakiCode", m_Controller.EstimateCondition.IsTokuisakiCode, true);
            this.UpdateItem("SenpoTantosya", m_Controller.EstimateCondition.IsSenpoTantosya, true);
            // The items are filled and checked before the base load runs.
            base.OnLoad(e);
        }

        /// <summary>OK：選んだ項目を見積書の設定に入れます。</summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs first, and then the three flags are copied. The item names
            // must match those added in OnLoad.
            base.ClickOkButton();
            m_Controller.EstimateCondition.IsCompanyName = this.GetItemChecked("CompanyName");
            m_Controller.EstimateCondition.IsTokuisakiCode = this.GetItemChecked("TokuisakiCode");
            m_Controller.EstimateCondition.IsSenpoTantosya = this.GetItemChecked("SenpoTantosya");
        }
    }
}
