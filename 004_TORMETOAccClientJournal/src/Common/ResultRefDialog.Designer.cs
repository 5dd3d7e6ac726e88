namespace TORMETO.Acc.Client.Journal.Common
{
    partial class ResultRefDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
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
        /// </summary>
        private void InitializeComponent()
        {
            this.TabControl = new TORMETO.Controls.TormetoTabControl();
            this.TabPageBS = new System.Windows.Forms.TabPage();
            this.TreeView = new TORMETO.Controls.TormetoTreeView();
            this.MultiRadioButtonCalcMoneyType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonCalcRatioWay = new TORMETO.Controls.TormetoMultiRadioButton();
            this.ButtonDelete = new TORMETO.Controls.TormetoButton();
            this.TabControl.SuspendLayout();
            this.TabPageBS.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Enabled = false;
            this.ButtonOK.Location = new System.Drawing.Point(182, 396);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ButtonOK.TabIndex = 3;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(260, 396);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ButtonCancel.TabIndex = 4;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(260, 396);
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Controls.Add(this.TabPageBS);
            this.TabControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TabControl.Location = new System.Drawing.Point(12, 64);
            this.TabControl.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(320, 268);
            this.TabControl.TabIndex = 1;
            this.TabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControl_Selected);
            // 
            // TabPageBS
            // 
            this.TabPageBS.Controls.Add(this.TreeView);
            this.TabPageBS.Location = new System.Drawing.Point(4, 22);
            this.TabPageBS.Name = "TabPageBS";
            this.TabPageBS.Size = new System.Drawing.Size(312, 242);
            this.TabPageBS.TabIndex = 0;
            this.TabPageBS.Text = "貸借対照表";
            this.TabPageBS.UseVisualStyleBackColor = true;
            // 
            // TreeView
            // 
            this.TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView.HideSelection = false;
            this.TreeView.Location = new System.Drawing.Point(0, 0);
            this.TreeView.Name = "TreeView";
            this.TreeView.Size = new System.Drawing.Size(312, 242);
            this.TreeView.TabIndex = 1;
            this.TreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
            this.TreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDoubleClick);
            // 
            // MultiRadioButtonCalcMoneyType
            // 
            this.MultiRadioButtonCalcMoneyType.AutoTextSize = false;
            this.MultiRadioButtonCalcMoneyType.BindingEntity = null;
            this.MultiRadioButtonCalcMoneyType.ClientProcess = null;
            this.MultiRadioButtonCalcMoneyType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "残高", 0, ""));
            this.MultiRadioButtonCalcMoneyType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "発生", 0, ""));
            this.MultiRadioButtonCalcMoneyType.LabeledLineVisible = true;
            this.MultiRadioButtonCalcMoneyType.Location = new System.Drawing.Point(12, 12);
            this.MultiRadioButtonCalcMoneyType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.MultiRadioButtonCalcMoneyType.Name = "MultiRadioButtonCalcMoneyType";
            this.MultiRadioButtonCalcMoneyType.Size = new System.Drawing.Size(320, 40);
            this.MultiRadioButtonCalcMoneyType.TabIndex = 0;
            this.MultiRadioButtonCalcMoneyType.TargetProperty = null;
            this.MultiRadioButtonCalcMoneyType.Text = "集計金額(&C)";
            this.MultiRadioButtonCalcMoneyType.XMargin = 6;
            this.MultiRadioButtonCalcMoneyType.YMargin = 6;
            // 
            // MultiRadioButtonCalcRatioWay
            // 
            this.MultiRadioButtonCalcRatioWay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MultiRadioButtonCalcRatioWay.AutoTextSize = false;
            this.MultiRadioButtonCalcRatioWay.BindingEntity = null;
            this.MultiRadioButtonCalcRatioWay.ClientProcess = null;
            this.MultiRadioButtonCalcRatioWay.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "百分率の比率を算出する", 0, ""));
            this.MultiRadioButtonCalcRatioWay.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "集計金額を比率とする", 0, ""));
            this.MultiRadioButtonCalcRatioWay.LabeledLineVisible = true;
            this.MultiRadioButtonCalcRatioWay.Location = new System.Drawing.Point(12, 344);
            this.MultiRadioButtonCalcRatioWay.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.MultiRadioButtonCalcRatioWay.Name = "MultiRadioButtonCalcRatioWay";
            this.MultiRadioButtonCalcRatioWay.Size = new System.Drawing.Size(320, 40);
            this.MultiRadioButtonCalcRatioWay.TabIndex = 2;
            this.MultiRadioButtonCalcRatioWay.TargetProperty = null;
            this.MultiRadioButtonCalcRatioWay.Text = "配賦比率の算出方法(&P)";
            this.MultiRadioButtonCalcRatioWay.XMargin = 6;
            this.MultiRadioButtonCalcRatioWay.YMargin = 6;
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonDelete.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonDelete.Location = new System.Drawing.Point(12, 396);
            this.ButtonDelete.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(72, 22);
            this.ButtonDelete.TabIndex = 3;
            this.ButtonDelete.Text = "消去(&D)";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ResultRefDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new System.Drawing.Size(344, 430);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.MultiRadioButtonCalcRatioWay);
            this.Controls.Add(this.MultiRadioButtonCalcMoneyType);
            this.Controls.Add(this.TabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(360, 468);
            this.Name = "ResultRefDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StatusBarVisible = false;
            this.Text = "実績基準";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.TabControl, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonCalcMoneyType, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonCalcRatioWay, 0);
            this.Controls.SetChildIndex(this.ButtonDelete, 0);
            this.TabControl.ResumeLayout(false);
            this.TabPageBS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoTabControl TabControl;
        private System.Windows.Forms.TabPage TabPageBS;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonCalcMoneyType;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonCalcRatioWay;
        private TORMETO.Controls.TormetoTreeView TreeView;
        private TORMETO.Controls.TormetoButton ButtonDelete;
    }
}
