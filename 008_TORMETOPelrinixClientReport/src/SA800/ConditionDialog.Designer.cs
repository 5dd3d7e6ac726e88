#pragma warning disable 1591

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    partial class ConditionDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixBunruiItems = new UIParts.Label.PelrinixBunruiItems();
            this.FlowLayoutPanelBase = new Controls.TormetoFlowLayoutPanel();
            this.GroupBoxCondition = new Controls.TormetoGroupBox();
            this.FlowLayoutPanelCondition = new Controls.TormetoFlowLayoutPanel();
            this.LabeledDateCondition = new Controls.TormetoLabeledDate();
            this.LabelIzen = new Controls.TormetoLabel();
            this.CheckBoxCondition = new Controls.TormetoCheckBox();
            this.LabeledNumberBoxCondition = new UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelIjo = new Controls.TormetoLabel();
            this.MultiRadioButtonSoko = new Controls.TormetoMultiRadioButton();
            this.GroupBoxStrage = new Controls.TormetoGroupBox();
            this.LabeledComboBoxStrage = new Controls.TormetoLabeledComboBox();
            this.GroupBoxLineMargin = new Controls.TormetoGroupBox();
            this.LabelGyou = new Controls.TormetoLabel();
            this.LabeledComboBoxLineMargin = new Controls.TormetoLabeledComboBox();
            this.tormetoPanel1 = new Controls.TormetoPanel();
            this.ButtonOutputItem = new Controls.TormetoButton();
            this.FlowLayoutPanelBase.SuspendLayout();
            this.GroupBoxCondition.SuspendLayout();
            this.FlowLayoutPanelCondition.SuspendLayout();
            this.GroupBoxStrage.SuspendLayout();
            this.GroupBoxLineMargin.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 304);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(312, 406);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(408, 406);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(486, 406);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "順";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.FlowLayoutPanelBase.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(286, 122);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(259, 63);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // FlowLayoutPanelBase
            // 
            this.FlowLayoutPanelBase.AutoSize = true;
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxCondition);
            this.FlowLayoutPanelBase.Controls.Add(this.MultiRadioButtonSoko);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxStrage);
            this.FlowLayoutPanelBase.Controls.Add(this.PelrinixBunruiItems);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxLineMargin);
            this.FlowLayoutPanelBase.Controls.Add(this.tormetoPanel1);
            this.FlowLayoutPanelBase.Location = new System.Drawing.Point(12, 60);
            this.FlowLayoutPanelBase.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
            this.FlowLayoutPanelBase.Size = new System.Drawing.Size(548, 236);
            this.FlowLayoutPanelBase.TabIndex = 1;
            // 
            // GroupBoxCondition
            // 
            this.GroupBoxCondition.AutoTopMargin = false;
            this.GroupBoxCondition.BottomControl = null;
            this.GroupBoxCondition.Controls.Add(this.FlowLayoutPanelCondition);
            this.FlowLayoutPanelBase.SetFlowBreak(this.GroupBoxCondition, true);
            this.GroupBoxCondition.LabeledLineVisible = true;
            this.GroupBoxCondition.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxCondition.Name = "GroupBoxCondition";
            this.GroupBoxCondition.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxCondition.Size = new System.Drawing.Size(545, 66);
            this.GroupBoxCondition.TabIndex = 0;
            this.GroupBoxCondition.TabStop = false;
            this.GroupBoxCondition.Text = "集計条件(&A)";
            // 
            // FlowLayoutPanelCondition
            // 
            this.FlowLayoutPanelCondition.AutoSize = true;
            this.FlowLayoutPanelCondition.Controls.Add(this.LabeledDateCondition);
            this.FlowLayoutPanelCondition.Controls.Add(this.LabelIzen);
            this.FlowLayoutPanelCondition.Controls.Add(this.CheckBoxCondition);
            this.FlowLayoutPanelCondition.Controls.Add(this.LabeledNumberBoxCondition);
            this.FlowLayoutPanelCondition.Controls.Add(this.LabelIjo);
            this.FlowLayoutPanelCondition.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelCondition.Name = "FlowLayoutPanelCondition";
            this.FlowLayoutPanelCondition.Size = new System.Drawing.Size(462, 45);
            this.FlowLayoutPanelCondition.TabIndex = 0;
            // 
            // LabeledDateCondition
            // 
            this.LabeledDateCondition.ClientProcess = null;
            this.LabeledDateCondition.Holidays = null;
            this.LabeledDateCondition.LabelText = "最終出荷日";
            this.LabeledDateCondition.Location = new System.Drawing.Point(6, 0);
            this.LabeledDateCondition.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledDateCondition.Name = "LabeledDateCondition";
            this.LabeledDateCondition.Size = new System.Drawing.Size(238, 20);
            this.LabeledDateCondition.TabIndex = 0;
            // 
            // LabelIzen
            // 
            this.LabelIzen.AutoTextSize = false;
            this.LabelIzen.Location = new System.Drawing.Point(249, 0);
            this.LabelIzen.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelIzen.MaxTextLength = 0;
            this.LabelIzen.Name = "LabelIzen";
            this.LabelIzen.Size = new System.Drawing.Size(36, 20);
            this.LabelIzen.TabIndex = 1;
            this.LabelIzen.Text = "以前";
            // 
            // CheckBoxCondition
            // 
            this.CheckBoxCondition.AutoTextSize = false;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.CheckBoxCondition, true);
            this.CheckBoxCondition.Location = new System.Drawing.Point(302, 0);
            this.CheckBoxCondition.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.CheckBoxCondition.Name = "CheckBoxCondition";
            this.CheckBoxCondition.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxCondition.TabIndex = 2;
            this.CheckBoxCondition.Text = "仕入があれば除外する";
            this.CheckBoxCondition.UseVisualStyleBackColor = true;
            // 
            // LabeledNumberBoxCondition
            // 
            this.LabeledNumberBoxCondition.LabelText = "現在庫数";
            this.LabeledNumberBoxCondition.Location = new System.Drawing.Point(6, 25);
            this.LabeledNumberBoxCondition.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledNumberBoxCondition.MaxLength = 8;
            this.LabeledNumberBoxCondition.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.LabeledNumberBoxCondition.Name = "LabeledNumberBoxCondition";
            this.LabeledNumberBoxCondition.ProgramName = null;
            this.LabeledNumberBoxCondition.Size = new System.Drawing.Size(228, 20);
            this.LabeledNumberBoxCondition.StatusMsg = null;
            this.LabeledNumberBoxCondition.TabIndex = 3;
            this.LabeledNumberBoxCondition.ZeroSuppress = false;
            // 
            // LabelIjo
            // 
            this.LabelIjo.AutoTextSize = false;
            this.LabelIjo.Location = new System.Drawing.Point(239, 25);
            this.LabelIjo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelIjo.MaxTextLength = 0;
            this.LabelIjo.Name = "LabelIjo";
            this.LabelIjo.Size = new System.Drawing.Size(36, 20);
            this.LabelIjo.TabIndex = 1;
            this.LabelIjo.Text = "以上";
            // 
            // MultiRadioButtonSoko
            // 
            this.MultiRadioButtonSoko.AutoTextSize = false;
            this.MultiRadioButtonSoko.BindingEntity = null;
            this.MultiRadioButtonSoko.ClientProcess = null;
            this.FlowLayoutPanelBase.SetFlowBreak(this.MultiRadioButtonSoko, true);
            this.MultiRadioButtonSoko.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "倉庫別に判定する", 24, ""));
            this.MultiRadioButtonSoko.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("1", "全倉庫で判定する", 24, ""));
            this.MultiRadioButtonSoko.LabeledLineVisible = true;
            this.MultiRadioButtonSoko.Location = new System.Drawing.Point(0, 74);
            this.MultiRadioButtonSoko.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonSoko.Name = "MultiRadioButtonSoko";
            this.MultiRadioButtonSoko.Size = new System.Drawing.Size(545, 40);
            this.MultiRadioButtonSoko.TabIndex = 1;
            this.MultiRadioButtonSoko.TargetProperty = null;
            this.MultiRadioButtonSoko.Text = "判定方法(&B)";
            this.MultiRadioButtonSoko.XMargin = 6;
            this.MultiRadioButtonSoko.YMargin = 6;
            this.MultiRadioButtonSoko.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonSoko_SelectedValueChanged);
            // 
            // GroupBoxStrage
            // 
            this.GroupBoxStrage.BottomControl = null;
            this.GroupBoxStrage.Controls.Add(this.LabeledComboBoxStrage);
            this.GroupBoxStrage.LabeledLineVisible = true;
            this.GroupBoxStrage.Location = new System.Drawing.Point(0, 122);
            this.GroupBoxStrage.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxStrage.Name = "GroupBoxStrage";
            this.GroupBoxStrage.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxStrage.Size = new System.Drawing.Size(281, 63);
            this.GroupBoxStrage.TabIndex = 2;
            this.GroupBoxStrage.TabStop = false;
            this.GroupBoxStrage.Text = "倉庫集計(&C)";
            // 
            // LabeledComboBoxStrage
            // 
            this.LabeledComboBoxStrage.ClientProcess = null;
            this.LabeledComboBoxStrage.DropDownWidth = 90;
            this.LabeledComboBoxStrage.Items.AddRange(new object[] {
            "倉庫毎",
            "倉庫計"});
            this.LabeledComboBoxStrage.LabelText = "倉庫集計";
            this.LabeledComboBoxStrage.LabelTopAlign = true;
            this.LabeledComboBoxStrage.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxStrage.MaxLabelLength = 15;
            this.LabeledComboBoxStrage.MaxTextLength = 15;
            this.LabeledComboBoxStrage.Name = "LabeledComboBoxStrage";
            this.LabeledComboBoxStrage.SelectedIndex = -1;
            this.LabeledComboBoxStrage.SelectedItem = null;
            this.LabeledComboBoxStrage.SelectedText = "";
            this.LabeledComboBoxStrage.SelectedValue = null;
            this.LabeledComboBoxStrage.Size = new System.Drawing.Size(90, 40);
            this.LabeledComboBoxStrage.TabIndex = 0;
            // 
            // GroupBoxLineMargin
            // 
            this.GroupBoxLineMargin.BottomControl = null;
            this.GroupBoxLineMargin.Controls.Add(this.LabelGyou);
            this.GroupBoxLineMargin.Controls.Add(this.LabeledComboBoxLineMargin);
            this.GroupBoxLineMargin.LabeledLineVisible = true;
            this.GroupBoxLineMargin.Location = new System.Drawing.Point(0, 193);
            this.GroupBoxLineMargin.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxLineMargin.Name = "GroupBoxLineMargin";
            this.GroupBoxLineMargin.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxLineMargin.Size = new System.Drawing.Size(281, 42);
            this.GroupBoxLineMargin.TabIndex = 4;
            this.GroupBoxLineMargin.TabStop = false;
            this.GroupBoxLineMargin.Text = "出力条件(&F)";
            // 
            // LabelGyou
            // 
            this.LabelGyou.AutoTextSize = false;
            this.LabelGyou.Location = new System.Drawing.Point(150, 20);
            this.LabelGyou.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelGyou.Name = "LabelGyou";
            this.LabelGyou.Size = new System.Drawing.Size(24, 20);
            this.LabelGyou.TabIndex = 1;
            this.LabelGyou.Text = "行";
            // 
            // LabeledComboBoxLineMargin
            // 
            this.LabeledComboBoxLineMargin.ClientProcess = null;
            this.LabeledComboBoxLineMargin.DropDownWidth = 72;
            this.LabeledComboBoxLineMargin.Items.AddRange(new object[] {
            "０",
            "１"});
            this.LabeledComboBoxLineMargin.LabelText = "行間隔";
            this.LabeledComboBoxLineMargin.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxLineMargin.MaxLabelLength = 12;
            this.LabeledComboBoxLineMargin.MaxTextLength = 12;
            this.LabeledComboBoxLineMargin.Name = "LabeledComboBoxLineMargin";
            this.LabeledComboBoxLineMargin.SelectedIndex = -1;
            this.LabeledComboBoxLineMargin.SelectedItem = null;
            this.LabeledComboBoxLineMargin.SelectedText = "";
            this.LabeledComboBoxLineMargin.SelectedValue = null;
            this.LabeledComboBoxLineMargin.Size = new System.Drawing.Size(144, 20);
            this.LabeledComboBoxLineMargin.TabIndex = 0;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel1.Location = new System.Drawing.Point(283, 187);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(262, 46);
            this.tormetoPanel1.TabIndex = 5;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(166, 24);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 462);
            this.Controls.Add(this.FlowLayoutPanelBase);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.FlowLayoutPanelBase.ResumeLayout(false);
            this.GroupBoxCondition.ResumeLayout(false);
            this.FlowLayoutPanelCondition.ResumeLayout(false);
            this.GroupBoxStrage.ResumeLayout(false);
            this.GroupBoxLineMargin.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private Controls.TormetoFlowLayoutPanel FlowLayoutPanelBase;
        private Controls.TormetoGroupBox GroupBoxCondition;
        private Controls.TormetoFlowLayoutPanel FlowLayoutPanelCondition;
        private Controls.TormetoLabeledDate LabeledDateCondition;
        private Controls.TormetoLabel LabelIzen;
        private Controls.TormetoCheckBox CheckBoxCondition;
        private UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxCondition;
        private Controls.TormetoLabel LabelIjo;
        private Controls.TormetoGroupBox GroupBoxStrage;
        private Controls.TormetoLabeledComboBox LabeledComboBoxStrage;
        private Controls.TormetoGroupBox GroupBoxLineMargin;
        private Controls.TormetoLabel LabelGyou;
        private Controls.TormetoLabeledComboBox LabeledComboBoxLineMargin;
        private Controls.TormetoMultiRadioButton MultiRadioButtonSoko;
        private Controls.TormetoPanel tormetoPanel1;
        private Controls.TormetoButton ButtonOutputItem;

    }
}
#pragma warning restore 1591
