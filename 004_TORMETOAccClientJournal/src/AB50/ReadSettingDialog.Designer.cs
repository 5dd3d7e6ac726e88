namespace TORMETO.Acc.Client.Journal.AB50
{
    partial class ReadSettingDialog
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckBoxLoadOnInit = new TORMETO.Controls.TormetoCheckBox();
            this.PathSet = new TORMETO.Controls.TormetoPathSet();
            this.MultiRadioButtonReadSetting = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LineReadSetting = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanelReadSetting = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelFileTypeDummy = new TORMETO.Controls.TormetoLabel();
            this.ComboBoxFileType = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelPathSetDummy = new TORMETO.Controls.TormetoLabel();
            this.LineDetail = new TORMETO.Controls.TormetoLabeledLine();
            this.LabelDataTypeZenginDummy = new TORMETO.Controls.TormetoLabel();
            this.ComboBoxDataTypeZengin = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelDataTypeAnserDummy = new TORMETO.Controls.TormetoLabel();
            this.ComboBoxDataTypeAnser = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanelReadSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(324, 180);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(402, 180);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(402, 180);
            // 
            // CheckBoxLoadOnInit
            // 
            this.CheckBoxLoadOnInit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckBoxLoadOnInit.Location = new System.Drawing.Point(12, 182);
            this.CheckBoxLoadOnInit.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.CheckBoxLoadOnInit.MaxTextLength = 40;
            this.CheckBoxLoadOnInit.Name = "CheckBoxLoadOnInit";
            this.CheckBoxLoadOnInit.Size = new System.Drawing.Size(240, 20);
            this.CheckBoxLoadOnInit.TabIndex = 3;
            this.CheckBoxLoadOnInit.Text = "起動時に前回と同じ指定で読み込む";
            this.CheckBoxLoadOnInit.UseVisualStyleBackColor = true;
            // 
            // PathSet
            // 
            this.PathSet.ClientProcess = null;
            this.FlowLayoutPanelReadSetting.SetFlowBreak(this.PathSet, true);
            this.PathSet.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.PathSet.InitialDirectory = null;
            this.PathSet.InitialFileName = null;
            this.PathSet.LimitPathLength = 259;
            this.PathSet.Location = new System.Drawing.Point(24, 74);
            this.PathSet.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.PathSet.MaxLabelLength = 29;
            this.PathSet.MaxPathLength = 41;
            this.PathSet.Name = "PathSet";
            this.PathSet.PathInputMode = TORMETO.Controls.PathInputMode.FileRefRequired;
            this.PathSet.Size = new System.Drawing.Size(438, 20);
            this.PathSet.TabIndex = 3;
            this.PathSet.Text = "ファイルパス";
            // 
            // MultiRadioButtonReadSetting
            // 
            this.MultiRadioButtonReadSetting.AutoTopMargin = false;
            this.MultiRadioButtonReadSetting.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonReadSetting.BindingEntity = null;
            this.MultiRadioButtonReadSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButtonReadSetting.ClientProcess = null;
            this.FlowLayoutPanelReadSetting.SetFlowBreak(this.MultiRadioButtonReadSetting, true);
            this.MultiRadioButtonReadSetting.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonReadSetting.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "EBNext2DX 連携フォルダ", 0, ""));
            this.MultiRadioButtonReadSetting.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "ファイルを指定して実行する", 0, ""));
            this.MultiRadioButtonReadSetting.Location = new System.Drawing.Point(0, 19);
            this.MultiRadioButtonReadSetting.MaxLabelLength = 0;
            this.MultiRadioButtonReadSetting.Name = "MultiRadioButtonReadSetting";
            this.MultiRadioButtonReadSetting.RightBackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonReadSetting.Size = new System.Drawing.Size(165, 36);
            this.MultiRadioButtonReadSetting.TabIndex = 1;
            this.MultiRadioButtonReadSetting.TargetProperty = null;
            this.MultiRadioButtonReadSetting.Vertical = true;
            this.MultiRadioButtonReadSetting.SelectedValueChanged += new System.EventHandler(this.InputControl_ValueChanged);
            // 
            // LineReadSetting
            // 
            this.FlowLayoutPanelReadSetting.SetFlowBreak(this.LineReadSetting, true);
            this.LineReadSetting.ForeColor = System.Drawing.Color.Blue;
            this.LineReadSetting.Location = new System.Drawing.Point(0, 0);
            this.LineReadSetting.Name = "LineReadSetting";
            this.LineReadSetting.Size = new System.Drawing.Size(414, 20);
            this.LineReadSetting.TabIndex = 0;
            this.LineReadSetting.Text = "読込先の選択(&A)";
            this.LineReadSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanelReadSetting
            // 
            this.FlowLayoutPanelReadSetting.AutoSize = true;
            this.FlowLayoutPanelReadSetting.Controls.Add(this.LineReadSetting);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.MultiRadioButtonReadSetting);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.LabelFileTypeDummy);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.ComboBoxFileType);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.LabelPathSetDummy);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.PathSet);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.LineDetail);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.LabelDataTypeZenginDummy);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.ComboBoxDataTypeZengin);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.LabelDataTypeAnserDummy);
            this.FlowLayoutPanelReadSetting.Controls.Add(this.ComboBoxDataTypeAnser);
            this.FlowLayoutPanelReadSetting.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanelReadSetting.Name = "FlowLayoutPanelReadSetting";
            this.FlowLayoutPanelReadSetting.Size = new System.Drawing.Size(462, 158);
            this.FlowLayoutPanelReadSetting.TabIndex = 0;
            // 
            // LabelFileTypeDummy
            // 
            this.LabelFileTypeDummy.Location = new System.Drawing.Point(0, 54);
            this.LabelFileTypeDummy.MaxTextLength = 4;
            this.LabelFileTypeDummy.Name = "LabelFileTypeDummy";
            this.LabelFileTypeDummy.Size = new System.Drawing.Size(24, 20);
            this.LabelFileTypeDummy.TabIndex = 4;
            // 
            // ComboBoxFileType
            // 
            this.ComboBoxFileType.ClientProcess = null;
            this.ComboBoxFileType.DropDownWidth = 108;
            this.FlowLayoutPanelReadSetting.SetFlowBreak(this.ComboBoxFileType, true);
            this.ComboBoxFileType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxFileType.LabelText = "ファイルの種類";
            this.ComboBoxFileType.Location = new System.Drawing.Point(24, 55);
            this.ComboBoxFileType.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.ComboBoxFileType.MaxLabelLength = 29;
            this.ComboBoxFileType.MaxTextLength = 18;
            this.ComboBoxFileType.Name = "ComboBoxFileType";
            this.ComboBoxFileType.SelectedIndex = -1;
            this.ComboBoxFileType.SelectedItem = null;
            this.ComboBoxFileType.SelectedText = "";
            this.ComboBoxFileType.SelectedValue = null;
            this.ComboBoxFileType.Size = new System.Drawing.Size(282, 20);
            this.ComboBoxFileType.TabIndex = 2;
            this.ComboBoxFileType.SelectedIndexChanged += new System.EventHandler(this.InputControl_ValueChanged);
            // 
            // LabelPathSetDummy
            // 
            this.LabelPathSetDummy.Location = new System.Drawing.Point(0, 74);
            this.LabelPathSetDummy.MaxTextLength = 4;
            this.LabelPathSetDummy.Name = "LabelPathSetDummy";
            this.LabelPathSetDummy.Size = new System.Drawing.Size(24, 20);
            this.LabelPathSetDummy.TabIndex = 5;
            // 
            // LineDetail
            // 
            this.FlowLayoutPanelReadSetting.SetFlowBreak(this.LineDetail, true);
            this.LineDetail.ForeColor = System.Drawing.Color.Blue;
            this.LineDetail.Location = new System.Drawing.Point(0, 99);
            this.LineDetail.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LineDetail.Name = "LineDetail";
            this.LineDetail.Size = new System.Drawing.Size(414, 20);
            this.LineDetail.TabIndex = 6;
            this.LineDetail.Text = "ファイルの詳細(&B)";
            this.LineDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelDataTypeZenginDummy
            // 
            this.LabelDataTypeZenginDummy.Location = new System.Drawing.Point(0, 118);
            this.LabelDataTypeZenginDummy.MaxTextLength = 4;
            this.LabelDataTypeZenginDummy.Name = "LabelDataTypeZenginDummy";
            this.LabelDataTypeZenginDummy.Size = new System.Drawing.Size(24, 20);
            this.LabelDataTypeZenginDummy.TabIndex = 9;
            // 
            // ComboBoxDataTypeZengin
            // 
            this.ComboBoxDataTypeZengin.ClientProcess = null;
            this.ComboBoxDataTypeZengin.DropDownWidth = 108;
            this.FlowLayoutPanelReadSetting.SetFlowBreak(this.ComboBoxDataTypeZengin, true);
            this.ComboBoxDataTypeZengin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxDataTypeZengin.LabelText = "データ形式 (全銀協(固定長))";
            this.ComboBoxDataTypeZengin.Location = new System.Drawing.Point(24, 119);
            this.ComboBoxDataTypeZengin.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.ComboBoxDataTypeZengin.MaxLabelLength = 29;
            this.ComboBoxDataTypeZengin.MaxTextLength = 18;
            this.ComboBoxDataTypeZengin.Name = "ComboBoxDataTypeZengin";
            this.ComboBoxDataTypeZengin.SelectedIndex = -1;
            this.ComboBoxDataTypeZengin.SelectedItem = null;
            this.ComboBoxDataTypeZengin.SelectedText = "";
            this.ComboBoxDataTypeZengin.SelectedValue = null;
            this.ComboBoxDataTypeZengin.Size = new System.Drawing.Size(282, 20);
            this.ComboBoxDataTypeZengin.TabIndex = 7;
            this.ComboBoxDataTypeZengin.SelectedIndexChanged += new System.EventHandler(this.InputControl_ValueChanged);
            // 
            // LabelDataTypeAnserDummy
            // 
            this.LabelDataTypeAnserDummy.Location = new System.Drawing.Point(0, 138);
            this.LabelDataTypeAnserDummy.MaxTextLength = 4;
            this.LabelDataTypeAnserDummy.Name = "LabelDataTypeAnserDummy";
            this.LabelDataTypeAnserDummy.Size = new System.Drawing.Size(24, 20);
            this.LabelDataTypeAnserDummy.TabIndex = 10;
            // 
            // ComboBoxDataTypeAnser
            // 
            this.ComboBoxDataTypeAnser.ClientProcess = null;
            this.ComboBoxDataTypeAnser.DropDownWidth = 108;
            this.FlowLayoutPanelReadSetting.SetFlowBreak(this.ComboBoxDataTypeAnser, true);
            this.ComboBoxDataTypeAnser.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxDataTypeAnser.LabelText = "データ形式 (ANSER)";
            this.ComboBoxDataTypeAnser.Location = new System.Drawing.Point(24, 138);
            this.ComboBoxDataTypeAnser.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.ComboBoxDataTypeAnser.MaxLabelLength = 29;
            this.ComboBoxDataTypeAnser.MaxTextLength = 18;
            this.ComboBoxDataTypeAnser.Name = "ComboBoxDataTypeAnser";
            this.ComboBoxDataTypeAnser.SelectedIndex = -1;
            this.ComboBoxDataTypeAnser.SelectedItem = null;
            this.ComboBoxDataTypeAnser.SelectedText = "";
            this.ComboBoxDataTypeAnser.SelectedValue = null;
            this.ComboBoxDataTypeAnser.Size = new System.Drawing.Size(282, 20);
            this.ComboBoxDataTypeAnser.TabIndex = 8;
            this.ComboBoxDataTypeAnser.SelectedIndexChanged += new System.EventHandler(this.InputControl_ValueChanged);
            // 
            // ReadSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 237);
            this.Controls.Add(this.FlowLayoutPanelReadSetting);
            this.Controls.Add(this.CheckBoxLoadOnInit);
            this.HelpVisible = false;
            this.Name = "ReadSettingDialog";
            this.Text = "読込先の設定";
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.CheckBoxLoadOnInit, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelReadSetting, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanelReadSetting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private TORMETO.Controls.TormetoCheckBox CheckBoxLoadOnInit;
        private TORMETO.Controls.TormetoPathSet PathSet;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelReadSetting;
        private TORMETO.Controls.TormetoLabeledLine LineReadSetting;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonReadSetting;
        private TORMETO.Controls.TormetoLabeledLine LineDetail;
        private Controls.TormetoLabel LabelFileTypeDummy;
        private Controls.TormetoLabeledComboBox ComboBoxFileType;
        private Controls.TormetoLabel LabelPathSetDummy;
        private Controls.TormetoLabel LabelDataTypeZenginDummy;
        private Controls.TormetoLabeledComboBox ComboBoxDataTypeZengin;
        private Controls.TormetoLabel LabelDataTypeAnserDummy;
        private Controls.TormetoLabeledComboBox ComboBoxDataTypeAnser;
    }
}
