namespace TORMETO.Pelrinix.Client.Report.SA300
{
  partial class ConditionDialog
  {
    /// <summary>
    /// Designer variable used to keep track of non-visual components.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Disposes resources used by the control.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
      tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
      FlowLayoutPanelAggregate = new TORMETO.Controls.TormetoFlowLayoutPanel();
      LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
      RangeDate = new TORMETO.Controls.TormetoRangeDate();
      PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
      tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
      ButtonOutputItem = new TORMETO.Controls.TormetoButton();
      tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
      #region  TORMETO Added Region
      this.tormetoFlowLayoutPanel1.SuspendLayout();
      this.tormetoFlowLayoutPanel2.SuspendLayout();
      this.FlowLayoutPanelAggregate.SuspendLayout();
      this.tormetoPanel1.SuspendLayout();
      this.SuspendLayout();

      #endregion
      //
      // BaseMultiOutputRange
      // 
      #region  TORMETO Added Region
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
      #endregion
      this.BaseMultiOutputRange.Location = new System.Drawing.Point(9, 195);
      this.BaseMultiOutputRange.Size = new System.Drawing.Size(546, 92);
      //
      // RadioOutputType
      // 
      this.RadioOutputType.Location = new System.Drawing.Point(9, 9);
      this.RadioOutputType.Size = new System.Drawing.Size(546, 42);
      this.RadioOutputType.YMargin = 6;
      //
      // ButtonOK
      // 
      this.ButtonOK.Location = new System.Drawing.Point(306, 300);
      //
      // ButtonCancel
      // 
      this.ButtonCancel.Location = new System.Drawing.Point(402, 300);
      //
      // ButtonHelp
      // 
      this.ButtonHelp.Location = new System.Drawing.Point(480, 300);
      //
      // tormetoFlowLayoutPanel1
      // 
      this.tormetoFlowLayoutPanel1.AutoSize = true;
      this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
      this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
      this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(9, 60);
      this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
      this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
      this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(549, 127);
      this.tormetoFlowLayoutPanel1.TabIndex = 1;
      // 
      // tormetoFlowLayoutPanel2
      // 
      this.tormetoFlowLayoutPanel2.AutoSize = true;
      this.tormetoFlowLayoutPanel2.Controls.Add(this.FlowLayoutPanelAggregate);
      this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
      this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
      this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
      this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
      this.tormetoFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
      this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(549, 127);
      this.tormetoFlowLayoutPanel2.TabIndex = 1;
      // 
      // FlowLayoutPanelAggregate
      // 
      this.FlowLayoutPanelAggregate.Controls.Add(this.LineAggregate);
      this.FlowLayoutPanelAggregate.Controls.Add(this.RangeDate);
      this.tormetoFlowLayoutPanel2.SetFlowBreak(this.FlowLayoutPanelAggregate, true);
      this.FlowLayoutPanelAggregate.Location = new System.Drawing.Point(0, 0);
      this.FlowLayoutPanelAggregate.Name = "FlowLayoutPanelAggregate";
      this.FlowLayoutPanelAggregate.Size = new System.Drawing.Size(545, 46);
      this.FlowLayoutPanelAggregate.TabIndex = 0;
      // 
      // LineAggregate
      // 
      this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
      this.FlowLayoutPanelAggregate.SetFlowBreak(this.LineAggregate, true);
      this.LineAggregate.Location = new System.Drawing.Point(0, 0);
      this.LineAggregate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.LineAggregate.Name = "LineAggregate";
      this.LineAggregate.Size = new System.Drawing.Size(579, 20);
      this.LineAggregate.TabIndex = 0;
      this.LineAggregate.Text = "集計条件(&A)";
      this.LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // RangeDate
      // 
      this.RangeDate.AutoTopMargin = false;
      this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiKanji;
      this.RangeDate.ClientProcess = null;
      this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeDate, true);
      this.RangeDate.Holidays = null;
      this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.RangeDate.Location = new System.Drawing.Point(6, 20);
      this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 6);
      this.RangeDate.MaxLabelLength = 10;
      this.RangeDate.Name = "RangeDate";
      this.RangeDate.RangeGroupBoxText = "入出荷日";
      this.RangeDate.RangeGroupBoxVisible = false;
      this.RangeDate.Size = new System.Drawing.Size(358, 20);
      this.RangeDate.TabIndex = 1;
      // 
      // PelrinixBunruiItems
      // 
      #region  TORMETO Added Region
      this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
      this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
      this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
      this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
      #endregion
      this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
      this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 54);
      this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 9, 0);
      this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
      this.PelrinixBunruiItems.ProgramID = null;
      this.PelrinixBunruiItems.ProgramName = "発注明細表";
      this.PelrinixBunruiItems.Size = new System.Drawing.Size(224, 72);
      this.PelrinixBunruiItems.TabIndex = 0;
      // 
      // tormetoPanel1
      // 
      this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
      this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
      this.tormetoPanel1.Location = new System.Drawing.Point(235, 48);
      this.tormetoPanel1.Name = "tormetoPanel1";
      this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(12, 12, 0, 1);
      this.tormetoPanel1.Size = new System.Drawing.Size(310, 75);
      this.tormetoPanel1.TabIndex = 2;
      // 
      // ButtonOutputItem
      // 
      this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonOutputItem.Location = new System.Drawing.Point(211, 43);
      this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.ButtonOutputItem.MaxTextLength = 16;
      this.ButtonOutputItem.Name = "ButtonOutputItem";
      this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
      this.ButtonOutputItem.TabIndex = 2;
      this.ButtonOutputItem.TabStop = false;
      this.ButtonOutputItem.Text = "出力項目(&Y)...";
      this.ButtonOutputItem.UseVisualStyleBackColor = true;
      this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
      // 
      // tormetoFlowLayoutPanel3
      // 
      this.tormetoFlowLayoutPanel3.AutoSize = true;
      this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
      this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 126);
      this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
      this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(0, 0);
      this.tormetoFlowLayoutPanel3.TabIndex = 3;
      // 
      // ConditionDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(564, 356);
      this.Controls.Add(this.tormetoFlowLayoutPanel1);
      this.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.LoadOnInitVisible = true;
      this.Name = "ConditionDialog";
      this.OutputDigitButtonVisible = true;
      this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
      this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
      this.Controls.SetChildIndex(this.RadioOutputType, 0);
      this.Controls.SetChildIndex(this.ButtonHelp, 0);
      this.Controls.SetChildIndex(this.ButtonOK, 0);
      this.Controls.SetChildIndex(this.ButtonCancel, 0);
      #region  TORMETO Added Region
      this.tormetoFlowLayoutPanel1.ResumeLayout(false);
      this.tormetoFlowLayoutPanel2.ResumeLayout(false);
      this.FlowLayoutPanelAggregate.ResumeLayout(false);
      this.tormetoPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

      #endregion

    }
    #endregion

    private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
    private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
    private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAggregate;
    private TORMETO.Controls.TormetoLabeledLine LineAggregate;
    private TORMETO.Controls.TormetoRangeDate RangeDate;
    private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
    private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
    private TORMETO.Controls.TormetoPanel tormetoPanel1;
    private TORMETO.Controls.TormetoButton ButtonOutputItem;
  }
}
