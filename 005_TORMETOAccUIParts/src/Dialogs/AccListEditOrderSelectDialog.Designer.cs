namespace TORMETO.Acc.UIParts.Dialogs
{
    #region AccListEditOrderSelectDialog.Designer
    /// <summary>
    /// [会計]並び順の選択ダイアログのデザイナクラス
    /// </summary>
    partial class AccListEditOrderSelectDialog
    {
        #region デザイナで自動生成したコード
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButtonOrder = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 83);
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 83);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(90, 83);
            // 
            // MultiRadioButtonOrder
            // 
            this.MultiRadioButtonOrder.AutoTextSize = false;
            this.MultiRadioButtonOrder.BindingEntity = null;
            this.MultiRadioButtonOrder.ClientProcess = null;
            this.MultiRadioButtonOrder.FixColumnCount = 1;
            this.MultiRadioButtonOrder.LabeledLineVisible = true;
            this.MultiRadioButtonOrder.Location = new System.Drawing.Point(12, 12);
            this.MultiRadioButtonOrder.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonOrder.Name = "MultiRadioButtonOrder";
            this.MultiRadioButtonOrder.Size = new System.Drawing.Size(153, 59);
            this.MultiRadioButtonOrder.TabIndex = 103;
            this.MultiRadioButtonOrder.TargetProperty = null;
            this.MultiRadioButtonOrder.Text = "並び順(&S)";
            this.MultiRadioButtonOrder.XMargin = 6;
            this.MultiRadioButtonOrder.YMargin = 6;
            // 
            // AccListEditOrderSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(174, 117);
            this.Controls.Add(this.MultiRadioButtonOrder);
            this.HelpVisible = false;
            this.Name = "AccListEditOrderSelectDialog";
            this.OkText = "OK";
            this.StatusBarVisible = false;
            this.Text = "一括設定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonOrder, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrder;

        #endregion
    }
    #endregion AccListEditOrderSelectDialog.Designer
}
