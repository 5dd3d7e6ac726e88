namespace TORMETO.Pelrinix.Client.Report.H7900
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxDate = new TORMETO.Controls.TormetoGroupBox();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.GroupBoxBunruiHani = new TORMETO.Controls.TormetoGroupBox();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.RangeCodeSet = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.LabeledComboBoxBunrui = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.GroupBoxDate.SuspendLayout();
            this.GroupBoxBunruiHani.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point( 0, 347 );
            this.FunctionBar.Size = new System.Drawing.Size( 479, 24 );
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point( 12, 307 );
            this.BaseMultiOutputRange.Size = new System.Drawing.Size( 453, 92 );
            // 
            // ButtonColorSetting
            // 
            this.ButtonColorSetting.Location = new System.Drawing.Point( 461, 322 );
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Location = new System.Drawing.Point( 12, 276 );
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size( 456, 61 );
            this.CheckOutputDetails.TabIndex = 2;
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point( 12, 322 );
            // 
            // OutputHeader
            // 
            this.OutputHeader.Size = new System.Drawing.Size( 457, 88 );
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // OutputMethodPreviewDialog
            // 
            this.OutputMethodPreviewDialog.Visible = false;
            // 
            // OutputMethodExcelFile
            // 
            this.OutputMethodExcelFile.Visible = false;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point( 236, 322 );
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point( 304, 322 );
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point( 393, 322 );
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add( this.GroupBoxDate );
            this.FlowLayoutPanel.Controls.Add( this.GroupBoxBunruiHani );
            this.FlowLayoutPanel.Location = new System.Drawing.Point( 12, 168 );
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size( 457, 88 );
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // GroupBoxDate
            // 
            this.GroupBoxDate.BottomControl = null;
            this.GroupBoxDate.Controls.Add( this.RangeDate );
            this.FlowLayoutPanel.SetFlowBreak( this.GroupBoxDate, true );
            this.GroupBoxDate.LabeledLineVisible = true;
            this.GroupBoxDate.Location = new System.Drawing.Point( 0, 0 );
            this.GroupBoxDate.Name = "GroupBoxDate";
            this.GroupBoxDate.Padding = new System.Windows.Forms.Padding( 6, 8, 0, 0 );
            this.GroupBoxDate.Size = new System.Drawing.Size( 455, 40 );
            this.GroupBoxDate.TabIndex = 0;
            this.GroupBoxDate.TabStop = false;
            this.GroupBoxDate.Text = "集計条件(&A)";
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point( 6, 20 );
            this.RangeDate.MaxLabelLength = 12;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "集計期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size( 378, 20 );
            this.RangeDate.TabIndex = 0;
            // 
            // GroupBoxBunruiHani
            // 
            this.GroupBoxBunruiHani.BottomControl = null;
            this.GroupBoxBunruiHani.Controls.Add( this.CodeSetBumonGroup );
            this.GroupBoxBunruiHani.Controls.Add( this.RangeCodeSet );
            this.GroupBoxBunruiHani.Controls.Add( this.LabeledComboBoxBunrui );
            this.FlowLayoutPanel.SetFlowBreak( this.GroupBoxBunruiHani, true );
            this.GroupBoxBunruiHani.LabeledLineVisible = true;
            this.GroupBoxBunruiHani.Location = new System.Drawing.Point( 0, 48 );
            this.GroupBoxBunruiHani.Margin = new System.Windows.Forms.Padding( 0, 9, 0, 0 );
            this.GroupBoxBunruiHani.Name = "GroupBoxBunruiHani";
            this.GroupBoxBunruiHani.Padding = new System.Windows.Forms.Padding( 6, 8, 0, 0 );
            this.GroupBoxBunruiHani.Size = new System.Drawing.Size( 457, 40 );
            this.GroupBoxBunruiHani.TabIndex = 1;
            this.GroupBoxBunruiHani.TabStop = false;
            this.GroupBoxBunruiHani.Text = "分類項目と出力範囲(&R)";
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HalfSizeAlphaNumericWithSymbol;
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point( 191, 20 );
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding( 0, 6, 0, 0 );
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 0;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size( 266, 20 );
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>( this.CodeSetBumonGroup_ClickReferButton2 );
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>( this.CodeSetBumonGroup_CodeTextValidating2 );
            // 
            // RangeCodeSet
            // 
            this.RangeCodeSet.AutoTopMargin = false;
            this.RangeCodeSet.ClientProcess = null;
            this.RangeCodeSet.Location = new System.Drawing.Point( 191, 20 );
            this.RangeCodeSet.MaxCodeLength = 8;
            this.RangeCodeSet.MaxLabelLength = 8;
            this.RangeCodeSet.MaxNameLength = 0;
            this.RangeCodeSet.Name = "RangeCodeSet";
            this.RangeCodeSet.RangeGroupBoxText = "範囲";
            this.RangeCodeSet.RangeGroupBoxVisible = false;
            this.RangeCodeSet.Size = new System.Drawing.Size( 210, 20 );
            this.RangeCodeSet.TabIndex = 1;
            this.RangeCodeSet.ToGroupBoxText = "";
            this.RangeCodeSet.TrimEndMode = true;
            this.RangeCodeSet.TrimStartMode = true;
            this.RangeCodeSet.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>( this.RangeCodeSet_ClickFromReferButton2 );
            this.RangeCodeSet.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>( this.RangeCodeSet_ClickToReferButton2 );
            // 
            // LabeledComboBoxBunrui
            // 
            this.LabeledComboBoxBunrui.ClientProcess = null;
            this.LabeledComboBoxBunrui.DropDownWidth = 96;
            this.LabeledComboBoxBunrui.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxBunrui.LabelText = "分類項目";
            this.LabeledComboBoxBunrui.Location = new System.Drawing.Point( 6, 20 );
            this.LabeledComboBoxBunrui.MaxLabelLength = 12;
            this.LabeledComboBoxBunrui.MaxTextLength = 16;
            this.LabeledComboBoxBunrui.Name = "LabeledComboBoxBunrui";
            this.LabeledComboBoxBunrui.SelectedIndex = -1;
            this.LabeledComboBoxBunrui.SelectedItem = null;
            this.LabeledComboBoxBunrui.SelectedText = "";
            this.LabeledComboBoxBunrui.SelectedValue = null;
            this.LabeledComboBoxBunrui.Size = new System.Drawing.Size( 168, 20 );
            this.LabeledComboBoxBunrui.TabIndex = 0;
            this.LabeledComboBoxBunrui.SelectedIndexChanged += new System.EventHandler( this.LabeledComboBoxBunrui_SelectedIndexChanged );
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size( 479, 394 );
            this.Controls.Add( this.FlowLayoutPanel );
            this.ExcelVisible = false;
            this.KomokuNameVisible = false;
            this.Name = "MainForm";
            this.OutputRangeVisible = false;
            this.OutputTotalRowVisible = false;
            this.PreviewVisible = false;
            this.ReferVisible = true;
            this.TabularEnabled = false;
            this.TabularVisible = false;
            this.Text = "仕訳集計表";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex( this.OutputHeader, 0 );
            this.Controls.SetChildIndex( this.FlowLayoutPanel, 0 );
            this.Controls.SetChildIndex( this.ButtonPrintSettings, 0 );
            this.Controls.SetChildIndex( this.ButtonOK, 0 );
            this.Controls.SetChildIndex( this.ButtonCancel, 0 );
            this.Controls.SetChildIndex( this.ButtonColorSetting, 0 );
            this.Controls.SetChildIndex( this.ButtonHelp, 0 );
            this.Controls.SetChildIndex( this.CheckOutputDetails, 0 );
            this.Controls.SetChildIndex( this.FunctionBar, 0 );
            this.Controls.SetChildIndex( this.BaseMultiOutputRange, 0 );
            this.FlowLayoutPanel.ResumeLayout( false );
            this.GroupBoxDate.ResumeLayout( false );
            this.GroupBoxBunruiHani.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoGroupBox GroupBoxDate;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoGroupBox GroupBoxBunruiHani;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBunrui;
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSet;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
    }
}
