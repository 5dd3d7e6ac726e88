namespace TORMETO.Pelrinix.Client.Report.S7500
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineSyukeiJoken = new TORMETO.Controls.TormetoLabeledLine();
            this.MultiRadioButtonChohyo = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledDate = new TORMETO.Controls.TormetoLabeledDate();
            this.LabeledNumberBoxJuni = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelTarget2 = new TORMETO.Controls.TormetoLabel();
            this.MultiCheckBoxJyusyo = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 506);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(621, 30);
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(28, 268);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(28, 18, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(729, 104);
            // 
            // ButtonColorSetting
            // 
            this.ButtonColorSetting.Location = new System.Drawing.Point(631, 565);
            this.ButtonColorSetting.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Location = new System.Drawing.Point(16, 410);
            this.CheckOutputDetails.Margin = new System.Windows.Forms.Padding(0, 14, 0, 19);
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size(593, 71);
            this.CheckOutputDetails.TabIndex = 2;
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point(28, 472);
            this.ButtonPrintSettings.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // OutputHeader
            // 
            this.OutputHeader.Margin = new System.Windows.Forms.Padding(21, 19, 21, 0);
            this.OutputHeader.Size = new System.Drawing.Size(593, 110);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(441, 565);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(12, 38, 12, 38);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(545, 565);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(12, 38, 12, 38);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(649, 565);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(12, 38, 12, 38);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonChohyo);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineSyukeiJoken);
            this.FlowLayoutPanel.Controls.Add(this.LabeledDate);
            this.FlowLayoutPanel.Controls.Add(this.LabeledNumberBoxJuni);
            this.FlowLayoutPanel.Controls.Add(this.LabelTarget2);
            this.FlowLayoutPanel.Controls.Add(this.MultiCheckBoxJyusyo);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(16, 210);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(593, 183);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // MultiRadioButtonChohyo
            // 
            this.MultiRadioButtonChohyo.AutoTextSize = false;
            this.MultiRadioButtonChohyo.AutoTopMargin = false;
            this.MultiRadioButtonChohyo.BindingEntity = null;
            this.MultiRadioButtonChohyo.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonChohyo, true);
            this.MultiRadioButtonChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "買掛金の明細表", 19, ""));
            this.MultiRadioButtonChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "未払金の明細表", 19, ""));
            this.MultiRadioButtonChohyo.LabeledLineVisible = true;
            this.MultiRadioButtonChohyo.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonChohyo.Name = "MultiRadioButtonChohyo";
            this.MultiRadioButtonChohyo.Size = new System.Drawing.Size(593, 50);
            this.MultiRadioButtonChohyo.TabIndex = 0;
            this.MultiRadioButtonChohyo.TargetProperty = null;
            this.MultiRadioButtonChohyo.Text = "帳票選択(&C)";
            this.MultiRadioButtonChohyo.XMargin = 6;
            this.MultiRadioButtonChohyo.YMargin = 6;
            this.MultiRadioButtonChohyo.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonChohyo_SelectedValueChanged);
            // 
            // LabeledLineSyukeiJoken
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineSyukeiJoken, true);
            this.LabeledLineSyukeiJoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSyukeiJoken.Location = new System.Drawing.Point(0, 60);
            this.LabeledLineSyukeiJoken.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.LabeledLineSyukeiJoken.Name = "LabeledLineSyukeiJoken";
            this.LabeledLineSyukeiJoken.Size = new System.Drawing.Size(593, 23);
            this.LabeledLineSyukeiJoken.TabIndex = 1;
            this.LabeledLineSyukeiJoken.Text = "集計条件(&A)";
            this.LabeledLineSyukeiJoken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledDate
            // 
            this.LabeledDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Gengou;
            this.LabeledDate.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledDate, true);
            this.LabeledDate.Holidays = null;
            this.LabeledDate.LabelText = "残高締切日";
            this.LabeledDate.Location = new System.Drawing.Point(8, 83);
            this.LabeledDate.Margin = new System.Windows.Forms.Padding(8, 1, 0, 0);
            this.LabeledDate.MaxLabelLength = 12;
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.Size = new System.Drawing.Size(265, 23);
            this.LabeledDate.TabIndex = 2;
            // 
            // LabeledNumberBoxJuni
            // 
            this.LabeledNumberBoxJuni.IntegerDigit = ((short)(4));
            this.LabeledNumberBoxJuni.LabelText = "残高順位";
            this.LabeledNumberBoxJuni.Location = new System.Drawing.Point(8, 105);
            this.LabeledNumberBoxJuni.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.LabeledNumberBoxJuni.MaxLabelLength = 12;
            this.LabeledNumberBoxJuni.MaxLimit = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.LabeledNumberBoxJuni.MaxTextLength = 7;
            this.LabeledNumberBoxJuni.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumberBoxJuni.Name = "LabeledNumberBoxJuni";
            this.LabeledNumberBoxJuni.NumberText = "1";
            this.LabeledNumberBoxJuni.ProgramName = null;
            this.LabeledNumberBoxJuni.Size = new System.Drawing.Size(152, 23);
            this.LabeledNumberBoxJuni.StatusMsg = null;
            this.LabeledNumberBoxJuni.TabIndex = 3;
            this.LabeledNumberBoxJuni.ZeroSuppress = false;
            this.LabeledNumberBoxJuni.Enter += new System.EventHandler(this.LabeledNumberBoxJuni_Enter);
            this.LabeledNumberBoxJuni.Leave += new System.EventHandler(this.LabeledNumberBoxJuni_Leave);
            // 
            // LabelTarget2
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabelTarget2, true);
            this.LabelTarget2.Location = new System.Drawing.Point(167, 105);
            this.LabelTarget2.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.LabelTarget2.MaxTextLength = 15;
            this.LabelTarget2.Name = "LabelTarget2";
            this.LabelTarget2.Size = new System.Drawing.Size(120, 23);
            this.LabelTarget2.TabIndex = 4;
            this.LabelTarget2.Text = "位迄の支払先";
            // 
            // MultiCheckBoxJyusyo
            // 
            this.MultiCheckBoxJyusyo.AutoLayout = false;
            this.MultiCheckBoxJyusyo.AutoTextSize = false;
            this.MultiCheckBoxJyusyo.AutoTopMargin = false;
            this.MultiCheckBoxJyusyo.ClientProcess = null;
            this.MultiCheckBoxJyusyo.GroupBoxVisible = false;
            this.MultiCheckBoxJyusyo.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "住所", 8, ""));
            this.MultiCheckBoxJyusyo.LabeledLineVisible = true;
            this.MultiCheckBoxJyusyo.Location = new System.Drawing.Point(0, 138);
            this.MultiCheckBoxJyusyo.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.MultiCheckBoxJyusyo.MaxTextLength = 20;
            this.MultiCheckBoxJyusyo.Name = "MultiCheckBoxJyusyo";
            this.MultiCheckBoxJyusyo.SelectedIndices = new int[0];
            this.MultiCheckBoxJyusyo.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxJyusyo.Size = new System.Drawing.Size(593, 45);
            this.MultiCheckBoxJyusyo.TabIndex = 5;
            this.MultiCheckBoxJyusyo.Text = "出力項目(&B)";
            this.MultiCheckBoxJyusyo.XMargin = 6;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size(621, 558);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(12, 10, 12, 10);
            this.Name = "MainForm";
            this.OutputRangeVisible = false;
            this.ReferVisible = true;
            this.Text = "買掛金・未払金の明細表";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.ButtonColorSetting, 0);
            this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
            this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
            this.Controls.SetChildIndex(this.OutputHeader, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonChohyo;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineSyukeiJoken;
        private TORMETO.Controls.TormetoLabeledDate LabeledDate;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxJuni;
        private TORMETO.Controls.TormetoLabel LabelTarget2;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxJyusyo;
    }
}
