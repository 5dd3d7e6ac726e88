using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Label;
namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    partial class ConditionDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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
            this.FlowLayoutPanel3 = new global::TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RadioButtonCalculateTokuisaki = new global::TORMETO.Controls.TormetoMultiRadioButton();
            this.Panel1 = new TormetoPanel();
            this.ButtonTitle = new TormetoButton();
            this.ButtonOutputItem = new TormetoButton();
            this.ListBoxTitleNames = new PelrinixLabeledListBox();
            this.LineCalculateCondition = new TormetoLabeledLine();
            this.FlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.FlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.RangeDateUriagebi = new TormetoRangeDate();
            this.RangeDateKessaibi = new TormetoRangeDate();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.BunruiItems = new PelrinixBunruiItems();
            this.FlowLayoutPanel3.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.FlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommonOutputRange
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 307);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(635, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(635, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(401, 411);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(497, 411);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(575, 411);
            // 
            // FlowLayoutPanel3
            // 
            this.FlowLayoutPanel3.AutoSize = true;
            this.FlowLayoutPanel3.Controls.Add(this.RadioButtonCalculateTokuisaki);
            this.FlowLayoutPanel3.Controls.Add(this.Panel1);
            this.FlowLayoutPanel3.Location = new System.Drawing.Point(0, 180);
            this.FlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanel3.Name = "FlowLayoutPanel3";
            this.FlowLayoutPanel3.Size = new System.Drawing.Size(636, 52);
            this.FlowLayoutPanel3.TabIndex = 104;
            // 
            // RadioButtonCalculateTokuisaki
            // 
            this.RadioButtonCalculateTokuisaki.AutoTextSize = false;
            this.RadioButtonCalculateTokuisaki.BindingEntity = null;
            this.RadioButtonCalculateTokuisaki.ClientProcess = null;
            this.RadioButtonCalculateTokuisaki.ItemList.Add(new global::TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上先", 10, ""));
            this.RadioButtonCalculateTokuisaki.ItemList.Add(new global::TORMETO.Controls.TormetoMultiRadioButton.Item("0", "請求先", 10, ""));
            this.RadioButtonCalculateTokuisaki.LabeledLineVisible = true;
            this.RadioButtonCalculateTokuisaki.Location = new System.Drawing.Point(0, 0);
            this.RadioButtonCalculateTokuisaki.MaxTextLength = 45;
            this.RadioButtonCalculateTokuisaki.Name = "RadioButtonCalculateTokuisaki";
            this.RadioButtonCalculateTokuisaki.Size = new System.Drawing.Size(518, 40);
            this.RadioButtonCalculateTokuisaki.TabIndex = 4;
            this.RadioButtonCalculateTokuisaki.TargetProperty = null;
            this.RadioButtonCalculateTokuisaki.Text = "得意先の表示(&L)";
            this.RadioButtonCalculateTokuisaki.XMargin = 12;
            this.RadioButtonCalculateTokuisaki.XOffset = 20;
            this.RadioButtonCalculateTokuisaki.YMargin = 6;
            this.RadioButtonCalculateTokuisaki.YOffset = 5;
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.ButtonTitle);
            this.Panel1.Controls.Add(this.ButtonOutputItem);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanel3.SetFlowBreak(this.Panel1, true);
            this.Panel1.Location = new System.Drawing.Point(520, 0);
            this.Panel1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Padding = new System.Windows.Forms.Padding(0);
            this.Panel1.Size = new System.Drawing.Size(116, 52);
            this.Panel1.TabIndex = 10;
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(20, 29);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(20, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ListBoxTitleNames
            // 
            this.ListBoxTitleNames.DisplayHeightItemCount = 11;
            this.ListBoxTitleNames.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ListBoxTitleNames.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ListBoxTitleNames.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ListBoxTitleNames.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ListBoxTitleNames.ListBoxHeight = 136;
            this.ListBoxTitleNames.Location = new System.Drawing.Point(0, 0);
            this.ListBoxTitleNames.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.ListBoxTitleNames.MaxTextLength = 30;
            this.ListBoxTitleNames.Name = "ListBoxTitleNames";
            this.ListBoxTitleNames.Size = new System.Drawing.Size(180, 156);
            this.ListBoxTitleNames.TabIndex = 0;
            this.ListBoxTitleNames.SelectedIndexChanged += new System.EventHandler(this.ListBoxTitleNames_SelectedIndexChanged);
            // 
            // LineCalculateCondition
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.LineCalculateCondition, true);
            this.LineCalculateCondition.ForeColor = System.Drawing.Color.Blue;
            this.LineCalculateCondition.Location = new System.Drawing.Point(0, 1);
            this.LineCalculateCondition.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LineCalculateCondition.Name = "LineCalculateCondition";
            this.LineCalculateCondition.Size = new System.Drawing.Size(444, 20);
            this.LineCalculateCondition.TabIndex = 0;
            this.LineCalculateCondition.Text = "集計条件(&A)";
            this.LineCalculateCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanel1
            // 
            this.FlowLayoutPanel1.AutoSize = true;
            this.FlowLayoutPanel1.Controls.Add(this.ListBoxTitleNames);
            this.FlowLayoutPanel1.Controls.Add(this.FlowLayoutPanel2);
            this.FlowLayoutPanel1.Controls.Add(this.FlowLayoutPanel3);
            this.FlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.FlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new System.Drawing.Size(636, 232);
            this.FlowLayoutPanel1.TabIndex = 1;
            // 
            // FlowLayoutPanel2
            // 
            this.FlowLayoutPanel2.Controls.Add(this.LineCalculateCondition);
            this.FlowLayoutPanel2.Controls.Add(this.RangeDateUriagebi);
            this.FlowLayoutPanel2.Controls.Add(this.RangeDateKessaibi);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.FlowLayoutPanel2.Controls.Add(this.BunruiItems);
            this.FlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanel2, true);
            this.FlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.FlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.FlowLayoutPanel2.Name = "FlowLayoutPanel2";
            this.FlowLayoutPanel2.Size = new System.Drawing.Size(444, 169);
            this.FlowLayoutPanel2.TabIndex = 101;
            // 
            // RangeDateUriagebi
            // 
            this.RangeDateUriagebi.AllowEmpty = true;
            this.RangeDateUriagebi.AutoTopMargin = false;
            this.RangeDateUriagebi.CalendarStyle = global::TORMETO.Controls.CalendarStyle.Japan;
            this.RangeDateUriagebi.ClientProcess = null;
            this.FlowLayoutPanel2.SetFlowBreak(this.RangeDateUriagebi, true);
            this.RangeDateUriagebi.Holidays = null;
            this.RangeDateUriagebi.Location = new System.Drawing.Point(6, 21);
            this.RangeDateUriagebi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateUriagebi.MaxLabelLength = 14;
            this.RangeDateUriagebi.Name = "RangeDateUriagebi";
            this.RangeDateUriagebi.RangeGroupBoxText = "売上日";
            this.RangeDateUriagebi.RangeGroupBoxVisible = false;
            this.RangeDateUriagebi.Size = new System.Drawing.Size(422, 20);
            this.RangeDateUriagebi.TabIndex = 1;
            // 
            // RangeDateKessaibi
            // 
            this.RangeDateKessaibi.AllowEmpty = true;
            this.RangeDateKessaibi.AutoTopMargin = false;
            this.RangeDateKessaibi.ClientProcess = null;
            this.FlowLayoutPanel2.SetFlowBreak(this.RangeDateKessaibi, true);
            this.RangeDateKessaibi.Holidays = null;
            this.RangeDateKessaibi.Location = new System.Drawing.Point(6, 46);
            this.RangeDateKessaibi.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeDateKessaibi.MaxLabelLength = 14;
            this.RangeDateKessaibi.Name = "RangeDateKessaibi";
            this.RangeDateKessaibi.RangeGroupBoxText = "決済日";
            this.RangeDateKessaibi.RangeGroupBoxVisible = false;
            this.RangeDateKessaibi.Size = new System.Drawing.Size(390, 20);
            this.RangeDateKessaibi.TabIndex = 2;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = global::TORMETO.Controls.AllowTextFlags.Numbers;
            this.FlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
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
            // BunruiItems
            // 
            this.BunruiItems.ControlProp.TitleText1 = "毎";
            this.BunruiItems.ControlProp.TitleText2 = "別";
            this.BunruiItems.ControlProp.TitleText3 = "別明細";
            this.BunruiItems.ControlProp.TitleText4 = "";
            this.BunruiItems.ControlText = "分類項目(&E)";
            this.FlowLayoutPanel2.SetFlowBreak(this.BunruiItems, true);
            this.BunruiItems.KomokuItem = 3;
            this.BunruiItems.Location = new System.Drawing.Point(0, 99);
            this.BunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.BunruiItems.Name = "BunruiItems";
            this.BunruiItems.ProgramID = null;
            this.BunruiItems.ProgramName = null;
            this.BunruiItems.Size = new System.Drawing.Size(444, 63);
            this.BunruiItems.TabIndex = 4;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 467);
            this.Controls.Add(this.FlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel1, 0);
            this.FlowLayoutPanel3.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.FlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TormetoFlowLayoutPanel FlowLayoutPanel3;

        /// <summary>
        /// 得意先の表示
        /// </summary>
        private TormetoMultiRadioButton RadioButtonCalculateTokuisaki;

        /// <summary>
        /// タイトル名
        /// </summary>
        private PelrinixLabeledListBox ListBoxTitleNames;

        /// <summary>
        /// 集計条件
        /// </summary>
        private TormetoLabeledLine LineCalculateCondition;

        private TormetoFlowLayoutPanel FlowLayoutPanel1;
        private TormetoFlowLayoutPanel FlowLayoutPanel2;

        /// <summary>
        /// 売上日
        /// </summary>
        private TormetoRangeDate RangeDateUriagebi;

        /// <summary>
        /// 決済日
        /// </summary>
        private TormetoRangeDate RangeDateKessaibi;

        /// <summary>
        /// 分類項目
        /// </summary>
        private PelrinixBunruiItems BunruiItems;

        private TormetoPanel Panel1;
        private TormetoButton ButtonTitle;
        private TormetoButton ButtonOutputItem;

        /// <summary>
        /// 部門グループ
        /// </summary>
        private TormetoCodeSet CodeSetBumonGroup;
    }
}
