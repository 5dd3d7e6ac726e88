namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    internal partial class ItemSelectDialog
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
            this.CheckBoxOutputDetail = new TORMETO.Controls.TormetoCheckBox();
            this.GroupBoxOutputKeta = new TORMETO.Controls.TormetoGroupBox();
            this.LabeledNumberBoxSyohinMei2 = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelKeta = new TORMETO.Controls.TormetoLabel();
            this.tormetoGroupBox.SuspendLayout();
            this.GroupBoxOutputKeta.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Controls.Add(this.CheckBoxOutputDetail);
            this.tormetoGroupBox.Size = new System.Drawing.Size(253, 379);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            this.tormetoGroupBox.Controls.SetChildIndex(this.CheckBoxOutputDetail, 0);
            this.tormetoGroupBox.Controls.SetChildIndex(this.pelrinixCheckedListBox1, 0);
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.Location = new System.Drawing.Point(9, 41);
            this.pelrinixCheckedListBox1.MaxItemCount = 20;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(229, 324);
            this.pelrinixCheckedListBox1.TabIndex = 1;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(37, 478);
            this.ButtonOK.TabIndex = 2;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(115, 478);
            this.ButtonCancel.TabIndex = 3;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(193, 478);
            this.ButtonHelp.TabIndex = 4;
            // 
            // CheckBoxOutputDetail
            // 
            this.CheckBoxOutputDetail.Location = new System.Drawing.Point(9, 18);
            this.CheckBoxOutputDetail.Name = "CheckBoxOutputDetail";
            this.CheckBoxOutputDetail.Size = new System.Drawing.Size(120, 20);
            this.CheckBoxOutputDetail.TabIndex = 0;
            this.CheckBoxOutputDetail.Text = "明細を出力する";
            this.CheckBoxOutputDetail.UseVisualStyleBackColor = true;
            this.CheckBoxOutputDetail.CheckedChanged += new System.EventHandler(this.CheckBoxOutputDetail_CheckedChanged);
            // 
            // GroupBoxOutputKeta
            // 
            this.GroupBoxOutputKeta.AutoTopMargin = false;
            this.GroupBoxOutputKeta.BottomControl = null;
            this.GroupBoxOutputKeta.Controls.Add(this.LabeledNumberBoxSyohinMei2);
            this.GroupBoxOutputKeta.Controls.Add(this.LabelKeta);
            this.GroupBoxOutputKeta.Location = new System.Drawing.Point(12, 410);
            this.GroupBoxOutputKeta.Name = "GroupBoxOutputKeta";
            this.GroupBoxOutputKeta.Size = new System.Drawing.Size(253, 56);
            this.GroupBoxOutputKeta.TabIndex = 1;
            this.GroupBoxOutputKeta.TabStop = false;
            this.GroupBoxOutputKeta.Text = "出力桁数(&B)";
            // 
            // LabeledNumberBoxSyohinMei2
            // 
            this.LabeledNumberBoxSyohinMei2.LabelText = "商品名２";
            this.LabeledNumberBoxSyohinMei2.Location = new System.Drawing.Point(12, 22);
            this.LabeledNumberBoxSyohinMei2.Margin = new System.Windows.Forms.Padding(0);
            this.LabeledNumberBoxSyohinMei2.MaxLabelLength = 15;
            this.LabeledNumberBoxSyohinMei2.MaxLength = 3;
            this.LabeledNumberBoxSyohinMei2.MaxLimit = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.LabeledNumberBoxSyohinMei2.MaxTextLength = 10;
            this.LabeledNumberBoxSyohinMei2.MinLimit = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.LabeledNumberBoxSyohinMei2.Name = "LabeledNumberBoxSyohinMei2";
            this.LabeledNumberBoxSyohinMei2.NumberText = "20";
            this.LabeledNumberBoxSyohinMei2.ProgramName = null;
            this.LabeledNumberBoxSyohinMei2.Size = new System.Drawing.Size(150, 20);
            this.LabeledNumberBoxSyohinMei2.StatusMsg = null;
            this.LabeledNumberBoxSyohinMei2.TabIndex = 0;
            this.LabeledNumberBoxSyohinMei2.ZeroSuppress = false;
            // 
            // LabelKeta
            // 
            this.LabelKeta.Location = new System.Drawing.Point(174, 22);
            this.LabelKeta.MaxTextLength = 11;
            this.LabelKeta.Name = "LabelKeta";
            this.LabelKeta.Size = new System.Drawing.Size(66, 20);
            this.LabelKeta.TabIndex = 1;
            this.LabelKeta.Text = "(20～256)";
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(277, 512);
            this.Controls.Add(this.GroupBoxOutputKeta);
            this.MaxItemCount = 20;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.GroupBoxOutputKeta, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.GroupBoxOutputKeta.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoCheckBox CheckBoxOutputDetail;
        private TORMETO.Controls.TormetoGroupBox GroupBoxOutputKeta;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxSyohinMei2;
        private TORMETO.Controls.TormetoLabel LabelKeta;
    }
}
