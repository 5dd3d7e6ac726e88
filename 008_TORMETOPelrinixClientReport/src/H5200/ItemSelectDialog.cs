/*
 * Lets the user pick which output items the H5200 report prints, how sales amounts are shown, and
 * whether a tax-rate breakdown is printed. On load, UpdateItems builds the checked-list entries
 * and the four combo entries once, then copies the controller's CurrentCondition into the
 * controls. Checking or unchecking "NyukinGaku" passes its new state to "NyukinChoseigaku". When
 * OK is clicked, the base OK handling runs first and then every control's state is written back
 * into the same CurrentCondition. The same item keys must be used consistently in the create,
 * load, save and change-handling code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// H5200 出力項目選択ダイアログ
    /// </summary>
    partial class ItemSelectDialog : PelrinixItemSelectDialog
    {
        // リストに項目を作成したか
        private bool m_ItemCreated;

        // コントローラ
        private readonly ReportController m_Controller;

        /// <summary>
        /// システム情報取得
        /// </summary>
        private BESysInfo SysInfo
        {
            get
            {
                return this.m_Controller.SysInfo;
            }
        }

        #region コンストラクタ

        /// <summary>
        /// 出力項目選択ダイアログ
        /// </summary>
        /// <param name="controller"></param>
        public ItemSelectDialog(ReportController controller)
        {
            // The designer controls must exist before anything touches them; the constructor
            // itself never uses the controller.
            this.InitializeComponent();
            
            m_Controller = controller;            
        }

        #endregion

        #region 各イベント

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // チェック状態を帳票条件インスタンスに反映する。
            this.SetOutputItemValue(m_Controller.CurrentCondition);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Called before base.OnLoad so the list, the combo entries and their states are
            // already in place when the base load handling runs.
            UpdateItems();

            base.OnLoad(e);
        }

        /// <summary>
        /// 出力指示項目のチェック状態が変わった際に、動的に出力指示項目を有効/無効化する。
        /// </summary>
        /// <param name="item"></param>
        public override void OnCheckedChanged(PelrinixListBoxItem item)
        {
            #region 入金額指示

            // Only "NyukinGaku" has a dependent item; a change to any other key does nothing here.
            // For example, unchecking it calls UpdateItem("NyukinChoseigaku", false).
            if (item.Key == "NyukinGaku")
            {
                // "入金額"が変更されたら、"入金調整額..."を有効/無効化する。
                this.UpdateItem("NyukinChoseigaku", item.Checked);
            }

            #endregion
        }

        #endregion

        #region 項目をリストに更新

        /// <summary>
        /// 出力指示項目の更新
        /// </summary>
        private void UpdateItems()
        {
            // The flag is set inside CreateOutputItemCollection, so a second call adds no
            // duplicate list or combo entries and only refreshes the check states.
            if (!m_ItemCreated)
            {
                // 1回だけ項目を作成
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());

                // Entry order is the index that is cast to and from AmountDisplayType, so index 0
                // here pairs with enum value 0, and so on up to 3.
                this.tormetoLabeledComboBox1.Items.Add("税抜売上高、消費税等、税込売上高");
                this.tormetoLabeledComboBox1.Items.Add("税抜売上高、消費税等");
                this.tormetoLabeledComboBox1.Items.Add("税込売上高、内消費税等");
                this.tormetoLabeledComboBox1.Items.Add("税込売上高");
            }

            // Runs on every call, even after creation, so reopening shows the condition's current
            // values.
            this.UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力指示項目の初期化を行う。
        /// </summary>
        /// <returns></returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // An override that does not call this base method leaves the flag false, so
            // UpdateItems would add the combo entries again on the next call.
            m_ItemCreated = true;

            // Ten entries, matching MaxItemCount = 10 set by the designer; adding one means
            // raising that limit too.
            return new List<PelrinixListBoxItem>()
                {
                    new PelrinixListBoxItem("ZenkaiSeikyugaku", "前回請求額")
                    ,new PelrinixListBoxItem("NyukinGaku", "入金額")
                    ,new PelrinixListBoxItem("NyukinChoseigaku", "入金調整額を分けて印字")
                    ,new PelrinixListBoxItem("KurikoshiKingaku", "繰越金額")
                    ,new PelrinixListBoxItem("InsatuFlg", "請求書無発行印")
                    ,new PelrinixListBoxItem("ZandakaChosei", "残高調整")
                    ,new PelrinixListBoxItem("KaisyuYoteibi", "回収予定日")
                    ,new PelrinixListBoxItem("KaisyuHoho", "回収方法")
                    ,new PelrinixListBoxItem("DenpyoMaisu", "売上伝票枚数")
                    ,new PelrinixListBoxItem("SyohizeiChoseigaku", "消費税調整額")
                };
        }

        #endregion

        /// <summary>
        /// 出力指示項目を更新する。
        /// </summary>
        protected virtual void UpdateItemCollection(BEH5200Condition targetCondition)
        {
            // Unlike SetOutputItemValue, which skips a null condition, loading from null throws.
            if (targetCondition == null)
            {
                // 引数チェック
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            this.UpdateItem("ZenkaiSeikyugaku", targetCondition.IsZenkaiSeikyugaku, true);
            this.UpdateItem("NyukinGaku", targetCondition.IsNyukingaku, true);
            // The third argument follows IsNyukingaku, so a condition saved with the deposit item
            // unchecked reopens with the adjustment item in the same state OnCheckedChanged gives
            // it.
            this.UpdateItem("NyukinChoseigaku", targetCondition.IsNyukinChoseigaku, targetCondition.IsNyukingaku);
            this.UpdateItem("KurikoshiKingaku", targetCondition.IsKurikoshiKingaku, true);
            this.UpdateItem("InsatuFlg", targetCondition.IsInsatsuFlg, true);
            this.UpdateItem("ZandakaChosei", targetCondition.IsZandakaChosei, true);
            this.UpdateItem("KaisyuYoteibi", targetCondition.IsKaisyuYoteibi, true);
            this.UpdateItem("KaisyuHoho", targetCondition.IsKaisyuHoho, true);
            this.UpdateItem("DenpyoMaisu", targetCondition.IsDenpyoMaisu, true);
            this.UpdateItem("SyohizeiChoseigaku", targetCondition.IsSyohizeiChoseigaku, true);
            this.CheckBoxZeiRitsuBetsuUchiwake.Checked = targetCondition.IsZeiRitsuBetsuUchiwake;
            // The enum value is used directly as the index, the reverse of the cast in
            // SetOutputItemValue.
            this.tormetoLabeledComboBox1.SelectedIndex = (int)targetCondition.UriagedakaType;
        }



        /// <summary>
        /// 指示条件にチェック状態を反映する。
        /// </summary>
        /// <param name="condition"></param>
        protected virtual void SetOutputItemValue(BEH5200Condition condition)
        {
            if (condition == null)
            {
                // Nothing is written, and no error is raised.
                return;
            }

            condition.IsZenkaiSeikyugaku = this.GetItemChecked("ZenkaiSeikyugaku");
            condition.IsNyukingaku = this.GetItemChecked("NyukinGaku");
            // Stored whatever the state of "NyukinGaku", so it keeps its check state even while
            // its parent is unchecked.
            condition.IsNyukinChoseigaku = this.GetItemChecked("NyukinChoseigaku");
            condition.IsKurikoshiKingaku = this.GetItemChecked("KurikoshiKingaku");
            condition.IsInsatsuFlg = this.GetItemChecked("InsatuFlg");
            condition.IsZandakaChosei = this.GetItemChecked("ZandakaChosei");
            condition.IsKaisyuYoteibi = this.GetItemChecked("KaisyuYoteibi");
            condition.IsKaisyuHoho = this.GetItemChecked("KaisyuHoho");
            condition.IsDenpyoMaisu = this.GetItemChecked("DenpyoMaisu");
            condition.IsSyohizeiChoseigaku = this.GetItemChecked("SyohizeiChoseigaku");
            condition.IsZeiRitsuBetsuUchiwake = this.CheckBoxZeiRitsuBetsuUchiwake.Checked;
            condition.UriagedakaType = (AmountDisplayType)this.tormetoLabeledComboBox1.SelectedIndex;
        }
    }
}
