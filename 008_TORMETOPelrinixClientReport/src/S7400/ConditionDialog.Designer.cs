namespace TORMETO.Pelrinix.Client.Report.S7400
{
    partial class ConditionDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonChohyo = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.GroupBoxJyoken = new TORMETO.Controls.TormetoGroupBox();
            this.CheckBoxJyoken = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoButton1 = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.GroupBoxJyoken.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // BaseMultiOutputRange
            //
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = ((byte)(8));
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
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = ((byte)(8));
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = ((byte)(8));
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
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = ((byte)(20));
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 315);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.TabIndex = 2;
            //
            // RadioOutputType
            //
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            //
            //ButtonOK
            //
            this.ButtonOK.Location = new System.Drawing.Point(291, 407);
            //
            //ButtonCancel
            //
            this.ButtonCancel.Location = new System.Drawing.Point(395, 407);
            //
            //ButtonHelp
            //
            this.ButtonHelp.Location = new System.Drawing.Point(481, 407);
            //
            // tormetoFlowLayoutPanel2
            //
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonChohyo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.GroupBoxJyoken);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoButton1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(546, 239);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            //
            // MultiRadioButtonChohyo
            //
            this.MultiRadioButtonChohyo.AutoTextSize = false;
            this.MultiRadioButtonChohyo.BindingEntity = null;
            this.MultiRadioButtonChohyo.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonChohyo, true);
            this.MultiRadioButtonChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "買掛金残高表", ((byte)(16)), ""));
            this.MultiRadioButtonChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "未払金残高表", ((byte)(16)), ""));
            this.MultiRadioButtonChohyo.LabeledLineVisible = true;
            this.MultiRadioButtonChohyo.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonChohyo.Name = "MultiRadioButtonChohyo";
            this.MultiRadioButtonChohyo.Size = new System.Drawing.Size(545, 40);
            this.MultiRadioButtonChohyo.TabIndex = 0;
            this.MultiRadioButtonChohyo.TargetProperty = null;
            this.MultiRadioButtonChohyo.Text = "帳票選択(&S)";
            this.MultiRadioButtonChohyo.XMargin = 6;
            this.MultiRadioButtonChohyo.YMargin = 6;
            this.MultiRadioButtonChohyo.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonCyoho_SelectedValueChanged);
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 48);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(545, 20);
            this.tormetoLabeledLine1.TabIndex = 1;
            this.tormetoLabeledLine1.Text = "集計条件(&C)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //RangeDate
            //
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 68);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = ((byte)(14));
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "集計期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(350, 20);
            this.RangeDate.TabIndex = 2;
            //
            //PelrinixBunruiItems
            //
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "順";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 121);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(545, 71);
            this.PelrinixBunruiItems.TabIndex = 4;
            //
            //GroupBoxJyoken
            //
            this.GroupBoxJyoken.BottomControl = null;
            this.GroupBoxJyoken.Controls.Add(this.CheckBoxJyoken);
            this.GroupBoxJyoken.LabeledLineVisible = true;
            this.GroupBoxJyoken.Location = new System.Drawing.Point(0, 200);
            this.GroupBoxJyoken.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxJyoken.Name = "GroupBoxJyoken";
            this.GroupBoxJyoken.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.GroupBoxJyoken.Size = new System.Drawing.Size(445, 36);
            this.GroupBoxJyoken.TabIndex = 5;
            this.GroupBoxJyoken.TabStop = false;
            this.GroupBoxJyoken.Text = "出力条件(&F)";
            //
            //CheckBoxJyoken
            //
            this.CheckBoxJyoken.Location = new System.Drawing.Point(5, 20);
            this.CheckBoxJyoken.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxJyoken.MaxTextLength = 30;
            this.CheckBoxJyoken.Name = "CheckBoxJyoken";
            this.CheckBoxJyoken.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxJyoken.TabIndex = 0;
            this.CheckBoxJyoken.Text = "差引残高が無い支払先の出力";
            this.CheckBoxJyoken.UseVisualStyleBackColor = true;
            //
            //tormetoButton1
            //
            this.tormetoButton1.Location = new System.Drawing.Point(450, 217);
            this.tormetoButton1.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.tormetoButton1.MaxTextLength = 16;
            this.tormetoButton1.Name = "tormetoButton1";
            this.tormetoButton1.Size = new System.Drawing.Size(96, 22);
            this.tormetoButton1.TabIndex = 11;
            this.tormetoButton1.TabStop = false;
            this.tormetoButton1.Text = "出力項目(&Y)...";
            this.tormetoFlowLayoutPanel2.SetTopBlank(this.tormetoButton1, 1);
            this.tormetoButton1.UseVisualStyleBackColor = true;
            this.tormetoButton1.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            //
            // tormetoFlowLayoutPanel1
            //
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(546, 239);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            //
            // CodeSetBumonGroup
            //
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 93);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = ((byte)(14));
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(350, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            //
            // ConditionDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 475);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.GroupBoxJyoken.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonChohyo;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoGroupBox GroupBoxJyoken;
        private TORMETO.Controls.TormetoCheckBox CheckBoxJyoken;
        private TORMETO.Controls.TormetoButton tormetoButton1;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
    }
}
