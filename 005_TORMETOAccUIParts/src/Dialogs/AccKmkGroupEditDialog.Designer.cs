namespace TORMETO.Acc.UIParts.Dialogs
{
    partial class AccKmkGroupEditDialog {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {

            this.LabeledTextBoxName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.GroupBoxKmkList = new TORMETO.Controls.TormetoGroupBox();
            this.ListViewBase = new TORMETO.Controls.TormetoListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.FlowLayoutPanelButtons = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelBlank1 = new TORMETO.Controls.TormetoLabel();
            this.ButtonAdd = new TORMETO.Controls.TormetoButton();
            this.ButtonRemove = new TORMETO.Controls.TormetoButton();
            this.LabelBlank2 = new TORMETO.Controls.TormetoLabel();
            this.ListViewTarget = new TORMETO.Controls.TormetoListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.LabelBase = new TORMETO.Controls.TormetoLabel();
            this.ButtonDown = new TORMETO.Controls.TormetoButton();
            this.LabelTarget = new TORMETO.Controls.TormetoLabel();
            this.ButtonUp = new TORMETO.Controls.TormetoButton();
            this.FlowLayoutPanelAll = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.HeaderLabel = new TORMETO.Controls.TormetoHeaderLabel();
            this.GroupBoxKmkList.SuspendLayout();
            this.FlowLayoutPanelButtons.SuspendLayout();
            this.FlowLayoutPanelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(326, 359);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.Text = "登録(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(404, 359);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonCancel.TabIndex = 3;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(402, 359);
            // 
            // LabeledTextBoxName
            // 
            this.FlowLayoutPanelAll.SetFlowBreak(this.LabeledTextBoxName, true);
            this.LabeledTextBoxName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.LabeledTextBoxName.LabelText = "グループ名(&G)";
            this.LabeledTextBoxName.LimitLength = 32;
            this.LabeledTextBoxName.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxName.MaxLabelLength = 18;
            this.LabeledTextBoxName.MaxTextLength = 34;
            this.LabeledTextBoxName.Name = "LabeledTextBoxName";
            this.LabeledTextBoxName.Size = new System.Drawing.Size(312, 20);
            this.LabeledTextBoxName.TabIndex = 0;
            this.FlowLayoutPanelAll.SetTopBlank(this.LabeledTextBoxName, 1);
            this.LabeledTextBoxName.TrimEndMode = true;
            this.LabeledTextBoxName.Enter += new System.EventHandler(this.LabeledTextBoxName_Enter);
            // 
            // GroupBoxKmkList
            // 
            this.GroupBoxKmkList.AutoTopMargin = false;
            this.GroupBoxKmkList.Controls.Add(this.ListViewBase);
            this.GroupBoxKmkList.Controls.Add(this.FlowLayoutPanelButtons);
            this.GroupBoxKmkList.Controls.Add(this.ListViewTarget);
            this.GroupBoxKmkList.Controls.Add(this.LabelBase);
            this.GroupBoxKmkList.Controls.Add(this.ButtonDown);
            this.GroupBoxKmkList.Controls.Add(this.LabelTarget);
            this.GroupBoxKmkList.Controls.Add(this.ButtonUp);
            this.FlowLayoutPanelAll.SetFlowBreak(this.GroupBoxKmkList, true);
            this.GroupBoxKmkList.Location = new System.Drawing.Point(0, 57);
            this.GroupBoxKmkList.Name = "GroupBoxKmkList";
            this.GroupBoxKmkList.Size = new System.Drawing.Size(466, 271);
            this.GroupBoxKmkList.TabIndex = 1;
            this.GroupBoxKmkList.TabStop = false;
            this.GroupBoxKmkList.Text = "科目一覧";
            this.FlowLayoutPanelAll.SetTopBlank(this.GroupBoxKmkList, 1);
            // 
            // ListViewBase
            // 
            this.ListViewBase.AllowDrop = true;
            this.ListViewBase.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.ListViewBase.FullRowSelect = true;
            this.ListViewBase.Location = new System.Drawing.Point(15, 41);
            this.ListViewBase.Name = "ListViewBase";
            this.ListViewBase.Size = new System.Drawing.Size(167, 195);
            this.ListViewBase.SortMarkEnabled = true;
            this.ListViewBase.TabIndex = 2;
            this.ListViewBase.UseCompatibleStateImageBehavior = false;
            this.ListViewBase.View = System.Windows.Forms.View.Details;
            this.ListViewBase.SelectedIndexChanged += new System.EventHandler(this.ListViewBase_SelectedIndexChanged);
            this.ListViewBase.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListViewBase_DragDrop);
            this.ListViewBase.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListViewBase_DragEnter);
            this.ListViewBase.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListViewBase_ItemDrag);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "科目コード";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "科目名称";
            this.columnHeader4.Width = 77;
            // 
            // FlowLayoutPanelButtons
            // 
            this.FlowLayoutPanelButtons.AutoSize = true;
            this.FlowLayoutPanelButtons.Controls.Add(this.LabelBlank1);
            this.FlowLayoutPanelButtons.Controls.Add(this.ButtonAdd);
            this.FlowLayoutPanelButtons.Controls.Add(this.ButtonRemove);
            this.FlowLayoutPanelButtons.Controls.Add(this.LabelBlank2);
            this.FlowLayoutPanelButtons.Location = new System.Drawing.Point(185, 41);
            this.FlowLayoutPanelButtons.Name = "FlowLayoutPanelButtons";
            this.FlowLayoutPanelButtons.Size = new System.Drawing.Size(96, 195);
            this.FlowLayoutPanelButtons.TabIndex = 3;
            // 
            // LabelBlank1
            // 
            this.LabelBlank1.AutoTextSize = false;
            this.FlowLayoutPanelButtons.SetFlowBreak(this.LabelBlank1, true);
            this.LabelBlank1.Location = new System.Drawing.Point(0, 0);
            this.LabelBlank1.Name = "LabelBlank1";
            this.LabelBlank1.Size = new System.Drawing.Size(96, 58);
            this.LabelBlank1.TabIndex = 0;
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Enabled = false;
            this.FlowLayoutPanelButtons.SetFlowBreak(this.ButtonAdd, true);
            this.ButtonAdd.Location = new System.Drawing.Point(12, 57);
            this.ButtonAdd.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(72, 22);
            this.ButtonAdd.TabIndex = 1;
            this.ButtonAdd.Text = "追加(&A) ->";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonRemove
            // 
            this.ButtonRemove.Enabled = false;
            this.FlowLayoutPanelButtons.SetFlowBreak(this.ButtonRemove, true);
            this.ButtonRemove.Location = new System.Drawing.Point(12, 116);
            this.ButtonRemove.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.ButtonRemove.Name = "ButtonRemove";
            this.ButtonRemove.Size = new System.Drawing.Size(72, 22);
            this.ButtonRemove.TabIndex = 2;
            this.ButtonRemove.Text = "<- 除外(&R)";
            this.FlowLayoutPanelButtons.SetTopBlank(this.ButtonRemove, 2);
            this.ButtonRemove.UseVisualStyleBackColor = true;
            this.ButtonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
            // 
            // LabelBlank2
            // 
            this.LabelBlank2.AutoTextSize = false;
            this.LabelBlank2.Location = new System.Drawing.Point(0, 137);
            this.LabelBlank2.Name = "LabelBlank2";
            this.LabelBlank2.Size = new System.Drawing.Size(96, 58);
            this.LabelBlank2.TabIndex = 3;
            // 
            // ListViewTarget
            // 
            this.ListViewTarget.AllowDrop = true;
            this.ListViewTarget.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.ListViewTarget.FullRowSelect = true;
            this.ListViewTarget.Location = new System.Drawing.Point(284, 41);
            this.ListViewTarget.Name = "ListViewTarget";
            this.ListViewTarget.Size = new System.Drawing.Size(167, 195);
            this.ListViewTarget.SortMarkEnabled = true;
            this.ListViewTarget.TabIndex = 5;
            this.ListViewTarget.UseCompatibleStateImageBehavior = false;
            this.ListViewTarget.View = System.Windows.Forms.View.Details;
            this.ListViewTarget.SelectedIndexChanged += new System.EventHandler(this.ListViewTarget_SelectedIndexChanged);
            this.ListViewTarget.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListViewTarget_DragDrop);
            this.ListViewTarget.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListViewTarget_DragEnter);
            this.ListViewTarget.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListViewTarget_ItemDrag);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "科目コード";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "科目名称";
            this.columnHeader2.Width = 67;
            // 
            // LabelBase
            // 
            this.LabelBase.Location = new System.Drawing.Point(15, 18);
            this.LabelBase.Name = "LabelBase";
            this.LabelBase.Size = new System.Drawing.Size(120, 20);
            this.LabelBase.TabIndex = 0;
            this.LabelBase.Text = "非集計対象科目(&N):";
            // 
            // ButtonDown
            // 
            this.ButtonDown.Enabled = false;
            this.ButtonDown.Location = new System.Drawing.Point(379, 240);
            this.ButtonDown.Name = "ButtonDown";
            this.ButtonDown.Size = new System.Drawing.Size(72, 22);
            this.ButtonDown.TabIndex = 0;
            this.ButtonDown.Text = "下へ(&D)";
            this.ButtonDown.UseVisualStyleBackColor = true;
            this.ButtonDown.Click += new System.EventHandler(this.ButtonDown_Click);
            // 
            // LabelTarget
            // 
            this.LabelTarget.Location = new System.Drawing.Point(284, 18);
            this.LabelTarget.Name = "LabelTarget";
            this.LabelTarget.Size = new System.Drawing.Size(120, 20);
            this.LabelTarget.TabIndex = 4;
            this.LabelTarget.Text = "集計対象科目(&T):";
            // 
            // ButtonUp
            // 
            this.ButtonUp.Enabled = false;
            this.ButtonUp.Location = new System.Drawing.Point(284, 240);
            this.ButtonUp.Name = "ButtonUp";
            this.ButtonUp.Size = new System.Drawing.Size(72, 22);
            this.ButtonUp.TabIndex = 6;
            this.ButtonUp.Text = "上へ(&U)";
            this.ButtonUp.UseVisualStyleBackColor = true;
            this.ButtonUp.Click += new System.EventHandler(this.ButtonUp_Click);
            // 
            // FlowLayoutPanelAll
            // 
            this.FlowLayoutPanelAll.AutoSize = true;
            this.FlowLayoutPanelAll.Controls.Add(this.LabeledTextBoxName);
            this.FlowLayoutPanelAll.Controls.Add(this.GroupBoxKmkList);
            this.FlowLayoutPanelAll.Location = new System.Drawing.Point(10, 22);
            this.FlowLayoutPanelAll.Name = "FlowLayoutPanelAll";
            this.FlowLayoutPanelAll.Size = new System.Drawing.Size(466, 328);
            this.FlowLayoutPanelAll.TabIndex = 1;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.HeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(486, 22);
            this.HeaderLabel.State = TORMETO.Controls.LabelStateType.Display;
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.TabStop = false;
            // 
            // AccKmkGroupEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 393);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.FlowLayoutPanelAll);
            this.HelpVisible = false;
            this.Name = "AccKmkGroupEditDialog";
            this.OkText = "登録";
            this.StatusBarVisible = false;
            this.Text = "科目グループ編集";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelAll, 0);
            this.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.GroupBoxKmkList.ResumeLayout(false);
            this.FlowLayoutPanelButtons.ResumeLayout(false);
            this.FlowLayoutPanelAll.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxName;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAll;
        private TORMETO.Controls.TormetoGroupBox GroupBoxKmkList;
        private TORMETO.Controls.TormetoLabel LabelTarget;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelButtons;
        private TORMETO.Controls.TormetoButton ButtonRemove;
        private TORMETO.Controls.TormetoLabel LabelBlank1;
        private TORMETO.Controls.TormetoButton ButtonAdd;
        private TORMETO.Controls.TormetoLabel LabelBlank2;
        private TORMETO.Controls.TormetoLabel LabelBase;
        private TORMETO.Controls.TormetoButton ButtonDown;
        private TORMETO.Controls.TormetoButton ButtonUp;
        private TORMETO.Controls.TormetoHeaderLabel HeaderLabel;
        private TORMETO.Controls.TormetoListView ListViewBase;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private TORMETO.Controls.TormetoListView ListViewTarget;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

    }
}
