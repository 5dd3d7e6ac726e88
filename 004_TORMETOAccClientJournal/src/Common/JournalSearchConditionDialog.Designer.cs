namespace TORMETO.Acc.Client.Journal.Common
{
    partial class JournalSearchConditionDialog<T>
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineName = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledTextBoxName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKana = new TORMETO.Controls.TormetoLabeledTextBox();
            this.MgrSearchConditionSetting = new TORMETO.Acc.Client.Journal.Common.AccMgrSearchConditionSetting();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point( 192, 137 );
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point( 270, 137 );
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(270, 137);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineName);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxName);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxKana);
            this.FlowLayoutPanel.Controls.Add(this.MgrSearchConditionSetting);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(9, 9);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(336, 115);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // LabeledLineName
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineName, true);
            this.LabeledLineName.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineName.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineName.Name = "LabeledLineName";
            this.LabeledLineName.Size = new System.Drawing.Size(336, 20);
            this.LabeledLineName.TabIndex = 0;
            this.LabeledLineName.Text = "検索条件(&A)";
            this.LabeledLineName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledTextBoxName
            // 
            this.LabeledTextBoxName.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxName, true);
            this.LabeledTextBoxName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxName.LabelText = "予約伝票名";
            this.LabeledTextBoxName.LimitLength = 34;
            this.LabeledTextBoxName.Location = new System.Drawing.Point(0, 25);
            this.LabeledTextBoxName.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledTextBoxName.MaxLength = 34;
            this.LabeledTextBoxName.MaxTextLength = 36;
            this.LabeledTextBoxName.Name = "LabeledTextBoxName";
            this.LabeledTextBoxName.Size = new System.Drawing.Size(336, 20);
            this.LabeledTextBoxName.TabIndex = 1;
            this.LabeledTextBoxName.TrimEndMode = true;
            this.LabeledTextBoxName.TrimStartMode = true;
            // 
            // LabeledTextBoxKana
            // 
            this.LabeledTextBoxKana.ClientProcess = null;
            this.LabeledTextBoxKana.FilterTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.Katakana));
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxKana, true);
            this.LabeledTextBoxKana.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.LabeledTextBoxKana.LabelText = "ｶﾅ索引";
            this.LabeledTextBoxKana.LimitLength = 5;
            this.LabeledTextBoxKana.Location = new System.Drawing.Point(0, 50);
            this.LabeledTextBoxKana.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledTextBoxKana.MaxLength = 5;
            this.LabeledTextBoxKana.MaxTextLength = 7;
            this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
            this.LabeledTextBoxKana.Size = new System.Drawing.Size(162, 20);
            this.LabeledTextBoxKana.TabIndex = 2;
            this.LabeledTextBoxKana.TrimEndMode = true;
            this.LabeledTextBoxKana.TrimStartMode = true;
            // 
            // MgrSearchConditionSetting
            // 
            this.MgrSearchConditionSetting.AutoSize = true;
            this.MgrSearchConditionSetting.BindingEntity = null;
            this.MgrSearchConditionSetting.ClientProcess = null;
            this.MgrSearchConditionSetting.Location = new System.Drawing.Point(0, 75);
            this.MgrSearchConditionSetting.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MgrSearchConditionSetting.MessageCaption = null;
            this.MgrSearchConditionSetting.Name = "MgrSearchConditionSetting";
            this.MgrSearchConditionSetting.ProgramName = null;
            this.MgrSearchConditionSetting.Size = new System.Drawing.Size(336, 40);
            this.MgrSearchConditionSetting.TabIndex = 3;
            // 
            // JournalSearchConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 354, 193 );
            this.Controls.Add( this.FlowLayoutPanel );
            this.HelpVisible = false;
            this.Name = "JournalSearchConditionDialog";
            this.OkText = "実行";
            this.Text = "検索条件の入力";
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineName;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxName;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxKana;
        private AccMgrSearchConditionSetting MgrSearchConditionSetting;
    }
}
