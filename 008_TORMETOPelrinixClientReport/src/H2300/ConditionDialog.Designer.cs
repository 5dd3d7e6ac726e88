namespace TORMETO.Pelrinix.Client.Report.H2300
{
    partial class ConditionDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBase;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineCondition;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxMitNo;
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetTms;
        private TORMETO.Controls.TormetoGroupBox GroupBoxHoho;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelHoho;
        private TORMETO.Controls.TormetoLabeledDate LabeledDateMit;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxRemarks;
        private TORMETO.Controls.TormetoGroupBox GroupBoxInji;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox CheckedListBoxOutput;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonMitInji;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxSeqInTokuisaki;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。コードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineCondition = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeNumberBoxMitNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeCodeSetTms = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.GroupBoxHoho = new TORMETO.Controls.TormetoGroupBox();
            this.FlowLayoutPanelHoho = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledDateMit = new TORMETO.Controls.TormetoLabeledDate();
            this.LabeledTextBoxRemarks = new TORMETO.Controls.TormetoLabeledTextBox();
            this.GroupBoxInji = new TORMETO.Controls.TormetoGroupBox();
            this.LabeledComboBoxSeqInTokuisaki = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckedListBoxOutput = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox();
            this.MultiRadioButtonMitInji = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanelBase.SuspendLayout();
            this.GroupBoxHoho.SuspendLayout();
            this.FlowLayoutPanelHoho.SuspendLayout();
            this.GroupBoxInji.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 238);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(493, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(501, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(251, 419);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(354, 419);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(439, 419);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // FlowLayoutPanelBase
            // 
            this.FlowLayoutPanelBase.AutoSize = true;
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLineCondition);
            this.FlowLayoutPanelBase.Controls.Add(this.RangeNumberBoxMitNo);
            this.FlowLayoutPanelBase.Controls.Add(this.RangeCodeSetTms);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxHoho);
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxInji);
            this.FlowLayoutPanelBase.Controls.Add(this.MultiRadioButtonMitInji);
            this.FlowLayoutPanelBase.Location = new System.Drawing.Point(12, 60);
            this.FlowLayoutPanelBase.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
            this.FlowLayoutPanelBase.Size = new System.Drawing.Size(501, 335);
            this.FlowLayoutPanelBase.TabIndex = 1;
            // 
            // LabeledLineCondition
            // 
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLineCondition, true);
            this.LabeledLineCondition.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineCondition.Location = new System.Drawing.Point(3, 1);
            this.LabeledLineCondition.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.LabeledLineCondition.Name = "LabeledLineCondition";
            this.LabeledLineCondition.Size = new System.Drawing.Size(495, 20);
            this.LabeledLineCondition.TabIndex = 1;
            this.LabeledLineCondition.Text = "作成条件(&A)";
            this.LabeledLineCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeNumberBoxMitNo
            // 
            this.FlowLayoutPanelBase.SetFlowBreak(this.RangeNumberBoxMitNo, true);
            this.RangeNumberBoxMitNo.LabelText = "見積No";
            this.RangeNumberBoxMitNo.Location = new System.Drawing.Point(0, 21);
            this.RangeNumberBoxMitNo.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.RangeNumberBoxMitNo.MaxLabelLength = 18;
            this.RangeNumberBoxMitNo.MaxLength = 8;
            this.RangeNumberBoxMitNo.MaxTextLength = 10;
            this.RangeNumberBoxMitNo.Name = "RangeNumberBoxMitNo";
            this.RangeNumberBoxMitNo.ShowCalculator = false;
            this.RangeNumberBoxMitNo.Size = new System.Drawing.Size(258, 20);
            this.RangeNumberBoxMitNo.StatusMsg = null;
            this.RangeNumberBoxMitNo.TabIndex = 2;
            this.RangeNumberBoxMitNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxMitNo.TextFrom = "";
            this.RangeNumberBoxMitNo.TextTo = "";
            // 
            // RangeCodeSetTms
            // 
            this.RangeCodeSetTms.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.DoubleByteText)); 
            this.RangeCodeSetTms.AutoTopMargin = false;
            this.RangeCodeSetTms.ClientProcess = null;
            this.RangeCodeSetTms.FillZeroFlag = true;
            this.FlowLayoutPanelBase.SetFlowBreak(this.RangeCodeSetTms, true);
            this.RangeCodeSetTms.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeCodeSetTms.Location = new System.Drawing.Point(0, 46);
            this.RangeCodeSetTms.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeCodeSetTms.MaxCodeLength = 15;
            this.RangeCodeSetTms.MaxLabelLength = 18;
            this.RangeCodeSetTms.MaxNameLength = 0;
            this.RangeCodeSetTms.Name = "RangeCodeSetTms";
            this.RangeCodeSetTms.RangeGroupBoxText = "得意先コード";
            this.RangeCodeSetTms.RangeGroupBoxVisible = false;
            this.RangeCodeSetTms.Size = new System.Drawing.Size(354, 20);
            this.RangeCodeSetTms.TabIndex = 3;
            this.RangeCodeSetTms.TrimEndMode = true;
            this.RangeCodeSetTms.TrimStartMode = true;
            this.RangeCodeSetTms.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetTms_ClickFromReferButton2);
            this.RangeCodeSetTms.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetTms_ClickToReferButton2);
            // 
            // GroupBoxHoho
            // 
            this.GroupBoxHoho.BottomControl = null;
            this.GroupBoxHoho.Controls.Add(this.FlowLayoutPanelHoho);
            this.FlowLayoutPanelBase.SetFlowBreak(this.GroupBoxHoho, true);
            this.GroupBoxHoho.LabeledLineVisible = true;
            this.GroupBoxHoho.Location = new System.Drawing.Point(0, 74);
            this.GroupBoxHoho.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxHoho.Name = "GroupBoxHoho";
            this.GroupBoxHoho.Padding = new System.Windows.Forms.Padding(0, 8, 12, 12);
            this.GroupBoxHoho.Size = new System.Drawing.Size(464, 75);
            this.GroupBoxHoho.TabIndex = 4;
            this.GroupBoxHoho.TabStop = false;
            this.GroupBoxHoho.Text = "作成方法(&B)";
            // 
            // FlowLayoutPanelHoho
            // 
            this.FlowLayoutPanelHoho.Controls.Add(this.LabeledDateMit);
            this.FlowLayoutPanelHoho.Controls.Add(this.LabeledTextBoxRemarks);
            this.FlowLayoutPanelHoho.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelHoho.Name = "FlowLayoutPanelHoho";
            this.FlowLayoutPanelHoho.Size = new System.Drawing.Size(426, 49);
            this.FlowLayoutPanelHoho.TabIndex = 1;
            // 
            // LabeledDateMit
            // 
            this.LabeledDateMit.AllowEmpty = true;
            this.LabeledDateMit.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiNen;
            this.LabeledDateMit.ClientProcess = null;
            this.FlowLayoutPanelHoho.SetFlowBreak(this.LabeledDateMit, true);
            this.LabeledDateMit.Holidays = null;
            this.LabeledDateMit.LabelText = "見積日";
            this.LabeledDateMit.Location = new System.Drawing.Point(0, 0);
            this.LabeledDateMit.MaxLabelLength = 18;
            this.LabeledDateMit.Name = "LabeledDateMit";
            this.LabeledDateMit.Size = new System.Drawing.Size(262, 20);
            this.LabeledDateMit.TabIndex = 1;
            // 
            // LabeledTextBoxRemarks
            // 
            this.LabeledTextBoxRemarks.ClientProcess = null;
            this.FlowLayoutPanelHoho.SetFlowBreak(this.LabeledTextBoxRemarks, true);
            this.LabeledTextBoxRemarks.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxRemarks.LabelText = "備考欄のコメント";
            this.LabeledTextBoxRemarks.LimitLength = 30;
            this.LabeledTextBoxRemarks.Location = new System.Drawing.Point(0, 25);
            this.LabeledTextBoxRemarks.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledTextBoxRemarks.MaxLabelLength = 18;
            this.LabeledTextBoxRemarks.MaxTextLength = 32;
            this.LabeledTextBoxRemarks.Name = "LabeledTextBoxRemarks";
            this.LabeledTextBoxRemarks.Size = new System.Drawing.Size(300, 20);
            this.LabeledTextBoxRemarks.TabIndex = 2;
            this.LabeledTextBoxRemarks.TrimEndMode = true;
            // 
            // GroupBoxInji
            // 
            this.GroupBoxInji.AutoTopMargin = false;
            this.GroupBoxInji.BottomControl = null;
            this.GroupBoxInji.Controls.Add(this.LabeledComboBoxSeqInTokuisaki);
            this.GroupBoxInji.Controls.Add(this.CheckedListBoxOutput);
            this.GroupBoxInji.Location = new System.Drawing.Point(0, 154);
            this.GroupBoxInji.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.GroupBoxInji.Name = "GroupBoxInji";
            this.GroupBoxInji.Size = new System.Drawing.Size(258, 181);
            this.GroupBoxInji.TabIndex = 5;
            this.GroupBoxInji.TabStop = false;
            this.GroupBoxInji.Text = "出力項目(&C)";
            // 
            // LabeledComboBoxSeqInTokuisaki
            // 
            this.LabeledComboBoxSeqInTokuisaki.ClientProcess = null;
            this.LabeledComboBoxSeqInTokuisaki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxSeqInTokuisaki.Items.AddRange(new object[] {
            "必ず印字",
            "２枚以上になる場合"});
            this.LabeledComboBoxSeqInTokuisaki.LabelText = "通し番号の印字";
            this.LabeledComboBoxSeqInTokuisaki.Location = new System.Drawing.Point(15, 149);
            this.LabeledComboBoxSeqInTokuisaki.MaxLabelLength = 15;
            this.LabeledComboBoxSeqInTokuisaki.MaxTextLength = 22;
            this.LabeledComboBoxSeqInTokuisaki.Name = "LabeledComboBoxSeqInTokuisaki";
            this.LabeledComboBoxSeqInTokuisaki.SelectedIndex = -1;
            this.LabeledComboBoxSeqInTokuisaki.SelectedItem = null;
            this.LabeledComboBoxSeqInTokuisaki.SelectedText = "";
            this.LabeledComboBoxSeqInTokuisaki.SelectedValue = null;
            this.LabeledComboBoxSeqInTokuisaki.Size = new System.Drawing.Size(222, 20);
            this.LabeledComboBoxSeqInTokuisaki.TabIndex = 45;
            // 
            // CheckedListBoxOutput
            // 
            this.CheckedListBoxOutput.CheckOnClick = true;
            this.CheckedListBoxOutput.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.CheckedListBoxOutput.FormattingEnabled = true;
            this.CheckedListBoxOutput.ItemHeight = 16;
            this.CheckedListBoxOutput.Location = new System.Drawing.Point(15, 21);
            this.CheckedListBoxOutput.MaxItemCount = 7;
            this.CheckedListBoxOutput.Name = "CheckedListBoxOutput";
            this.CheckedListBoxOutput.Size = new System.Drawing.Size(185, 116);
            this.CheckedListBoxOutput.TabIndex = 44;
            this.CheckedListBoxOutput.CheckedChanged += new System.EventHandler<TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedEvent>(this.CheckedListBoxOutput_CheckedChanged);
            //
            // MultiRadioButtonMitInji
            //
            this.MultiRadioButtonMitInji.AutoTopMargin = false;
            this.MultiRadioButtonMitInji.BindingEntity = null;
            this.MultiRadioButtonMitInji.ClientProcess = null;
            this.MultiRadioButtonMitInji.GroupBoxVisible = true;
            this.MultiRadioButtonMitInji.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item((object)"0", "見積書と同内容", 20, ""));
            this.MultiRadioButtonMitInji.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item((object)"0", "「別紙御見積書通り」と印字", 32, ""));
            this.MultiRadioButtonMitInji.Location = new System.Drawing.Point(269, 154);
            this.MultiRadioButtonMitInji.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.MultiRadioButtonMitInji.Name = "MultiRadioButtonMitInji";
            this.MultiRadioButtonMitInji.Size = new System.Drawing.Size(216, 62);
            this.MultiRadioButtonMitInji.TabIndex = 6;
            this.MultiRadioButtonMitInji.TargetProperty = null;
            this.MultiRadioButtonMitInji.Text = "見積条件の印字(&D)";
            this.MultiRadioButtonMitInji.Vertical = true;
            this.MultiRadioButtonMitInji.XMargin = 12;
            this.MultiRadioButtonMitInji.YMargin = 6;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 480);
            this.Controls.Add(this.FlowLayoutPanelBase);
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.Name = "ConditionDialog";
            this.OutputRangeVisible = false;
            this.StatusMessage = "出力の種類を選択。";
            this.Text = "H2300ConditionDialog";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
            this.FlowLayoutPanelBase.ResumeLayout(false);
            this.GroupBoxHoho.ResumeLayout(false);
            this.FlowLayoutPanelHoho.ResumeLayout(false);
            this.GroupBoxInji.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
