using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledListBoxOutputCondition = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.FlowLayoutPanelUriage = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine9 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateUri = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxDenNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeCodeSetUriBumon = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.LabeledComboBoxOrderUri = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxUnifyUri = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxTargetDenUri = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxSendChokusosakiUri = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateInputDateUri = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabeledLine10 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxUserUri = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanelTokuisaki = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
            this.SearchConditionCollection = new TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchConditionCollection();
            this.tormetoLabeledLine12 = new TORMETO.Controls.TormetoLabeledLine();
            this.CodeSetKobetsu1 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu2 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu3 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu4 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu5 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu6 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu7 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu8 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu9 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu10 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu11 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu12 = new TORMETO.Controls.TormetoCodeSet();
            this.ClearTokuisakiButton = new TORMETO.Controls.TormetoButton();
            this.FlowLayoutPanelJuchu = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine5 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateJuc = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxJucNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeCodeSetJucBumon = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.LabeledComboBoxOrderJuc = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxUnifyJuc = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoLabeledLine6 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxTargetDenJuc = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxSendChokusosakiJuc = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoLabeledLine8 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateInputDateJuc = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabeledLine7 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxUserJuc = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanelChokusosaki = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine11 = new TORMETO.Controls.TormetoLabeledLine();
            this.CodeSetChokusoKobetsu1 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu2 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu3 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu4 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu5 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu6 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu7 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu8 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu9 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu10 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu11 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetChokusoKobetsu12 = new TORMETO.Controls.TormetoCodeSet();
            this.ClearChokusosakiButton = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxFormat = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledNumberBoxBusu = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.CheckBoxFormat = new TORMETO.Controls.TormetoCheckBox();
            this.LabeledDateOkuribi = new TORMETO.Controls.TormetoLabeledDate();
            this.LabeledNumberBoxKoguchi = new TORMETO.Controls.TormetoLabeledNumberBox();
            this.CheckBoxOutputCompanyName = new TORMETO.Controls.TormetoCheckBox();
            this.LabelKiji = new TORMETO.Controls.TormetoLabel();
            this.LabeledTextBoxKiji1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKiji2 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKiji3 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKiji4 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKiji5 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxOutputOldSeino = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxOutputOldYamato = new TORMETO.Controls.TormetoCheckBox();
            this.FlowLayoutPanelUriage.SuspendLayout();
            this.FlowLayoutPanelTokuisaki.SuspendLayout();
            this.FlowLayoutPanelJuchu.SuspendLayout();
            this.FlowLayoutPanelChokusosaki.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 400);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(577, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(585, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(351, 586);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(447, 586);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(525, 586);
            // 
            // LabeledListBoxOutputCondition
            // 
            this.LabeledListBoxOutputCondition.DisplayHeightItemCount = 4;
            this.LabeledListBoxOutputCondition.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledListBoxOutputCondition.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabeledListBoxOutputCondition.LabelText = "発行条件(&U)";
            this.LabeledListBoxOutputCondition.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabeledListBoxOutputCondition.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabeledListBoxOutputCondition.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.LabeledListBoxOutputCondition.ListBoxHeight = 52;
            this.LabeledListBoxOutputCondition.ListBoxItems.AddRange(new object[] {
            "出荷済(売上)",
            "未出荷(受注)",
            "特定の得意先",
            "特定の直送先"});
            this.LabeledListBoxOutputCondition.Location = new System.Drawing.Point(12, 62);
            this.LabeledListBoxOutputCondition.Margin = new System.Windows.Forms.Padding(0);
            this.LabeledListBoxOutputCondition.MaxTextLength = 17;
            this.LabeledListBoxOutputCondition.Name = "LabeledListBoxOutputCondition";
            this.LabeledListBoxOutputCondition.Size = new System.Drawing.Size(102, 72);
            this.LabeledListBoxOutputCondition.TabIndex = 1;
            this.LabeledListBoxOutputCondition.SelectedIndexChanged += new System.EventHandler(this.LabeledListBoxOutputCondition_SelectedIndexChanged);
            // 
            // FlowLayoutPanelUriage
            // 
            this.FlowLayoutPanelUriage.Controls.Add(this.tormetoLabeledLine9);
            this.FlowLayoutPanelUriage.Controls.Add(this.RangeDateUri);
            this.FlowLayoutPanelUriage.Controls.Add(this.RangeNumberBoxDenNo);
            this.FlowLayoutPanelUriage.Controls.Add(this.RangeCodeSetUriBumon);
            this.FlowLayoutPanelUriage.Controls.Add(this.LabeledComboBoxOrderUri);
            this.FlowLayoutPanelUriage.Controls.Add(this.CheckBoxUnifyUri);
            this.FlowLayoutPanelUriage.Controls.Add(this.tormetoLabeledLine1);
            this.FlowLayoutPanelUriage.Controls.Add(this.LabeledComboBoxTargetDenUri);
            this.FlowLayoutPanelUriage.Controls.Add(this.CheckBoxSendChokusosakiUri);
            this.FlowLayoutPanelUriage.Controls.Add(this.tormetoLabeledLine2);
            this.FlowLayoutPanelUriage.Controls.Add(this.RangeDateInputDateUri);
            this.FlowLayoutPanelUriage.Controls.Add(this.tormetoLabeledLine10);
            this.FlowLayoutPanelUriage.Controls.Add(this.LabeledComboBoxUserUri);
            this.FlowLayoutPanelUriage.Location = new System.Drawing.Point(127, 63);
            this.FlowLayoutPanelUriage.Name = "FlowLayoutPanelUriage";
            this.FlowLayoutPanelUriage.Size = new System.Drawing.Size(468, 298);
            this.FlowLayoutPanelUriage.TabIndex = 2;
            // 
            // tormetoLabeledLine9
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.tormetoLabeledLine9, true);
            this.tormetoLabeledLine9.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine9.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine9.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine9.Name = "tormetoLabeledLine9";
            this.tormetoLabeledLine9.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine9.TabIndex = 0;
            this.tormetoLabeledLine9.Text = "発行範囲(&A)";
            this.tormetoLabeledLine9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateUri
            // 
            this.RangeDateUri.AllowEmpty = true;
            this.RangeDateUri.AutoTopMargin = false;
            this.RangeDateUri.CalendarStyle = TORMETO.Controls.CalendarStyle.AlwaysMiddle;
            this.RangeDateUri.ClientProcess = null;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.RangeDateUri, true);
            this.RangeDateUri.Holidays = null;
            this.RangeDateUri.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateUri.Location = new System.Drawing.Point(6, 20);
            this.RangeDateUri.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateUri.MaxLabelLength = 15;
            this.RangeDateUri.Name = "RangeDateUri";
            this.RangeDateUri.RangeGroupBoxText = "売上日";
            this.RangeDateUri.RangeGroupBoxVisible = false;
            this.RangeDateUri.Size = new System.Drawing.Size(428, 20);
            this.RangeDateUri.TabIndex = 1;
            // 
            // RangeNumberBoxDenNo
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.RangeNumberBoxDenNo, true);
            this.RangeNumberBoxDenNo.LabelText = "伝票No";
            this.RangeNumberBoxDenNo.Location = new System.Drawing.Point(6, 45);
            this.RangeNumberBoxDenNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxDenNo.MaxLabelLength = 15;
            this.RangeNumberBoxDenNo.MaxTextLength = 10;
            this.RangeNumberBoxDenNo.Name = "RangeNumberBoxDenNo";
            this.RangeNumberBoxDenNo.ShowCalculator = false;
            this.RangeNumberBoxDenNo.Size = new System.Drawing.Size(240, 20);
            this.RangeNumberBoxDenNo.StatusMsg = null;
            this.RangeNumberBoxDenNo.TabIndex = 2;
            this.RangeNumberBoxDenNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxDenNo.TextFrom = "";
            this.RangeNumberBoxDenNo.TextTo = "";
            // 
            // RangeCodeSetUriBumon
            // 
            this.RangeCodeSetUriBumon.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.RangeCodeSetUriBumon.AutoTopMargin = false;
            this.RangeCodeSetUriBumon.ClientProcess = null;
            this.RangeCodeSetUriBumon.FillZeroFlag = true;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.RangeCodeSetUriBumon, true);
            this.RangeCodeSetUriBumon.LimitLength = 6;
            this.RangeCodeSetUriBumon.Location = new System.Drawing.Point(6, 70);
            this.RangeCodeSetUriBumon.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeCodeSetUriBumon.MaxCodeLength = 8;
            this.RangeCodeSetUriBumon.MaxLabelLength = 15;
            this.RangeCodeSetUriBumon.MaxNameLength = 0;
            this.RangeCodeSetUriBumon.Name = "RangeCodeSetUriBumon";
            this.RangeCodeSetUriBumon.RangeGroupBoxText = "担当部門";
            this.RangeCodeSetUriBumon.RangeGroupBoxVisible = false;
            this.RangeCodeSetUriBumon.Size = new System.Drawing.Size(252, 20);
            this.RangeCodeSetUriBumon.TabIndex = 3;
            this.RangeCodeSetUriBumon.TrimEndMode = true;
            this.RangeCodeSetUriBumon.TrimStartMode = true;
            this.RangeCodeSetUriBumon.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetBumon_ClickFromReferButton2);
            this.RangeCodeSetUriBumon.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetBumon_ClickToReferButton2);
            // 
            // LabeledComboBoxOrderUri
            // 
            this.LabeledComboBoxOrderUri.ClientProcess = null;
            this.LabeledComboBoxOrderUri.DropDownWidth = 120;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.LabeledComboBoxOrderUri, true);
            this.LabeledComboBoxOrderUri.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxOrderUri.Items.AddRange(new object[] {
            "得意先コード順",
            "伝票No順"});
            this.LabeledComboBoxOrderUri.LabelText = "出力順";
            this.LabeledComboBoxOrderUri.Location = new System.Drawing.Point(6, 95);
            this.LabeledComboBoxOrderUri.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledComboBoxOrderUri.MaxLabelLength = 15;
            this.LabeledComboBoxOrderUri.Name = "LabeledComboBoxOrderUri";
            this.LabeledComboBoxOrderUri.SelectedIndex = -1;
            this.LabeledComboBoxOrderUri.SelectedItem = null;
            this.LabeledComboBoxOrderUri.SelectedText = "";
            this.LabeledComboBoxOrderUri.SelectedValue = null;
            this.LabeledComboBoxOrderUri.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxOrderUri.TabIndex = 4;
            // 
            // CheckBoxUnifyUri
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.CheckBoxUnifyUri, true);
            this.CheckBoxUnifyUri.Location = new System.Drawing.Point(6, 115);
            this.CheckBoxUnifyUri.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxUnifyUri.MaxTextLength = 50;
            this.CheckBoxUnifyUri.Name = "CheckBoxUnifyUri";
            this.CheckBoxUnifyUri.Size = new System.Drawing.Size(300, 20);
            this.CheckBoxUnifyUri.TabIndex = 5;
            this.CheckBoxUnifyUri.Text = "複数伝票ある得意先（直送先）は1枚で出力する";
            this.CheckBoxUnifyUri.UseVisualStyleBackColor = true;
            // 
            // tormetoLabeledLine1
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 140);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine1.TabIndex = 6;
            this.tormetoLabeledLine1.Text = "直送伝票に関する条件(&G)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxTargetDenUri
            // 
            this.LabeledComboBoxTargetDenUri.ClientProcess = null;
            this.LabeledComboBoxTargetDenUri.DropDownWidth = 120;
            this.LabeledComboBoxTargetDenUri.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTargetDenUri.Items.AddRange(new object[] {
            "全伝票",
            "直送伝票",
            "通常伝票"});
            this.LabeledComboBoxTargetDenUri.LabelText = "対象伝票";
            this.LabeledComboBoxTargetDenUri.Location = new System.Drawing.Point(6, 160);
            this.LabeledComboBoxTargetDenUri.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxTargetDenUri.MaxLabelLength = 15;
            this.LabeledComboBoxTargetDenUri.Name = "LabeledComboBoxTargetDenUri";
            this.LabeledComboBoxTargetDenUri.SelectedIndex = -1;
            this.LabeledComboBoxTargetDenUri.SelectedItem = null;
            this.LabeledComboBoxTargetDenUri.SelectedText = "";
            this.LabeledComboBoxTargetDenUri.SelectedValue = null;
            this.LabeledComboBoxTargetDenUri.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxTargetDenUri.TabIndex = 7;
            this.LabeledComboBoxTargetDenUri.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxTargetDenUri_SelectedIndexChanged);
            // 
            // CheckBoxSendChokusosakiUri
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.CheckBoxSendChokusosakiUri, true);
            this.CheckBoxSendChokusosakiUri.Location = new System.Drawing.Point(221, 160);
            this.CheckBoxSendChokusosakiUri.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxSendChokusosakiUri.MaxTextLength = 30;
            this.CheckBoxSendChokusosakiUri.Name = "CheckBoxSendChokusosakiUri";
            this.CheckBoxSendChokusosakiUri.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxSendChokusosakiUri.TabIndex = 8;
            this.CheckBoxSendChokusosakiUri.Text = "直送先を宛先にする";
            this.CheckBoxSendChokusosakiUri.UseVisualStyleBackColor = true;
            this.CheckBoxSendChokusosakiUri.CheckedChanged += new System.EventHandler(this.CheckBoxSendChokusosakiUri_CheckedChanged);
            // 
            // tormetoLabeledLine2
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 185);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine2.TabIndex = 9;
            this.tormetoLabeledLine2.Text = "入力期間(&I)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateInputDateUri
            // 
            this.RangeDateInputDateUri.AllowEmpty = true;
            this.RangeDateInputDateUri.AutoTopMargin = false;
            this.RangeDateInputDateUri.CalendarStyle = TORMETO.Controls.CalendarStyle.AlwaysMiddle;
            this.RangeDateInputDateUri.ClientProcess = null;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.RangeDateInputDateUri, true);
            this.RangeDateInputDateUri.Holidays = null;
            this.RangeDateInputDateUri.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateInputDateUri.Location = new System.Drawing.Point(6, 205);
            this.RangeDateInputDateUri.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateInputDateUri.MaxLabelLength = 0;
            this.RangeDateInputDateUri.Name = "RangeDateInputDateUri";
            this.RangeDateInputDateUri.RangeGroupBoxText = "Date";
            this.RangeDateInputDateUri.RangeGroupBoxVisible = false;
            this.RangeDateInputDateUri.Size = new System.Drawing.Size(338, 20);
            this.RangeDateInputDateUri.TabIndex = 10;
            // 
            // tormetoLabeledLine10
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.tormetoLabeledLine10, true);
            this.tormetoLabeledLine10.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine10.Location = new System.Drawing.Point(0, 230);
            this.tormetoLabeledLine10.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine10.Name = "tormetoLabeledLine10";
            this.tormetoLabeledLine10.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine10.TabIndex = 11;
            this.tormetoLabeledLine10.Text = "入力担当者(&C)";
            this.tormetoLabeledLine10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxUserUri
            // 
            this.LabeledComboBoxUserUri.ClientProcess = null;
            this.LabeledComboBoxUserUri.DropDownWidth = 300;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.LabeledComboBoxUserUri, true);
            this.LabeledComboBoxUserUri.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxUserUri.Items.AddRange(new object[] {
            "※指定なし"});
            this.LabeledComboBoxUserUri.LabelText = "ComboBox";
            this.LabeledComboBoxUserUri.Location = new System.Drawing.Point(6, 250);
            this.LabeledComboBoxUserUri.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxUserUri.MaxLabelLength = 0;
            this.LabeledComboBoxUserUri.MaxTextLength = 50;
            this.LabeledComboBoxUserUri.Name = "LabeledComboBoxUserUri";
            this.LabeledComboBoxUserUri.SelectedIndex = -1;
            this.LabeledComboBoxUserUri.SelectedItem = null;
            this.LabeledComboBoxUserUri.SelectedText = "";
            this.LabeledComboBoxUserUri.SelectedValue = null;
            this.LabeledComboBoxUserUri.Size = new System.Drawing.Size(300, 20);
            this.LabeledComboBoxUserUri.TabIndex = 12;
            // 
            // FlowLayoutPanelTokuisaki
            // 
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.tormetoLabeledLine3);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.SearchConditionCollection);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.tormetoLabeledLine12);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu1);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu2);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu3);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu4);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu5);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu6);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu7);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu8);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu9);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu10);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu11);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSetKobetsu12);
            this.FlowLayoutPanelTokuisaki.Controls.Add(this.ClearTokuisakiButton);
            this.FlowLayoutPanelTokuisaki.Location = new System.Drawing.Point(127, 63);
            this.FlowLayoutPanelTokuisaki.Name = "FlowLayoutPanelTokuisaki";
            this.FlowLayoutPanelTokuisaki.Size = new System.Drawing.Size(470, 298);
            this.FlowLayoutPanelTokuisaki.TabIndex = 4;
            // 
            // tormetoLabeledLine3
            // 
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.tormetoLabeledLine3, true);
            this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine3.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
            this.tormetoLabeledLine3.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine3.TabIndex = 1;
            this.tormetoLabeledLine3.Text = "発行範囲(&A)";
            this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SearchConditionCollection
            // 
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.SearchConditionCollection, true);
            this.SearchConditionCollection.Location = new System.Drawing.Point(6, 20);
            this.SearchConditionCollection.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.SearchConditionCollection.Name = "SearchConditionCollection";
            this.SearchConditionCollection.Size = new System.Drawing.Size(139, 21);
            this.SearchConditionCollection.TabIndex = 2;
            this.SearchConditionCollection.RangeCodeSetClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickFromReferButton2);
            this.SearchConditionCollection.RangeCodeSetClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickToReferButton2);
            // 
            // tormetoLabeledLine12
            // 
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.tormetoLabeledLine12, true);
            this.tormetoLabeledLine12.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine12.Location = new System.Drawing.Point(0, 46);
            this.tormetoLabeledLine12.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine12.Name = "tormetoLabeledLine12";
            this.tormetoLabeledLine12.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine12.TabIndex = 3;
            this.tormetoLabeledLine12.Text = "得意先コード個別(&Y)";
            this.tormetoLabeledLine12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetKobetsu1
            // 
            this.CodeSetKobetsu1.AutoTopMargin = false;
            this.CodeSetKobetsu1.ClientProcess = null;
            this.CodeSetKobetsu1.FillZeroFlag = true;
            this.CodeSetKobetsu1.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu1.GroupBoxVisible = false;
            this.CodeSetKobetsu1.LimitLength = 13;
            this.CodeSetKobetsu1.Location = new System.Drawing.Point(6, 66);
            this.CodeSetKobetsu1.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CodeSetKobetsu1.MaxCodeLength = 15;
            this.CodeSetKobetsu1.MaxLabelLength = 0;
            this.CodeSetKobetsu1.MaxNameLength = 0;
            this.CodeSetKobetsu1.Name = "CodeSetKobetsu1";
            this.CodeSetKobetsu1.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu1.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu1.TabIndex = 11;
            this.CodeSetKobetsu1.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu1.TrimEndMode = true;
            this.CodeSetKobetsu1.TrimStartMode = true;
            this.CodeSetKobetsu1.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu2
            // 
            this.CodeSetKobetsu2.AutoTopMargin = false;
            this.CodeSetKobetsu2.ClientProcess = null;
            this.CodeSetKobetsu2.FillZeroFlag = true;
            this.CodeSetKobetsu2.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu2.GroupBoxVisible = false;
            this.CodeSetKobetsu2.LimitLength = 13;
            this.CodeSetKobetsu2.Location = new System.Drawing.Point(114, 66);
            this.CodeSetKobetsu2.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetKobetsu2.MaxCodeLength = 15;
            this.CodeSetKobetsu2.MaxLabelLength = 0;
            this.CodeSetKobetsu2.MaxNameLength = 0;
            this.CodeSetKobetsu2.Name = "CodeSetKobetsu2";
            this.CodeSetKobetsu2.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu2.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu2.TabIndex = 12;
            this.CodeSetKobetsu2.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu2.TrimEndMode = true;
            this.CodeSetKobetsu2.TrimStartMode = true;
            this.CodeSetKobetsu2.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu3
            // 
            this.CodeSetKobetsu3.AutoTopMargin = false;
            this.CodeSetKobetsu3.ClientProcess = null;
            this.CodeSetKobetsu3.FillZeroFlag = true;
            this.CodeSetKobetsu3.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu3.GroupBoxVisible = false;
            this.CodeSetKobetsu3.LimitLength = 13;
            this.CodeSetKobetsu3.Location = new System.Drawing.Point(222, 66);
            this.CodeSetKobetsu3.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetKobetsu3.MaxCodeLength = 15;
            this.CodeSetKobetsu3.MaxLabelLength = 0;
            this.CodeSetKobetsu3.MaxNameLength = 0;
            this.CodeSetKobetsu3.Name = "CodeSetKobetsu3";
            this.CodeSetKobetsu3.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu3.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu3.TabIndex = 13;
            this.CodeSetKobetsu3.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu3.TrimEndMode = true;
            this.CodeSetKobetsu3.TrimStartMode = true;
            this.CodeSetKobetsu3.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu4
            // 
            this.CodeSetKobetsu4.AutoTopMargin = false;
            this.CodeSetKobetsu4.ClientProcess = null;
            this.CodeSetKobetsu4.FillZeroFlag = true;
            this.CodeSetKobetsu4.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSetKobetsu4, true);
            this.CodeSetKobetsu4.GroupBoxVisible = false;
            this.CodeSetKobetsu4.LimitLength = 13;
            this.CodeSetKobetsu4.Location = new System.Drawing.Point(330, 66);
            this.CodeSetKobetsu4.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetKobetsu4.MaxCodeLength = 15;
            this.CodeSetKobetsu4.MaxLabelLength = 0;
            this.CodeSetKobetsu4.MaxNameLength = 0;
            this.CodeSetKobetsu4.Name = "CodeSetKobetsu4";
            this.CodeSetKobetsu4.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu4.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu4.TabIndex = 14;
            this.CodeSetKobetsu4.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu4.TrimEndMode = true;
            this.CodeSetKobetsu4.TrimStartMode = true;
            this.CodeSetKobetsu4.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu5
            // 
            this.CodeSetKobetsu5.AutoTopMargin = false;
            this.CodeSetKobetsu5.ClientProcess = null;
            this.CodeSetKobetsu5.FillZeroFlag = true;
            this.CodeSetKobetsu5.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu5.GroupBoxVisible = false;
            this.CodeSetKobetsu5.LimitLength = 13;
            this.CodeSetKobetsu5.Location = new System.Drawing.Point(6, 85);
            this.CodeSetKobetsu5.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetKobetsu5.MaxCodeLength = 15;
            this.CodeSetKobetsu5.MaxLabelLength = 0;
            this.CodeSetKobetsu5.MaxNameLength = 0;
            this.CodeSetKobetsu5.Name = "CodeSetKobetsu5";
            this.CodeSetKobetsu5.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu5.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu5.TabIndex = 15;
            this.CodeSetKobetsu5.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu5.TrimEndMode = true;
            this.CodeSetKobetsu5.TrimStartMode = true;
            this.CodeSetKobetsu5.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu6
            // 
            this.CodeSetKobetsu6.AutoTopMargin = false;
            this.CodeSetKobetsu6.ClientProcess = null;
            this.CodeSetKobetsu6.FillZeroFlag = true;
            this.CodeSetKobetsu6.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu6.GroupBoxVisible = false;
            this.CodeSetKobetsu6.LimitLength = 13;
            this.CodeSetKobetsu6.Location = new System.Drawing.Point(114, 85);
            this.CodeSetKobetsu6.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu6.MaxCodeLength = 15;
            this.CodeSetKobetsu6.MaxLabelLength = 0;
            this.CodeSetKobetsu6.MaxNameLength = 0;
            this.CodeSetKobetsu6.Name = "CodeSetKobetsu6";
            this.CodeSetKobetsu6.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu6.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu6.TabIndex = 16;
            this.CodeSetKobetsu6.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu6.TrimEndMode = true;
            this.CodeSetKobetsu6.TrimStartMode = true;
            this.CodeSetKobetsu6.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu7
            // 
            this.CodeSetKobetsu7.AutoTopMargin = false;
            this.CodeSetKobetsu7.ClientProcess = null;
            this.CodeSetKobetsu7.FillZeroFlag = true;
            this.CodeSetKobetsu7.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu7.GroupBoxVisible = false;
            this.CodeSetKobetsu7.LimitLength = 13;
            this.CodeSetKobetsu7.Location = new System.Drawing.Point(222, 85);
            this.CodeSetKobetsu7.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu7.MaxCodeLength = 15;
            this.CodeSetKobetsu7.MaxLabelLength = 0;
            this.CodeSetKobetsu7.MaxNameLength = 0;
            this.CodeSetKobetsu7.Name = "CodeSetKobetsu7";
            this.CodeSetKobetsu7.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu7.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu7.TabIndex = 17;
            this.CodeSetKobetsu7.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu7.TrimEndMode = true;
            this.CodeSetKobetsu7.TrimStartMode = true;
            this.CodeSetKobetsu7.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu8
            // 
            this.CodeSetKobetsu8.AutoTopMargin = false;
            this.CodeSetKobetsu8.ClientProcess = null;
            this.CodeSetKobetsu8.FillZeroFlag = true;
            this.CodeSetKobetsu8.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSetKobetsu8, true);
            this.CodeSetKobetsu8.GroupBoxVisible = false;
            this.CodeSetKobetsu8.LimitLength = 13;
            this.CodeSetKobetsu8.Location = new System.Drawing.Point(330, 85);
            this.CodeSetKobetsu8.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu8.MaxCodeLength = 15;
            this.CodeSetKobetsu8.MaxLabelLength = 0;
            this.CodeSetKobetsu8.MaxNameLength = 0;
            this.CodeSetKobetsu8.Name = "CodeSetKobetsu8";
            this.CodeSetKobetsu8.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu8.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu8.TabIndex = 18;
            this.CodeSetKobetsu8.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu8.TrimEndMode = true;
            this.CodeSetKobetsu8.TrimStartMode = true;
            this.CodeSetKobetsu8.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu9
            // 
            this.CodeSetKobetsu9.AutoTopMargin = false;
            this.CodeSetKobetsu9.ClientProcess = null;
            this.CodeSetKobetsu9.FillZeroFlag = true;
            this.CodeSetKobetsu9.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu9.GroupBoxVisible = false;
            this.CodeSetKobetsu9.LimitLength = 13;
            this.CodeSetKobetsu9.Location = new System.Drawing.Point(6, 104);
            this.CodeSetKobetsu9.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetKobetsu9.MaxCodeLength = 15;
            this.CodeSetKobetsu9.MaxLabelLength = 0;
            this.CodeSetKobetsu9.MaxNameLength = 0;
            this.CodeSetKobetsu9.Name = "CodeSetKobetsu9";
            this.CodeSetKobetsu9.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu9.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu9.TabIndex = 19;
            this.CodeSetKobetsu9.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu9.TrimEndMode = true;
            this.CodeSetKobetsu9.TrimStartMode = true;
            this.CodeSetKobetsu9.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu10
            // 
            this.CodeSetKobetsu10.AutoTopMargin = false;
            this.CodeSetKobetsu10.ClientProcess = null;
            this.CodeSetKobetsu10.FillZeroFlag = true;
            this.CodeSetKobetsu10.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu10.GroupBoxVisible = false;
            this.CodeSetKobetsu10.LimitLength = 13;
            this.CodeSetKobetsu10.Location = new System.Drawing.Point(114, 104);
            this.CodeSetKobetsu10.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu10.MaxCodeLength = 15;
            this.CodeSetKobetsu10.MaxLabelLength = 0;
            this.CodeSetKobetsu10.MaxNameLength = 0;
            this.CodeSetKobetsu10.Name = "CodeSetKobetsu10";
            this.CodeSetKobetsu10.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu10.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu10.TabIndex = 20;
            this.CodeSetKobetsu10.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu10.TrimEndMode = true;
            this.CodeSetKobetsu10.TrimStartMode = true;
            this.CodeSetKobetsu10.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu11
            // 
            this.CodeSetKobetsu11.AutoTopMargin = false;
            this.CodeSetKobetsu11.ClientProcess = null;
            this.CodeSetKobetsu11.FillZeroFlag = true;
            this.CodeSetKobetsu11.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetKobetsu11.GroupBoxVisible = false;
            this.CodeSetKobetsu11.LimitLength = 13;
            this.CodeSetKobetsu11.Location = new System.Drawing.Point(222, 104);
            this.CodeSetKobetsu11.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu11.MaxCodeLength = 15;
            this.CodeSetKobetsu11.MaxLabelLength = 0;
            this.CodeSetKobetsu11.MaxNameLength = 0;
            this.CodeSetKobetsu11.Name = "CodeSetKobetsu11";
            this.CodeSetKobetsu11.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu11.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu11.TabIndex = 21;
            this.CodeSetKobetsu11.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu11.TrimEndMode = true;
            this.CodeSetKobetsu11.TrimStartMode = true;
            this.CodeSetKobetsu11.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu12
            // 
            this.CodeSetKobetsu12.AutoTopMargin = false;
            this.CodeSetKobetsu12.ClientProcess = null;
            this.CodeSetKobetsu12.FillZeroFlag = true;
            this.CodeSetKobetsu12.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSetKobetsu12, true);
            this.CodeSetKobetsu12.GroupBoxVisible = false;
            this.CodeSetKobetsu12.LimitLength = 13;
            this.CodeSetKobetsu12.Location = new System.Drawing.Point(330, 104);
            this.CodeSetKobetsu12.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu12.MaxCodeLength = 15;
            this.CodeSetKobetsu12.MaxLabelLength = 0;
            this.CodeSetKobetsu12.MaxNameLength = 0;
            this.CodeSetKobetsu12.Name = "CodeSetKobetsu12";
            this.CodeSetKobetsu12.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu12.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu12.TabIndex = 22;
            this.CodeSetKobetsu12.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu12.TrimEndMode = true;
            this.CodeSetKobetsu12.TrimStartMode = true;
            this.CodeSetKobetsu12.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // ClearTokuisakiButton
            // 
            this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.ClearTokuisakiButton, true);
            this.ClearTokuisakiButton.Location = new System.Drawing.Point(0, 129);
            this.ClearTokuisakiButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ClearTokuisakiButton.MaxTextLength = 16;
            this.ClearTokuisakiButton.Name = "ClearTokuisakiButton";
            this.ClearTokuisakiButton.Size = new System.Drawing.Size(96, 22);
            this.ClearTokuisakiButton.TabIndex = 23;
            this.ClearTokuisakiButton.TabStop = false;
            this.ClearTokuisakiButton.Text = "全得意先消去(&X)";
            this.ClearTokuisakiButton.UseVisualStyleBackColor = true;
            this.ClearTokuisakiButton.Click += new System.EventHandler(this.ClearTokuisakiButton_Click);
            // 
            // FlowLayoutPanelJuchu
            // 
            this.FlowLayoutPanelJuchu.Controls.Add(this.tormetoLabeledLine5);
            this.FlowLayoutPanelJuchu.Controls.Add(this.RangeDateJuc);
            this.FlowLayoutPanelJuchu.Controls.Add(this.RangeNumberBoxJucNo);
            this.FlowLayoutPanelJuchu.Controls.Add(this.RangeCodeSetJucBumon);
            this.FlowLayoutPanelJuchu.Controls.Add(this.LabeledComboBoxOrderJuc);
            this.FlowLayoutPanelJuchu.Controls.Add(this.CheckBoxUnifyJuc);
            this.FlowLayoutPanelJuchu.Controls.Add(this.tormetoLabeledLine6);
            this.FlowLayoutPanelJuchu.Controls.Add(this.LabeledComboBoxTargetDenJuc);
            this.FlowLayoutPanelJuchu.Controls.Add(this.CheckBoxSendChokusosakiJuc);
            this.FlowLayoutPanelJuchu.Controls.Add(this.tormetoLabeledLine8);
            this.FlowLayoutPanelJuchu.Controls.Add(this.RangeDateInputDateJuc);
            this.FlowLayoutPanelJuchu.Controls.Add(this.tormetoLabeledLine7);
            this.FlowLayoutPanelJuchu.Controls.Add(this.LabeledComboBoxUserJuc);
            this.FlowLayoutPanelJuchu.Location = new System.Drawing.Point(127, 63);
            this.FlowLayoutPanelJuchu.Name = "FlowLayoutPanelJuchu";
            this.FlowLayoutPanelJuchu.Size = new System.Drawing.Size(470, 298);
            this.FlowLayoutPanelJuchu.TabIndex = 3;
            // 
            // tormetoLabeledLine5
            // 
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.tormetoLabeledLine5, true);
            this.tormetoLabeledLine5.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine5.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine5.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine5.Name = "tormetoLabeledLine5";
            this.tormetoLabeledLine5.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine5.TabIndex = 0;
            this.tormetoLabeledLine5.Text = "発行範囲(&A)";
            this.tormetoLabeledLine5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateJuc
            // 
            this.RangeDateJuc.AllowEmpty = true;
            this.RangeDateJuc.AutoTopMargin = false;
            this.RangeDateJuc.CalendarStyle = TORMETO.Controls.CalendarStyle.AlwaysMiddle;
            this.RangeDateJuc.ClientProcess = null;
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.RangeDateJuc, true);
            this.RangeDateJuc.Holidays = null;
            this.RangeDateJuc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateJuc.Location = new System.Drawing.Point(6, 20);
            this.RangeDateJuc.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateJuc.MaxLabelLength = 15;
            this.RangeDateJuc.Name = "RangeDateJuc";
            this.RangeDateJuc.RangeGroupBoxText = "受注日";
            this.RangeDateJuc.RangeGroupBoxVisible = false;
            this.RangeDateJuc.Size = new System.Drawing.Size(428, 20);
            this.RangeDateJuc.TabIndex = 1;
            // 
            // RangeNumberBoxJucNo
            // 
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.RangeNumberBoxJucNo, true);
            this.RangeNumberBoxJucNo.LabelText = "受注No";
            this.RangeNumberBoxJucNo.Location = new System.Drawing.Point(6, 45);
            this.RangeNumberBoxJucNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxJucNo.MaxLabelLength = 15;
            this.RangeNumberBoxJucNo.MaxTextLength = 10;
            this.RangeNumberBoxJucNo.Name = "RangeNumberBoxJucNo";
            this.RangeNumberBoxJucNo.ShowCalculator = false;
            this.RangeNumberBoxJucNo.Size = new System.Drawing.Size(240, 20);
            this.RangeNumberBoxJucNo.StatusMsg = null;
            this.RangeNumberBoxJucNo.TabIndex = 2;
            this.RangeNumberBoxJucNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxJucNo.TextFrom = "";
            this.RangeNumberBoxJucNo.TextTo = "";
            // 
            // RangeCodeSetJucBumon
            // 
            this.RangeCodeSetJucBumon.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.RangeCodeSetJucBumon.AutoTopMargin = false;
            this.RangeCodeSetJucBumon.ClientProcess = null;
            this.RangeCodeSetJucBumon.FillZeroFlag = true;
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.RangeCodeSetJucBumon, true);
            this.RangeCodeSetJucBumon.LimitLength = 6;
            this.RangeCodeSetJucBumon.Location = new System.Drawing.Point(6, 70);
            this.RangeCodeSetJucBumon.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeCodeSetJucBumon.MaxCodeLength = 8;
            this.RangeCodeSetJucBumon.MaxLabelLength = 15;
            this.RangeCodeSetJucBumon.MaxNameLength = 0;
            this.RangeCodeSetJucBumon.Name = "RangeCodeSetJucBumon";
            this.RangeCodeSetJucBumon.RangeGroupBoxText = "担当部門";
            this.RangeCodeSetJucBumon.RangeGroupBoxVisible = false;
            this.RangeCodeSetJucBumon.Size = new System.Drawing.Size(252, 20);
            this.RangeCodeSetJucBumon.TabIndex = 3;
            this.RangeCodeSetJucBumon.TrimEndMode = true;
            this.RangeCodeSetJucBumon.TrimStartMode = true;
            this.RangeCodeSetJucBumon.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetBumon_ClickFromReferButton2);
            this.RangeCodeSetJucBumon.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetBumon_ClickToReferButton2);
            // 
            // LabeledComboBoxOrderJuc
            // 
            this.LabeledComboBoxOrderJuc.ClientProcess = null;
            this.LabeledComboBoxOrderJuc.DropDownWidth = 120;
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.LabeledComboBoxOrderJuc, true);
            this.LabeledComboBoxOrderJuc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxOrderJuc.Items.AddRange(new object[] {
            "得意先コード順",
            "受注No順"});
            this.LabeledComboBoxOrderJuc.LabelText = "出力順";
            this.LabeledComboBoxOrderJuc.Location = new System.Drawing.Point(6, 95);
            this.LabeledComboBoxOrderJuc.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledComboBoxOrderJuc.MaxLabelLength = 15;
            this.LabeledComboBoxOrderJuc.Name = "LabeledComboBoxOrderJuc";
            this.LabeledComboBoxOrderJuc.SelectedIndex = -1;
            this.LabeledComboBoxOrderJuc.SelectedItem = null;
            this.LabeledComboBoxOrderJuc.SelectedText = "";
            this.LabeledComboBoxOrderJuc.SelectedValue = null;
            this.LabeledComboBoxOrderJuc.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxOrderJuc.TabIndex = 4;
            // 
            // CheckBoxUnifyJuc
            // 
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.CheckBoxUnifyJuc, true);
            this.CheckBoxUnifyJuc.Location = new System.Drawing.Point(6, 115);
            this.CheckBoxUnifyJuc.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxUnifyJuc.MaxTextLength = 50;
            this.CheckBoxUnifyJuc.Name = "CheckBoxUnifyJuc";
            this.CheckBoxUnifyJuc.Size = new System.Drawing.Size(300, 20);
            this.CheckBoxUnifyJuc.TabIndex = 5;
            this.CheckBoxUnifyJuc.Text = "複数伝票ある得意先（直送先）は1枚で出力する";
            this.CheckBoxUnifyJuc.UseVisualStyleBackColor = true;
            // 
            // tormetoLabeledLine6
            // 
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.tormetoLabeledLine6, true);
            this.tormetoLabeledLine6.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine6.Location = new System.Drawing.Point(0, 140);
            this.tormetoLabeledLine6.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine6.Name = "tormetoLabeledLine6";
            this.tormetoLabeledLine6.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine6.TabIndex = 6;
            this.tormetoLabeledLine6.Text = "直送伝票に関する条件(&G)";
            this.tormetoLabeledLine6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxTargetDenJuc
            // 
            this.LabeledComboBoxTargetDenJuc.ClientProcess = null;
            this.LabeledComboBoxTargetDenJuc.DropDownWidth = 120;
            this.LabeledComboBoxTargetDenJuc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTargetDenJuc.Items.AddRange(new object[] {
            "全伝票",
            "直送伝票",
            "通常伝票"});
            this.LabeledComboBoxTargetDenJuc.LabelText = "対象伝票";
            this.LabeledComboBoxTargetDenJuc.Location = new System.Drawing.Point(6, 160);
            this.LabeledComboBoxTargetDenJuc.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxTargetDenJuc.MaxLabelLength = 15;
            this.LabeledComboBoxTargetDenJuc.Name = "LabeledComboBoxTargetDenJuc";
            this.LabeledComboBoxTargetDenJuc.SelectedIndex = -1;
            this.LabeledComboBoxTargetDenJuc.SelectedItem = null;
            this.LabeledComboBoxTargetDenJuc.SelectedText = "";
            this.LabeledComboBoxTargetDenJuc.SelectedValue = null;
            this.LabeledComboBoxTargetDenJuc.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxTargetDenJuc.TabIndex = 7;
            this.LabeledComboBoxTargetDenJuc.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxTargetDenJuc_SelectedIndexChanged);
            // 
            // CheckBoxSendChokusosakiJuc
            // 
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.CheckBoxSendChokusosakiJuc, true);
            this.CheckBoxSendChokusosakiJuc.Location = new System.Drawing.Point(221, 160);
            this.CheckBoxSendChokusosakiJuc.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxSendChokusosakiJuc.MaxTextLength = 30;
            this.CheckBoxSendChokusosakiJuc.Name = "CheckBoxSendChokusosakiJuc";
            this.CheckBoxSendChokusosakiJuc.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxSendChokusosakiJuc.TabIndex = 8;
            this.CheckBoxSendChokusosakiJuc.Text = "直送先を宛先にする";
            this.CheckBoxSendChokusosakiJuc.UseVisualStyleBackColor = true;
            this.CheckBoxSendChokusosakiJuc.CheckedChanged += new System.EventHandler(this.CheckBoxSendChokusosakiJuc_CheckedChanged);
            // 
            // tormetoLabeledLine8
            // 
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.tormetoLabeledLine8, true);
            this.tormetoLabeledLine8.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine8.Location = new System.Drawing.Point(0, 185);
            this.tormetoLabeledLine8.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine8.Name = "tormetoLabeledLine8";
            this.tormetoLabeledLine8.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine8.TabIndex = 9;
            this.tormetoLabeledLine8.Text = "入力期間(&I)";
            this.tormetoLabeledLine8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateInputDateJuc
            // 
            this.RangeDateInputDateJuc.AllowEmpty = true;
            this.RangeDateInputDateJuc.AutoScroll = true;
            this.RangeDateInputDateJuc.AutoTopMargin = false;
            this.RangeDateInputDateJuc.CalendarStyle = TORMETO.Controls.CalendarStyle.AlwaysMiddle;
            this.RangeDateInputDateJuc.ClientProcess = null;
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.RangeDateInputDateJuc, true);
            this.RangeDateInputDateJuc.Holidays = null;
            this.RangeDateInputDateJuc.Location = new System.Drawing.Point(6, 205);
            this.RangeDateInputDateJuc.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateInputDateJuc.MaxLabelLength = 0;
            this.RangeDateInputDateJuc.Name = "RangeDateInputDateJuc";
            this.RangeDateInputDateJuc.RangeGroupBoxText = "Date";
            this.RangeDateInputDateJuc.RangeGroupBoxVisible = false;
            this.RangeDateInputDateJuc.Size = new System.Drawing.Size(338, 20);
            this.RangeDateInputDateJuc.TabIndex = 10;
            // 
            // tormetoLabeledLine7
            // 
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.tormetoLabeledLine7, true);
            this.tormetoLabeledLine7.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine7.Location = new System.Drawing.Point(0, 230);
            this.tormetoLabeledLine7.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine7.Name = "tormetoLabeledLine7";
            this.tormetoLabeledLine7.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine7.TabIndex = 11;
            this.tormetoLabeledLine7.Text = "入力担当者(&C)";
            this.tormetoLabeledLine7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxUserJuc
            // 
            this.LabeledComboBoxUserJuc.ClientProcess = null;
            this.LabeledComboBoxUserJuc.DropDownWidth = 300;
            this.FlowLayoutPanelJuchu.SetFlowBreak(this.LabeledComboBoxUserJuc, true);
            this.LabeledComboBoxUserJuc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxUserJuc.Items.AddRange(new object[] {
            "※指定なし"});
            this.LabeledComboBoxUserJuc.LabelText = "ComboBox";
            this.LabeledComboBoxUserJuc.Location = new System.Drawing.Point(6, 250);
            this.LabeledComboBoxUserJuc.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxUserJuc.MaxLabelLength = 0;
            this.LabeledComboBoxUserJuc.MaxTextLength = 50;
            this.LabeledComboBoxUserJuc.Name = "LabeledComboBoxUserJuc";
            this.LabeledComboBoxUserJuc.SelectedIndex = -1;
            this.LabeledComboBoxUserJuc.SelectedItem = null;
            this.LabeledComboBoxUserJuc.SelectedText = "";
            this.LabeledComboBoxUserJuc.SelectedValue = null;
            this.LabeledComboBoxUserJuc.Size = new System.Drawing.Size(300, 20);
            this.LabeledComboBoxUserJuc.TabIndex = 12;
            // 
            // FlowLayoutPanelChokusosaki
            // 
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.tormetoLabeledLine11);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu1);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu2);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu3);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu4);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu5);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu6);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu7);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu8);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu9);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu10);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu11);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.CodeSetChokusoKobetsu12);
            this.FlowLayoutPanelChokusosaki.Controls.Add(this.ClearChokusosakiButton);
            this.FlowLayoutPanelChokusosaki.Location = new System.Drawing.Point(127, 63);
            this.FlowLayoutPanelChokusosaki.Name = "FlowLayoutPanelChokusosaki";
            this.FlowLayoutPanelChokusosaki.Size = new System.Drawing.Size(470, 298);
            this.FlowLayoutPanelChokusosaki.TabIndex = 5;
            // 
            // tormetoLabeledLine11
            // 
            this.FlowLayoutPanelChokusosaki.SetFlowBreak(this.tormetoLabeledLine11, true);
            this.tormetoLabeledLine11.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine11.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine11.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine11.Name = "tormetoLabeledLine11";
            this.tormetoLabeledLine11.Size = new System.Drawing.Size(468, 20);
            this.tormetoLabeledLine11.TabIndex = 1;
            this.tormetoLabeledLine11.Text = "直送先コード個別(&Y)";
            this.tormetoLabeledLine11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetChokusoKobetsu1
            // 
            this.CodeSetChokusoKobetsu1.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu1.ClientProcess = null;
            this.CodeSetChokusoKobetsu1.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu1.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu1.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu1.LimitLength = 13;
            this.CodeSetChokusoKobetsu1.Location = new System.Drawing.Point(6, 20);
            this.CodeSetChokusoKobetsu1.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CodeSetChokusoKobetsu1.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu1.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu1.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu1.Name = "CodeSetChokusoKobetsu1";
            this.CodeSetChokusoKobetsu1.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu1.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu1.TabIndex = 11;
            this.CodeSetChokusoKobetsu1.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu1.TrimEndMode = true;
            this.CodeSetChokusoKobetsu1.TrimStartMode = true;
            this.CodeSetChokusoKobetsu1.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu2
            // 
            this.CodeSetChokusoKobetsu2.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu2.ClientProcess = null;
            this.CodeSetChokusoKobetsu2.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu2.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu2.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu2.LimitLength = 13;
            this.CodeSetChokusoKobetsu2.Location = new System.Drawing.Point(114, 20);
            this.CodeSetChokusoKobetsu2.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetChokusoKobetsu2.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu2.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu2.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu2.Name = "CodeSetChokusoKobetsu2";
            this.CodeSetChokusoKobetsu2.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu2.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu2.TabIndex = 12;
            this.CodeSetChokusoKobetsu2.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu2.TrimEndMode = true;
            this.CodeSetChokusoKobetsu2.TrimStartMode = true;
            this.CodeSetChokusoKobetsu2.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu3
            // 
            this.CodeSetChokusoKobetsu3.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu3.ClientProcess = null;
            this.CodeSetChokusoKobetsu3.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu3.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu3.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu3.LimitLength = 13;
            this.CodeSetChokusoKobetsu3.Location = new System.Drawing.Point(222, 20);
            this.CodeSetChokusoKobetsu3.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetChokusoKobetsu3.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu3.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu3.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu3.Name = "CodeSetChokusoKobetsu3";
            this.CodeSetChokusoKobetsu3.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu3.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu3.TabIndex = 13;
            this.CodeSetChokusoKobetsu3.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu3.TrimEndMode = true;
            this.CodeSetChokusoKobetsu3.TrimStartMode = true;
            this.CodeSetChokusoKobetsu3.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu4
            // 
            this.CodeSetChokusoKobetsu4.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu4.ClientProcess = null;
            this.CodeSetChokusoKobetsu4.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu4.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelChokusosaki.SetFlowBreak(this.CodeSetChokusoKobetsu4, true);
            this.CodeSetChokusoKobetsu4.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu4.LimitLength = 13;
            this.CodeSetChokusoKobetsu4.Location = new System.Drawing.Point(330, 20);
            this.CodeSetChokusoKobetsu4.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetChokusoKobetsu4.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu4.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu4.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu4.Name = "CodeSetChokusoKobetsu4";
            this.CodeSetChokusoKobetsu4.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu4.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu4.TabIndex = 14;
            this.CodeSetChokusoKobetsu4.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu4.TrimEndMode = true;
            this.CodeSetChokusoKobetsu4.TrimStartMode = true;
            this.CodeSetChokusoKobetsu4.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu5
            // 
            this.CodeSetChokusoKobetsu5.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu5.ClientProcess = null;
            this.CodeSetChokusoKobetsu5.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu5.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu5.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu5.LimitLength = 13;
            this.CodeSetChokusoKobetsu5.Location = new System.Drawing.Point(6, 39);
            this.CodeSetChokusoKobetsu5.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetChokusoKobetsu5.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu5.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu5.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu5.Name = "CodeSetChokusoKobetsu5";
            this.CodeSetChokusoKobetsu5.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu5.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu5.TabIndex = 15;
            this.CodeSetChokusoKobetsu5.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu5.TrimEndMode = true;
            this.CodeSetChokusoKobetsu5.TrimStartMode = true;
            this.CodeSetChokusoKobetsu5.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu6
            // 
            this.CodeSetChokusoKobetsu6.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu6.ClientProcess = null;
            this.CodeSetChokusoKobetsu6.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu6.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu6.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu6.LimitLength = 13;
            this.CodeSetChokusoKobetsu6.Location = new System.Drawing.Point(114, 39);
            this.CodeSetChokusoKobetsu6.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetChokusoKobetsu6.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu6.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu6.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu6.Name = "CodeSetChokusoKobetsu6";
            this.CodeSetChokusoKobetsu6.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu6.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu6.TabIndex = 16;
            this.CodeSetChokusoKobetsu6.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu6.TrimEndMode = true;
            this.CodeSetChokusoKobetsu6.TrimStartMode = true;
            this.CodeSetChokusoKobetsu6.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu7
            // 
            this.CodeSetChokusoKobetsu7.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu7.ClientProcess = null;
            this.CodeSetChokusoKobetsu7.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu7.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu7.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu7.LimitLength = 13;
            this.CodeSetChokusoKobetsu7.Location = new System.Drawing.Point(222, 39);
            this.CodeSetChokusoKobetsu7.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetChokusoKobetsu7.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu7.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu7.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu7.Name = "CodeSetChokusoKobetsu7";
            this.CodeSetChokusoKobetsu7.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu7.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu7.TabIndex = 17;
            this.CodeSetChokusoKobetsu7.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu7.TrimEndMode = true;
            this.CodeSetChokusoKobetsu7.TrimStartMode = true;
            this.CodeSetChokusoKobetsu7.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu8
            // 
            this.CodeSetChokusoKobetsu8.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu8.ClientProcess = null;
            this.CodeSetChokusoKobetsu8.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu8.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelChokusosaki.SetFlowBreak(this.CodeSetChokusoKobetsu8, true);
            this.CodeSetChokusoKobetsu8.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu8.LimitLength = 13;
            this.CodeSetChokusoKobetsu8.Location = new System.Drawing.Point(330, 39);
            this.CodeSetChokusoKobetsu8.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetChokusoKobetsu8.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu8.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu8.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu8.Name = "CodeSetChokusoKobetsu8";
            this.CodeSetChokusoKobetsu8.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu8.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu8.TabIndex = 18;
            this.CodeSetChokusoKobetsu8.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu8.TrimEndMode = true;
            this.CodeSetChokusoKobetsu8.TrimStartMode = true;
            this.CodeSetChokusoKobetsu8.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu9
            // 
            this.CodeSetChokusoKobetsu9.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu9.ClientProcess = null;
            this.CodeSetChokusoKobetsu9.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu9.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu9.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu9.LimitLength = 13;
            this.CodeSetChokusoKobetsu9.Location = new System.Drawing.Point(6, 58);
            this.CodeSetChokusoKobetsu9.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetChokusoKobetsu9.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu9.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu9.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu9.Name = "CodeSetChokusoKobetsu9";
            this.CodeSetChokusoKobetsu9.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu9.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu9.TabIndex = 19;
            this.CodeSetChokusoKobetsu9.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu9.TrimEndMode = true;
            this.CodeSetChokusoKobetsu9.TrimStartMode = true;
            this.CodeSetChokusoKobetsu9.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu10
            // 
            this.CodeSetChokusoKobetsu10.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu10.ClientProcess = null;
            this.CodeSetChokusoKobetsu10.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu10.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu10.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu10.LimitLength = 13;
            this.CodeSetChokusoKobetsu10.Location = new System.Drawing.Point(114, 58);
            this.CodeSetChokusoKobetsu10.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetChokusoKobetsu10.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu10.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu10.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu10.Name = "CodeSetChokusoKobetsu10";
            this.CodeSetChokusoKobetsu10.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu10.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu10.TabIndex = 20;
            this.CodeSetChokusoKobetsu10.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu10.TrimEndMode = true;
            this.CodeSetChokusoKobetsu10.TrimStartMode = true;
            this.CodeSetChokusoKobetsu10.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu11
            // 
            this.CodeSetChokusoKobetsu11.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu11.ClientProcess = null;
            this.CodeSetChokusoKobetsu11.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu11.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.CodeSetChokusoKobetsu11.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu11.LimitLength = 13;
            this.CodeSetChokusoKobetsu11.Location = new System.Drawing.Point(222, 58);
            this.CodeSetChokusoKobetsu11.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetChokusoKobetsu11.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu11.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu11.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu11.Name = "CodeSetChokusoKobetsu11";
            this.CodeSetChokusoKobetsu11.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu11.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu11.TabIndex = 21;
            this.CodeSetChokusoKobetsu11.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu11.TrimEndMode = true;
            this.CodeSetChokusoKobetsu11.TrimStartMode = true;
            this.CodeSetChokusoKobetsu11.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // CodeSetChokusoKobetsu12
            // 
            this.CodeSetChokusoKobetsu12.AutoTopMargin = false;
            this.CodeSetChokusoKobetsu12.ClientProcess = null;
            this.CodeSetChokusoKobetsu12.FillZeroFlag = true;
            this.CodeSetChokusoKobetsu12.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanelChokusosaki.SetFlowBreak(this.CodeSetChokusoKobetsu12, true);
            this.CodeSetChokusoKobetsu12.GroupBoxVisible = false;
            this.CodeSetChokusoKobetsu12.LimitLength = 13;
            this.CodeSetChokusoKobetsu12.Location = new System.Drawing.Point(330, 58);
            this.CodeSetChokusoKobetsu12.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetChokusoKobetsu12.MaxCodeLength = 15;
            this.CodeSetChokusoKobetsu12.MaxLabelLength = 0;
            this.CodeSetChokusoKobetsu12.MaxNameLength = 0;
            this.CodeSetChokusoKobetsu12.Name = "CodeSetChokusoKobetsu12";
            this.CodeSetChokusoKobetsu12.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu12.Size = new System.Drawing.Size(108, 20);
            this.CodeSetChokusoKobetsu12.TabIndex = 22;
            this.CodeSetChokusoKobetsu12.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetChokusoKobetsu12.TrimEndMode = true;
            this.CodeSetChokusoKobetsu12.TrimStartMode = true;
            this.CodeSetChokusoKobetsu12.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetChokusoKobetsu_ClickReferButton2);
            // 
            // ClearChokusosakiButton
            // 
            this.FlowLayoutPanelChokusosaki.SetFlowBreak(this.ClearChokusosakiButton, true);
            this.ClearChokusosakiButton.Location = new System.Drawing.Point(0, 83);
            this.ClearChokusosakiButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ClearChokusosakiButton.MaxTextLength = 16;
            this.ClearChokusosakiButton.Name = "ClearChokusosakiButton";
            this.ClearChokusosakiButton.Size = new System.Drawing.Size(96, 22);
            this.ClearChokusosakiButton.TabIndex = 23;
            this.ClearChokusosakiButton.TabStop = false;
            this.ClearChokusosakiButton.Text = "全直送先消去(&X)";
            this.ClearChokusosakiButton.UseVisualStyleBackColor = true;
            this.ClearChokusosakiButton.Click += new System.EventHandler(this.ClearChokusosakiButton_Click);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine4);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxFormat);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledNumberBoxBusu);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxFormat);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledDateOkuribi);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledNumberBoxKoguchi);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxOutputCompanyName);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelKiji);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxKiji1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxKiji2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxKiji3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxKiji4);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxKiji5);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxOutputOldSeino);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxOutputOldYamato);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 361);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(586, 207);
            this.tormetoFlowLayoutPanel1.TabIndex = 8;
            // 
            // tormetoLabeledLine4
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine4, true);
            this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 1);
            this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 1, 3, 0);
            this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
            this.tormetoLabeledLine4.Size = new System.Drawing.Size(583, 20);
            this.tormetoLabeledLine4.TabIndex = 1;
            this.tormetoLabeledLine4.Text = "印字条件(&D)";
            this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxFormat
            // 
            this.LabeledComboBoxFormat.ClientProcess = null;
            this.LabeledComboBoxFormat.DropDownWidth = 210;
            this.LabeledComboBoxFormat.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxFormat.LabelText = "送り状の種類";
            this.LabeledComboBoxFormat.Location = new System.Drawing.Point(6, 21);
            this.LabeledComboBoxFormat.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxFormat.MaxDropDownItems = 20;
            this.LabeledComboBoxFormat.MaxLabelLength = 15;
            this.LabeledComboBoxFormat.MaxTextLength = 35;
            this.LabeledComboBoxFormat.Name = "LabeledComboBoxFormat";
            this.LabeledComboBoxFormat.SelectedIndex = -1;
            this.LabeledComboBoxFormat.SelectedItem = null;
            this.LabeledComboBoxFormat.SelectedText = "";
            this.LabeledComboBoxFormat.SelectedValue = null;
            this.LabeledComboBoxFormat.Size = new System.Drawing.Size(300, 20);
            this.LabeledComboBoxFormat.TabIndex = 2;
            this.LabeledComboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxFormat_SelectedIndexChanged);
            // 
            // LabeledNumberBoxBusu
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledNumberBoxBusu, true);
            this.LabeledNumberBoxBusu.LabelText = "発行部数";
            this.LabeledNumberBoxBusu.Location = new System.Drawing.Point(311, 21);
            this.LabeledNumberBoxBusu.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledNumberBoxBusu.MaxLabelLength = 15;
            this.LabeledNumberBoxBusu.MaxLength = 3;
            this.LabeledNumberBoxBusu.MaxTextLength = 5;
            this.LabeledNumberBoxBusu.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumberBoxBusu.Name = "LabeledNumberBoxBusu";
            this.LabeledNumberBoxBusu.NumberText = "1";
            this.LabeledNumberBoxBusu.ProgramName = null;
            this.LabeledNumberBoxBusu.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumberBoxBusu.StatusMsg = null;
            this.LabeledNumberBoxBusu.TabIndex = 4;
            this.LabeledNumberBoxBusu.ZeroSuppress = false;
            // 
            // CheckBoxFormat
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxFormat, true);
            this.CheckBoxFormat.Location = new System.Drawing.Point(6, 41);
            this.CheckBoxFormat.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxFormat.MaxTextLength = 35;
            this.CheckBoxFormat.Name = "CheckBoxFormat";
            this.CheckBoxFormat.Size = new System.Drawing.Size(210, 20);
            this.CheckBoxFormat.TabIndex = 3;
            this.CheckBoxFormat.Text = "この様式の得意先のみ対象とする";
            this.CheckBoxFormat.UseVisualStyleBackColor = true;
            // 
            // LabeledDateOkuribi
            // 
            this.LabeledDateOkuribi.AllowEmpty = true;
            this.LabeledDateOkuribi.CalendarStyle = TORMETO.Controls.CalendarStyle.AlwaysMiddle;
            this.LabeledDateOkuribi.ClientProcess = null;
            this.LabeledDateOkuribi.Holidays = null;
            this.LabeledDateOkuribi.LabelText = "送り状日付";
            this.LabeledDateOkuribi.Location = new System.Drawing.Point(6, 66);
            this.LabeledDateOkuribi.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledDateOkuribi.MaxLabelLength = 15;
            this.LabeledDateOkuribi.Name = "LabeledDateOkuribi";
            this.LabeledDateOkuribi.Size = new System.Drawing.Size(244, 20);
            this.LabeledDateOkuribi.TabIndex = 5;
            // 
            // LabeledNumberBoxKoguchi
            // 
            this.LabeledNumberBoxKoguchi.ClientProcess = null;
            this.LabeledNumberBoxKoguchi.LabelText = "個口";
            this.LabeledNumberBoxKoguchi.LimitLength = 3;
            this.LabeledNumberBoxKoguchi.Location = new System.Drawing.Point(261, 66);
            this.LabeledNumberBoxKoguchi.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.LabeledNumberBoxKoguchi.MaxLabelLength = 15;
            this.LabeledNumberBoxKoguchi.MaxLimit = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.LabeledNumberBoxKoguchi.MaxTextLength = 5;
            this.LabeledNumberBoxKoguchi.Name = "LabeledNumberBoxKoguchi";
            this.LabeledNumberBoxKoguchi.ShowCalculator = false;
            this.LabeledNumberBoxKoguchi.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumberBoxKoguchi.TabIndex = 6;
            this.LabeledNumberBoxKoguchi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumberBoxKoguchi.Validating += new System.ComponentModel.CancelEventHandler(this.LabeledNumberBoxKoguchi_Validating);
            // 
            // CheckBoxOutputCompanyName
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxOutputCompanyName, true);
            this.CheckBoxOutputCompanyName.Location = new System.Drawing.Point(392, 66);
            this.CheckBoxOutputCompanyName.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.CheckBoxOutputCompanyName.MaxTextLength = 25;
            this.CheckBoxOutputCompanyName.Name = "CheckBoxOutputCompanyName";
            this.CheckBoxOutputCompanyName.Size = new System.Drawing.Size(150, 20);
            this.CheckBoxOutputCompanyName.TabIndex = 7;
            this.CheckBoxOutputCompanyName.Text = "自社名欄の印字";
            this.CheckBoxOutputCompanyName.UseVisualStyleBackColor = true;
            // 
            // LabelKiji
            // 
            this.LabelKiji.AutoTextSize = false;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabelKiji, true);
            this.LabelKiji.GradientMode = TORMETO.Controls.LabelGradientMode.TopToBottom;
            this.LabelKiji.InfoBackground = true;
            this.LabelKiji.Location = new System.Drawing.Point(6, 91);
            this.LabelKiji.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelKiji.MaxTextLength = 12;
            this.LabelKiji.Name = "LabelKiji";
            this.LabelKiji.Size = new System.Drawing.Size(73, 20);
            this.LabelKiji.TabIndex = 8;
            this.LabelKiji.Text = "記事欄";
            // 
            // LabeledTextBoxKiji1
            // 
            this.LabeledTextBoxKiji1.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxKiji1, true);
            this.LabeledTextBoxKiji1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxKiji1.LabelText = "1";
            this.LabeledTextBoxKiji1.LabelTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledTextBoxKiji1.LimitLength = 40;
            this.LabeledTextBoxKiji1.Location = new System.Drawing.Point(78, 91);
            this.LabeledTextBoxKiji1.Margin = new System.Windows.Forms.Padding(78, 0, 0, 0);
            this.LabeledTextBoxKiji1.MaxLabelLength = 3;
            this.LabeledTextBoxKiji1.MaxTextLength = 42;
            this.LabeledTextBoxKiji1.Name = "LabeledTextBoxKiji1";
            this.LabeledTextBoxKiji1.Size = new System.Drawing.Size(270, 20);
            this.LabeledTextBoxKiji1.TabIndex = 9;
            this.tormetoFlowLayoutPanel1.SetTopBlank(this.LabeledTextBoxKiji1, -1);
            this.LabeledTextBoxKiji1.TrimEndMode = true;
            // 
            // LabeledTextBoxKiji2
            // 
            this.LabeledTextBoxKiji2.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxKiji2, true);
            this.LabeledTextBoxKiji2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxKiji2.LabelText = "2";
            this.LabeledTextBoxKiji2.LabelTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledTextBoxKiji2.LimitLength = 40;
            this.LabeledTextBoxKiji2.Location = new System.Drawing.Point(78, 110);
            this.LabeledTextBoxKiji2.Margin = new System.Windows.Forms.Padding(78, 0, 0, 0);
            this.LabeledTextBoxKiji2.MaxLabelLength = 3;
            this.LabeledTextBoxKiji2.MaxTextLength = 42;
            this.LabeledTextBoxKiji2.Name = "LabeledTextBoxKiji2";
            this.LabeledTextBoxKiji2.Size = new System.Drawing.Size(270, 20);
            this.LabeledTextBoxKiji2.TabIndex = 10;
            this.LabeledTextBoxKiji2.TrimEndMode = true;
            // 
            // LabeledTextBoxKiji3
            // 
            this.LabeledTextBoxKiji3.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxKiji3, true);
            this.LabeledTextBoxKiji3.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxKiji3.LabelText = "3";
            this.LabeledTextBoxKiji3.LabelTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledTextBoxKiji3.LimitLength = 40;
            this.LabeledTextBoxKiji3.Location = new System.Drawing.Point(78, 129);
            this.LabeledTextBoxKiji3.Margin = new System.Windows.Forms.Padding(78, 0, 0, 0);
            this.LabeledTextBoxKiji3.MaxLabelLength = 3;
            this.LabeledTextBoxKiji3.MaxTextLength = 42;
            this.LabeledTextBoxKiji3.Name = "LabeledTextBoxKiji3";
            this.LabeledTextBoxKiji3.Size = new System.Drawing.Size(270, 20);
            this.LabeledTextBoxKiji3.TabIndex = 11;
            this.LabeledTextBoxKiji3.TrimEndMode = true;
            // 
            // LabeledTextBoxKiji4
            // 
            this.LabeledTextBoxKiji4.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxKiji4, true);
            this.LabeledTextBoxKiji4.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxKiji4.LabelText = "4";
            this.LabeledTextBoxKiji4.LabelTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledTextBoxKiji4.LimitLength = 40;
            this.LabeledTextBoxKiji4.Location = new System.Drawing.Point(78, 148);
            this.LabeledTextBoxKiji4.Margin = new System.Windows.Forms.Padding(78, 0, 0, 0);
            this.LabeledTextBoxKiji4.MaxLabelLength = 3;
            this.LabeledTextBoxKiji4.MaxTextLength = 42;
            this.LabeledTextBoxKiji4.Name = "LabeledTextBoxKiji4";
            this.LabeledTextBoxKiji4.Size = new System.Drawing.Size(270, 20);
            this.LabeledTextBoxKiji4.TabIndex = 12;
            this.LabeledTextBoxKiji4.TrimEndMode = true;
            // 
            // LabeledTextBoxKiji5
            // 
            this.LabeledTextBoxKiji5.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxKiji5, true);
            this.LabeledTextBoxKiji5.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxKiji5.LabelText = "5";
            this.LabeledTextBoxKiji5.LabelTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledTextBoxKiji5.LimitLength = 40;
            this.LabeledTextBoxKiji5.Location = new System.Drawing.Point(78, 167);
            this.LabeledTextBoxKiji5.Margin = new System.Windows.Forms.Padding(78, 0, 0, 0);
            this.LabeledTextBoxKiji5.MaxLabelLength = 3;
            this.LabeledTextBoxKiji5.MaxTextLength = 42;
            this.LabeledTextBoxKiji5.Name = "LabeledTextBoxKiji5";
            this.LabeledTextBoxKiji5.Size = new System.Drawing.Size(270, 20);
            this.LabeledTextBoxKiji5.TabIndex = 13;
            this.LabeledTextBoxKiji5.TrimEndMode = true;
            // 
            // CheckBoxOutputOldSeino
            // 
            this.CheckBoxOutputOldSeino.Location = new System.Drawing.Point(6, 187);
            this.CheckBoxOutputOldSeino.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxOutputOldSeino.MaxTextLength = 42;
            this.CheckBoxOutputOldSeino.Name = "CheckBoxOutputOldSeino";
            this.CheckBoxOutputOldSeino.Size = new System.Drawing.Size(252, 20);
            this.CheckBoxOutputOldSeino.TabIndex = 14;
            this.CheckBoxOutputOldSeino.Text = "西濃運輸　ｶﾝｶﾞﾙｰ便は旧様式で印刷する";
            this.CheckBoxOutputOldSeino.UseVisualStyleBackColor = true;
            // 
            // CheckBoxOutputOldYamato
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxOutputOldYamato, true);
            this.CheckBoxOutputOldYamato.Location = new System.Drawing.Point(258, 187);
            this.CheckBoxOutputOldYamato.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxOutputOldYamato.MaxTextLength = 35;
            this.CheckBoxOutputOldYamato.Name = "CheckBoxOutputOldYamato";
            this.CheckBoxOutputOldYamato.Size = new System.Drawing.Size(210, 20);
            this.CheckBoxOutputOldYamato.TabIndex = 15;
            this.CheckBoxOutputOldYamato.Text = "ヤマト運輸は旧様式で印刷する";
            this.CheckBoxOutputOldYamato.UseVisualStyleBackColor = true;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 642);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.Controls.Add(this.LabeledListBoxOutputCondition);
            this.Controls.Add(this.FlowLayoutPanelTokuisaki);
            this.Controls.Add(this.FlowLayoutPanelChokusosaki);
            this.Controls.Add(this.FlowLayoutPanelUriage);
            this.Controls.Add(this.FlowLayoutPanelJuchu);
            this.Name = "ConditionDialog";
            this.OutputRangeVisible = false;
            this.StatusMessage = "出力の種類を選択。";
            this.Text = "H4600ConditionDialog";
            this.Controls.SetChildIndex(this.FlowLayoutPanelJuchu, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelUriage, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelChokusosaki, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelTokuisaki, 0);
            this.Controls.SetChildIndex(this.LabeledListBoxOutputCondition, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.FlowLayoutPanelUriage.ResumeLayout(false);
            this.FlowLayoutPanelTokuisaki.ResumeLayout(false);
            this.FlowLayoutPanelJuchu.ResumeLayout(false);
            this.FlowLayoutPanelChokusosaki.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
