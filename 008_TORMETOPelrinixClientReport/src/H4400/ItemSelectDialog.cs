/*
 * Item selection screen for the delivery note. It shows five items (slip number, address, phone,
 * contact as addressee, line remarks) and reads and writes them on the controller's
 * DeliveryCondition. Items are added on the first load only, every load resets the checks from the
 * condition, and OK writes them back. The remarks item maps to the OutputBikoNew kind rather than
 * to a flag.
 */
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// 納品書発行の出力項目の選択の画面です。納品書に印字する項目（伝票番号・住所・電話番号・先方担当者のあて名・明細の備考）を、
    /// 納品書の印字の設定（ReportController.DeliveryCondition）に読み書きします。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        private readonly ReportController m_Controller;

        /// <summary>
        /// Set once the items have been added, so a later load does not add them again.
        /// </summary>
        private bool m_ItemCreated;

        /// <summary>
        /// 出力項目の選択の画面を作ります。
        /// </summary>
        /// <param name="controller">帳票制御部</param>
        public ItemSelectDialog(ReportController controller)
        {
            this.InitializeComponent();
            m_Controller = controller;
        }

        /// <summary>
        /// 開くとき、項目を並べ（初めてのときだけ）、納品書の印字の設定のとおりにチェックします。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!m_ItemCreated)
            {
                m_ItemCreated = true;
                this.AddRangeListBoxItems(new[]
                {
                    new PelrinixListBoxItem("DenpyoNo", "伝票番号"),
                    new PelrinixListBoxItem("Jyusyo", "住所"),
                    new PelrinixListBoxItem("Tel", "電話番号"),
                    new PelrinixListBoxItem("SenpoTantosya", "先方担当者をあて名にする"),
                    new PelrinixListBoxItem("Biko", "明細の備考"),
                });
            }
            // This same condition object is written back in ClickOkButton.
            BEDeliveryCondition condition = m_Controller.DeliveryCondition;
            this.UpdateItem("DenpyoNo", condition.IsDenpyoNo, true);
            this.UpdateItem("Jyusyo", condition.IsJyusyo, true);
            this.UpdateItem("Tel", condition.IsTel, true);
            this.UpdateItem("SenpoTantosya", condition.IsSenpoTantosya, true);
            // Remarks show as checked for any kind other than NoOutput.
            this.UpdateItem("Biko", condition.OutputBikoNew != MeisaiBikoType.NoOutput, true);
            base.OnLoad(e);
        }

        /// <summary>
        /// OK のとき、選んだ項目を納品書の印字の設定に書き戻します（備考は印字するなら本文に）。
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs before the values are copied.
            base.ClickOkButton();
            BEDeliveryCondition condition = m_Controller.DeliveryCondition;
            condition.IsDenpyoNo = this.GetItemChecked("DenpyoNo");
            condition.IsJyusyo = this.GetItemChecked("Jyusyo");
            condition.IsTel = this.GetItemChecked("Tel");
            condition.IsSenpoTantosya = this.GetItemChecked("SenpoTantosya");
            bool biko = this.GetItemChecked("Biko");
            // The kind is rewritten only when the check changed, so an existing kind other than
            // NoOutput is kept while the box stays checked.
            if (biko != (condition.OutputBikoNew != MeisaiBikoType.NoOutput))
            {
                // Checking the box when the kind was NoOutput sets Honbun, and unchecking it sets
                // NoOutput.
                condition.OutputBikoNew = biko ? MeisaiBikoType.Honbun : MeisaiBikoType.NoOutput;
            }
        }
    }
}
