/*
 * Edits the total-row settings of the report's current print condition: on load it copies ten
 * title strings and six display modes from the controller's CurrentCondition into the dialog, and
 * on OK it validates the inputs and writes them all back. Each display mode is a radio selector
 * with two items, "合計" at index 0 and "税率別" at index 1. A title whose selector is at index 0 may
 * not contain "#", so validation must pass before the base OK handling and the write-back run.
 * Entering any title box shows a length hint in the status message, and leaving it clears the
 * hint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// 印刷条件金額合計行設定ダイアログ
    /// </summary>
    internal class GokeiGyoDialog : TormetoDialog
    {
        /// <summary>
        /// Source and destination of every value in the dialog: CurrentCondition is read in
        /// UpdateItems and written in ClickOkButton. It is not checked for null, so a null
        /// controller fails at OnLoad.
        /// </summary>
        private readonly ReportController m_Controller;

        /// <summary>
        /// Disposed in Dispose only when non-null; InitializeComponent does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoGroupBox tormetoGroupBox1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        /// <summary>
        /// Selectors 1 to 4 pair with text boxes 1 to 4, selector 5 pairs with text box 7, and
        /// selector 6 pairs with text box 9. Text boxes 5, 6, 8 and 10 have no selector.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton tormetoMultiRadioButton1;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox1;
        private TORMETO.Controls.TormetoMultiRadioButton tormetoMultiRadioButton2;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox2;
        private TORMETO.Controls.TormetoMultiRadioButton tormetoMultiRadioButton3;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox3;
        private TORMETO.Controls.TormetoMultiRadioButton tormetoMultiRadioButton4;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox4;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox5;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine4;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox6;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel4;
        private TORMETO.Controls.TormetoGroupBox tormetoGroupBox2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel5;
        private TORMETO.Controls.TormetoMultiRadioButton tormetoMultiRadioButton5;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox7;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox8;
        private TORMETO.Controls.TormetoMultiRadioButton tormetoMultiRadioButton6;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox9;
        private TORMETO.Controls.TormetoGroupBox tormetoGroupBox3;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel6;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine3;
        private TORMETO.Controls.TormetoLabeledTextBox tormetoLabeledTextBox10;
        private TORMETO.Controls.TormetoGuideLabel tormetoGuideLabel1;

        /// <summary>
        /// Controls are built before the controller is stored, but nothing reads the controller
        /// until OnLoad, so this order is harmless.
        /// </summary>
        public GokeiGyoDialog(ReportController controller)
        {
            this.InitializeComponent();

            m_Controller = controller;
        }

        /// <summary>
        /// フォームが表示された後の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // Base handling runs first, so the focus set below is applied after it.
            base.OnShown(e);

            // In the designer there is no real controller or user, so focus is not moved.
            if (this.DesignMode)
            {
                return;
            }
            // Focus and Select together put the caret on the first selector, which is the first
            // control in tab order.
            tormetoMultiRadioButton1.Focus();
            tormetoMultiRadioButton1.Select();

        }

        /// <summary>
        /// 「ＯＫ」ボタンがクリックされた時の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            //入力チェックエラーならダイアログを表示しない
            if (!ValidateFormItemValues())
            {
                //ダイアログの結果を無しに設定
                this.DialogResult = DialogResult.None;
                // Returning here skips both base.ClickOkButton and the write-back, so
                // CurrentCondition keeps its earlier values. The dialog stays open with focus on
                // the offending text box.
                return;
            }

            //入力チェックOKなら通常処理
            base.ClickOkButton();

            // 各項目の値をプロパティに設定する
            m_Controller.CurrentCondition.TitleMeiSotozeiUriageGokei = tormetoLabeledTextBox1.Text;
            // Each text box writes to the property of the same index that UpdateItems reads, so
            // loading and saving stay symmetric.
            m_Controller.CurrentCondition.TitleMeiSotozeiSyohizeikei = tormetoLabeledTextBox2.Text;
            m_Controller.CurrentCondition.TitleMeiUchizeiUriageGokei = tormetoLabeledTextBox3.Text;
            m_Controller.CurrentCondition.TitleMeiUchizeiSyohizeikei = tormetoLabeledTextBox4.Text;
            m_Controller.CurrentCondition.TitleMeiHikazeiUriageGokei = tormetoLabeledTextBox5.Text;
            m_Controller.CurrentCondition.TitleMeiSeikyusyoikatsuSogokei = tormetoLabeledTextBox6.Text;
            m_Controller.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei = tormetoLabeledTextBox7.Text;
            m_Controller.CurrentCondition.TitleMeiNohinsyogotoSogokei = tormetoLabeledTextBox8.Text;
            m_Controller.CurrentCondition.TitleMeiSyohizeikei = tormetoLabeledTextBox9.Text;
            m_Controller.CurrentCondition.TitleMeiNonyusakikei = tormetoLabeledTextBox10.Text;
            // SelectedIndex is cast straight to SyohizeiHyojiHoho. Index 0 ("合計") becomes the enum
            // value 0 and index 1 ("税率別") becomes 1. Reordering ItemList in InitializeComponent
            // would therefore change the value that gets stored.
            m_Controller.CurrentCondition.HyojijyokenSotozeiUriageGokei = (SyohizeiHyojiHoho)tormetoMultiRadioButton1.SelectedIndex;
            m_Controller.CurrentCondition.HyojijyokenSotozeiSyohizeikei = (SyohizeiHyojiHoho)tormetoMultiRadioButton2.SelectedIndex;
            m_Controller.CurrentCondition.HyojijyokenUchizeiUriageGokei = (SyohizeiHyojiHoho)tormetoMultiRadioButton3.SelectedIndex;
            m_Controller.CurrentCondition.HyojijyokenUchizeiSyohizeikei = (SyohizeiHyojiHoho)tormetoMultiRadioButton4.SelectedIndex;
            m_Controller.CurrentCondition.HyojijyokenDenpyoSotozeiSyohizeikei = (SyohizeiHyojiHoho)tormetoMultiRadioButton5.SelectedIndex;
            m_Controller.CurrentCondition.HyojijyokenSyohizeikei = (SyohizeiHyojiHoho)tormetoMultiRadioButton6.SelectedIndex;
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //フォーム入力項目の更新
            UpdateItems();

            // UpdateItems runs before base.OnLoad raises the Load event, so any Load handlers
            // already see the condition's values.
            base.OnLoad(e);
        }

        /// <summary>
        /// 各入力項目を現在の印刷条件の値で更新する
        /// </summary>
        private void UpdateItems()
        {
            // Overwrites every control, so nothing typed at design time survives into the shown
            // dialog.
            tormetoLabeledTextBox1.Text = m_Controller.CurrentCondition.TitleMeiSotozeiUriageGokei;
            tormetoLabeledTextBox2.Text = m_Controller.CurrentCondition.TitleMeiSotozeiSyohizeikei;
            tormetoLabeledTextBox3.Text = m_Controller.CurrentCondition.TitleMeiUchizeiUriageGokei;
            tormetoLabeledTextBox4.Text = m_Controller.CurrentCondition.TitleMeiUchizeiSyohizeikei;
            tormetoLabeledTextBox5.Text = m_Controller.CurrentCondition.TitleMeiHikazeiUriageGokei;
            tormetoLabeledTextBox6.Text = m_Controller.CurrentCondition.TitleMeiSeikyusyoikatsuSogokei;
            tormetoLabeledTextBox7.Text = m_Controller.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei;
            tormetoLabeledTextBox8.Text = m_Controller.CurrentCondition.TitleMeiNohinsyogotoSogokei;
            tormetoLabeledTextBox9.Text = m_Controller.CurrentCondition.TitleMeiSyohizeikei;
            tormetoLabeledTextBox10.Text = m_Controller.CurrentCondition.TitleMeiNonyusakikei;
            // The enum is cast to int as the selector position, using the same mapping
            // ClickOkButton uses in reverse.
            tormetoMultiRadioButton1.SelectedIndex = (int)m_Controller.CurrentCondition.HyojijyokenSotozeiUriageGokei;
            tormetoMultiRadioButton2.SelectedIndex = (int)m_Controller.CurrentCondition.HyojijyokenSotozeiSyohizeikei;
            tormetoMultiRadioButton3.SelectedIndex = (int)m_Controller.CurrentCondition.HyojijyokenUchizeiUriageGokei;
            tormetoMultiRadioButton4.SelectedIndex = (int)m_Controller.CurrentCondition.HyojijyokenUchizeiSyohizeikei;
            tormetoMultiRadioButton5.SelectedIndex = (int)m_Controller.CurrentCondition.HyojijyokenDenpyoSotozeiSyohizeikei;
            tormetoMultiRadioButton6.SelectedIndex = (int)m_Controller.CurrentCondition.HyojijyokenSyohizeikei;
        }

        /// <summary>
        /// 各項目の値をチェックする。
        /// </summary>
        /// <returns>全てOKならtrue。異常があったらfalse。</returns>
        private bool ValidateFormItemValues()
        {
            //表示方法が「合計」で、テキストボックス内に#が入っていたら、エラーメッセージを出す

            if (tormetoMultiRadioButton1.SelectedIndex == 0)
            {
                // The pairs are checked in a fixed order and the first failure returns. For
                // example, if boxes 1 and 4 both contain "#" and both selectors are at 合計, only
                // box 1 is reported and focused. Any "#" counts, wherever it appears.
                if (tormetoLabeledTextBox1.Text.Contains("#"))
                {
                    // The guide label states that "#" stands in for the tax rate only when
                    // printing by rate, which is why it is rejected under 合計.
                    TormetoMessageBox.ShowExclamation(this, "税率を印字しないため「#」は入力できません。", this.Text);
                    tormetoLabeledTextBox1.Focus();
                    return false;
                }
            }

            // When the selector is at index 1 (税率別), the text is not checked and "#" is accepted.
            if (tormetoMultiRadioButton2.SelectedIndex == 0)
            {
                if (tormetoLabeledTextBox2.Text.Contains("#"))
                {
                    TormetoMessageBox.ShowExclamation(this, "税率を印字しないため「#」は入力できません。", this.Text);
                    tormetoLabeledTextBox2.Focus();
                    return false;
                }
            }

            if (tormetoMultiRadioButton3.SelectedIndex == 0)
            {
                if (tormetoLabeledTextBox3.Text.Contains("#"))
                {
                    TormetoMessageBox.ShowExclamation(this, "税率を印字しないため「#」は入力できません。", this.Text);
                    tormetoLabeledTextBox3.Focus();
                    return false;
                }
            }

            if (tormetoMultiRadioButton4.SelectedIndex == 0)
            {
                if (tormetoLabeledTextBox4.Text.Contains("#"))
                {
                    TormetoMessageBox.ShowExclamation(this, "税率を印字しないため「#」は入力できません。", this.Text);
                    tormetoLabeledTextBox4.Focus();
                    return false;
                }
            }

            // Selector 5 validates text box 7, not text box 5, following the pairing in the second
            // group box.
            if (tormetoMultiRadioButton5.SelectedIndex == 0)
            {
                if (tormetoLabeledTextBox7.Text.Contains("#"))
                {
                    TormetoMessageBox.ShowExclamation(this, "税率を印字しないため「#」は入力できません。", this.Text);
                    tormetoLabeledTextBox7.Focus();
                    return false;
                }
            }

            // Selector 6 validates text box 9; text box 8 sits between them under the 総合計 line and
            // is never checked.
            if (tormetoMultiRadioButton6.SelectedIndex == 0)
            {
                if (tormetoLabeledTextBox9.Text.Contains("#"))
                {
                    TormetoMessageBox.ShowExclamation(this, "税率を印字しないため「#」は入力できません。", this.Text);
                    tormetoLabeledTextBox9.Focus();
                    return false;
                }
            }

            // Reached only when no selector at index 0 has "#" in its paired box. Boxes 5, 6, 8
            // and 10 never block OK.
            return true;
        }

        /// <summary>
        /// フォーカスを得たときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Enter(object sender, System.EventArgs e)
        {
            // All ten text boxes share this handler through InitializeComponent, so the hint is
            // identical for each. The 36 matches the LimitLength every box is given.
            StatusMessage = string.Format("全角{0}文字(半角{1}文字)以内で入力してください。", "18", "36");
        }

        /// <summary>
        /// フォームからフォーカスを失ったときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Leave(object sender, System.EventArgs e)
        {
            // Clears the hint so it does not stay visible once focus moves to a selector or a
            // dialog button.
            StatusMessage = "";
        }

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The managed container is released only on explicit disposal; finalizer calls skip
            // it. The base dialog's own cleanup then runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoGroupBox1 = new TORMETO.Controls.TormetoGroupBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoMultiRadioButton1 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledTextBox1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoMultiRadioButton2 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledTextBox2 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoMultiRadioButton3 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledTextBox3 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoMultiRadioButton4 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledTextBox4 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.tormetoLabeledTextBox5 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
            this.tormetoLabeledTextBox6 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoFlowLayoutPanel4 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoGroupBox2 = new TORMETO.Controls.TormetoGroupBox();
            this.tormetoFlowLayoutPanel5 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoMultiRadioButton5 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledTextBox7 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.tormetoLabeledTextBox8 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoMultiRadioButton6 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledTextBox9 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoGroupBox3 = new TORMETO.Controls.TormetoGroupBox();
            this.tormetoFlowLayoutPanel6 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
            this.tormetoLabeledTextBox10 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.tormetoGuideLabel1 = new TORMETO.Controls.TormetoGuideLabel();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoGroupBox1.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoFlowLayoutPanel4.SuspendLayout();
            this.tormetoGroupBox2.SuspendLayout();
            this.tormetoFlowLayoutPanel5.SuspendLayout();
            this.tormetoGroupBox3.SuspendLayout();
            this.tormetoFlowLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(618, 442);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(696, 442);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(774, 442);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel4);
            this.tormetoFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(858, 476);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoGroupBox1);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(6, 6);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(402, 435);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // tormetoGroupBox1
            // 
            this.tormetoGroupBox1.AutoSize = true;
            this.tormetoGroupBox1.AutoTopMargin = false;
            this.tormetoGroupBox1.BottomControl = null;
            this.tormetoGroupBox1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoGroupBox1.Location = new System.Drawing.Point(6, 6);
            this.tormetoGroupBox1.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.tormetoGroupBox1.Name = "tormetoGroupBox1";
            this.tormetoGroupBox1.Padding = new System.Windows.Forms.Padding(6, 6, 12, 0);
            this.tormetoGroupBox1.Size = new System.Drawing.Size(396, 423);
            this.tormetoGroupBox1.TabIndex = 1;
            this.tormetoGroupBox1.TabStop = false;
            this.tormetoGroupBox1.Text = "消費税通知が「請求書一括」の合計行";
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoMultiRadioButton1);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledTextBox1);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoMultiRadioButton2);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledTextBox2);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoMultiRadioButton3);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledTextBox3);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoMultiRadioButton4);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledTextBox4);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledTextBox5);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine4);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledTextBox6);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(12, 18);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(372, 393);
            this.tormetoFlowLayoutPanel3.TabIndex = 1;
            // 
            // tormetoMultiRadioButton1
            // 
            this.tormetoMultiRadioButton1.AutoTopMargin = false;
            this.tormetoMultiRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.tormetoMultiRadioButton1.BindingEntity = null;
            this.tormetoMultiRadioButton1.ClientProcess = null;
            this.tormetoMultiRadioButton1.FixColumnCount = 2;
            this.tormetoMultiRadioButton1.FixRowCount = 1;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoMultiRadioButton1, true);
            this.tormetoMultiRadioButton1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "合計", 12, ""));
            this.tormetoMultiRadioButton1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税率別", 12, ""));
            this.tormetoMultiRadioButton1.LabeledLineVisible = true;
            this.tormetoMultiRadioButton1.Location = new System.Drawing.Point(0, 0);
            this.tormetoMultiRadioButton1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoMultiRadioButton1.MaxTextLength = 62;
            this.tormetoMultiRadioButton1.Name = "tormetoMultiRadioButton1";
            this.tormetoMultiRadioButton1.Size = new System.Drawing.Size(372, 40);
            this.tormetoMultiRadioButton1.TabIndex = 2;
            this.tormetoMultiRadioButton1.TargetProperty = null;
            this.tormetoMultiRadioButton1.Text = "外税売上合計(&A)";
            this.tormetoMultiRadioButton1.XMargin = 6;
            this.tormetoMultiRadioButton1.YMargin = 6;
            // 
            // tormetoLabeledTextBox1
            // 
            this.tormetoLabeledTextBox1.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledTextBox1, true);
            this.tormetoLabeledTextBox1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox1.LabelText = "項目タイトル(&B)";
            this.tormetoLabeledTextBox1.LimitLength = 36;
            this.tormetoLabeledTextBox1.Location = new System.Drawing.Point(6, 42);
            this.tormetoLabeledTextBox1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 12);
            this.tormetoLabeledTextBox1.MaxTextLength = 40;
            this.tormetoLabeledTextBox1.Name = "tormetoLabeledTextBox1";
            this.tormetoLabeledTextBox1.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox1.TabIndex = 3;
            this.tormetoLabeledTextBox1.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox1.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoMultiRadioButton2
            // 
            this.tormetoMultiRadioButton2.AutoTopMargin = false;
            this.tormetoMultiRadioButton2.BackColor = System.Drawing.Color.Transparent;
            this.tormetoMultiRadioButton2.BindingEntity = null;
            this.tormetoMultiRadioButton2.ClientProcess = null;
            this.tormetoMultiRadioButton2.FixColumnCount = 2;
            this.tormetoMultiRadioButton2.FixRowCount = 1;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoMultiRadioButton2, true);
            this.tormetoMultiRadioButton2.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "合計", 12, ""));
            this.tormetoMultiRadioButton2.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税率別", 12, ""));
            this.tormetoMultiRadioButton2.LabeledLineVisible = true;
            this.tormetoMultiRadioButton2.Location = new System.Drawing.Point(0, 73);
            this.tormetoMultiRadioButton2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoMultiRadioButton2.MaxTextLength = 62;
            this.tormetoMultiRadioButton2.Name = "tormetoMultiRadioButton2";
            this.tormetoMultiRadioButton2.Size = new System.Drawing.Size(372, 40);
            this.tormetoMultiRadioButton2.TabIndex = 4;
            this.tormetoMultiRadioButton2.TargetProperty = null;
            this.tormetoMultiRadioButton2.Text = "外税消費税計(&C)";
            this.tormetoMultiRadioButton2.XMargin = 6;
            this.tormetoMultiRadioButton2.YMargin = 6;
            // 
            // tormetoLabeledTextBox2
            // 
            this.tormetoLabeledTextBox2.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledTextBox2, true);
            this.tormetoLabeledTextBox2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox2.LabelText = "項目タイトル(&D)";
            this.tormetoLabeledTextBox2.LimitLength = 36;
            this.tormetoLabeledTextBox2.Location = new System.Drawing.Point(6, 115);
            this.tormetoLabeledTextBox2.Margin = new System.Windows.Forms.Padding(6, 0, 0, 12);
            this.tormetoLabeledTextBox2.MaxTextLength = 40;
            this.tormetoLabeledTextBox2.Name = "tormetoLabeledTextBox2";
            this.tormetoLabeledTextBox2.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox2.TabIndex = 5;
            this.tormetoLabeledTextBox2.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox2.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoMultiRadioButton3
            // 
            this.tormetoMultiRadioButton3.AutoTopMargin = false;
            this.tormetoMultiRadioButton3.BackColor = System.Drawing.Color.Transparent;
            this.tormetoMultiRadioButton3.BindingEntity = null;
            this.tormetoMultiRadioButton3.ClientProcess = null;
            this.tormetoMultiRadioButton3.FixColumnCount = 2;
            this.tormetoMultiRadioButton3.FixRowCount = 1;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoMultiRadioButton3, true);
            this.tormetoMultiRadioButton3.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "合計", 12, ""));
            this.tormetoMultiRadioButton3.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税率別", 12, ""));
            this.tormetoMultiRadioButton3.LabeledLineVisible = true;
            this.tormetoMultiRadioButton3.Location = new System.Drawing.Point(0, 146);
            this.tormetoMultiRadioButton3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoMultiRadioButton3.MaxTextLength = 62;
            this.tormetoMultiRadioButton3.Name = "tormetoMultiRadioButton3";
            this.tormetoMultiRadioButton3.Size = new System.Drawing.Size(372, 40);
            this.tormetoMultiRadioButton3.TabIndex = 6;
            this.tormetoMultiRadioButton3.TargetProperty = null;
            this.tormetoMultiRadioButton3.Text = "内税売上合計(&E)";
            this.tormetoMultiRadioButton3.XMargin = 6;
            this.tormetoMultiRadioButton3.YMargin = 6;
            // 
            // tormetoLabeledTextBox3
            // 
            this.tormetoLabeledTextBox3.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledTextBox3, true);
            this.tormetoLabeledTextBox3.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox3.LabelText = "項目タイトル(&F)";
            this.tormetoLabeledTextBox3.LimitLength = 36;
            this.tormetoLabeledTextBox3.Location = new System.Drawing.Point(6, 188);
            this.tormetoLabeledTextBox3.Margin = new System.Windows.Forms.Padding(6, 0, 0, 12);
            this.tormetoLabeledTextBox3.MaxTextLength = 40;
            this.tormetoLabeledTextBox3.Name = "tormetoLabeledTextBox3";
            this.tormetoLabeledTextBox3.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox3.TabIndex = 7;
            this.tormetoLabeledTextBox3.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox3.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoMultiRadioButton4
            // 
            this.tormetoMultiRadioButton4.AutoTopMargin = false;
            this.tormetoMultiRadioButton4.BackColor = System.Drawing.Color.Transparent;
            this.tormetoMultiRadioButton4.BindingEntity = null;
            this.tormetoMultiRadioButton4.ClientProcess = null;
            this.tormetoMultiRadioButton4.FixColumnCount = 2;
            this.tormetoMultiRadioButton4.FixRowCount = 1;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoMultiRadioButton4, true);
            this.tormetoMultiRadioButton4.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "合計", 12, ""));
            this.tormetoMultiRadioButton4.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税率別", 12, ""));
            this.tormetoMultiRadioButton4.LabeledLineVisible = true;
            this.tormetoMultiRadioButton4.Location = new System.Drawing.Point(0, 219);
            this.tormetoMultiRadioButton4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoMultiRadioButton4.MaxTextLength = 62;
            this.tormetoMultiRadioButton4.Name = "tormetoMultiRadioButton4";
            this.tormetoMultiRadioButton4.Size = new System.Drawing.Size(372, 40);
            this.tormetoMultiRadioButton4.TabIndex = 8;
            this.tormetoMultiRadioButton4.TargetProperty = null;
            this.tormetoMultiRadioButton4.Text = "内税消費税計(&G)";
            this.tormetoMultiRadioButton4.XMargin = 6;
            this.tormetoMultiRadioButton4.YMargin = 6;
            // 
            // tormetoLabeledTextBox4
            // 
            this.tormetoLabeledTextBox4.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledTextBox4, true);
            this.tormetoLabeledTextBox4.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox4.LabelText = "項目タイトル(&H)";
            this.tormetoLabeledTextBox4.LimitLength = 36;
            this.tormetoLabeledTextBox4.Location = new System.Drawing.Point(6, 261);
            this.tormetoLabeledTextBox4.Margin = new System.Windows.Forms.Padding(6, 0, 0, 12);
            this.tormetoLabeledTextBox4.MaxTextLength = 40;
            this.tormetoLabeledTextBox4.Name = "tormetoLabeledTextBox4";
            this.tormetoLabeledTextBox4.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox4.TabIndex = 9;
            this.tormetoLabeledTextBox4.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox4.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 292);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(372, 20);
            this.tormetoLabeledLine1.TabIndex = 10;
            this.tormetoLabeledLine1.Text = "非課税売上合計";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tormetoLabeledTextBox5
            // 
            this.tormetoLabeledTextBox5.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledTextBox5, true);
            this.tormetoLabeledTextBox5.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox5.LabelText = "項目タイトル(&I)";
            this.tormetoLabeledTextBox5.LimitLength = 36;
            this.tormetoLabeledTextBox5.Location = new System.Drawing.Point(6, 314);
            this.tormetoLabeledTextBox5.Margin = new System.Windows.Forms.Padding(6, 0, 0, 12);
            this.tormetoLabeledTextBox5.MaxTextLength = 40;
            this.tormetoLabeledTextBox5.Name = "tormetoLabeledTextBox5";
            this.tormetoLabeledTextBox5.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox5.TabIndex = 11;
            this.tormetoLabeledTextBox5.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox5.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoLabeledLine4
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine4, true);
            this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 345);
            this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
            this.tormetoLabeledLine4.Size = new System.Drawing.Size(372, 20);
            this.tormetoLabeledLine4.TabIndex = 12;
            this.tormetoLabeledLine4.Text = "総合計";
            this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tormetoLabeledTextBox6
            // 
            this.tormetoLabeledTextBox6.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledTextBox6, true);
            this.tormetoLabeledTextBox6.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox6.LabelText = "項目タイトル(&J)";
            this.tormetoLabeledTextBox6.LimitLength = 36;
            this.tormetoLabeledTextBox6.Location = new System.Drawing.Point(6, 367);
            this.tormetoLabeledTextBox6.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.tormetoLabeledTextBox6.MaxTextLength = 40;
            this.tormetoLabeledTextBox6.Name = "tormetoLabeledTextBox6";
            this.tormetoLabeledTextBox6.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox6.TabIndex = 13;
            this.tormetoLabeledTextBox6.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox6.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoFlowLayoutPanel4
            // 
            this.tormetoFlowLayoutPanel4.AutoSize = true;
            this.tormetoFlowLayoutPanel4.Controls.Add(this.tormetoGroupBox2);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.tormetoGroupBox3);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.tormetoGuideLabel1);
            this.tormetoFlowLayoutPanel4.Location = new System.Drawing.Point(419, 6);
            this.tormetoFlowLayoutPanel4.Margin = new System.Windows.Forms.Padding(6);
            this.tormetoFlowLayoutPanel4.Name = "tormetoFlowLayoutPanel4";
            this.tormetoFlowLayoutPanel4.Size = new System.Drawing.Size(433, 392);
            this.tormetoFlowLayoutPanel4.TabIndex = 14;
            // 
            // tormetoGroupBox2
            // 
            this.tormetoGroupBox2.AutoSize = true;
            this.tormetoGroupBox2.AutoTopMargin = false;
            this.tormetoGroupBox2.BottomControl = null;
            this.tormetoGroupBox2.Controls.Add(this.tormetoFlowLayoutPanel5);
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.tormetoGroupBox2, true);
            this.tormetoGroupBox2.Location = new System.Drawing.Point(0, 6);
            this.tormetoGroupBox2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.tormetoGroupBox2.Name = "tormetoGroupBox2";
            this.tormetoGroupBox2.Padding = new System.Windows.Forms.Padding(6, 6, 12, 0);
            this.tormetoGroupBox2.Size = new System.Drawing.Size(396, 224);
            this.tormetoGroupBox2.TabIndex = 14;
            this.tormetoGroupBox2.TabStop = false;
            this.tormetoGroupBox2.Text = "消費税通知が「納品書毎」の合計行";
            // 
            // tormetoFlowLayoutPanel5
            // 
            this.tormetoFlowLayoutPanel5.AutoSize = true;
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoMultiRadioButton5);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoLabeledTextBox7);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoLabeledTextBox8);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoMultiRadioButton6);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoLabeledTextBox9);
            this.tormetoFlowLayoutPanel5.Location = new System.Drawing.Point(12, 18);
            this.tormetoFlowLayoutPanel5.Name = "tormetoFlowLayoutPanel5";
            this.tormetoFlowLayoutPanel5.Size = new System.Drawing.Size(372, 194);
            this.tormetoFlowLayoutPanel5.TabIndex = 14;
            // 
            // tormetoMultiRadioButton5
            // 
            this.tormetoMultiRadioButton5.AutoTopMargin = false;
            this.tormetoMultiRadioButton5.BackColor = System.Drawing.Color.Transparent;
            this.tormetoMultiRadioButton5.BindingEntity = null;
            this.tormetoMultiRadioButton5.ClientProcess = null;
            this.tormetoMultiRadioButton5.FixColumnCount = 2;
            this.tormetoMultiRadioButton5.FixRowCount = 1;
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoMultiRadioButton5, true);
            this.tormetoMultiRadioButton5.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "合計", 12, ""));
            this.tormetoMultiRadioButton5.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税率別", 12, ""));
            this.tormetoMultiRadioButton5.LabeledLineVisible = true;
            this.tormetoMultiRadioButton5.Location = new System.Drawing.Point(0, 0);
            this.tormetoMultiRadioButton5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoMultiRadioButton5.MaxTextLength = 62;
            this.tormetoMultiRadioButton5.Name = "tormetoMultiRadioButton5";
            this.tormetoMultiRadioButton5.Size = new System.Drawing.Size(372, 40);
            this.tormetoMultiRadioButton5.TabIndex = 15;
            this.tormetoMultiRadioButton5.TargetProperty = null;
            this.tormetoMultiRadioButton5.Text = "伝票外税消費税合計(&K)";
            this.tormetoMultiRadioButton5.XMargin = 6;
            this.tormetoMultiRadioButton5.YMargin = 6;
            // 
            // tormetoLabeledTextBox7
            // 
            this.tormetoLabeledTextBox7.ClientProcess = null;
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoLabeledTextBox7, true);
            this.tormetoLabeledTextBox7.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox7.LabelText = "項目タイトル(&L)";
            this.tormetoLabeledTextBox7.LimitLength = 36;
            this.tormetoLabeledTextBox7.Location = new System.Drawing.Point(6, 42);
            this.tormetoLabeledTextBox7.Margin = new System.Windows.Forms.Padding(6, 0, 0, 12);
            this.tormetoLabeledTextBox7.MaxTextLength = 40;
            this.tormetoLabeledTextBox7.Name = "tormetoLabeledTextBox7";
            this.tormetoLabeledTextBox7.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox7.TabIndex = 16;
            this.tormetoLabeledTextBox7.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox7.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 73);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(372, 20);
            this.tormetoLabeledLine2.TabIndex = 17;
            this.tormetoLabeledLine2.Text = "総合計";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tormetoLabeledTextBox8
            // 
            this.tormetoLabeledTextBox8.ClientProcess = null;
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoLabeledTextBox8, true);
            this.tormetoLabeledTextBox8.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox8.LabelText = "項目タイトル(&M)";
            this.tormetoLabeledTextBox8.LimitLength = 36;
            this.tormetoLabeledTextBox8.Location = new System.Drawing.Point(6, 95);
            this.tormetoLabeledTextBox8.Margin = new System.Windows.Forms.Padding(6, 0, 0, 12);
            this.tormetoLabeledTextBox8.MaxTextLength = 40;
            this.tormetoLabeledTextBox8.Name = "tormetoLabeledTextBox8";
            this.tormetoLabeledTextBox8.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox8.TabIndex = 18;
            this.tormetoLabeledTextBox8.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox8.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoMultiRadioButton6
            // 
            this.tormetoMultiRadioButton6.AutoTopMargin = false;
            this.tormetoMultiRadioButton6.BackColor = System.Drawing.Color.Transparent;
            this.tormetoMultiRadioButton6.BindingEntity = null;
            this.tormetoMultiRadioButton6.ClientProcess = null;
            this.tormetoMultiRadioButton6.FixColumnCount = 3;
            this.tormetoMultiRadioButton6.FixRowCount = 1;
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoMultiRadioButton6, true);
            this.tormetoMultiRadioButton6.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "合計", 12, ""));
            this.tormetoMultiRadioButton6.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税率別", 12, ""));
            this.tormetoMultiRadioButton6.LabeledLineVisible = true;
            this.tormetoMultiRadioButton6.Location = new System.Drawing.Point(0, 126);
            this.tormetoMultiRadioButton6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoMultiRadioButton6.MaxTextLength = 62;
            this.tormetoMultiRadioButton6.Name = "tormetoMultiRadioButton6";
            this.tormetoMultiRadioButton6.Size = new System.Drawing.Size(372, 40);
            this.tormetoMultiRadioButton6.TabIndex = 19;
            this.tormetoMultiRadioButton6.TargetProperty = null;
            this.tormetoMultiRadioButton6.Text = "消費税計(&O)";
            this.tormetoMultiRadioButton6.XMargin = 6;
            this.tormetoMultiRadioButton6.YMargin = 6;
            // 
            // tormetoLabeledTextBox9
            // 
            this.tormetoLabeledTextBox9.ClientProcess = null;
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoLabeledTextBox9, true);
            this.tormetoLabeledTextBox9.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox9.LabelText = "項目タイトル(&P)";
            this.tormetoLabeledTextBox9.LimitLength = 36;
            this.tormetoLabeledTextBox9.Location = new System.Drawing.Point(6, 168);
            this.tormetoLabeledTextBox9.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.tormetoLabeledTextBox9.MaxTextLength = 40;
            this.tormetoLabeledTextBox9.Name = "tormetoLabeledTextBox9";
            this.tormetoLabeledTextBox9.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox9.TabIndex = 20;
            this.tormetoLabeledTextBox9.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox9.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoGroupBox3
            // 
            this.tormetoGroupBox3.AutoSize = true;
            this.tormetoGroupBox3.AutoTopMargin = false;
            this.tormetoGroupBox3.BottomControl = null;
            this.tormetoGroupBox3.Controls.Add(this.tormetoFlowLayoutPanel6);
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.tormetoGroupBox3, true);
            this.tormetoGroupBox3.Location = new System.Drawing.Point(0, 241);
            this.tormetoGroupBox3.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.tormetoGroupBox3.Name = "tormetoGroupBox3";
            this.tormetoGroupBox3.Padding = new System.Windows.Forms.Padding(6, 6, 12, 0);
            this.tormetoGroupBox3.Size = new System.Drawing.Size(396, 78);
            this.tormetoGroupBox3.TabIndex = 21;
            this.tormetoGroupBox3.TabStop = false;
            this.tormetoGroupBox3.Text = "共通の合計行";
            // 
            // tormetoFlowLayoutPanel6
            // 
            this.tormetoFlowLayoutPanel6.AutoSize = true;
            this.tormetoFlowLayoutPanel6.Controls.Add(this.tormetoLabeledLine3);
            this.tormetoFlowLayoutPanel6.Controls.Add(this.tormetoLabeledTextBox10);
            this.tormetoFlowLayoutPanel6.Location = new System.Drawing.Point(12, 18);
            this.tormetoFlowLayoutPanel6.Name = "tormetoFlowLayoutPanel6";
            this.tormetoFlowLayoutPanel6.Size = new System.Drawing.Size(372, 48);
            this.tormetoFlowLayoutPanel6.TabIndex = 21;
            // 
            // tormetoLabeledLine3
            // 
            this.tormetoFlowLayoutPanel6.SetFlowBreak(this.tormetoLabeledLine3, true);
            this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine3.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
            this.tormetoLabeledLine3.Size = new System.Drawing.Size(372, 20);
            this.tormetoLabeledLine3.TabIndex = 22;
            this.tormetoLabeledLine3.Text = "納入先計";
            this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tormetoLabeledTextBox10
            // 
            this.tormetoLabeledTextBox10.ClientProcess = null;
            this.tormetoFlowLayoutPanel6.SetFlowBreak(this.tormetoLabeledTextBox10, true);
            this.tormetoLabeledTextBox10.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tormetoLabeledTextBox10.LabelText = "項目タイトル(&Q)";
            this.tormetoLabeledTextBox10.LimitLength = 36;
            this.tormetoLabeledTextBox10.Location = new System.Drawing.Point(6, 22);
            this.tormetoLabeledTextBox10.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.tormetoLabeledTextBox10.MaxTextLength = 40;
            this.tormetoLabeledTextBox10.Name = "tormetoLabeledTextBox10";
            this.tormetoLabeledTextBox10.Size = new System.Drawing.Size(360, 20);
            this.tormetoLabeledTextBox10.TabIndex = 23;
            this.tormetoLabeledTextBox10.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tormetoLabeledTextBox10.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tormetoGuideLabel1
            // 
            this.tormetoGuideLabel1.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
            this.tormetoGuideLabel1.ForeColor = System.Drawing.Color.Black;
            this.tormetoGuideLabel1.Location = new System.Drawing.Point(0, 330);
            this.tormetoGuideLabel1.Margin = new System.Windows.Forms.Padding(0, 6, 12, 6);
            this.tormetoGuideLabel1.MaxLine = 4;
            this.tormetoGuideLabel1.MaxTextLength = 66;
            this.tormetoGuideLabel1.Name = "tormetoGuideLabel1";
            this.tormetoGuideLabel1.Size = new System.Drawing.Size(421, 56);
            this.tormetoGuideLabel1.TabIndex = 24;
            this.tormetoGuideLabel1.Text = "合計項目を税率別に出力することができます。また、項目タイトルを変更できます。\r\n税率別に出力する場合、タイトル文字に「#」を入れることで税率を代入できます。";
            // 
            // GokeiGyoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 499);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.Name = "GokeiGyoDialog";
            this.Text = "合計の設定";
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.PerformLayout();
            this.tormetoGroupBox1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoFlowLayoutPanel4.ResumeLayout(false);
            this.tormetoFlowLayoutPanel4.PerformLayout();
            this.tormetoGroupBox2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel5.ResumeLayout(false);
            this.tormetoGroupBox3.ResumeLayout(false);
            this.tormetoFlowLayoutPanel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
