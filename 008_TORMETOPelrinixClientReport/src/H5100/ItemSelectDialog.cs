/*
 * Shows the invoice-condition dialog: a checked list of fifteen output items plus free-text print
 * boxes, all loaded from and written back to the controller's CurrentCondition. On load, the list
 * is built once, and then check states and text are copied in from the condition. The condition's
 * SeikyuYoshikiType picks which items get which third UpdateItem argument. While the dialog is
 * open, OnCheckedChanged keeps dependent items in step with the items they depend on. Clicking OK
 * copies every check state and text back into the same CurrentCondition.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// 請求書条件ダイアログ
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region "構築・消滅"

        /// <summary>
        /// Set only inside CreateOutputItemCollection; an override that does not call base leaves
        /// it false, so UpdateItems would add the items again on the next load.
        /// </summary>
        bool m_ItemCreated = false;
        /// <summary>
        /// The one source of the condition: it is read on load and in OnCheckedChanged, and written
        /// on OK; CurrentCondition is not null-checked in OnCheckedChanged.
        /// </summary>
        private readonly ReportController m_Controller;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSelectDialog(ReportController controller)
            : base()
        {
            //初期化
            InitializeComponent();

            m_Controller = controller;
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// [OK]ボタンをクリック完了後に呼び出されるメソッド
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();
            // Runs after the base OK handling, so the condition receives the list and text-box
            // values as they stand when OK is pressed.
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        #endregion

        #region "メソッド"

        /// <summary>
        /// 画面が最初に表示される直前に発生する
        /// </summary>
        /// <param name="e">イベント発生時の状態を含んでいるEventArgs</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Fills the list before base.OnLoad so the items and their states already exist when
            // the Load event is raised.
            this.UpdateItems();

            base.OnLoad(e);
        }

        private void UpdateItems()
        {
            // Guards against adding the fifteen items twice if the dialog is loaded again.
            if (!this.m_ItemCreated)
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());

            // Runs on every load, so a reopened dialog shows the controller's current condition
            // rather than the last on-screen state.
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目を作成します。
        /// </summary>
        /// <returns></returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is raised when the list is built, before AddRangeListBoxItems receives it.
            m_ItemCreated = true;

            // These keys are the strings UpdateItemCollection, SetOutputItemValue and
            // OnCheckedChanged look up; renaming one here means renaming it in all three.
            return new List<PelrinixListBoxItem>()
            {
                new PelrinixListBoxItem("SeikyuKurikoshiKingaku", "前回請求額～繰越金額"),
                new PelrinixListBoxItem("UriageDenpyoGokeiKingaku", "売上伝票の合計金額"),
                new PelrinixListBoxItem("UriageDenpyoTekiyo", "売上伝票の摘要"),
                new PelrinixListBoxItem("NyukinDenpyo", "入金伝票"),
                new PelrinixListBoxItem("NyukinDenpyoTekiyo", "入金伝票の摘要"),
                new PelrinixListBoxItem("ShikibetsuMark", "税込、非課税明細の識別印"),
                new PelrinixListBoxItem("SenpoTantousyaMei", "先方担当者名"),
                new PelrinixListBoxItem("Keisyo", "敬称"),
                new PelrinixListBoxItem("ChokusousakiCode", "直送先"),
                new PelrinixListBoxItem("UchizeiTo", "内消費税等(合計欄)"),
                new PelrinixListBoxItem("SpotYusen", "摘要欄はｽﾎﾟｯﾄ得意先名称を優先"),
                new PelrinixListBoxItem("ZeiRitsu", "税率"),
                new PelrinixListBoxItem("ZeiRitsu_KeigenZeiRitsuMark", "軽減税率マーク"),
                new PelrinixListBoxItem("ZeiUchiwake", "税率別内訳(合計欄)"),
                new PelrinixListBoxItem("JigyosyaBango", "事業者登録番号"),
            };
        }

        /// <summary>
        /// 出力項目をチェックします。
        /// </summary>
        /// <param name="targetCondition">帳票の条件指示</param>
        protected virtual void UpdateItemCollection(BEH5100Condition targetCondition)
        {
            // Unlike SetOutputItemValue, which silently returns on null, loading requires a
            // condition.
            if (targetCondition == null)
                throw new TormetoArgumentException("帳票の条件指示がnullです。");

            // Captured before the switch so the first style group can pass these flags as the
            // third argument of the dependent items (NyukinDenpyoTekiyo and SpotYusen).
            bool chkNyukinDenpyo = targetCondition.IsNyukinDenpyo;
            bool chkUriageDenpyoTekiyo = targetCondition.IsUriageDenpyoTekiyo;

            // Each style group enables a different subset; a style not listed in any case (the screen's
            // display modes) loads every item as the first group does.
            switch (targetCondition.SeikyuYoshikiType)
            {
                case YoshikiType.YoshikiItem:
                case YoshikiType.YoshikiSokusaihoujinOrJigyoushajigyousho:
                // Sharing a block with default means any style value not named in another case
                // gets this pattern.
                default:    // 画面の表し方（明細・合計・売上高）は、設計書のとおりの様式として項目を読み込みます
                    UpdateItem("SeikyuKurikoshiKingaku", targetCondition.IsSeikyuKurikoshiKingaku, true);
                    UpdateItem("UriageDenpyoGokeiKingaku", targetCondition.IsUriageDenpyoGokeiKingaku, true);
                    UpdateItem("UriageDenpyoTekiyo", targetCondition.IsUriageDenpyoTekiyo, true);
                    UpdateItem("NyukinDenpyo", targetCondition.IsNyukinDenpyo, true);
                    // Follows the stored NyukinDenpyo flag; for example, IsNyukinDenpyo false
                    // passes false here, matching what OnCheckedChanged does when NyukinDenpyo is
                    // unchecked.
                    UpdateItem("NyukinDenpyoTekiyo", targetCondition.IsNyukinDenpyoTekiyo, chkNyukinDenpyo);
                    UpdateItem("ShikibetsuMark", targetCondition.IsShikibetsuMark, true);
                    UpdateItem("SenpoTantousyaMei", targetCondition.IsSenpoTantousyaMei, true);
                    UpdateItem("Keisyo", targetCondition.IsKeisyo, true);
                    UpdateItem("ChokusousakiCode", targetCondition.IsChokusousaki, true);
                    UpdateItem("UchizeiTo", targetCondition.IsUchizeiTo, true);
                    // Follows UriageDenpyoTekiyo, the same dependency OnCheckedChanged keeps when
                    // that item is toggled.
                    UpdateItem("SpotYusen", targetCondition.SpotYusen, chkUriageDenpyoTekiyo);
                    UpdateItem("ZeiRitsu", targetCondition.IsZeiRitsu, true);
                    UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", targetCondition.IsKeigenZeiritsuMark, true);
                    UpdateItem("ZeiUchiwake", targetCondition.IsZeiUchiwake, true);
                    UpdateItem("JigyosyaBango", targetCondition.IsJigyosyaBango, true);
                    break;
                // In these two styles, SpotYusen gets a fixed true, and several items get a fixed
                // false regardless of the stored flags.
                case YoshikiType.YoshikiIppanHinmei:
                case YoshikiType.YoshikiKizokuuriHinmei:
                    UpdateItem("SeikyuKurikoshiKingaku", targetCondition.IsSeikyuKurikoshiKingaku, true);
                    UpdateItem("UriageDenpyoGokeiKingaku", targetCondition.IsUriageDenpyoGokeiKingaku, false);
                    UpdateItem("UriageDenpyoTekiyo", targetCondition.IsUriageDenpyoTekiyo, false);
                    UpdateItem("NyukinDenpyo", targetCondition.IsNyukinDenpyo, true);
                    UpdateItem("NyukinDenpyoTekiyo", targetCondition.IsNyukinDenpyoTekiyo, false);
                    UpdateItem("ShikibetsuMark", targetCondition.IsShikibetsuMark, false);
                    UpdateItem("SenpoTantousyaMei", targetCondition.IsSenpoTantousyaMei, true);
                    UpdateItem("Keisyo", targetCondition.IsKeisyo, true);
                    UpdateItem("ChokusousakiCode", targetCondition.IsChokusousaki, false);
                    UpdateItem("UchizeiTo", targetCondition.IsUchizeiTo, true);
                    UpdateItem("SpotYusen", targetCondition.SpotYusen, true);    // 摘要欄はｽﾎﾟｯﾄ得意先名称を優先
                    UpdateItem("ZeiRitsu", targetCondition.IsZeiRitsu, false);
                    UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", targetCondition.IsKeigenZeiritsuMark, false);
                    UpdateItem("ZeiUchiwake", targetCondition.IsZeiUchiwake, true);
                    UpdateItem("JigyosyaBango", targetCondition.IsJigyosyaBango, true);
                    break;
                case YoshikiType.YoshikiIppanKingaku:
                case YoshikiType.YoshikiKizokuuriKingaku:
                    UpdateItem("SeikyuKurikoshiKingaku", targetCondition.IsSeikyuKurikoshiKingaku, true);
                    UpdateItem("UriageDenpyoGokeiKingaku", targetCondition.IsUriageDenpyoGokeiKingaku, false);
                    UpdateItem("UriageDenpyoTekiyo", targetCondition.IsUriageDenpyoTekiyo, false);
                    UpdateItem("NyukinDenpyo", targetCondition.IsNyukinDenpyo, false);
                    UpdateItem("NyukinDenpyoTekiyo", targetCondition.IsNyukinDenpyoTekiyo, false);
                    UpdateItem("ShikibetsuMark", targetCondition.IsShikibetsuMark, false);
                    UpdateItem("SenpoTantousyaMei", targetCondition.IsSenpoTantousyaMei, true);
                    UpdateItem("Keisyo", targetCondition.IsKeisyo, true);
                    UpdateItem("ChokusousakiCode", targetCondition.IsChokusousaki, false);
                    UpdateItem("UchizeiTo", targetCondition.IsUchizeiTo, true);
                    UpdateItem("SpotYusen", targetCondition.SpotYusen, false);
                    UpdateItem("ZeiRitsu", targetCondition.IsZeiRitsu, false);
                    UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", targetCondition.IsKeigenZeiritsuMark, false);
                    // In the amount styles, ZeiUchiwake's third argument tracks IsUchizeiTo;
                    // OnCheckedChanged repeats this when UchizeiTo is toggled and SeikyuYoshiki is
                    // below 101.
                    UpdateItem("ZeiUchiwake", targetCondition.IsZeiUchiwake, targetCondition.IsUchizeiTo);
                    UpdateItem("JigyosyaBango", targetCondition.IsJigyosyaBango, true);
                    break;
            }

            // Text boxes are filled the same way for every style; only TextBoxCommentHinmei2
            // changes its Enabled state.
            this.TextBoxCommentHinmei.Text = targetCondition.CommentHinmei;

            this.TextBoxCommentHinmei2.Text = targetCondition.CommentHinmei2;
            // The second item-name line is editable only for these three style types; for any
            // other type, it keeps its loaded text but is disabled.
            if (targetCondition.SeikyuYoshikiType == YoshikiType.YoshikiSokusaihoujinOrJigyoushajigyousho ||
            targetCondition.SeikyuYoshikiType == YoshikiType.YoshikiKizokuuriHinmei ||
            targetCondition.SeikyuYoshikiType == YoshikiType.YoshikiKizokuuriKingaku)
            {
                this.TextBoxCommentHinmei2.Enabled = true;
            }
            else
            {
                this.TextBoxCommentHinmei2.Enabled = false;
            }

            // The total-version comments and the payment-adjustment title are copied
            // unconditionally, whatever the style.
            this.TextBoxCommentGokei1.Text = targetCondition.CommentGokei1;
            this.TextBoxCommentGokei2.Text = targetCondition.CommentGokei2;
            this.LabeledTextBoxInji3.Text = targetCondition.TitleMeiNyukinChoseigaku;
        }


        /// <summary>
        /// 選択結果を画面変数に格納する
        /// </summary>
        /// <param name="itemCondition">帳票の条件指示</param>
        protected virtual void SetOutputItemValue(BEH5100Condition itemCondition)
        {
            // A null condition means nothing is saved; no exception is raised here.
            if (itemCondition == null)
                return;

            // Reads back by the same keys created in CreateOutputItemCollection, so every item's
            // final check state is stored, whatever its enabled state.
            itemCondition.IsSeikyuKurikoshiKingaku = this.GetItemChecked("SeikyuKurikoshiKingaku");
            itemCondition.IsUriageDenpyoGokeiKingaku = this.GetItemChecked("UriageDenpyoGokeiKingaku");
            itemCondition.IsUriageDenpyoTekiyo = this.GetItemChecked("UriageDenpyoTekiyo");
            itemCondition.IsNyukinDenpyo = this.GetItemChecked("NyukinDenpyo");
            itemCondition.IsNyukinDenpyoTekiyo = this.GetItemChecked("NyukinDenpyoTekiyo");
            itemCondition.IsShikibetsuMark = this.GetItemChecked("ShikibetsuMark");
            itemCondition.IsSenpoTantousyaMei = this.GetItemChecked("SenpoTantousyaMei");
            itemCondition.IsKeisyo = this.GetItemChecked("Keisyo");
            // Key and property names differ here and on the tax-mark line below; keep the pairing
            // when renaming.
            itemCondition.IsChokusousaki = this.GetItemChecked("ChokusousakiCode");
            itemCondition.IsUchizeiTo = this.GetItemChecked("UchizeiTo");
            itemCondition.SpotYusen = this.GetItemChecked("SpotYusen");
            itemCondition.IsZeiRitsu = this.GetItemChecked("ZeiRitsu");
            itemCondition.IsKeigenZeiritsuMark = this.GetItemChecked("ZeiRitsu_KeigenZeiRitsuMark");
            itemCondition.IsZeiUchiwake = this.GetItemChecked("ZeiUchiwake");
            itemCondition.IsJigyosyaBango = this.GetItemChecked("JigyosyaBango");
            itemCondition.CommentHinmei = this.TextBoxCommentHinmei.Text;

            // Copied even when the box is disabled, so a disabled box writes back the text it was
            // loaded with.
            itemCondition.CommentHinmei2 = this.TextBoxCommentHinmei2.Text;

            itemCondition.CommentGokei1 = this.TextBoxCommentGokei1.Text;
            itemCondition.CommentGokei2 = this.TextBoxCommentGokei2.Text;
            itemCondition.TitleMeiNyukinChoseigaku = this.LabeledTextBoxInji3.Text;
        }

        /// <summary>
        /// 出力項目を変更した時に、依存関係がある出力項目を更新する
        /// </summary>
        /// <param name="item"></param>
        public override void OnCheckedChanged(PelrinixListBoxItem item)
        {
            // Base handling runs first, so GetItemChecked below already sees the new state of the
            // toggled item.
            base.OnCheckedChanged(item);

            if (item.Key == "NyukinDenpyo")
            {
                // Only item-type and YoshikiSokusaihoujinOrJigyoushajigyousho styles below 101
                // link the two items: for example, SeikyuYoshiki 100 updates NyukinDenpyoTekiyo,
                // while 101 leaves it unchanged.
                if ((m_Controller.CurrentCondition.SeikyuYoshikiType == YoshikiType.YoshikiItem || m_Controller.CurrentCondition.SeikyuYoshikiType == YoshikiType.YoshikiSokusaihoujinOrJigyoushajigyousho)
                    && m_Controller.CurrentCondition.SeikyuYoshiki < 101)
                {
                    if (this.GetItemChecked("NyukinDenpyo"))
                    {
                        this.UpdateItem("NyukinDenpyoTekiyo", true);
                    }
                    else
                    {
                        this.UpdateItem("NyukinDenpyoTekiyo", false);
                    }
                }
            }
            else if (item.Key == "UriageDenpyoTekiyo")
            {
                // Unlike the other two links, this one applies in every style, with no style or
                // number check.
                if (this.GetItemChecked("UriageDenpyoTekiyo"))
                {
                    this.UpdateItem("SpotYusen", true);
                }
                else
                {
                    this.UpdateItem("SpotYusen", false);
                }
            }
            else if (item.Key == "UchizeiTo")
            {
                if (m_Controller.CurrentCondition.SeikyuYoshikiType == YoshikiType.YoshikiIppanKingaku
                    || m_Controller.CurrentCondition.SeikyuYoshikiType == YoshikiType.YoshikiKizokuuriKingaku)
                {
                    if (m_Controller.CurrentCondition.SeikyuYoshiki < 101)
                    {
                        if (this.GetItemChecked("UchizeiTo"))
                        {
                            this.UpdateItem("ZeiUchiwake", true);
                        }
                        else
                        {
                            this.UpdateItem("ZeiUchiwake", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// フォーカスが入った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Enter(object sender, System.EventArgs e)
        {
            // The 38 half-width characters match the LimitLength of 38 on the three boxes wired to
            // this handler; LabeledTextBoxInji3 and TextBoxCommentHinmei2 have no Enter/Leave
            // handlers attached.
            base.StatusMessage = string.Format("全角{0}文字(半角{1}文字)以内で入力してください。", "19", "38");
        }
        /// <summary>
        /// フォーカスが外れた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Leave(object sender, System.EventArgs e)
        {
            // Clears the hint so it does not linger after focus leaves the box.
            base.StatusMessage = "";
        }

        /// <summary>
        /// リソースの後処理を実行します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "コンポーネント"

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each text box maps to one condition string: CommentGokei1, CommentHinmei, CommentGokei2,
        /// TitleMeiNyukinChoseigaku (LabeledTextBoxInji3) and CommentHinmei2.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledTextBox TextBoxCommentGokei1;
        private TORMETO.Controls.TormetoLabeledTextBox TextBoxCommentHinmei;
        private TORMETO.Controls.TormetoTextBox TextBoxCommentGokei2;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelInji;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxInji3;
        private TORMETO.Controls.TormetoTextBox TextBoxCommentHinmei2;

        /// <summary>
        /// MaxItemCount is 15 on both the list box and the dialog, equal to the fifteen items in
        /// CreateOutputItemCollection. The order of Controls.Add in the flow panel places
        /// TextBoxCommentHinmei2 directly under TextBoxCommentHinmei.
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBoxCommentHinmei = new TORMETO.Controls.TormetoLabeledTextBox();
            this.TextBoxCommentGokei1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.TextBoxCommentGokei2 = new TORMETO.Controls.TormetoTextBox();
            this.FlowLayoutPanelInji = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.TextBoxCommentHinmei2 = new TORMETO.Controls.TormetoTextBox();
            this.LabeledTextBoxInji3 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoGroupBox.SuspendLayout();
            this.FlowLayoutPanelInji.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(254, 278);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.MaxItemCount = 15;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(230, 244);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(85, 473);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(163, 473);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(241, 473);
            // 
            // TextBoxCommentHinmei
            // 
            this.TextBoxCommentHinmei.ClientProcess = null;
            this.FlowLayoutPanelInji.SetFlowBreak(this.TextBoxCommentHinmei, true);
            this.TextBoxCommentHinmei.ImeMode = System.Windows.Forms.ImeMode.On;
            this.TextBoxCommentHinmei.LabelText = "品名版、伝票版の任意印字内容(&B)";
            this.TextBoxCommentHinmei.LabelTopAlign = true;
            this.TextBoxCommentHinmei.LimitLength = 38;
            this.TextBoxCommentHinmei.Location = new System.Drawing.Point(0, 12);
            this.TextBoxCommentHinmei.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.TextBoxCommentHinmei.MaxLabelLength = 50;
            this.TextBoxCommentHinmei.MaxTextLength = 50;
            this.TextBoxCommentHinmei.Name = "TextBoxCommentHinmei";
            this.TextBoxCommentHinmei.Size = new System.Drawing.Size(300, 40);
            this.TextBoxCommentHinmei.TabIndex = 0;
            this.TextBoxCommentHinmei.Enter += new System.EventHandler(this.TextBox_Enter);
            this.TextBoxCommentHinmei.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // TextBoxCommentGokei1
            // 
            this.TextBoxCommentGokei1.ClientProcess = null;
            this.FlowLayoutPanelInji.SetFlowBreak(this.TextBoxCommentGokei1, true);
            this.TextBoxCommentGokei1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.TextBoxCommentGokei1.LabelText = "合計版(備考欄)の任意印字内容(&C)";
            this.TextBoxCommentGokei1.LabelTopAlign = true;
            this.TextBoxCommentGokei1.LimitLength = 38;
            this.TextBoxCommentGokei1.Location = new System.Drawing.Point(0, 82);
            this.TextBoxCommentGokei1.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.TextBoxCommentGokei1.MaxLabelLength = 50;
            this.TextBoxCommentGokei1.MaxTextLength = 50;
            this.TextBoxCommentGokei1.Name = "TextBoxCommentGokei1";
            this.TextBoxCommentGokei1.Size = new System.Drawing.Size(300, 40);
            this.TextBoxCommentGokei1.TabIndex = 2;
            this.TextBoxCommentGokei1.Enter += new System.EventHandler(this.TextBox_Enter);
            this.TextBoxCommentGokei1.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // TextBoxCommentGokei2
            // 
            this.TextBoxCommentGokei2.CellValue = "";
            this.FlowLayoutPanelInji.SetFlowBreak(this.TextBoxCommentGokei2, true);
            this.TextBoxCommentGokei2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.TextBoxCommentGokei2.LimitLength = 38;
            this.TextBoxCommentGokei2.Location = new System.Drawing.Point(0, 121);
            this.TextBoxCommentGokei2.MaxTextLength = 50;
            this.TextBoxCommentGokei2.Name = "TextBoxCommentGokei2";
            this.TextBoxCommentGokei2.Size = new System.Drawing.Size(300, 20);
            this.TextBoxCommentGokei2.TabIndex = 3;
            this.TextBoxCommentGokei2.Enter += new System.EventHandler(this.TextBox_Enter);
            this.TextBoxCommentGokei2.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // FlowLayoutPanelInji
            // 
            this.FlowLayoutPanelInji.AutoSize = true;
            this.FlowLayoutPanelInji.Controls.Add(this.TextBoxCommentHinmei);
            this.FlowLayoutPanelInji.Controls.Add(this.TextBoxCommentHinmei2);
            this.FlowLayoutPanelInji.Controls.Add(this.TextBoxCommentGokei1);
            this.FlowLayoutPanelInji.Controls.Add(this.TextBoxCommentGokei2);
            this.FlowLayoutPanelInji.Controls.Add(this.LabeledTextBoxInji3);
            this.FlowLayoutPanelInji.Location = new System.Drawing.Point(12, 290);
            this.FlowLayoutPanelInji.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.FlowLayoutPanelInji.Name = "FlowLayoutPanelInji";
            this.FlowLayoutPanelInji.Size = new System.Drawing.Size(300, 172);
            this.FlowLayoutPanelInji.TabIndex = 4;
            // 
            // TextBoxCommentHinmei2
            // 
            this.TextBoxCommentHinmei2.CellValue = "";
            this.FlowLayoutPanelInji.SetFlowBreak(this.TextBoxCommentHinmei2, true);
            this.TextBoxCommentHinmei2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.TextBoxCommentHinmei2.LimitLength = 38;
            this.TextBoxCommentHinmei2.Location = new System.Drawing.Point(0, 51);
            this.TextBoxCommentHinmei2.MaxTextLength = 50;
            this.TextBoxCommentHinmei2.Name = "TextBoxCommentHinmei2";
            this.TextBoxCommentHinmei2.Size = new System.Drawing.Size(300, 20);
            this.TextBoxCommentHinmei2.TabIndex = 1;
            // 
            // LabeledTextBoxInji3
            // 
            this.LabeledTextBoxInji3.ClientProcess = null;
            this.LabeledTextBoxInji3.ImeMode = System.Windows.Forms.ImeMode.On;
            this.LabeledTextBoxInji3.LabelText = "入金調整額のタイトル(&D)";
            this.LabeledTextBoxInji3.LimitLength = 12;
            this.LabeledTextBoxInji3.Location = new System.Drawing.Point(0, 152);
            this.LabeledTextBoxInji3.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabeledTextBoxInji3.MaxLabelLength = 28;
            this.LabeledTextBoxInji3.MaxTextLength = 22;
            this.LabeledTextBoxInji3.Name = "LabeledTextBoxInji3";
            this.LabeledTextBoxInji3.Size = new System.Drawing.Size(300, 20);
            this.LabeledTextBoxInji3.TabIndex = 4;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 529);
            this.Controls.Add(this.FlowLayoutPanelInji);
            this.MaxItemCount = 15;
            this.Name = "ItemSelectDialog";
            this.StatusBarVisible = true;
            this.Text = "請求書条件";
            this.Controls.SetChildIndex(this.FlowLayoutPanelInji, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.FlowLayoutPanelInji.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
