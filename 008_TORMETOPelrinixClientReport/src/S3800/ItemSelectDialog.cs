/*
 * Lets the user pick which of four items print on the order form: company name, order-destination
 * code, contact person and delivery date. The checks are loaded from the controller's
 * OrderCondition every time the dialog is shown and are written back only in ClickOkButton.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.S3800
{
    /// <summary>
    /// 注文書（応用紙）に印字する項目を選ぶダイアログ（印字内容の画面 PrintItemSelectDialog）です。選んだ項目は注文書の設定（OrderCondition）に入ります。
    /// </summary>
    internal class ItemSelectDialog : PrintItemSelectDialog
    {
        /// <summary>コントローラ</summary>
        private readonly ReportController m_Controller;

        /// <summary>アイテムが生成されているかどうか</summary>
        private bool m_ItemCreated;

        /// <summary>印字内容を選ぶダイアログを作ります。</summary>
        /// <param name="controller">コントローラ</param>
        public ItemSelectDialog(ReportController controller)
        {
            m_Controller = controller;
        }

        /// <summary>画面を出すとき、項目を作り、注文書の設定のとおりにチェックします。</summary>
        protected override void OnLoad(EventArgs e)
        {
            // Items are added once per dialog instance; without the flag, showing the dialog again
            // would add duplicate entries.
            if (!m_ItemCreated)
            {
                AddRangeListBoxItems(new List<PelrinixListBoxItem>()
                {
                    new PelrinixListBoxItem("CompanyName", "自社名"),
                    new PelrinixListBoxItem("HachusakiCode", "発注先コード"),
                    new PelrinixListBoxItem("SenpoTantosya", "先方担当者名"),
                    new PelrinixListBoxItem("Noki", "納期"),
                }.ToArray());
                m_ItemCreated = true;
            }
            // The keys used here and in ClickOkButton must match the item keys added above.
            this.UpdateItem("CompanyName", m_Controller.OrderCondition.IsCompanyName, true);
            this.UpdateItem("HachusakiCode", m_Controller.OrderCondition.IsHachusakiCode, true);
            this.UpdateItem("SenpoTantosya", m_Controller.OrderCondition.IsSenpoTantosya, true);
            this.UpdateItem("Noki", m_Controller.OrderCondition.IsNoki, true);
            base.OnLoad(e);
        }

        /// <summary>OK：選んだ項目を注文書の設定に入れます。</summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs first, and then the four checks are copied into
            // OrderCondition.
            base.ClickOkButton();
            m_Controller.OrderCondition.IsCompanyName = this.GetItemChecked("CompanyName");
            m_Controller.OrderCondition.IsHachusakiCode = this.GetItemChecked("HachusakiCode");
            m_Controller.OrderCondition.IsSenpoTantosya = this.GetItemChecked("SenpoTantosya");
            m_Controller.OrderCondition.IsNoki = this.GetItemChecked("Noki");
        }
    }
}
