namespace TORMETO.Pelrinix.Client.Report.S5400
{
    partial class ConditionDialog
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.FlowLayoutPanelSelectOutputItem = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineSelectOutputItem = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxOutputUchiwake = new TORMETO.Controls.TormetoCheckBox();
            this.MultiRadioButtonPayment = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanelSelectOutputItem.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 250);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(592, 92);
            this.RadioOutputType.Size = new System.Drawing.Size(592, 39);
            this.RadioOutputType.YMargin = 6;
            this.ButtonOK.Location = new System.Drawing.Point(358, 354);
            this.ButtonCancel.Location = new System.Drawing.Point(454, 354);
            this.ButtonHelp.Location = new System.Drawing.Point(532, 354);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledLineAggregate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanelSelectOutputItem);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonPayment);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxOutputTarget);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 9);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(592, 183);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // LabeledLineAggregate
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledLineAggregate, true);
            this.LabeledLineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineAggregate.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineAggregate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.LabeledLineAggregate.Name = "LabeledLineAggregate";
            this.LabeledLineAggregate.Size = new System.Drawing.Size(592, 20);
            this.LabeledLineAggregate.TabIndex = 0;
            this.LabeledLineAggregate.Text = "集計条件(&A)";
            this.LabeledLineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "支払予定日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(350, 20);
            this.RangeDate.TabIndex = 1;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Halfwidth;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 45);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別一覧";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 73);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 9, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(200, 63);
            this.PelrinixBunruiItems.TabIndex = 3;
            // 
            // FlowLayoutPanelSelectOutputItem
            // 
            this.FlowLayoutPanelSelectOutputItem.AutoSize = true;
            this.FlowLayoutPanelSelectOutputItem.Controls.Add(this.LabeledLineSelectOutputItem);
            this.FlowLayoutPanelSelectOutputItem.Controls.Add(this.CheckBoxOutputUchiwake);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanelSelectOutputItem, true);
            this.FlowLayoutPanelSelectOutputItem.Location = new System.Drawing.Point(208, 73);
            this.FlowLayoutPanelSelectOutputItem.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelSelectOutputItem.Name = "FlowLayoutPanelSelectOutputItem";
            this.FlowLayoutPanelSelectOutputItem.Size = new System.Drawing.Size(384, 39);
            this.FlowLayoutPanelSelectOutputItem.TabIndex = 4;
            // 
            // LabeledLineSelectOutputItem
            // 
            this.FlowLayoutPanelSelectOutputItem.SetFlowBreak(this.LabeledLineSelectOutputItem, true);
            this.LabeledLineSelectOutputItem.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSelectOutputItem.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineSelectOutputItem.Name = "LabeledLineSelectOutputItem";
            this.LabeledLineSelectOutputItem.Size = new System.Drawing.Size(384, 20);
            this.LabeledLineSelectOutputItem.TabIndex = 5;
            this.LabeledLineSelectOutputItem.Text = "出力項目(&Y)";
            this.LabeledLineSelectOutputItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxOutputUchiwake
            // 
            this.CheckBoxOutputUchiwake.Location = new System.Drawing.Point(6, 19);
            this.CheckBoxOutputUchiwake.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxOutputUchiwake.MaxTextLength = 40;
            this.CheckBoxOutputUchiwake.Name = "CheckBoxOutputUchiwake";
            this.CheckBoxOutputUchiwake.Size = new System.Drawing.Size(240, 20);
            this.CheckBoxOutputUchiwake.TabIndex = 6;
            this.CheckBoxOutputUchiwake.Text = "税率別内訳を出力する";
            this.CheckBoxOutputUchiwake.UseVisualStyleBackColor = true;
            // 
            // MultiRadioButtonPayment
            // 
            this.MultiRadioButtonPayment.AutoTextSize = false;
            this.MultiRadioButtonPayment.BindingEntity = null;
            this.MultiRadioButtonPayment.ClientProcess = null;
            this.MultiRadioButtonPayment.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(((object)("0")), "種別毎表示", 17, ""));
            this.MultiRadioButtonPayment.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(((object)("0")), "同列表示", 15, ""));
            this.MultiRadioButtonPayment.LabeledLineVisible = true;
            this.MultiRadioButtonPayment.Location = new System.Drawing.Point(0, 144);
            this.MultiRadioButtonPayment.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonPayment.MaxTextLength = 35;
            this.MultiRadioButtonPayment.Name = "MultiRadioButtonPayment";
            this.MultiRadioButtonPayment.Size = new System.Drawing.Size(200, 39);
            this.MultiRadioButtonPayment.TabIndex = 5;
            this.MultiRadioButtonPayment.TargetProperty = null;
            this.MultiRadioButtonPayment.Text = "支払額の表示(&J)";
            this.MultiRadioButtonPayment.XMargin = 6;
            this.MultiRadioButtonPayment.YMargin = 6;
            // 
            // MultiCheckBoxOutputTarget
            // 
            this.MultiCheckBoxOutputTarget.AutoLayout = false;
            this.MultiCheckBoxOutputTarget.AutoTextSize = false;
            this.MultiCheckBoxOutputTarget.ClientProcess = null;
            this.MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            this.MultiCheckBoxOutputTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(((object)("0")), "現金", 10, "現金"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(((object)("0")), "小切手", 10, "小切手"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(((object)("0")), "振込", 10, "振込"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(((object)("0")), "手形", 10, "手形"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(((object)("0")), "相殺", 10, "相殺"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(((object)("0")), "電債", 10, "電債"));
            this.MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            this.MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(208, 144);
            this.MultiCheckBoxOutputTarget.Margin = new System.Windows.Forms.Padding(9, 9, 0, 0);
            this.MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            this.MultiCheckBoxOutputTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(384, 39);
            this.MultiCheckBoxOutputTarget.TabIndex = 6;
            this.MultiCheckBoxOutputTarget.Text = "出力対象種別(&F)";
            this.MultiCheckBoxOutputTarget.XMargin = 6;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 410);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanelSelectOutputItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonPayment;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineAggregate;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelSelectOutputItem;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineSelectOutputItem;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOutputUchiwake;
    }
}
