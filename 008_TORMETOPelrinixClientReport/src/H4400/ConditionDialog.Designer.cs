namespace TORMETO.Pelrinix.Client.Report.H4400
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
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定。</param>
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
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateUriagebi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxDenpyoNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeCodeSetBumon = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.LabelTms = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanelTokuisaki = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSet1 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet2 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet3 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet4 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet5 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet6 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet7 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet8 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet9 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet10 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet11 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet12 = new TORMETO.Controls.TormetoCodeSet();
            this.ClearTokuisakiButton = new TORMETO.Controls.TormetoButton();
            this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateTerm = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxTanto = new TORMETO.Controls.TormetoComboBox();
            this.tormetoFlowLayoutPanel4 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineFormat = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxPaperStyle = new TORMETO.Controls.TormetoComboBox();
            this.ComboBoxLineStyle = new TORMETO.Controls.TormetoComboBox();
            this.CheckBoxFormat = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTotal = new TORMETO.Controls.TormetoButton();
            this.LabeledLineSyamei = new TORMETO.Controls.TormetoLabeledLine();
            this.tormetoFlowLayoutPanel5 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ButtonConveni = new TORMETO.Controls.TormetoButton();
            this.ComboBoxFormat = new TORMETO.Controls.TormetoComboBox();
            this.LabeledLineDirect = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxDirect = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxDirect = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanelTokuisaki.SuspendLayout();
            this.tormetoFlowLayoutPanel4.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoFlowLayoutPanel5.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 363);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(534, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(542, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(308, 549);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(404, 549);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(482, 549);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDateUriagebi);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeNumberBoxDenpyoNo);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeCodeSetBumon);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelTms);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanelTokuisaki);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDateTerm);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine4);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.ComboBoxTanto);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel4);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledLineSyamei);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel5);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.ComboBoxFormat);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledLineDirect);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxDirect);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxDirect);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(545, 448);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(539, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "発行対象(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateUriagebi
            // 
            this.RangeDateUriagebi.AllowEmpty = true;
            this.RangeDateUriagebi.AutoTopMargin = false;
            this.RangeDateUriagebi.CalendarStyle = TORMETO.Controls.CalendarStyle.Nengo;
            this.RangeDateUriagebi.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDateUriagebi, true);
            this.RangeDateUriagebi.Holidays = null;
            this.RangeDateUriagebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateUriagebi.Location = new System.Drawing.Point(6, 20);
            this.RangeDateUriagebi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateUriagebi.MaxLabelLength = 15;
            this.RangeDateUriagebi.Name = "RangeDateUriagebi";
            this.RangeDateUriagebi.RangeGroupBoxText = "売上日";
            this.RangeDateUriagebi.RangeGroupBoxVisible = false;
            this.RangeDateUriagebi.Size = new System.Drawing.Size(428, 20);
            this.RangeDateUriagebi.TabIndex = 1;
            // 
            // RangeNumberBoxDenpyoNo
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeNumberBoxDenpyoNo, true);
            this.RangeNumberBoxDenpyoNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeNumberBoxDenpyoNo.LabelText = "伝票No";
            this.RangeNumberBoxDenpyoNo.Location = new System.Drawing.Point(6, 45);
            this.RangeNumberBoxDenpyoNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxDenpyoNo.MaxLabelLength = 15;
            this.RangeNumberBoxDenpyoNo.MaxLength = 8;
            this.RangeNumberBoxDenpyoNo.MaxTextLength = 10;
            this.RangeNumberBoxDenpyoNo.Name = "RangeNumberBoxDenpyoNo";
            this.RangeNumberBoxDenpyoNo.ShowCalculator = false;
            this.RangeNumberBoxDenpyoNo.Size = new System.Drawing.Size(240, 20);
            this.RangeNumberBoxDenpyoNo.StatusMsg = null;
            this.RangeNumberBoxDenpyoNo.TabIndex = 2;
            this.RangeNumberBoxDenpyoNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxDenpyoNo.TextFrom = "";
            this.RangeNumberBoxDenpyoNo.TextTo = "";
            // 
            // RangeCodeSetBumon
            // 
            this.RangeCodeSetBumon.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.RangeCodeSetBumon.AutoTopMargin = false;
            this.RangeCodeSetBumon.ClientProcess = null;
            this.RangeCodeSetBumon.FillZeroFlag = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeCodeSetBumon, true);
            this.RangeCodeSetBumon.LimitLength = 6;
            this.RangeCodeSetBumon.Location = new System.Drawing.Point(6, 70);
            this.RangeCodeSetBumon.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeCodeSetBumon.MaxCodeLength = 8;
            this.RangeCodeSetBumon.MaxLabelLength = 15;
            this.RangeCodeSetBumon.MaxNameLength = 0;
            this.RangeCodeSetBumon.Name = "RangeCodeSetBumon";
            this.RangeCodeSetBumon.RangeGroupBoxText = "担当部門";
            this.RangeCodeSetBumon.RangeGroupBoxVisible = false;
            this.RangeCodeSetBumon.Size = new System.Drawing.Size(252, 20);
            this.RangeCodeSetBumon.TabIndex = 3;
            this.RangeCodeSetBumon.TrimEndMode = true;
            this.RangeCodeSetBumon.TrimStartMode = true;
            this.RangeCodeSetBumon.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetBumon_ClickFromReferButton2);
            this.RangeCodeSetBumon.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetBumon_ClickToReferButton2);
            // 
            // LabelTms
            // 
            this.LabelTms.GradientMode = TORMETO.Controls.LabelGradientMode.CurrentVertical;
            this.LabelTms.InfoBackground = true;
            this.LabelTms.Location = new System.Drawing.Point(6, 95);
            this.LabelTms.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelTms.MaxTextLength = 15;
            this.LabelTms.Name = "LabelTms";
            this.LabelTms.Size = new System.Drawing.Size(90, 20);
            this.LabelTms.TabIndex = 41;
            this.LabelTms.Text = "得意先コード";
            // 
            // FlowLayoutPanelTokuisaki
            // 
            this.FlowLayoutPanelTokuisaki.AutoSize = true;
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet1);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet2);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet3);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet4);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet5);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet6);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet7);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet8);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet9);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet10);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet11);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet12);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.ClearTokuisakiButton);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanelTokuisaki, true);
            this.FlowLayoutPanelTokuisaki.Location = new System.Drawing.Point(96, 95);
            this.FlowLayoutPanelTokuisaki.Margin = new System.Windows.Forms.Padding(1, 6, 0, 0);
            this.FlowLayoutPanelTokuisaki.Name = "FlowLayoutPanelTokuisaki";
            this.FlowLayoutPanelTokuisaki.Size = new System.Drawing.Size(432, 85);
            this.FlowLayoutPanelTokuisaki.TabIndex = 4;
            // 
            // CodeSet1
            // 
            this.CodeSet1.AutoTopMargin = false;
            this.CodeSet1.ClientProcess = null;
            this.CodeSet1.FillZeroFlag = true;
            this.CodeSet1.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet1.GroupBoxVisible = false;
            this.CodeSet1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet1.LimitLength = 13;
            this.CodeSet1.Location = new System.Drawing.Point(0, 0);
            this.CodeSet1.MaxCodeLength = 15;
            this.CodeSet1.MaxLabelLength = 0;
            this.CodeSet1.MaxNameLength = 0;
            this.CodeSet1.Name = "CodeSet1";
            this.CodeSet1.Size = new System.Drawing.Size(108, 20);
            this.CodeSet1.TabIndex = 0;
            this.CodeSet1.Text = "tormetoCodeSet1";
            this.CodeSet1.TrimEndMode = true;
            this.CodeSet1.TrimStartMode = true;
            this.CodeSet1.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet2
            // 
            this.CodeSet2.AutoTopMargin = false;
            this.CodeSet2.ClientProcess = null;
            this.CodeSet2.FillZeroFlag = true;
            this.CodeSet2.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet2.GroupBoxVisible = false;
            this.CodeSet2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet2.LimitLength = 13;
            this.CodeSet2.Location = new System.Drawing.Point(108, 0);
            this.CodeSet2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet2.MaxCodeLength = 15;
            this.CodeSet2.MaxLabelLength = 0;
            this.CodeSet2.MaxNameLength = 0;
            this.CodeSet2.Name = "CodeSet2";
            this.CodeSet2.Size = new System.Drawing.Size(108, 20);
            this.CodeSet2.TabIndex = 1;
            this.CodeSet2.Text = "tormetoCodeSet2";
            this.CodeSet2.TrimEndMode = true;
            this.CodeSet2.TrimStartMode = true;
            this.CodeSet2.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet3
            // 
            this.CodeSet3.AutoTopMargin = false;
            this.CodeSet3.ClientProcess = null;
            this.CodeSet3.FillZeroFlag = true;
            this.CodeSet3.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet3.GroupBoxVisible = false;
            this.CodeSet3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet3.LimitLength = 13;
            this.CodeSet3.Location = new System.Drawing.Point(216, 0);
            this.CodeSet3.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet3.MaxCodeLength = 15;
            this.CodeSet3.MaxLabelLength = 0;
            this.CodeSet3.MaxNameLength = 0;
            this.CodeSet3.Name = "CodeSet3";
            this.CodeSet3.Size = new System.Drawing.Size(108, 20);
            this.CodeSet3.TabIndex = 2;
            this.CodeSet3.Text = "tormetoCodeSet3";
            this.CodeSet3.TrimEndMode = true;
            this.CodeSet3.TrimStartMode = true;
            this.CodeSet3.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet4
            // 
            this.CodeSet4.AutoTopMargin = false;
            this.CodeSet4.ClientProcess = null;
            this.CodeSet4.FillZeroFlag = true;
            this.CodeSet4.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSet4, true);
            this.CodeSet4.GroupBoxVisible = false;
            this.CodeSet4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet4.LimitLength = 13;
            this.CodeSet4.Location = new System.Drawing.Point(324, 0);
            this.CodeSet4.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet4.MaxCodeLength = 15;
            this.CodeSet4.MaxLabelLength = 0;
            this.CodeSet4.MaxNameLength = 0;
            this.CodeSet4.Name = "CodeSet4";
            this.CodeSet4.Size = new System.Drawing.Size(108, 20);
            this.CodeSet4.TabIndex = 3;
            this.CodeSet4.Text = "tormetoCodeSet4";
            this.CodeSet4.TrimEndMode = true;
            this.CodeSet4.TrimStartMode = true;
            this.CodeSet4.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet5
            // 
            this.CodeSet5.AutoTopMargin = false;
            this.CodeSet5.ClientProcess = null;
            this.CodeSet5.FillZeroFlag = true;
            this.CodeSet5.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet5.GroupBoxVisible = false;
            this.CodeSet5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet5.LimitLength = 13;
            this.CodeSet5.Location = new System.Drawing.Point(0, 19);
            this.CodeSet5.MaxCodeLength = 15;
            this.CodeSet5.MaxLabelLength = 0;
            this.CodeSet5.MaxNameLength = 0;
            this.CodeSet5.Name = "CodeSet5";
            this.CodeSet5.Size = new System.Drawing.Size(108, 20);
            this.CodeSet5.TabIndex = 4;
            this.CodeSet5.Text = "tormetoCodeSet5";
            this.CodeSet5.TrimEndMode = true;
            this.CodeSet5.TrimStartMode = true;
            this.CodeSet5.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet6
            // 
            this.CodeSet6.AutoTopMargin = false;
            this.CodeSet6.ClientProcess = null;
            this.CodeSet6.FillZeroFlag = true;
            this.CodeSet6.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet6.GroupBoxVisible = false;
            this.CodeSet6.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet6.LimitLength = 13;
            this.CodeSet6.Location = new System.Drawing.Point(108, 19);
            this.CodeSet6.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet6.MaxCodeLength = 15;
            this.CodeSet6.MaxLabelLength = 0;
            this.CodeSet6.MaxNameLength = 0;
            this.CodeSet6.Name = "CodeSet6";
            this.CodeSet6.Size = new System.Drawing.Size(108, 20);
            this.CodeSet6.TabIndex = 5;
            this.CodeSet6.Text = "tormetoCodeSet6";
            this.CodeSet6.TrimEndMode = true;
            this.CodeSet6.TrimStartMode = true;
            this.CodeSet6.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet7
            // 
            this.CodeSet7.AutoTopMargin = false;
            this.CodeSet7.ClientProcess = null;
            this.CodeSet7.FillZeroFlag = true;
            this.CodeSet7.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet7.GroupBoxVisible = false;
            this.CodeSet7.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet7.LimitLength = 13;
            this.CodeSet7.Location = new System.Drawing.Point(216, 19);
            this.CodeSet7.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet7.MaxCodeLength = 15;
            this.CodeSet7.MaxLabelLength = 0;
            this.CodeSet7.MaxNameLength = 0;
            this.CodeSet7.Name = "CodeSet7";
            this.CodeSet7.Size = new System.Drawing.Size(108, 20);
            this.CodeSet7.TabIndex = 6;
            this.CodeSet7.Text = "tormetoCodeSet7";
            this.CodeSet7.TrimEndMode = true;
            this.CodeSet7.TrimStartMode = true;
            this.CodeSet7.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet8
            // 
            this.CodeSet8.AutoTopMargin = false;
            this.CodeSet8.ClientProcess = null;
            this.CodeSet8.FillZeroFlag = true;
            this.CodeSet8.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSet8, true);
            this.CodeSet8.GroupBoxVisible = false;
            this.CodeSet8.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet8.LimitLength = 13;
            this.CodeSet8.Location = new System.Drawing.Point(324, 19);
            this.CodeSet8.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet8.MaxCodeLength = 15;
            this.CodeSet8.MaxLabelLength = 0;
            this.CodeSet8.MaxNameLength = 0;
            this.CodeSet8.Name = "CodeSet8";
            this.CodeSet8.Size = new System.Drawing.Size(108, 20);
            this.CodeSet8.TabIndex = 7;
            this.CodeSet8.Text = "tormetoCodeSet8";
            this.CodeSet8.TrimEndMode = true;
            this.CodeSet8.TrimStartMode = true;
            this.CodeSet8.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet9
            // 
            this.CodeSet9.AutoTopMargin = false;
            this.CodeSet9.ClientProcess = null;
            this.CodeSet9.FillZeroFlag = true;
            this.CodeSet9.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet9.GroupBoxVisible = false;
            this.CodeSet9.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet9.LimitLength = 13;
            this.CodeSet9.Location = new System.Drawing.Point(0, 38);
            this.CodeSet9.MaxCodeLength = 15;
            this.CodeSet9.MaxLabelLength = 0;
            this.CodeSet9.MaxNameLength = 0;
            this.CodeSet9.Name = "CodeSet9";
            this.CodeSet9.Size = new System.Drawing.Size(108, 20);
            this.CodeSet9.TabIndex = 8;
            this.CodeSet9.Text = "tormetoCodeSet9";
            this.CodeSet9.TrimEndMode = true;
            this.CodeSet9.TrimStartMode = true;
            this.CodeSet9.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet10
            // 
            this.CodeSet10.AutoTopMargin = false;
            this.CodeSet10.ClientProcess = null;
            this.CodeSet10.FillZeroFlag = true;
            this.CodeSet10.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet10.GroupBoxVisible = false;
            this.CodeSet10.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet10.LimitLength = 13;
            this.CodeSet10.Location = new System.Drawing.Point(108, 38);
            this.CodeSet10.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet10.MaxCodeLength = 15;
            this.CodeSet10.MaxLabelLength = 0;
            this.CodeSet10.MaxNameLength = 0;
            this.CodeSet10.Name = "CodeSet10";
            this.CodeSet10.Size = new System.Drawing.Size(108, 20);
            this.CodeSet10.TabIndex = 9;
            this.CodeSet10.Text = "tormetoCodeSet10";
            this.CodeSet10.TrimEndMode = true;
            this.CodeSet10.TrimStartMode = true;
            this.CodeSet10.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet11
            // 
            this.CodeSet11.AutoTopMargin = false;
            this.CodeSet11.ClientProcess = null;
            this.CodeSet11.FillZeroFlag = true;
            this.CodeSet11.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSet11.GroupBoxVisible = false;
            this.CodeSet11.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet11.LimitLength = 13;
            this.CodeSet11.Location = new System.Drawing.Point(216, 38);
            this.CodeSet11.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet11.MaxCodeLength = 15;
            this.CodeSet11.MaxLabelLength = 0;
            this.CodeSet11.MaxNameLength = 0;
            this.CodeSet11.Name = "CodeSet11";
            this.CodeSet11.Size = new System.Drawing.Size(108, 20);
            this.CodeSet11.TabIndex = 10;
            this.CodeSet11.Text = "tormetoCodeSet11";
            this.CodeSet11.TrimEndMode = true;
            this.CodeSet11.TrimStartMode = true;
            this.CodeSet11.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // CodeSet12
            // 
            this.CodeSet12.AutoTopMargin = false;
            this.CodeSet12.ClientProcess = null;
            this.CodeSet12.FillZeroFlag = true;
            this.CodeSet12.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSet12, true);
            this.CodeSet12.GroupBoxVisible = false;
            this.CodeSet12.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSet12.LimitLength = 13;
            this.CodeSet12.Location = new System.Drawing.Point(324, 38);
            this.CodeSet12.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSet12.MaxCodeLength = 15;
            this.CodeSet12.MaxLabelLength = 0;
            this.CodeSet12.MaxNameLength = 0;
            this.CodeSet12.Name = "CodeSet12";
            this.CodeSet12.Size = new System.Drawing.Size(108, 20);
            this.CodeSet12.TabIndex = 11;
            this.CodeSet12.Text = "tormetoCodeSet12";
            this.CodeSet12.TrimEndMode = true;
            this.CodeSet12.TrimStartMode = true;
            this.CodeSet12.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSet_ClickReferButton2);
            // 
            // ClearTokuisakiButton
            // 
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.ClearTokuisakiButton, true);
            this.ClearTokuisakiButton.Location = new System.Drawing.Point(0, 63);
            this.ClearTokuisakiButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ClearTokuisakiButton.MaxTextLength = 16;
            this.ClearTokuisakiButton.Name = "ClearTokuisakiButton";
            this.ClearTokuisakiButton.Size = new System.Drawing.Size(96, 22);
            this.ClearTokuisakiButton.TabIndex = 12;
            this.ClearTokuisakiButton.TabStop = false;
            this.ClearTokuisakiButton.Text = "全得意先消去(&X)";
            this.ClearTokuisakiButton.UseVisualStyleBackColor = true;
            this.ClearTokuisakiButton.Click += new System.EventHandler(this.ClearTokuisakiButton_Click);
            // 
            // tormetoLabeledLine3
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine3, true);
            this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine3.Location = new System.Drawing.Point(0, 188);
            this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
            this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
            this.tormetoLabeledLine3.Size = new System.Drawing.Size(542, 20);
            this.tormetoLabeledLine3.TabIndex = 6;
            this.tormetoLabeledLine3.Text = "入力期間(&I)";
            this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateTerm
            // 
            this.RangeDateTerm.AllowEmpty = true;
            this.RangeDateTerm.AutoTopMargin = false;
            this.RangeDateTerm.CalendarStyle = TORMETO.Controls.CalendarStyle.Nengo;
            this.RangeDateTerm.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDateTerm, true);
            this.RangeDateTerm.Holidays = null;
            this.RangeDateTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateTerm.Location = new System.Drawing.Point(6, 209);
            this.RangeDateTerm.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateTerm.MaxLabelLength = 0;
            this.RangeDateTerm.Name = "RangeDateTerm";
            this.RangeDateTerm.RangeGroupBoxText = "Date";
            this.RangeDateTerm.RangeGroupBoxVisible = false;
            this.RangeDateTerm.Size = new System.Drawing.Size(338, 20);
            this.RangeDateTerm.TabIndex = 7;
            // 
            // tormetoLabeledLine4
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine4, true);
            this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 237);
            this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
            this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
            this.tormetoLabeledLine4.Size = new System.Drawing.Size(542, 20);
            this.tormetoLabeledLine4.TabIndex = 8;
            this.tormetoLabeledLine4.Text = "入力担当者(&C)";
            this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxTanto
            // 
            this.ComboBoxTanto.DropDownWidth = 300;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.ComboBoxTanto, true);
            this.ComboBoxTanto.FormattingEnabled = true;
            this.ComboBoxTanto.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxTanto.Location = new System.Drawing.Point(6, 258);
            this.ComboBoxTanto.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.ComboBoxTanto.MaxTextLength = 50;
            this.ComboBoxTanto.Name = "ComboBoxTanto";
            this.ComboBoxTanto.Size = new System.Drawing.Size(300, 20);
            this.ComboBoxTanto.TabIndex = 9;
            // 
            // tormetoFlowLayoutPanel4
            // 
            this.tormetoFlowLayoutPanel4.Controls.Add(this.LabeledLineFormat);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.ComboBoxPaperStyle);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.ComboBoxLineStyle);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.CheckBoxFormat);
            this.tormetoFlowLayoutPanel4.Location = new System.Drawing.Point(0, 277);
            this.tormetoFlowLayoutPanel4.Name = "tormetoFlowLayoutPanel4";
            this.tormetoFlowLayoutPanel4.Size = new System.Drawing.Size(440, 69);
            this.tormetoFlowLayoutPanel4.TabIndex = 10;
            // 
            // LabeledLineFormat
            // 
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.LabeledLineFormat, true);
            this.LabeledLineFormat.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineFormat.Location = new System.Drawing.Point(0, 9);
            this.LabeledLineFormat.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.LabeledLineFormat.Name = "LabeledLineFormat";
            this.LabeledLineFormat.Size = new System.Drawing.Size(440, 20);
            this.LabeledLineFormat.TabIndex = 1;
            this.LabeledLineFormat.Text = "納品書様式(&E)";
            this.LabeledLineFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxPaperStyle
            // 
            this.ComboBoxPaperStyle.DropDownWidth = 210;
            this.ComboBoxPaperStyle.FormattingEnabled = true;
            this.ComboBoxPaperStyle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxPaperStyle.Items.AddRange(new object[] {
            "連続紙<301,302,303,304>",
            "２連単票<1303,13051,1306>",
            "２連単票受領書付<13052>",
            "３連単票請求書付<1308>",
            "３連単票受領書付<1302,1307>"});
            this.ComboBoxPaperStyle.Location = new System.Drawing.Point(6, 29);
            this.ComboBoxPaperStyle.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.ComboBoxPaperStyle.MaxTextLength = 35;
            this.ComboBoxPaperStyle.Name = "ComboBoxPaperStyle";
            this.ComboBoxPaperStyle.Size = new System.Drawing.Size(210, 20);
            this.ComboBoxPaperStyle.TabIndex = 2;
            this.ComboBoxPaperStyle.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPaperStyle_SelectedIndexChanged);
            // 
            // ComboBoxLineStyle
            // 
            this.ComboBoxLineStyle.DropDownWidth = 120;
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.ComboBoxLineStyle, true);
            this.ComboBoxLineStyle.FormattingEnabled = true;
            this.ComboBoxLineStyle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxLineStyle.Location = new System.Drawing.Point(221, 29);
            this.ComboBoxLineStyle.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.ComboBoxLineStyle.Name = "ComboBoxLineStyle";
            this.ComboBoxLineStyle.Size = new System.Drawing.Size(120, 20);
            this.ComboBoxLineStyle.TabIndex = 3;
            // 
            // CheckBoxFormat
            // 
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.CheckBoxFormat, true);
            this.CheckBoxFormat.Location = new System.Drawing.Point(6, 49);
            this.CheckBoxFormat.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxFormat.MaxTextLength = 35;
            this.CheckBoxFormat.Name = "CheckBoxFormat";
            this.CheckBoxFormat.Size = new System.Drawing.Size(210, 20);
            this.CheckBoxFormat.TabIndex = 4;
            this.CheckBoxFormat.Text = "この様式の得意先のみ対象とする";
            this.CheckBoxFormat.UseVisualStyleBackColor = true;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ButtonOutputItem);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ButtonTotal);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(439, 277);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(106, 69);
            this.tormetoFlowLayoutPanel3.TabIndex = 20;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.ButtonOutputItem, true);
            this.ButtonOutputItem.Location = new System.Drawing.Point(6, 9);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 1;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTotal
            // 
            this.ButtonTotal.Location = new System.Drawing.Point(6, 39);
            this.ButtonTotal.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            this.ButtonTotal.MaxTextLength = 16;
            this.ButtonTotal.Name = "ButtonTotal";
            this.ButtonTotal.Size = new System.Drawing.Size(96, 22);
            this.ButtonTotal.TabIndex = 2;
            this.ButtonTotal.TabStop = false;
            this.ButtonTotal.Text = "消費税行(&S)...";
            this.ButtonTotal.UseVisualStyleBackColor = true;
            this.ButtonTotal.Click += new System.EventHandler(this.ButtonTotal_Click);
            // 
            // LabeledLineSyamei
            // 
            this.LabeledLineSyamei.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSyamei.Location = new System.Drawing.Point(0, 351);
            this.LabeledLineSyamei.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledLineSyamei.Name = "LabeledLineSyamei";
            this.LabeledLineSyamei.Size = new System.Drawing.Size(440, 20);
            this.LabeledLineSyamei.TabIndex = 12;
            this.LabeledLineSyamei.Text = "納品書社名(&F)";
            this.LabeledLineSyamei.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tormetoFlowLayoutPanel5
            // 
            this.tormetoFlowLayoutPanel5.Controls.Add(this.ButtonConveni);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel5, true);
            this.tormetoFlowLayoutPanel5.Location = new System.Drawing.Point(439, 345);
            this.tormetoFlowLayoutPanel5.Name = "tormetoFlowLayoutPanel5";
            this.tormetoFlowLayoutPanel5.Size = new System.Drawing.Size(106, 35);
            this.tormetoFlowLayoutPanel5.TabIndex = 43;
            // 
            // ButtonConveni
            // 
            this.ButtonConveni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.ButtonConveni, true);
            this.ButtonConveni.Location = new System.Drawing.Point(6, 0);
            this.ButtonConveni.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ButtonConveni.MaxTextLength = 16;
            this.ButtonConveni.Name = "ButtonConveni";
            this.ButtonConveni.Size = new System.Drawing.Size(96, 22);
            this.ButtonConveni.TabIndex = 3;
            this.ButtonConveni.TabStop = false;
            this.ButtonConveni.Text = "コンビニ(&Z)...";
            this.ButtonConveni.UseVisualStyleBackColor = true;
            this.ButtonConveni.Click += new System.EventHandler(this.ButtonConveni_Click);
            // 
            // ComboBoxFormat
            // 
            this.ComboBoxFormat.DropDownWidth = 210;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.ComboBoxFormat, true);
            this.ComboBoxFormat.FormattingEnabled = true;
            this.ComboBoxFormat.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxFormat.Items.AddRange(new object[] {
            "連続紙<301,302,303,304>",
            "２連単票<1303,13051,1306>",
            "２連単票受領書付<13052>",
            "３連単票請求書付<1308>",
            "３連単票受領書付<1302,1307>"});
            this.ComboBoxFormat.Location = new System.Drawing.Point(6, 380);
            this.ComboBoxFormat.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.ComboBoxFormat.MaxTextLength = 35;
            this.ComboBoxFormat.Name = "ComboBoxFormat";
            this.ComboBoxFormat.Size = new System.Drawing.Size(210, 20);
            this.ComboBoxFormat.TabIndex = 13;
            // 
            // LabeledLineDirect
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledLineDirect, true);
            this.LabeledLineDirect.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineDirect.Location = new System.Drawing.Point(0, 408);
            this.LabeledLineDirect.Margin = new System.Windows.Forms.Padding(0, 9, 3, 0);
            this.LabeledLineDirect.Name = "LabeledLineDirect";
            this.LabeledLineDirect.Size = new System.Drawing.Size(440, 20);
            this.LabeledLineDirect.TabIndex = 14;
            this.LabeledLineDirect.Text = "直送先に関する条件(&G)";
            this.LabeledLineDirect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxDirect
            // 
            this.LabeledComboBoxDirect.ClientProcess = null;
            this.LabeledComboBoxDirect.DropDownWidth = 120;
            this.LabeledComboBoxDirect.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxDirect.Items.AddRange(new object[] {
            "全伝票",
            "直送伝票",
            "通常伝票"});
            this.LabeledComboBoxDirect.LabelText = "対象伝票";
            this.LabeledComboBoxDirect.Location = new System.Drawing.Point(6, 428);
            this.LabeledComboBoxDirect.Margin = new System.Windows.Forms.Padding(6, 1, 12, 0);
            this.LabeledComboBoxDirect.MaxLabelLength = 15;
            this.LabeledComboBoxDirect.Name = "LabeledComboBoxDirect";
            this.LabeledComboBoxDirect.SelectedIndex = -1;
            this.LabeledComboBoxDirect.SelectedItem = null;
            this.LabeledComboBoxDirect.SelectedText = "";
            this.LabeledComboBoxDirect.SelectedValue = null;
            this.LabeledComboBoxDirect.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxDirect.TabIndex = 15;
            this.LabeledComboBoxDirect.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxDirect_SelectedIndexChanged);
            // 
            // CheckBoxDirect
            // 
            this.CheckBoxDirect.AutoTextSize = false;
            this.CheckBoxDirect.Location = new System.Drawing.Point(227, 428);
            this.CheckBoxDirect.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.CheckBoxDirect.Name = "CheckBoxDirect";
            this.CheckBoxDirect.Size = new System.Drawing.Size(152, 20);
            this.CheckBoxDirect.TabIndex = 16;
            this.CheckBoxDirect.Text = "直送先を宛先にする";
            this.CheckBoxDirect.UseVisualStyleBackColor = true;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 605);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.Name = "ConditionDialog";
            this.OutputRangeVisible = false;
            this.StatusMessage = "出力の種類を選択。";
            this.Text = "H4400ConditionDialog";
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanelTokuisaki.ResumeLayout(false);
            this.tormetoFlowLayoutPanel4.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoFlowLayoutPanel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoRangeDate RangeDateUriagebi;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxDenpyoNo;
        private TORMETO.Controls.TormetoLabel LabelTms;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTokuisaki;
        private TORMETO.Controls.TormetoCodeSet CodeSet1;
        private TORMETO.Controls.TormetoCodeSet CodeSet2;
        private TORMETO.Controls.TormetoCodeSet CodeSet3;
        private TORMETO.Controls.TormetoCodeSet CodeSet4;
        private TORMETO.Controls.TormetoCodeSet CodeSet5;
        private TORMETO.Controls.TormetoCodeSet CodeSet6;
        private TORMETO.Controls.TormetoCodeSet CodeSet7;
        private TORMETO.Controls.TormetoCodeSet CodeSet8;
        private TORMETO.Controls.TormetoCodeSet CodeSet9;
        private TORMETO.Controls.TormetoCodeSet CodeSet10;
        private TORMETO.Controls.TormetoCodeSet CodeSet11;
        private TORMETO.Controls.TormetoCodeSet CodeSet12;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineFormat;
        private TORMETO.Controls.TormetoComboBox ComboBoxPaperStyle;
        private TORMETO.Controls.TormetoComboBox ComboBoxLineStyle;
        private TORMETO.Controls.TormetoCheckBox CheckBoxFormat;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineDirect;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxDirect;
        private TORMETO.Controls.TormetoCheckBox CheckBoxDirect;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine3;
        private TORMETO.Controls.TormetoRangeDate RangeDateTerm;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine4;
        private TORMETO.Controls.TormetoComboBox ComboBoxTanto;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineSyamei;
        private TORMETO.Controls.TormetoComboBox ComboBoxFormat;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel4;
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetBumon;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel5;
        private TORMETO.Controls.TormetoButton ButtonTotal;
        private TORMETO.Controls.TormetoButton ButtonConveni;
        private TORMETO.Controls.TormetoButton ClearTokuisakiButton;
    }
}
