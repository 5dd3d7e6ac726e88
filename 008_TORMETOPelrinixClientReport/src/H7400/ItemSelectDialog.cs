/*
 * Builds the report's output-item selection dialog: four output items in the inherited list, a
 * sales-amount display combo box, a tax-rate breakdown check box, and eight payment-breakdown
 * rows, each pairing a name text box with an eight-item multi-check box of payment kinds. On load,
 * list items and check-box captions are created once, and then the controller's CurrentCondition
 * is copied into the controls. On OK, the control state is first copied into a scratch condition
 * and validated, and only a valid state is written back into CurrentCondition. Each name text box
 * carries its check box in Tag, and the loading, enabling and saving helpers all reach the check
 * box through that link. A row whose name is empty has its check box cleared and disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 得意先別入金･売掛明細表 指示画面
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// Set to true by CreateOutputItemCollection, so UpdateItems adds list items and rebuilds
        /// the check-box captions only on the first load; later loads only refresh values.
        /// </summary>
        private bool m_ItemCreated;
        /// <summary>
        /// Supplies CurrentCondition, the payment-kind names in SysInfo, the message title, and the
        /// two-way mapping between combo index and amount display type.
        /// </summary>
        private ReportController m_Controller { get; set; }
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller"> コントローラー </param>
        public ItemSelectDialog(ReportController controller)
        {
            // Must run first, because the steps below style and tag controls that
            // InitializeComponent creates.
            InitializeComponent();

            m_Controller = controller;
            InitializeUchiwakeControls();
        }
        /// <summary>
        /// 入金内訳条件のコントロールを初期化する
        /// </summary>
        private void InitializeUchiwakeControls()
        {
            // The two caption labels above the rows take the shared default label look.
            this.LabelCaptionSyubetu.ForeColor = DefaultLabelStyle.ForeColor;
            this.LabelCaptionSyubetu.BackColor = DefaultLabelStyle.BackColor;
            this.LabelCaptionSyubetu.BorderStyle = DefaultLabelStyle.BorderStyle;
            this.LabelCaptionSyubetu.GradientMode = DefaultLabelStyle.GradientMode;

            this.LabelCaptionUchiwake.ForeColor = DefaultLabelStyle.ForeColor;
            this.LabelCaptionUchiwake.BackColor = DefaultLabelStyle.BackColor;
            this.LabelCaptionUchiwake.BorderStyle = DefaultLabelStyle.BorderStyle;
            this.LabelCaptionUchiwake.GradientMode = DefaultLabelStyle.GradientMode;

            // Every helper that touches a row casts Tag back with as, so a text box without its
            // Tag would give a null check box and throw on first use.
            this.TextBoxKomoku1.Tag = this.CheckBoxKomoku1;
            this.TextBoxKomoku2.Tag = this.CheckBoxKomoku2;
            this.TextBoxKomoku3.Tag = this.CheckBoxKomoku3;
            this.TextBoxKomoku4.Tag = this.CheckBoxKomoku4;
            this.TextBoxKomoku5.Tag = this.CheckBoxKomoku5;
            this.TextBoxKomoku6.Tag = this.CheckBoxKomoku6;
            this.TextBoxKomoku7.Tag = this.CheckBoxKomoku7;
            this.TextBoxKomoku8.Tag = this.CheckBoxKomoku8;
        }
        #endregion

        #region フォームイベント
        /// <summary>
        /// Loading happens on every OnLoad, so reshowing the dialog re-reads CurrentCondition.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Controls are filled from the condition before base.OnLoad runs.
            UpdateItems();

            base.OnLoad(e);
        }
        /// <summary>
        /// 確認ボタンを押した場合に呼び出されます
        /// </summary>
        protected override void ClickOkButton()
        {
            // Validation works on its own fresh condition, so a failing check leaves
            // CurrentCondition unchanged.
            if (!ValidateFormItemValues())
            {

                // DialogResult.None keeps the modal dialog open so the entry can be corrected.
                this.DialogResult = DialogResult.None;
                return;
            }

            base.ClickOkButton();

            // Copies the final control state into the controller's live condition only after
            // base.ClickOkButton has run.
            SetOutputItemValue(m_Controller.CurrentCondition);

        }
        /// <summary>
        /// 項目を選択した場合に呼び出されます
        /// 入金内訳のみ関連する項目あり
        /// </summary>
        /// <param name="item"></param>
        public override void OnCheckedChanged(PelrinixListBoxItem item)
        {
            // Matches on the display caption, not the key "Nyukin", so this caption must stay
            // equal to the one built in CreateOutputItemCollection.
            if (item.Text == "入金内訳")
            {// 「入金内訳」をクリック
                SetEnabledAllUchiwakeKomoku(item.Checked);
            }
            // Repaints right away so the enabled or disabled state shows at once.
            Update();
        }
        /// <summary>
        /// 入金内訳の項目名称からItem値/選択カーソル制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxKomoku_TextChanged(object sender, EventArgs e)
        {
            // Also fires when InitilizeUchiwakeKomokuValue assigns Text, so a row loaded with an
            // empty name is cleared and disabled at that moment.
            var textbox = sender as TormetoLabeledTextBox;
            // 入金内訳 内訳項目にデータがあれば、コンボ選択箇所を表示する
            SetEnabledUchiwakeKomoku(textbox);
        }
        /// <summary>
        /// 入金内訳 入金内訳項目の選択範囲テキスト色設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxKomoku_EnabledChanged(object sender, EventArgs e)
        {
            (sender as TormetoLabeledTextBox).LabelForeColor = (sender as TormetoLabeledTextBox).Enabled ? SystemColors.ControlText : SystemColors.GrayText;
        }
        #endregion

        #region 出力項目
        /// <summary>
        /// 出力項目を更新する
        /// </summary>
        private void UpdateItems()
        {
            // First-load guard; without it each load would append another four list items.
            if (!m_ItemCreated)
            {
                // 出力項目を作成する
                this.AddRangeListBoxItems(CreateOutputItemCollection().ToArray());

                // Replaces the designer's fixed captions with names from SysInfo, in the index
                // order that loading and saving rely on.
                CreateControlUchiwakeKomoku(CheckBoxKomoku1);
                CreateControlUchiwakeKomoku(CheckBoxKomoku2);
                CreateControlUchiwakeKomoku(CheckBoxKomoku3);
                CreateControlUchiwakeKomoku(CheckBoxKomoku4);
                CreateControlUchiwakeKomoku(CheckBoxKomoku5);
                CreateControlUchiwakeKomoku(CheckBoxKomoku6);
                CreateControlUchiwakeKomoku(CheckBoxKomoku7);
                CreateControlUchiwakeKomoku(CheckBoxKomoku8);
            }

            //項目出力状況を更新する
            UpdateItemCollection(m_Controller.CurrentCondition);
        }
        /// <summary>
        /// 出力項目コレクションを作成する
        /// </summary>
        /// <returns>出力項目コレクション</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Overrides must also set this flag, or UpdateItems will add items again on every
            // load.
            this.m_ItemCreated = true;

            // The four keys here are the ones UpdateItemCollection and SetOutputItemValue look up;
            // the count matches MaxItemCount of 4 set in InitializeComponent.
            List<PelrinixListBoxItem> collection = new List<PelrinixListBoxItem>() {
                new PelrinixListBoxItem("Nyukin", "入金内訳"),
                new PelrinixListBoxItem("TegataZandaka", $"{m_Controller.SysInfo.NyukinSyubetsuTegataMei}・{m_Controller.SysInfo.NyukinSyubetsuDensaiMei}残高"),
                new PelrinixListBoxItem("UriageSaiken", $"売上債権＜差引残＋{m_Controller.SysInfo.NyukinSyubetsuTegataMei}・{m_Controller.SysInfo.NyukinSyubetsuDensaiMei}残＞"),
                new PelrinixListBoxItem("MisyuZandaka", "未収残高＜繰越残－入金＞"),
            };
            return collection;
        }
        /// <summary>
        /// 出力項目コレクションの状態を更新する
        /// </summary>
        /// <param name="targetCondition">対象の条件値</param>
        protected virtual void UpdateItemCollection(BEH7400Condition targetCondition)
        {
            // Each key's check state comes from its matching flag in the condition.
            UpdateItem("Nyukin", targetCondition.IsNyukin, true);
            UpdateItem("TegataZandaka", targetCondition.IsTegata, true);
            UpdateItem("UriageSaiken", targetCondition.IsUriage, true);
            UpdateItem("MisyuZandaka", targetCondition.IsMisyu, true);
            // The controller turns AmountDisplayType into an index into the combo's four entries;
            // SetOutputItemValue applies the reverse mapping.
            this.LabeledComboBoxUriage.SelectedIndex = m_Controller.GetUriageSelectedIndex(targetCondition.AmountDisplayType);
            CheckBoxZeiritsuUchiwake.Checked = targetCondition.IsZeiritsuUchiwake;

            // 入金内訳の設定項目
            var ii = 0;
            // UchiwakeList must hold at least eight entries: entry 0 goes to row 1 and so on up to
            // entry 7 for row 8.
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku1);
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku2);
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku3);
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku4);
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku5);
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku6);
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku7);
            this.InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[ii++], TextBoxKomoku8);

            // Runs after all rows are loaded, so when the breakdown is on, any row with an empty
            // name is cleared again even though the selections loaded after its Text was set.
            SetEnabledAllUchiwakeKomoku(targetCondition.IsNyukin);
        }
        /// <summary>
        /// 出力項目情報を指定の指示条件に設定する
        /// </summary>
        /// <param name="itemCondition">出力項目情報を設定する指示条件</param>
        protected virtual void SetOutputItemValue(BEH7400Condition itemCondition)
        {
            // With no condition, nothing is written.
            if (itemCondition == null)
            {
                return;
            }
            itemCondition.IsNyukin = GetItemChecked("Nyukin");
            itemCondition.IsTegata = GetItemChecked("TegataZandaka");
            itemCondition.IsUriage = GetItemChecked("UriageSaiken");
            itemCondition.IsMisyu = GetItemChecked("MisyuZandaka");
            itemCondition.IsZeiritsuUchiwake = CheckBoxZeiritsuUchiwake.Checked;
            // Reverse of GetUriageSelectedIndex, so a round trip keeps the chosen display type.
            itemCondition.AmountDisplayType = m_Controller.GetUriageAmountDisplayType(LabeledComboBoxUriage.SelectedIndex);

            // 入金内訳項目条件
            this.RetrieveUchiwake(itemCondition);
        }
        /// <summary>
        /// 入金内訳コントロール作成する
        /// </summary>
        /// <param name="checkBox"></param>
        private void CreateControlUchiwakeKomoku(TormetoMultiCheckBox checkBox)
        {
            // Clearing first makes a second call rebuild, not append; the eight adds fix index 0
            // as Genkin through index 7 as Densai, the order that InitilizeUchiwakeKomokuValue and
            // SetUchiwake read and write.
            checkBox.ItemList.Clear();

            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Genkin, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuGenkinMei), 10));
            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Kogitte, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuKogiteMei), 10));
            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Furikomi, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuFurikomiMei), 10));
            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Tegata, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuTegataMei), 10));
            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Sosai, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuSosaiMei), 10));
            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Nebiki, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuNebikiMei), 10));
            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Sonota, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuSonotaMei), 10));
            checkBox.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Densai, ClTool.EscapeUseMnemonic(m_Controller.SysInfo.NyukinSyubetsuDensaiMei), 10));
        }
        #endregion

        #region 入金内訳
        /// <summary>
        /// 入金内訳の項目名称から項目およびチェックコントロールの初期化をする
        /// </summary>
        /// <param name="uchiwake">入金内訳情報</param>
        /// <param name="textbox">入金内訳項目名称テキスト</param>
        private void InitilizeUchiwakeKomokuValue(BEH7400Condition.Uchiwake uchiwake, TormetoLabeledTextBox textbox)
        {
            // The check box comes from the Tag link set in InitializeUchiwakeControls.
            var checkbox = textbox.Tag as TormetoMultiCheckBox;
            var ii = 0;

            // Text is set before the selections, so the TextChanged handler runs first and the
            // selections below then overwrite whatever it cleared.
            textbox.Text = uchiwake.Name;
            checkbox.SetSelected(ii++, uchiwake.Genkin);
            checkbox.SetSelected(ii++, uchiwake.Kogitte);
            checkbox.SetSelected(ii++, uchiwake.Furikomi);
            checkbox.SetSelected(ii++, uchiwake.Tegata);
            checkbox.SetSelected(ii++, uchiwake.Sosai);
            checkbox.SetSelected(ii++, uchiwake.Nebiki);
            checkbox.SetSelected(ii++, uchiwake.Sonota);
            checkbox.SetSelected(ii++, uchiwake.Densai);
        }
        /// <summary>
        /// 入金内訳の項目すべてのEnable値を設定
        /// </summary>
        /// <param name="enabled"></param>
        private void SetEnabledAllUchiwakeKomoku(bool enabled)
        {
            // Disabling only blocks access: the row values stay in place and are still saved, but
            // validation skips them while IsNyukin is false.
            GroupBoxUchiwake.Enabled = enabled;
            FlowLayoutPanelUchiwake.Enabled = enabled;
            // Turning the section on re-checks each row, so only rows with a name get an active
            // check box.
            if (enabled)
            {
                SetEnabledUchiwakeKomoku(TextBoxKomoku1);
                SetEnabledUchiwakeKomoku(TextBoxKomoku2);
                SetEnabledUchiwakeKomoku(TextBoxKomoku3);
                SetEnabledUchiwakeKomoku(TextBoxKomoku4);
                SetEnabledUchiwakeKomoku(TextBoxKomoku5);
                SetEnabledUchiwakeKomoku(TextBoxKomoku6);
                SetEnabledUchiwakeKomoku(TextBoxKomoku7);
                SetEnabledUchiwakeKomoku(TextBoxKomoku8);
            }
        }
        /// <summary>
        /// 入金内訳の項目名称状態からチェックコントロールのEnable値を設定する
        /// </summary>
        /// <param name="textbox"></param>
        private void SetEnabledUchiwakeKomoku(TormetoLabeledTextBox textbox)
        {
            // Reached both from TextChanged and from SetEnabledAllUchiwakeKomoku.
            var checkbox = textbox.Tag as TormetoMultiCheckBox;
            //項目名称が未入力の場合は、チェックコントロールをクリアして非活性にする
            if (PelrinixStringTool.IsNullOrEmpty(textbox.Text))
            {
                // Clearing every item means a row with no name never adds a payment kind, so it
                // cannot trigger the duplicate check.
                for (int ii = 0; ii < checkbox.ItemList.Count; ii++)
                {
                    checkbox.SetSelected(ii, false);
                }
                checkbox.Enabled = false;
            }
            else
            {
                checkbox.Enabled = true;
            }
        }
        /// <summary>
        /// 入金内訳の設定条件値を取得する
        /// </summary>
        /// <param name="itemCondition"></param>
        private void RetrieveUchiwake(BEH7400Condition itemCondition)
        {
            var ii = 0;
            // Same order as UpdateItemCollection, entry 0 to row 1 through entry 7 to row 8; the
            // last call needs no increment.
            this.SetUchiwake(itemCondition.UchiwakeList[ii++], TextBoxKomoku1);
            this.SetUchiwake(itemCondition.UchiwakeList[ii++], TextBoxKomoku2);
            this.SetUchiwake(itemCondition.UchiwakeList[ii++], TextBoxKomoku3);
            this.SetUchiwake(itemCondition.UchiwakeList[ii++], TextBoxKomoku4);
            this.SetUchiwake(itemCondition.UchiwakeList[ii++], TextBoxKomoku5);
            this.SetUchiwake(itemCondition.UchiwakeList[ii++], TextBoxKomoku6);
            this.SetUchiwake(itemCondition.UchiwakeList[ii++], TextBoxKomoku7);
            this.SetUchiwake(itemCondition.UchiwakeList[ii], TextBoxKomoku8);
        }
        private void SetUchiwake(BEH7400Condition.Uchiwake uchiwake, TormetoLabeledTextBox textbox)
        {
            // Reads back through the same Tag link, using the index order set in
            // CreateControlUchiwakeKomoku.
            var checkbox = textbox.Tag as TormetoMultiCheckBox;
            var ii = 0;

            // The name is copied as the text box holds it; InitializeComponent sets TrimEndMode
            // and a 10-character limit on these boxes.
            uchiwake.Name = textbox.Text;
            uchiwake.Genkin = checkbox.GetSelected(ii++);
            uchiwake.Kogitte = checkbox.GetSelected(ii++);
            uchiwake.Furikomi = checkbox.GetSelected(ii++);
            uchiwake.Tegata = checkbox.GetSelected(ii++);
            uchiwake.Sosai = checkbox.GetSelected(ii++);
            uchiwake.Nebiki = checkbox.GetSelected(ii++);
            uchiwake.Sonota = checkbox.GetSelected(ii++);
            uchiwake.Densai = checkbox.GetSelected(ii);
        }
        #endregion

        #region Validation
        /// <summary>
        /// 入力値の関係性の検証を行う
        /// </summary>
        /// <returns></returns>
        //[整合性エラー]
        //・入金内訳の集計種別が設定されていない。
        //　※入金内訳印字時のみチェックを行う。
        //　※項目名称に文字列が設定されていて、対応するチェックボックスが
        //　　指定されていない場合、エラー。
        //・入金内訳の集計種別が重複して設定されている。
        //　※入金内訳印字時のみチェックを行う。
        private bool ValidateFormItemValues()
        {
            // Relies on a new BEH7400Condition already holding eight UchiwakeList entries, since
            // RetrieveUchiwake indexes 0 through 7 directly.
            BEH7400Condition itemCondition = new BEH7400Condition();
            this.SetOutputItemValue(itemCondition);
            // 整合性チェック
            if (itemCondition.IsNyukin)
            {
                // Example: row 1 named with no kind ticked fails the first rule; rows 1 and 3 both
                // ticking Genkin gives a count of 2 and fails the second rule; rows with empty
                // names were cleared on disable and pass both.
                var uchiwake = itemCondition.UchiwakeList;
                // 入金内訳の集計種別が設定されていない。
                if (uchiwake.Any(
                    x => ( !PelrinixStringTool.IsNullOrEmpty(x.Name) &&
                        !x.Genkin && !x.Kogitte && !x.Furikomi && !x.Tegata && !x.Sosai && !x.Nebiki && !x.Sonota && !x.Densai)))
                {
                    // The message is shown with the dialog as owner and the controller's title,
                    // and the method returns false, so ClickOkButton keeps the dialog open.
                    MessageBox.Show(
                      this,
                      $"集計種別が設定されていません。",
                      m_Controller.Title,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Exclamation);
                    return false;
                }
                // 入金内訳の集計種別が重複して設定されている。
                if (uchiwake.Count(x => x.Genkin) > 1 ||
                    uchiwake.Count(x => x.Kogitte) > 1 ||
                    uchiwake.Count(x => x.Furikomi) > 1 ||
                    uchiwake.Count(x => x.Tegata) > 1 ||
                    uchiwake.Count(x => x.Sosai) > 1 ||
                    uchiwake.Count(x => x.Nebiki) > 1 ||
                    uchiwake.Count(x => x.Sonota) > 1 ||
                    uchiwake.Count(x => x.Densai) > 1
                    )
                {
                    // Any single payment kind ticked in more than one row triggers this message,
                    // because each kind may belong to only one breakdown row.
                    MessageBox.Show(
                      this,
                      $"集計種別が重複しています。",
                      m_Controller.Title,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Exclamation);
                    return false;
                }


            }
            // Also reached when the breakdown is off, so no row checks apply then.
            return true;

        }
        #endregion

        #region デザイナー
        /// <summary>
        /// Container for designer components; Dispose disposes it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TormetoLabeledComboBox LabeledComboBoxUriage;
        private TormetoFlowLayoutPanel FlowLayoutPanelUchiwake;
        private TormetoLabel LabelCaptionUchiwake;
        private TormetoLabel LabelCaptionSyubetu;
        private TormetoLabeledTextBox TextBoxKomoku1;
        private TormetoMultiCheckBox CheckBoxKomoku1;
        private TormetoLabeledTextBox TextBoxKomoku2;
        private TormetoMultiCheckBox CheckBoxKomoku2;
        private TormetoLabeledTextBox TextBoxKomoku3;
        private TormetoMultiCheckBox CheckBoxKomoku3;
        private TormetoLabeledTextBox TextBoxKomoku4;
        private TormetoMultiCheckBox CheckBoxKomoku4;
        private TormetoLabeledTextBox TextBoxKomoku5;
        private TormetoMultiCheckBox CheckBoxKomoku5;
        private TormetoLabeledTextBox TextBoxKomoku6;
        private TormetoMultiCheckBox CheckBoxKomoku6;
        private TormetoLabeledTextBox TextBoxKomoku7;
        private TormetoMultiCheckBox CheckBoxKomoku7;
        private TormetoGroupBox GroupBoxUchiwake;
        private TormetoLabeledTextBox TextBoxKomoku8;
        private TormetoMultiCheckBox CheckBoxKomoku8;
        private TormetoCheckBox CheckBoxZeiritsuUchiwake;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The eight check-box items added per row here are cleared and rebuilt from SysInfo names
        /// on first load; each text box is wired to TextChanged and EnabledChanged, and each row's
        /// TabIndex follows its text box.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledComboBoxUriage = new TormetoLabeledComboBox();
            this.FlowLayoutPanelUchiwake = new TormetoFlowLayoutPanel();
            this.LabelCaptionUchiwake = new TormetoLabel();
            this.LabelCaptionSyubetu = new TormetoLabel();
            this.TextBoxKomoku1 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku1 = new TormetoMultiCheckBox();
            this.TextBoxKomoku2 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku2 = new TormetoMultiCheckBox();
            this.TextBoxKomoku3 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku3 = new TormetoMultiCheckBox();
            this.TextBoxKomoku4 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku4 = new TormetoMultiCheckBox();
            this.TextBoxKomoku5 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku5 = new TormetoMultiCheckBox();
            this.TextBoxKomoku6 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku6 = new TormetoMultiCheckBox();
            this.TextBoxKomoku7 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku7 = new TormetoMultiCheckBox();
            this.TextBoxKomoku8 = new TormetoLabeledTextBox();
            this.CheckBoxKomoku8 = new TormetoMultiCheckBox();
            this.CheckBoxZeiritsuUchiwake = new TormetoCheckBox();
            this.GroupBoxUchiwake = new TormetoGroupBox();
            this.tormetoGroupBox.SuspendLayout();
            this.FlowLayoutPanelUchiwake.SuspendLayout();
            this.GroupBoxUchiwake.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new Size(328, 98);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.MaxItemCount = 4;
            this.pelrinixCheckedListBox1.Size = new Size(304, 68);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(449, 338);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(527, 338);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(605, 338);
            // 
            // LabeledComboBoxUriage
            // 
            this.LabeledComboBoxUriage.ClientProcess = null;
            this.LabeledComboBoxUriage.DropDownWidth = 228;
            this.LabeledComboBoxUriage.ImeMode = ImeMode.Disable;
            this.LabeledComboBoxUriage.Items.AddRange(new object[] {
            "税抜売上高、消費税等、税込売上高",
            "税抜売上高、消費税等",
            "税込売上高、内消費税等",
            "税込売上高"});
            this.LabeledComboBoxUriage.LabelText = "売上高の表示方法(&B)";
            this.LabeledComboBoxUriage.LabelTopAlign = true;
            this.LabeledComboBoxUriage.Location = new Point(352, 30);
            this.LabeledComboBoxUriage.Margin = new Padding(12, 12, 0, 0);
            this.LabeledComboBoxUriage.MaxLabelLength = 38;
            this.LabeledComboBoxUriage.MaxTextLength = 38;
            this.LabeledComboBoxUriage.Name = "LabeledComboBoxUriage";
            this.LabeledComboBoxUriage.SelectedIndex = -1;
            this.LabeledComboBoxUriage.SelectedItem = null;
            this.LabeledComboBoxUriage.SelectedText = "";
            this.LabeledComboBoxUriage.SelectedValue = null;
            this.LabeledComboBoxUriage.Size = new Size(228, 40);
            this.LabeledComboBoxUriage.TabIndex = 2;
            this.LabeledComboBoxUriage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FlowLayoutPanelUchiwake
            // 
            this.FlowLayoutPanelUchiwake.AutoSize = true;
            this.FlowLayoutPanelUchiwake.Controls.Add(this.LabelCaptionUchiwake);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.LabelCaptionSyubetu);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku1);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku1);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku2);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku2);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku3);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku3);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku4);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku4);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku5);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku5);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku6);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku6);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku7);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku7);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku8);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku8);
            this.FlowLayoutPanelUchiwake.Location = new Point(12, 18);
            this.FlowLayoutPanelUchiwake.Margin = new Padding(12, 3, 12, 0);
            this.FlowLayoutPanelUchiwake.Name = "FlowLayoutPanelUchiwake";
            this.FlowLayoutPanelUchiwake.Size = new Size(635, 172);
            this.FlowLayoutPanelUchiwake.TabIndex = 0;
            // 
            // LabelCaptionUchiwake
            // 
            this.LabelCaptionUchiwake.GradientMode = LabelGradientMode.None;
            this.LabelCaptionUchiwake.Location = new Point(0, 0);
            this.LabelCaptionUchiwake.Name = "LabelCaptionUchiwake";
            this.LabelCaptionUchiwake.Size = new Size(120, 20);
            this.LabelCaptionUchiwake.TabIndex = 0;
            this.LabelCaptionUchiwake.Text = "項目名称";
            this.LabelCaptionUchiwake.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LabelCaptionSyubetu
            // 
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.LabelCaptionSyubetu, true);
            this.LabelCaptionSyubetu.GradientMode = LabelGradientMode.None;
            this.LabelCaptionSyubetu.Location = new Point(119, 0);
            this.LabelCaptionSyubetu.MaxTextLength = 86;
            this.LabelCaptionSyubetu.Name = "LabelCaptionSyubetu";
            this.LabelCaptionSyubetu.Size = new Size(516, 20);
            this.LabelCaptionSyubetu.TabIndex = 1;
            this.LabelCaptionSyubetu.Text = "集計種別";
            this.LabelCaptionSyubetu.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TextBoxKomoku1
            // 
            this.TextBoxKomoku1.ClientProcess = null;
            this.TextBoxKomoku1.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku1.LabelText = "1";
            this.TextBoxKomoku1.LimitLength = 10;
            this.TextBoxKomoku1.Location = new Point(0, 19);
            this.TextBoxKomoku1.MaxLabelLength = 3;
            this.TextBoxKomoku1.MaxLength = 10;
            this.TextBoxKomoku1.MaxTextLength = 17;
            this.TextBoxKomoku1.Name = "TextBoxKomoku1";
            this.TextBoxKomoku1.Size = new Size(120, 20);
            this.TextBoxKomoku1.TabIndex = 2;
            this.TextBoxKomoku1.TrimEndMode = true;
            this.TextBoxKomoku1.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku1.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku1
            // 
            this.CheckBoxKomoku1.AutoTopMargin = false;
            this.CheckBoxKomoku1.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku1, true);
            this.CheckBoxKomoku1.GroupBoxVisible = false;
            this.CheckBoxKomoku1.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku1.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku1.Location = new Point(119, 19);
            this.CheckBoxKomoku1.MaxLabelLength = 0;
            this.CheckBoxKomoku1.MaxTextLength = 86;
            this.CheckBoxKomoku1.Name = "CheckBoxKomoku1";
            this.CheckBoxKomoku1.SelectedIndices = new int[0];
            this.CheckBoxKomoku1.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku1.Size = new Size(516, 20);
            this.CheckBoxKomoku1.TabIndex = 3;
            this.CheckBoxKomoku1.XMargin = 15;
            this.CheckBoxKomoku1.YMargin = 0;
            // 
            // TextBoxKomoku2
            // 
            this.TextBoxKomoku2.ClientProcess = null;
            this.TextBoxKomoku2.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku2.LabelText = "2";
            this.TextBoxKomoku2.LimitLength = 10;
            this.TextBoxKomoku2.Location = new Point(0, 38);
            this.TextBoxKomoku2.MaxLabelLength = 3;
            this.TextBoxKomoku2.MaxLength = 10;
            this.TextBoxKomoku2.MaxTextLength = 17;
            this.TextBoxKomoku2.Name = "TextBoxKomoku2";
            this.TextBoxKomoku2.Size = new Size(120, 20);
            this.TextBoxKomoku2.TabIndex = 4;
            this.TextBoxKomoku2.TrimEndMode = true;
            this.TextBoxKomoku2.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku2.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku2
            // 
            this.CheckBoxKomoku2.AutoTopMargin = false;
            this.CheckBoxKomoku2.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku2, true);
            this.CheckBoxKomoku2.GroupBoxVisible = false;
            this.CheckBoxKomoku2.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku2.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku2.Location = new Point(119, 38);
            this.CheckBoxKomoku2.MaxLabelLength = 0;
            this.CheckBoxKomoku2.MaxTextLength = 86;
            this.CheckBoxKomoku2.Name = "CheckBoxKomoku2";
            this.CheckBoxKomoku2.SelectedIndices = new int[0];
            this.CheckBoxKomoku2.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku2.Size = new Size(516, 20);
            this.CheckBoxKomoku2.TabIndex = 5;
            this.CheckBoxKomoku2.XMargin = 15;
            this.CheckBoxKomoku2.YMargin = 0;
            // 
            // TextBoxKomoku3
            // 
            this.TextBoxKomoku3.ClientProcess = null;
            this.TextBoxKomoku3.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku3.LabelText = "3";
            this.TextBoxKomoku3.LimitLength = 10;
            this.TextBoxKomoku3.Location = new Point(0, 57);
            this.TextBoxKomoku3.MaxLabelLength = 3;
            this.TextBoxKomoku3.MaxLength = 10;
            this.TextBoxKomoku3.MaxTextLength = 17;
            this.TextBoxKomoku3.Name = "TextBoxKomoku3";
            this.TextBoxKomoku3.Size = new Size(120, 20);
            this.TextBoxKomoku3.TabIndex = 6;
            this.TextBoxKomoku3.TrimEndMode = true;
            this.TextBoxKomoku3.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku3.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku3
            // 
            this.CheckBoxKomoku3.AutoTopMargin = false;
            this.CheckBoxKomoku3.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku3, true);
            this.CheckBoxKomoku3.GroupBoxVisible = false;
            this.CheckBoxKomoku3.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku3.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku3.Location = new Point(119, 57);
            this.CheckBoxKomoku3.MaxLabelLength = 0;
            this.CheckBoxKomoku3.MaxTextLength = 86;
            this.CheckBoxKomoku3.Name = "CheckBoxKomoku3";
            this.CheckBoxKomoku3.SelectedIndices = new int[0];
            this.CheckBoxKomoku3.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku3.Size = new Size(516, 20);
            this.CheckBoxKomoku3.TabIndex = 7;
            this.CheckBoxKomoku3.XMargin = 15;
            this.CheckBoxKomoku3.YMargin = 0;
            // 
            // TextBoxKomoku4
            // 
            this.TextBoxKomoku4.ClientProcess = null;
            this.TextBoxKomoku4.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku4.LabelText = "4";
            this.TextBoxKomoku4.LimitLength = 10;
            this.TextBoxKomoku4.Location = new Point(0, 76);
            this.TextBoxKomoku4.MaxLabelLength = 3;
            this.TextBoxKomoku4.MaxLength = 10;
            this.TextBoxKomoku4.MaxTextLength = 17;
            this.TextBoxKomoku4.Name = "TextBoxKomoku4";
            this.TextBoxKomoku4.Size = new Size(120, 20);
            this.TextBoxKomoku4.TabIndex = 8;
            this.TextBoxKomoku4.TrimEndMode = true;
            this.TextBoxKomoku4.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku4.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku4
            // 
            this.CheckBoxKomoku4.AutoTopMargin = false;
            this.CheckBoxKomoku4.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku4, true);
            this.CheckBoxKomoku4.GroupBoxVisible = false;
            this.CheckBoxKomoku4.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku4.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku4.Location = new Point(119, 76);
            this.CheckBoxKomoku4.MaxLabelLength = 0;
            this.CheckBoxKomoku4.MaxTextLength = 86;
            this.CheckBoxKomoku4.Name = "CheckBoxKomoku4";
            this.CheckBoxKomoku4.SelectedIndices = new int[0];
            this.CheckBoxKomoku4.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku4.Size = new Size(516, 20);
            this.CheckBoxKomoku4.TabIndex = 9;
            this.CheckBoxKomoku4.XMargin = 15;
            this.CheckBoxKomoku4.YMargin = 0;
            // 
            // TextBoxKomoku5
            // 
            this.TextBoxKomoku5.ClientProcess = null;
            this.TextBoxKomoku5.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku5.LabelText = "5";
            this.TextBoxKomoku5.LimitLength = 10;
            this.TextBoxKomoku5.Location = new Point(0, 95);
            this.TextBoxKomoku5.MaxLabelLength = 3;
            this.TextBoxKomoku5.MaxLength = 10;
            this.TextBoxKomoku5.MaxTextLength = 17;
            this.TextBoxKomoku5.Name = "TextBoxKomoku5";
            this.TextBoxKomoku5.Size = new Size(120, 20);
            this.TextBoxKomoku5.TabIndex = 10;
            this.TextBoxKomoku5.TrimEndMode = true;
            this.TextBoxKomoku5.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku5.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku5
            // 
            this.CheckBoxKomoku5.AutoTopMargin = false;
            this.CheckBoxKomoku5.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku5, true);
            this.CheckBoxKomoku5.GroupBoxVisible = false;
            this.CheckBoxKomoku5.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku5.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku5.Location = new Point(119, 95);
            this.CheckBoxKomoku5.MaxLabelLength = 0;
            this.CheckBoxKomoku5.MaxTextLength = 86;
            this.CheckBoxKomoku5.Name = "CheckBoxKomoku5";
            this.CheckBoxKomoku5.SelectedIndices = new int[0];
            this.CheckBoxKomoku5.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku5.Size = new Size(516, 20);
            this.CheckBoxKomoku5.TabIndex = 11;
            this.CheckBoxKomoku5.XMargin = 15;
            this.CheckBoxKomoku5.YMargin = 0;
            // 
            // TextBoxKomoku6
            // 
            this.TextBoxKomoku6.ClientProcess = null;
            this.TextBoxKomoku6.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku6.LabelText = "6";
            this.TextBoxKomoku6.LimitLength = 10;
            this.TextBoxKomoku6.Location = new Point(0, 114);
            this.TextBoxKomoku6.MaxLabelLength = 3;
            this.TextBoxKomoku6.MaxLength = 10;
            this.TextBoxKomoku6.MaxTextLength = 17;
            this.TextBoxKomoku6.Name = "TextBoxKomoku6";
            this.TextBoxKomoku6.Size = new Size(120, 20);
            this.TextBoxKomoku6.TabIndex = 12;
            this.TextBoxKomoku6.TrimEndMode = true;
            this.TextBoxKomoku6.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku6.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku6
            // 
            this.CheckBoxKomoku6.AutoTopMargin = false;
            this.CheckBoxKomoku6.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku6, true);
            this.CheckBoxKomoku6.GroupBoxVisible = false;
            this.CheckBoxKomoku6.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku6.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku6.Location = new Point(119, 114);
            this.CheckBoxKomoku6.MaxLabelLength = 0;
            this.CheckBoxKomoku6.MaxTextLength = 86;
            this.CheckBoxKomoku6.Name = "CheckBoxKomoku6";
            this.CheckBoxKomoku6.SelectedIndices = new int[0];
            this.CheckBoxKomoku6.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku6.Size = new Size(516, 20);
            this.CheckBoxKomoku6.TabIndex = 13;
            this.CheckBoxKomoku6.XMargin = 15;
            this.CheckBoxKomoku6.YMargin = 0;
            // 
            // TextBoxKomoku7
            // 
            this.TextBoxKomoku7.ClientProcess = null;
            this.TextBoxKomoku7.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku7.LabelText = "7";
            this.TextBoxKomoku7.LimitLength = 10;
            this.TextBoxKomoku7.Location = new Point(0, 133);
            this.TextBoxKomoku7.MaxLabelLength = 3;
            this.TextBoxKomoku7.MaxLength = 10;
            this.TextBoxKomoku7.MaxTextLength = 17;
            this.TextBoxKomoku7.Name = "TextBoxKomoku7";
            this.TextBoxKomoku7.Size = new Size(120, 20);
            this.TextBoxKomoku7.TabIndex = 14;
            this.TextBoxKomoku7.TrimEndMode = true;
            this.TextBoxKomoku7.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku7.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku7
            // 
            this.CheckBoxKomoku7.AutoTopMargin = false;
            this.CheckBoxKomoku7.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku7, true);
            this.CheckBoxKomoku7.GroupBoxVisible = false;
            this.CheckBoxKomoku7.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku7.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku7.Location = new Point(119, 133);
            this.CheckBoxKomoku7.MaxLabelLength = 0;
            this.CheckBoxKomoku7.MaxTextLength = 86;
            this.CheckBoxKomoku7.Name = "CheckBoxKomoku7";
            this.CheckBoxKomoku7.SelectedIndices = new int[0];
            this.CheckBoxKomoku7.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku7.Size = new Size(516, 20);
            this.CheckBoxKomoku7.TabIndex = 15;
            this.CheckBoxKomoku7.XMargin = 15;
            this.CheckBoxKomoku7.YMargin = 0;
            // 
            // TextBoxKomoku8
            // 
            this.TextBoxKomoku8.ClientProcess = null;
            this.TextBoxKomoku8.ImeMode = ImeMode.Hiragana;
            this.TextBoxKomoku8.LabelText = "8";
            this.TextBoxKomoku8.LimitLength = 10;
            this.TextBoxKomoku8.Location = new Point(0, 152);
            this.TextBoxKomoku8.MaxLabelLength = 3;
            this.TextBoxKomoku8.MaxLength = 10;
            this.TextBoxKomoku8.MaxTextLength = 17;
            this.TextBoxKomoku8.Name = "TextBoxKomoku8";
            this.TextBoxKomoku8.Size = new Size(120, 20);
            this.TextBoxKomoku8.TabIndex = 16;
            this.TextBoxKomoku8.TrimEndMode = true;
            this.TextBoxKomoku8.TextChanged += new EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku8.EnabledChanged += new EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku8
            // 
            this.CheckBoxKomoku8.AutoTopMargin = false;
            this.CheckBoxKomoku8.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku8, true);
            this.CheckBoxKomoku8.GroupBoxVisible = false;
            this.CheckBoxKomoku8.ImeMode = ImeMode.Disable;
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku8.ItemList.Add(new TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku8.Location = new Point(119, 152);
            this.CheckBoxKomoku8.MaxLabelLength = 0;
            this.CheckBoxKomoku8.MaxTextLength = 86;
            this.CheckBoxKomoku8.Name = "CheckBoxKomoku8";
            this.CheckBoxKomoku8.SelectedIndices = new int[0];
            this.CheckBoxKomoku8.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku8.Size = new Size(516, 20);
            this.CheckBoxKomoku8.TabIndex = 17;
            this.CheckBoxKomoku8.XMargin = 15;
            this.CheckBoxKomoku8.YMargin = 0;
            // 
            // CheckBoxZeiritsuUchiwake
            // 
            this.CheckBoxZeiritsuUchiwake.Location = new Point(352, 78);
            this.CheckBoxZeiritsuUchiwake.Margin = new Padding(6, 0, 0, 0);
            this.CheckBoxZeiritsuUchiwake.MaxTextLength = 30;
            this.CheckBoxZeiritsuUchiwake.Name = "CheckBoxZeiritsuUchiwake";
            this.CheckBoxZeiritsuUchiwake.Size = new Size(180, 20);
            this.CheckBoxZeiritsuUchiwake.TabIndex = 3;
            this.CheckBoxZeiritsuUchiwake.Text = "税率別内訳を出力する(&D)";
            this.CheckBoxZeiritsuUchiwake.UseVisualStyleBackColor = true;
            // 
            // GroupBoxUchiwake
            // 
            this.GroupBoxUchiwake.AutoTopMargin = false;
            this.GroupBoxUchiwake.BottomControl = null;
            this.GroupBoxUchiwake.Controls.Add(this.FlowLayoutPanelUchiwake);
            this.GroupBoxUchiwake.Location = new Point(12, 121);
            this.GroupBoxUchiwake.Name = "GroupBoxUchiwake";
            this.GroupBoxUchiwake.Size = new Size(662, 205);
            this.GroupBoxUchiwake.TabIndex = 4;
            this.GroupBoxUchiwake.TabStop = false;
            this.GroupBoxUchiwake.Text = "入金内訳（&C）";
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(689, 372);
            this.Controls.Add(this.GroupBoxUchiwake);
            this.Controls.Add(this.LabeledComboBoxUriage);
            this.Controls.Add(this.CheckBoxZeiritsuUchiwake);
            this.MaxItemCount = 4;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.CheckBoxZeiritsuUchiwake, 0);
            this.Controls.SetChildIndex(this.LabeledComboBoxUriage, 0);
            this.Controls.SetChildIndex(this.GroupBoxUchiwake, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.FlowLayoutPanelUchiwake.ResumeLayout(false);
            this.GroupBoxUchiwake.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
