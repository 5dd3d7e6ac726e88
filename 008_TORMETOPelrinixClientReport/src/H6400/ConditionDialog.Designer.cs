namespace TORMETO.Pelrinix.Client.Report.H6400
{
    internal partial class ConditionDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxLatestOnly = new TORMETO.Controls.TormetoCheckBox();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiRadioButtonKaisyuTarget = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonCalc = new TORMETO.Controls.TormetoMultiRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.BaseMultiOutputRange)).BeginInit();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(548, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(548, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(314, 402);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(410, 402);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(488, 402);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxLatestOnly);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonKaisyuTarget);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonCalc);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 56);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(548, 242);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 1);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(548, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxLatestOnly
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxLatestOnly, true);
            this.CheckBoxLatestOnly.Location = new System.Drawing.Point(6, 21);
            this.CheckBoxLatestOnly.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxLatestOnly.MaxTextLength = 30;
            this.CheckBoxLatestOnly.Name = "CheckBoxLatestOnly";
            this.CheckBoxLatestOnly.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxLatestOnly.TabIndex = 1;
            this.CheckBoxLatestOnly.Text = "最新の請求実績のみ出力";
            this.CheckBoxLatestOnly.UseVisualStyleBackColor = true;
            this.CheckBoxLatestOnly.CheckedChanged += new System.EventHandler(this.CheckBoxLatestOnly_CheckedChanged);
            this.CheckBoxLatestOnly.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.EmptyIfDisabled = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 46);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "回収予定日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(350, 20);
            this.RangeDate.TabIndex = 2;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(((TORMETO.Controls.AllowTextFlags.SME | TORMETO.Controls.AllowTextFlags.HigarnaOnly) 
            | TORMETO.Controls.AllowTextFlags.AlphabetOnly)));
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 71);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 99);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(548, 63);
            this.PelrinixBunruiItems.TabIndex = 4;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonKaisyuTarget
            // 
            this.MultiRadioButtonKaisyuTarget.AutoTextSize = false;
            this.MultiRadioButtonKaisyuTarget.BindingEntity = null;
            this.MultiRadioButtonKaisyuTarget.ClientProcess = null;
            this.MultiRadioButtonKaisyuTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "すべて", 10, ""));
            this.MultiRadioButtonKaisyuTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "回収実績がある得意先", 24, ""));
            this.MultiRadioButtonKaisyuTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "未回収残高がある得意先", 26, ""));
            this.MultiRadioButtonKaisyuTarget.LabeledLineVisible = true;
            this.MultiRadioButtonKaisyuTarget.Location = new System.Drawing.Point(0, 170);
            this.MultiRadioButtonKaisyuTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonKaisyuTarget.MaxTextLength = 35;
            this.MultiRadioButtonKaisyuTarget.Name = "MultiRadioButtonKaisyuTarget";
            this.MultiRadioButtonKaisyuTarget.Size = new System.Drawing.Size(268, 72);
            this.MultiRadioButtonKaisyuTarget.TabIndex = 5;
            this.MultiRadioButtonKaisyuTarget.TargetProperty = null;
            this.MultiRadioButtonKaisyuTarget.Text = "出力対象(&F)";
            this.MultiRadioButtonKaisyuTarget.Vertical = true;
            this.MultiRadioButtonKaisyuTarget.XMargin = 6;
            this.MultiRadioButtonKaisyuTarget.YMargin = 6;
            this.MultiRadioButtonKaisyuTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonCalc
            // 
            this.MultiRadioButtonCalc.AutoTextSize = false;
            this.MultiRadioButtonCalc.BindingEntity = null;
            this.MultiRadioButtonCalc.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButtonCalc, true);
            this.MultiRadioButtonCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "回収額÷繰越残高", 20, ""));
            this.MultiRadioButtonCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "回収額÷（繰越残高＋請求期間売上）", 38, ""));
            this.MultiRadioButtonCalc.LabeledLineVisible = true;
            this.MultiRadioButtonCalc.Location = new System.Drawing.Point(279, 170);
            this.MultiRadioButtonCalc.Margin = new System.Windows.Forms.Padding(12, 9, 0, 0);
            this.MultiRadioButtonCalc.MaxTextLength = 45;
            this.MultiRadioButtonCalc.Name = "MultiRadioButtonCalc";
            this.MultiRadioButtonCalc.Size = new System.Drawing.Size(269, 56);
            this.MultiRadioButtonCalc.TabIndex = 6;
            this.MultiRadioButtonCalc.TargetProperty = null;
            this.MultiRadioButtonCalc.Text = "回収率の計算式(&M)";
            this.MultiRadioButtonCalc.Vertical = true;
            this.MultiRadioButtonCalc.XMargin = 6;
            this.MultiRadioButtonCalc.YMargin = 6;
            this.MultiRadioButtonCalc.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 458);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseMultiOutputRange)).EndInit();
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonKaisyuTarget;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonCalc;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoCheckBox CheckBoxLatestOnly;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
    }
}
