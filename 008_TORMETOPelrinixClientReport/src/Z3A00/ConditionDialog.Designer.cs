using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    partial class ConditionDialog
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
        ///  デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateJuchubi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeDateHachubi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxDojiNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeNumberBoxJucNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeNumberBoxHacNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.MultiCheckBoxTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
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
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 22;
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 275);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(635, 92);
            this.BaseMultiOutputRange.FocusEnter += new TORMETO.Pelrinix.UIParts.GuideEventHandler(this.BaseMultiOutputRange_FocusEnter);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(638, 39);
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(401, 391);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(497, 391);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(575, 391);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 15;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 184;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 204);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(61, 6);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(61, 34);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 205);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(0, 0);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(290, 145);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(158, 58);
            this.tormetoPanel1.TabIndex = 7;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 58);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(642, 206);
            this.tormetoFlowLayoutPanel1.TabIndex = 2;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeDateJuchubi);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeDateHachubi);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeNumberBoxDojiNo);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeNumberBoxJucNo);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeNumberBoxHacNo);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiCheckBoxTarget);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(451, 206);
            this.tormetoFlowLayoutPanel3.TabIndex = 2;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(444, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateJuchubi
            // 
            this.RangeDateJuchubi.AllowEmpty = true;
            this.RangeDateJuchubi.AutoTopMargin = false;
            this.RangeDateJuchubi.CalendarStyle = TORMETO.Controls.CalendarStyle.EraBased;
            this.RangeDateJuchubi.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeDateJuchubi, true);
            this.RangeDateJuchubi.Holidays = null;
            this.RangeDateJuchubi.Location = new System.Drawing.Point(6, 20);
            this.RangeDateJuchubi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 6);
            this.RangeDateJuchubi.MaxLabelLength = 14;
            this.RangeDateJuchubi.Name = "RangeDateJuchubi";
            this.RangeDateJuchubi.RangeGroupBoxText = "受注日";
            this.RangeDateJuchubi.RangeGroupBoxVisible = false;
            this.RangeDateJuchubi.Size = new System.Drawing.Size(420, 20);
            this.RangeDateJuchubi.TabIndex = 1;
            // 
            // RangeDateHachubi
            // 
            this.RangeDateHachubi.AllowEmpty = true;
            this.RangeDateHachubi.AutoTopMargin = false;
            this.RangeDateHachubi.CalendarStyle = TORMETO.Controls.CalendarStyle.EraBased;
            this.RangeDateHachubi.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeDateHachubi, true);
            this.RangeDateHachubi.Holidays = null;
            this.RangeDateHachubi.Location = new System.Drawing.Point(6, 45);
            this.RangeDateHachubi.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeDateHachubi.MaxLabelLength = 14;
            this.RangeDateHachubi.Name = "RangeDateHachubi";
            this.RangeDateHachubi.RangeGroupBoxText = "発注日";
            this.RangeDateHachubi.RangeGroupBoxVisible = false;
            this.RangeDateHachubi.Size = new System.Drawing.Size(420, 20);
            this.RangeDateHachubi.TabIndex = 2;
            // 
            // RangeNumberBoxDojiNo
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeNumberBoxDojiNo, true);
            this.RangeNumberBoxDojiNo.LabelText = "伝票No";
            this.RangeNumberBoxDojiNo.Location = new System.Drawing.Point(6, 70);
            this.RangeNumberBoxDojiNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeNumberBoxDojiNo.MaxLabelLength = 14;
            this.RangeNumberBoxDojiNo.MaxLength = 8;
            this.RangeNumberBoxDojiNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxDojiNo.MaxTextLength = 10;
            this.RangeNumberBoxDojiNo.Name = "RangeNumberBoxDojiNo";
            this.RangeNumberBoxDojiNo.ShowCalculator = false;
            this.RangeNumberBoxDojiNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxDojiNo.StatusMsg = null;
            this.RangeNumberBoxDojiNo.TabIndex = 3;
            this.RangeNumberBoxDojiNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxDojiNo.TextFrom = "";
            this.RangeNumberBoxDojiNo.TextTo = "";
            // 
            // RangeNumberBoxJucNo
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeNumberBoxJucNo, true);
            this.RangeNumberBoxJucNo.LabelText = "受注No";
            this.RangeNumberBoxJucNo.Location = new System.Drawing.Point(6, 95);
            this.RangeNumberBoxJucNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeNumberBoxJucNo.MaxLabelLength = 14;
            this.RangeNumberBoxJucNo.MaxLength = 8;
            this.RangeNumberBoxJucNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxJucNo.MaxTextLength = 10;
            this.RangeNumberBoxJucNo.Name = "RangeNumberBoxJucNo";
            this.RangeNumberBoxJucNo.ShowCalculator = false;
            this.RangeNumberBoxJucNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxJucNo.StatusMsg = null;
            this.RangeNumberBoxJucNo.TabIndex = 4;
            this.RangeNumberBoxJucNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxJucNo.TextFrom = "";
            this.RangeNumberBoxJucNo.TextTo = "";
            // 
            // RangeNumberBoxHacNo
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeNumberBoxHacNo, true);
            this.RangeNumberBoxHacNo.LabelText = "注文No";
            this.RangeNumberBoxHacNo.Location = new System.Drawing.Point(6, 120);
            this.RangeNumberBoxHacNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeNumberBoxHacNo.MaxLabelLength = 14;
            this.RangeNumberBoxHacNo.MaxLength = 8;
            this.RangeNumberBoxHacNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxHacNo.MaxTextLength = 10;
            this.RangeNumberBoxHacNo.Name = "RangeNumberBoxHacNo";
            this.RangeNumberBoxHacNo.ShowCalculator = false;
            this.RangeNumberBoxHacNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxHacNo.StatusMsg = null;
            this.RangeNumberBoxHacNo.TabIndex = 5;
            this.RangeNumberBoxHacNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxHacNo.TextFrom = "";
            this.RangeNumberBoxHacNo.TextTo = "";
            // 
            // MultiCheckBoxTarget
            // 
            this.MultiCheckBoxTarget.ClientProcess = null;
            this.MultiCheckBoxTarget.GroupBoxVisible = false;
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "発注・受注", 18, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "受注・発注", 28, ""));
            this.MultiCheckBoxTarget.LabeledLineVisible = true;
            this.MultiCheckBoxTarget.Location = new System.Drawing.Point(0, 154);
            this.MultiCheckBoxTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxTarget.Name = "MultiCheckBoxTarget";
            this.MultiCheckBoxTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTarget.Size = new System.Drawing.Size(288, 40);
            this.MultiCheckBoxTarget.TabIndex = 6;
            this.MultiCheckBoxTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxTarget.XMargin = 6;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 447);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 出力リスト
        /// </summary>
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoPanel tormetoPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDateJuchubi;
        private TormetoRangeDate RangeDateHachubi;
        private PelrinixRangeNumberBox RangeNumberBoxJucNo;
        private PelrinixRangeNumberBox RangeNumberBoxDojiNo;
        private PelrinixMultiCheckBox MultiCheckBoxTarget;
        private PelrinixRangeNumberBox RangeNumberBoxHacNo;
    }
}
