/*
 * Shows the output-item check list for the S5100 payment statement and copies its state to and
 * from the controller's current condition. On load, the fixed list of fourteen keyed items is
 * added once per dialog instance, and then each item's check, a second per-item flag and two
 * free-text boxes are filled from ReportController.CurrentCondition. On OK, the base OK handling
 * runs first, and then the checks and text are written back into that same condition object. Two
 * items depend on a parent: the supplier-slip summary drives the spot-supplier-name item, and the
 * payment slip drives the payment-slip summary, both on load and whenever the user toggles the
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// 「出力項目選択」ダイアログです。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region 定数
        /// <summary>
        /// 出力項目のKey
        /// </summary>
        ///<remarks>
        /// クラス名：定数名のパタンです。
        /// 出力項目のKeyは、今、大文字、小文字を区別しているので、
        /// そのままで利用すること。
        ///</remarks>
        private static class OutputItemKey
        {
            /// <summary>
            /// 繰越金額
            /// </summary>
            public const string ZandakaKurikoshiKingaku = "ZandakaKurikoshiKingaku";
            /// <summary>
            /// 仕入伝票合計
            /// </summary>
            public const string ShireDenpyoGokeiKingaku = "ShireDenpyoGokeiKingaku";
            /// <summary>
            /// 仕入伝票の摘要
            /// </summary>
            public const string ShireDenpyoTekiyo = "ShireDenpyoTekiyo";
            /// <summary>
            /// ｽﾎﾟｯﾄ仕入先名称優先
            /// </summary>
            /// <remarks>注：仕入伝票の摘要に必要</remarks>
            public const string SpotYusen = "SpotYusen";
            /// <summary>
            /// 支払伝票
            /// </summary>
            public const string ShiharaiDenpyo = "ShiharaiDenpyo";
            /// <summary>
            /// 支払伝票の摘要
            /// </summary>
            public const string ShiharaiDenpyoTekiyo = "ShiharaiDenpyoTekiyo";
            /// <summary>
            /// 税込、非課税明細の識別印
            /// </summary>
            public const string ShikibetsuMark = "ShikibetsuMark";
            /// <summary>
            /// 先方担当者名
            /// </summary>
            public const string SenpoTantousyaMei = "SenpoTantousyaMei";
            /// <summary>
            /// 敬称
            /// </summary>
            public const string Keisyo = "Keisyo";

            /// <summary>
            /// 内消費税等
            /// </summary>
            public const string UchizeiTo = "UchizeiTo";

            /// <summary>
            /// 税率
            /// </summary>
            public const string ZeiRitsu = "ZeiRitsu";

            /// <summary>
            /// 軽減税率マーク
            /// </summary>
            public const string ZeiRitsu_KeigenZeiRitsuMark = "ZeiRitsu_KeigenZeiRitsuMark";

            /// <summary>
            /// 税率別内訳
            /// </summary>
            public const string ZeiUchiwake = "ZeiUchiwake";

            /// <summary>
            /// 事業者登録番号
            /// </summary>
            public const string JigyosyaBango = "JigyosyaBango";
        }
        #endregion

        #region フィールド

        /// <summary>
        /// 出力項目リストを作成済みかのフラグです。
        /// </summary>
        private bool m_ItemCreated;

        /// <summary>帳票一覧画面のコントローラー</summary>
        private readonly ReportController m_Controller;

        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public ItemSelectDialog(ReportController controller)
        {
            // Builds the two text boxes and the layout panel; the controller is only stored here
            // and is first read in OnLoad.
            this.InitializeComponent();

            this.m_Controller = controller;
        }
        #endregion

        #region クリック処理（OK、Cancelボタン）

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // Writes into the condition object the controller holds, so no separate result goes
            // back to the caller.
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        protected override void OnLoad(EventArgs e)
        {
            // Items and their states are set from the condition before the base load logic runs.
            this.UpdateItems();

            base.OnLoad(e);
        }
        #endregion

        #region 出力項目更新

        /// <summary>
        /// 出力項目の一覧を更新します。
        /// </summary>
        private void UpdateItems()
        {
            // The flag is set inside CreateOutputItemCollection, so the list is added once per
            // instance even if OnLoad runs again, while the condition is reapplied on every call.
            if (!this.m_ItemCreated)
            {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }

            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目一覧を作成します。
        /// </summary>
        /// <returns>出力項目一覧</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Set before the list is built, so an override that calls this base method also marks
            // the list as created.
            this.m_ItemCreated = true;

            return new List<PelrinixListBoxItem>
			{
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ZandakaKurikoshiKingaku, "前月残高～繰越金額"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ShireDenpyoGokeiKingaku, "仕入伝票の合計金額"),
                new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ShireDenpyoTekiyo, "仕入伝票の摘要"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.SpotYusen, "摘要欄はｽﾎﾟｯﾄ仕入先名称を優先"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ShiharaiDenpyo, "支払伝票"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ShiharaiDenpyoTekiyo, "支払伝票の摘要"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ShikibetsuMark, "税込、非課税明細の識別印"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.SenpoTantousyaMei, "先方担当者名"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.Keisyo, "敬称"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.UchizeiTo, "内消費税等(合計欄)"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ZeiRitsu, "税率"),
                new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ZeiRitsu_KeigenZeiRitsuMark, "軽減税率マーク"),
                new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.ZeiUchiwake, "税率別内訳(合計欄)"),
				new PelrinixListBoxItem(ItemSelectDialog.OutputItemKey.JigyosyaBango, "支払先事業者登録番号"),
			};
        }

        /// <summary>
        /// 出力項目一覧を更新します。
        /// </summary>
        /// <remarks>注：子クラスにて、出力項目を更新する場合はオーバーライドすること。</remarks>
        /// <param name="targetCondition">帳票が参照する条件指示</param>
        protected virtual void UpdateItemCollection(BES5100Condition targetCondition)
        {
            // A null condition is an error here, unlike SetOutputItemValue, which returns quietly
            // on null.
            if (targetCondition == null)
            {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // These two values set the third UpdateItem argument for the two dependent items:
            // SpotYusen gets IsShireDenpyoTekiyo and ShiharaiDenpyoTekiyo gets IsShiharaiDenpyo,
            // the same parent-child pairs handled in OnCheckedChanged; every other item passes
            // true.
            var shireDenpyoTekiyo = targetCondition.IsShiharaiDenpyo;
            var shiharai = targetCondition.IsShireDenpyoTekiyo;

            this.UpdateItem(OutputItemKey.ZandakaKurikoshiKingaku, targetCondition.IsZandakaKurikoshiKingaku, true);
            this.UpdateItem(OutputItemKey.ShireDenpyoGokeiKingaku, targetCondition.IsShireDenpyoGokeiKingaku, true);
            this.UpdateItem(OutputItemKey.ShireDenpyoTekiyo, targetCondition.IsShireDenpyoTekiyo, true);
            this.UpdateItem(OutputItemKey.SpotYusen, targetCondition.SpotYusen, shiharai);
            this.UpdateItem(OutputItemKey.ShiharaiDenpyo, targetCondition.IsShiharaiDenpyo, true);
            this.UpdateItem(OutputItemKey.ShiharaiDenpyoTekiyo, targetCondition.IsShiharaiDenpyoTekiyo, shireDenpyoTekiyo);
            this.UpdateItem(OutputItemKey.ShikibetsuMark, targetCondition.IsShikibetsuMark, true);
            this.UpdateItem(OutputItemKey.SenpoTantousyaMei, targetCondition.IsSenpoTantousyaMei, true);
            this.UpdateItem(OutputItemKey.Keisyo, targetCondition.IsKeisyo, true);
            this.UpdateItem(OutputItemKey.UchizeiTo, targetCondition.IsUchizeiTo, true);
            this.UpdateItem(OutputItemKey.ZeiRitsu, targetCondition.IsZeiRitsu, true);
            this.UpdateItem(OutputItemKey.ZeiRitsu_KeigenZeiRitsuMark, targetCondition.IsKeigenZeiritsuMark, true);
            this.UpdateItem(OutputItemKey.ZeiUchiwake, targetCondition.IsZeiUchiwake, true);
            this.UpdateItem(OutputItemKey.JigyosyaBango, targetCondition.IsJigyosyaBango, true);


            // The two free-text fields are loaded after the check items: Inji1 holds the free
            // print comment and Inji2 the title for the payment adjustment amount.
            this.LabeledTextBoxInji1.Text = targetCondition.Comment;
            this.LabeledTextBoxInji2.Text = targetCondition.TitleMeiShiharaiChoseigaku;

        }

        /// <summary>
        /// 出力項目のオン/オフ値を更新します。
        /// </summary>
        /// <remarks>注：子クラスにて、出力項目を設定の場合は、オーバーライドしてください。</remarks>
        /// <param name="itemCondition">帳票が参照する条件指示</param>
        protected virtual void SetOutputItemValue(BES5100Condition itemCondition)
        {
            // A null condition is ignored, so nothing is written and no error is raised.
            if (itemCondition == null)
            {
                return;
            }

            // Every key from CreateOutputItemCollection is read back here; a key added there needs
            // a matching line here and in UpdateItemCollection.
            itemCondition.IsZandakaKurikoshiKingaku = this.GetItemChecked(OutputItemKey.ZandakaKurikoshiKingaku);
            itemCondition.IsShireDenpyoGokeiKingaku = this.GetItemChecked(OutputItemKey.ShireDenpyoGokeiKingaku);
            itemCondition.IsShireDenpyoTekiyo = this.GetItemChecked(OutputItemKey.ShireDenpyoTekiyo);
            itemCondition.SpotYusen = this.GetItemChecked(OutputItemKey.SpotYusen);
            itemCondition.IsShiharaiDenpyo = this.GetItemChecked(OutputItemKey.ShiharaiDenpyo);
            itemCondition.IsShiharaiDenpyoTekiyo = this.GetItemChecked(OutputItemKey.ShiharaiDenpyoTekiyo);
            itemCondition.IsShikibetsuMark = this.GetItemChecked(OutputItemKey.ShikibetsuMark);
            itemCondition.IsSenpoTantousyaMei = this.GetItemChecked(OutputItemKey.SenpoTantousyaMei);
            itemCondition.IsKeisyo = this.GetItemChecked(OutputItemKey.Keisyo);
            itemCondition.IsUchizeiTo = this.GetItemChecked(OutputItemKey.UchizeiTo);
            itemCondition.IsZeiRitsu = this.GetItemChecked(OutputItemKey.ZeiRitsu);
            itemCondition.IsKeigenZeiritsuMark = this.GetItemChecked(OutputItemKey.ZeiRitsu_KeigenZeiRitsuMark);
            itemCondition.IsZeiUchiwake = this.GetItemChecked(OutputItemKey.ZeiUchiwake);
            itemCondition.IsJigyosyaBango = this.GetItemChecked(OutputItemKey.JigyosyaBango);

            // Text is copied back from the same two boxes that UpdateItemCollection filled.
            itemCondition.Comment = this.LabeledTextBoxInji1.Text;
            itemCondition.TitleMeiShiharaiChoseigaku = this.LabeledTextBoxInji2.Text;


        }
        #endregion

        #region 独自の処理

        #region 出力項目のチェック状態変更処理

        public override void OnCheckedChanged(PelrinixListBoxItem item)
        {
            base.OnCheckedChanged(item);

            // Toggling the payment slip passes its new check state as the flag for the
            // payment-slip summary item; for example, unchecking ShiharaiDenpyo calls UpdateItem
            // for ShiharaiDenpyoTekiyo with false. The return skips the supplier-slip test below,
            // since one key cannot match both.
            if (item.Key == OutputItemKey.ShiharaiDenpyo)
            {
                if (this.GetItemChecked(OutputItemKey.ShiharaiDenpyo))
                {
                    this.UpdateItem(OutputItemKey.ShiharaiDenpyoTekiyo, true);
                }
                else
                {
                    this.UpdateItem(OutputItemKey.ShiharaiDenpyoTekiyo, false);
                }
                return;
            }

            // Same pairing for the supplier slip: the summary's check state is passed on to
            // SpotYusen, the item whose key remark marks it as needed for that summary.
            if (item.Key == OutputItemKey.ShireDenpyoTekiyo)
            {
                if (this.GetItemChecked(OutputItemKey.ShireDenpyoTekiyo))
                {
                    this.UpdateItem(OutputItemKey.SpotYusen, true);
                }
                else
                {
                    this.UpdateItem(OutputItemKey.SpotYusen, false);
                }
            }
        }
        #endregion

        #region 任意印字内容テストボックスフォーカス時イベント

        private void TextBox_Enter(object sender, EventArgs e)
        {
            // Shows the input limit for the free comment: 20-1 and 40-2 give 19 full-width or 38
            // half-width characters, and 38 equals the LimitLength set on LabeledTextBoxInji1.
            this.StatusMessage = string.Format("全角{0}文字(半角{1}文字)以内で入力してください。",20-1,40-2);
        }

        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Clears the hint when focus leaves; only LabeledTextBoxInji1 has these Enter and
            // Leave handlers attached.
            this.StatusMessage = "";
        }



        #endregion

        #endregion 



        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, not from a finalizer, and
            // then lets the base dialog release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

       #region InitializeComponent

        /// <summary>
        /// MaxItemCount is set to 14, the same as the number of entries CreateOutputItemCollection
        /// returns. The two text boxes sit in a flow panel with a break after the first, and
        /// SetChildIndex reorders the dialog's child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledTextBoxInji1 = new Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelInji = new Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxInji2 = new Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelInji.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(254, 261);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(85, 368);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(163, 368);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(241, 368);
            // 
            // LabeledTextBoxInji1
            // 
            this.LabeledTextBoxInji1.ClientProcess = null;
            this.FlowLayoutPanelInji.SetFlowBreak(this.LabeledTextBoxInji1, true);
            this.LabeledTextBoxInji1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.LabeledTextBoxInji1.LabelText = "任意印字内容(&B)";
            this.LabeledTextBoxInji1.LabelTopAlign = true;
            this.LabeledTextBoxInji1.LimitLength = 38;
            this.LabeledTextBoxInji1.Location = new System.Drawing.Point(0, 12);
            this.LabeledTextBoxInji1.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabeledTextBoxInji1.MaxLabelLength = 50;
            this.LabeledTextBoxInji1.MaxTextLength = 50;
            this.LabeledTextBoxInji1.Name = "LabeledTextBoxInji1";
            this.LabeledTextBoxInji1.Size = new System.Drawing.Size(300, 40);
            this.LabeledTextBoxInji1.TabIndex = 2;
            this.LabeledTextBoxInji1.Enter += new System.EventHandler(this.TextBox_Enter);
            this.LabeledTextBoxInji1.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // FlowLayoutPanelInji
            // 
            this.FlowLayoutPanelInji.AutoSize = true;
            this.FlowLayoutPanelInji.Controls.Add(this.LabeledTextBoxInji1);
            this.FlowLayoutPanelInji.Controls.Add(this.LabeledTextBoxInji2);
            this.FlowLayoutPanelInji.Location = new System.Drawing.Point(13, 273);
            this.FlowLayoutPanelInji.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.FlowLayoutPanelInji.Name = "FlowLayoutPanelInji";
            this.FlowLayoutPanelInji.Size = new System.Drawing.Size(300, 83);
            this.FlowLayoutPanelInji.TabIndex = 1;
            // 
            // LabeledTextBoxInji2
            // 
            this.LabeledTextBoxInji2.ClientProcess = null;
            this.LabeledTextBoxInji2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.LabeledTextBoxInji2.LabelText = "支払調整額のタイトル(&D)";
            this.LabeledTextBoxInji2.LimitLength = 12;
            this.LabeledTextBoxInji2.Location = new System.Drawing.Point(0, 63);
            this.LabeledTextBoxInji2.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabeledTextBoxInji2.MaxLabelLength = 28;
            this.LabeledTextBoxInji2.MaxTextLength = 22;
            this.LabeledTextBoxInji2.Name = "LabeledTextBoxInji2";
            this.LabeledTextBoxInji2.Size = new System.Drawing.Size(300, 20);
            this.LabeledTextBoxInji2.TabIndex = 3;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 424);
            this.Controls.Add(this.FlowLayoutPanelInji);
            this.MaxItemCount = 14;
            this.Name = "ItemSelectDialog";
            this.StatusBarVisible = true;
            this.Text = "支払明細書";
            this.Controls.SetChildIndex(this.FlowLayoutPanelInji, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.FlowLayoutPanelInji.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls; UpdateItemCollection and SetOutputItemValue read and write
        /// the two text boxes directly.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxInji1;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelInji;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxInji2;

        #endregion 
    }
}
