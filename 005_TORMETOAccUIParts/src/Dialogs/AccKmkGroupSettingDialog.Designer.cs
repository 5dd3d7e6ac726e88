namespace TORMETO.Acc.UIParts.Dialogs
{
    #region AccKmkGroupSettingDialog.Designer
    partial class AccKmkGroupSettingDialog
    {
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
            this.ButtonDelete = new TORMETO.Controls.TormetoButton();
            this.ButtonEdit = new TORMETO.Controls.TormetoButton();
            this.ButtonNew = new TORMETO.Controls.TormetoButton();
            this.LabeledComboBoxKmkGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(243, 42);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonOK.TabIndex = 4;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(321, 42);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonCancel.TabIndex = 5;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(321, 42);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonDelete.Enabled = false;
            this.ButtonDelete.Location = new System.Drawing.Point(165, 42);
            this.ButtonDelete.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(72, 22);
            this.ButtonDelete.TabIndex = 3;
            this.ButtonDelete.Text = "削除(&D)";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ButtonEdit
            // 
            this.ButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonEdit.Enabled = false;
            this.ButtonEdit.Location = new System.Drawing.Point(87, 42);
            this.ButtonEdit.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonEdit.Name = "ButtonEdit";
            this.ButtonEdit.Size = new System.Drawing.Size(72, 22);
            this.ButtonEdit.TabIndex = 2;
            this.ButtonEdit.Text = "編集(&E)...";
            this.ButtonEdit.UseVisualStyleBackColor = true;
            this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
            // 
            // ButtonNew
            // 
            this.ButtonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonNew.Location = new System.Drawing.Point(9, 42);
            this.ButtonNew.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonNew.Name = "ButtonNew";
            this.ButtonNew.Size = new System.Drawing.Size(72, 22);
            this.ButtonNew.TabIndex = 1;
            this.ButtonNew.Text = "新規(&N)...";
            this.ButtonNew.UseVisualStyleBackColor = true;
            this.ButtonNew.Click += new System.EventHandler(this.ButtonNew_Click);
            // 
            // LabeledComboBoxKmkGroup
            // 
            this.LabeledComboBoxKmkGroup.DropDownWidth = 264;
            this.LabeledComboBoxKmkGroup.LabelText = "科目グループ(&G)";
            this.LabeledComboBoxKmkGroup.Location = new System.Drawing.Point(9, 9);
            this.LabeledComboBoxKmkGroup.MaxTextLength = 44;
            this.LabeledComboBoxKmkGroup.Name = "LabeledComboBoxKmkGroup";
            this.LabeledComboBoxKmkGroup.SelectedIndex = -1;
            this.LabeledComboBoxKmkGroup.SelectedItem = null;
            this.LabeledComboBoxKmkGroup.SelectedText = "";
            this.LabeledComboBoxKmkGroup.Size = new System.Drawing.Size(384, 20);
            this.LabeledComboBoxKmkGroup.TabIndex = 0;
            this.LabeledComboBoxKmkGroup.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxKmkGroup_SelectedIndexChanged);
            // 
            // AccKmkGroupSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 76);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonNew);
            this.Controls.Add(this.LabeledComboBoxKmkGroup);
            this.Controls.Add(this.ButtonEdit);
            this.HelpVisible = false;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AccKmkGroupSettingDialog";
            this.StatusBarVisible = false;
            this.Text = "科目グループの選択";
            this.Controls.SetChildIndex(this.ButtonEdit, 0);
            this.Controls.SetChildIndex(this.LabeledComboBoxKmkGroup, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonNew, 0);
            this.Controls.SetChildIndex(this.ButtonDelete, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoButton ButtonDelete;
        private TORMETO.Controls.TormetoButton ButtonEdit;
        private TORMETO.Controls.TormetoButton ButtonNew;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxKmkGroup;
    }
    #endregion AccKmkGroupSettingDialog.Designer
}
