namespace TORMETO.Pelrinix.Client.Report.H7300
{
	internal partial class ConditionDialog
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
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

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
			this.RangeDateYMD = new TORMETO.Controls.TormetoRangeDate();
			this.CodeSetSmb = new TORMETO.Controls.TormetoCodeSet();
			this.CodeSetSection = new TORMETO.Controls.TormetoCodeSet();
			this.CodeSetCharge = new TORMETO.Controls.TormetoCodeSet();
			this.RangeCodeSetTms = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
			this.CheckBoxNothingUriage = new TORMETO.Controls.TormetoCheckBox();
			this.MultiCheckBoxTarget = new TORMETO.Controls.TormetoMultiCheckBox();
			this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
			this.ComboBoxPaper = new TORMETO.Controls.TormetoComboBox();
			this.LabeledNumberBoxPage = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
			this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
			this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
			this.ComboBoxYoshiki = new TORMETO.Controls.TormetoLabeledComboBox();
			this.ComboBoxBunrui = new TORMETO.Controls.TormetoLabeledComboBox();
			this.ComboBoxNonyusaki = new TORMETO.Controls.TormetoLabeledComboBox();
			this.ComboBoxZandaka = new TORMETO.Controls.TormetoLabeledComboBox();
			this.ComboBoxSyohizei = new TORMETO.Controls.TormetoLabeledComboBox();
			this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.GroupBoxItemSelect = new TORMETO.Controls.TormetoGroupBox();
			this.pelrinixCheckedListBox1 = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox();
			this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
			this.CheckBoxFeedPaper = new TORMETO.Controls.TormetoCheckBox();
			this.tormetoFlowLayoutPanel1.SuspendLayout();
			this.tormetoFlowLayoutPanel2.SuspendLayout();
			this.tormetoFlowLayoutPanel3.SuspendLayout();
			this.GroupBoxItemSelect.SuspendLayout();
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
			this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 673);
			this.BaseMultiOutputRange.Size = new System.Drawing.Size(1336, 92);
			// 
			// RadioOutputType
			// 
			this.RadioOutputType.Size = new System.Drawing.Size(543, 39);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(307, 585);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(403, 585);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(481, 585);
			// 
			// tormetoFlowLayoutPanel1
			// 
			this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDateYMD);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetSmb);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetSection);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetCharge);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeCodeSetTms);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxNothingUriage);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxTarget);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
			this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 57);
			this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
			this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(543, 518);
			this.tormetoFlowLayoutPanel1.TabIndex = 1;
			// 
			// tormetoLabeledLine1
			// 
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
			this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
			this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
			this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
			this.tormetoLabeledLine1.Size = new System.Drawing.Size(543, 20);
			this.tormetoLabeledLine1.TabIndex = 0;
			this.tormetoLabeledLine1.Text = "集計条件(&A)";
			this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// RangeDateYMD
			// 
			this.RangeDateYMD.AutoTopMargin = false;
			this.RangeDateYMD.ClientProcess = null;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDateYMD, true);
			this.RangeDateYMD.Holidays = null;
			this.RangeDateYMD.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.RangeDateYMD.Location = new System.Drawing.Point(12, 20);
			this.RangeDateYMD.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.RangeDateYMD.Name = "RangeDateYMD";
			this.RangeDateYMD.RangeGroupBoxText = "集計期間";
			this.RangeDateYMD.RangeGroupBoxVisible = false;
			this.RangeDateYMD.Size = new System.Drawing.Size(386, 20);
			this.RangeDateYMD.TabIndex = 0;
			// 
			// CodeSetSmb
			// 
			this.CodeSetSmb.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.AlphabetHardCorded));
			this.CodeSetSmb.AutoTopMargin = false;
			this.CodeSetSmb.ClientProcess = null;
			this.CodeSetSmb.FillZeroFlag = true;
			this.CodeSetSmb.FillZeroLength = 2;
			this.CodeSetSmb.FilterCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.Hardcoded));
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetSmb, true);
			this.CodeSetSmb.GroupBoxVisible = false;
			this.CodeSetSmb.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CodeSetSmb.LimitLength = 2;
			this.CodeSetSmb.Location = new System.Drawing.Point(12, 45);
			this.CodeSetSmb.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.CodeSetSmb.MaxCodeLength = 15;
			this.CodeSetSmb.MaxNameLength = 33;
			this.CodeSetSmb.Name = "CodeSetSmb";
			this.CodeSetSmb.Size = new System.Drawing.Size(426, 20);
			this.CodeSetSmb.TabIndex = 1;
			this.CodeSetSmb.Text = "請求締日";
			this.CodeSetSmb.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSmb_ClickReferButton2);
			this.CodeSetSmb.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSmb_CodeTextValidating2);
			// 
			// CodeSetSection
			// 
			this.CodeSetSection.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.Hardcoded));
			this.CodeSetSection.AutoTopMargin = false;
			this.CodeSetSection.ClientProcess = null;
			this.CodeSetSection.FillZeroFlag = true;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetSection, true);
			this.CodeSetSection.GroupBoxVisible = false;
			this.CodeSetSection.Location = new System.Drawing.Point(12, 70);
			this.CodeSetSection.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.CodeSetSection.MaxCodeLength = 15;
			this.CodeSetSection.MaxNameLength = 33;
			this.CodeSetSection.Name = "CodeSetSection";
			this.CodeSetSection.Size = new System.Drawing.Size(426, 20);
			this.CodeSetSection.TabIndex = 2;
			this.CodeSetSection.Text = "主担当部門";
			this.CodeSetSection.TrimEndMode = true;
			this.CodeSetSection.TrimStartMode = true;
			this.CodeSetSection.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSection_ClickReferButton2);
			this.CodeSetSection.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSection_CodeTextValidating2);
			// 
			// CodeSetCharge
			// 
			this.CodeSetCharge.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.Hardcoded));
			this.CodeSetCharge.AutoTopMargin = false;
			this.CodeSetCharge.ClientProcess = null;
			this.CodeSetCharge.FillZeroFlag = true;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetCharge, true);
			this.CodeSetCharge.GroupBoxVisible = false;
			this.CodeSetCharge.Location = new System.Drawing.Point(12, 95);
			this.CodeSetCharge.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.CodeSetCharge.MaxCodeLength = 15;
			this.CodeSetCharge.MaxNameLength = 33;
			this.CodeSetCharge.Name = "CodeSetCharge";
			this.CodeSetCharge.Size = new System.Drawing.Size(426, 20);
			this.CodeSetCharge.TabIndex = 3;
			this.CodeSetCharge.Text = "主担当者";
			this.CodeSetCharge.TrimEndMode = true;
			this.CodeSetCharge.TrimStartMode = true;
			this.CodeSetCharge.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetCharge_ClickReferButton2);
			this.CodeSetCharge.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetCharge_CodeTextValidating2);
			// 
			// RangeCodeSetTms
			// 
			this.RangeCodeSetTms.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.Hardcoded));
			this.RangeCodeSetTms.AutoTopMargin = false;
			this.RangeCodeSetTms.ClientProcess = null;
			this.RangeCodeSetTms.FillZeroFlag = true;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeCodeSetTms, true);
			this.RangeCodeSetTms.Location = new System.Drawing.Point(12, 120);
			this.RangeCodeSetTms.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.RangeCodeSetTms.MaxCodeLength = 15;
			this.RangeCodeSetTms.MaxNameLength = 0;
			this.RangeCodeSetTms.Name = "RangeCodeSetTms";
			this.RangeCodeSetTms.RangeGroupBoxText = "得意先コード";
			this.RangeCodeSetTms.RangeGroupBoxVisible = false;
			this.RangeCodeSetTms.Size = new System.Drawing.Size(366, 20);
			this.RangeCodeSetTms.TabIndex = 4;
			this.RangeCodeSetTms.TrimEndMode = true;
			this.RangeCodeSetTms.TrimStartMode = true;
			this.RangeCodeSetTms.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetTms_ClickFromReferButton2);
			this.RangeCodeSetTms.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetTms_ClickToReferButton2);
			// 
			// CheckBoxNothingUriage
			// 
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxNothingUriage, true);
			this.CheckBoxNothingUriage.Location = new System.Drawing.Point(12, 145);
			this.CheckBoxNothingUriage.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.CheckBoxNothingUriage.MaxTextLength = 55;
			this.CheckBoxNothingUriage.Name = "CheckBoxNothingUriage";
			this.CheckBoxNothingUriage.Size = new System.Drawing.Size(330, 20);
			this.CheckBoxNothingUriage.TabIndex = 5;
			this.CheckBoxNothingUriage.Text = "期間売上が無く、差引残高が有る得意先の出力(&B)";
			this.CheckBoxNothingUriage.UseVisualStyleBackColor = true;
			// 
			// MultiCheckBoxTarget
			// 
			this.MultiCheckBoxTarget.AutoTextSize = false;
			this.MultiCheckBoxTarget.AutoTopMargin = false;
			this.MultiCheckBoxTarget.ClientProcess = null;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxTarget, true);
			this.MultiCheckBoxTarget.GroupBoxVisible = false;
			this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現収", 9, ""));
			this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 11, ""));
			this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 11, ""));
			this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ｸﾚｼﾞｯﾄ", 11, ""));
			this.MultiCheckBoxTarget.LabeledLineVisible = true;
			this.MultiCheckBoxTarget.Location = new System.Drawing.Point(12, 170);
			this.MultiCheckBoxTarget.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.MultiCheckBoxTarget.MaxTextLength = 40;
			this.MultiCheckBoxTarget.Name = "MultiCheckBoxTarget";
			this.MultiCheckBoxTarget.SelectedIndices = new int[0];
			this.MultiCheckBoxTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxTarget.Size = new System.Drawing.Size(347, 40);
			this.MultiCheckBoxTarget.TabIndex = 6;
			this.MultiCheckBoxTarget.Text = "出力対象とする売上伝票(&C)";
			this.MultiCheckBoxTarget.XMargin = 6;
			this.MultiCheckBoxTarget.ItemCheckedChanged += new System.EventHandler<TORMETO.Controls.MultiCheckItemEventArgs>(this.MultiCheckBoxTarget_ItemCheckedChanged);
			// 
			// tormetoFlowLayoutPanel2
			// 
			this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine2);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxPaper);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledNumberBoxPage);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel1);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine4);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxYoshiki);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxBunrui);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxNonyusaki);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxZandaka);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxSyohizei);
			this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 215);
			this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
			this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(258, 204);
			this.tormetoFlowLayoutPanel2.TabIndex = 7;
			// 
			// tormetoLabeledLine2
			// 
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine2, true);
			this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
			this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 0);
			this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
			this.tormetoLabeledLine2.Size = new System.Drawing.Size(258, 20);
			this.tormetoLabeledLine2.TabIndex = 0;
			this.tormetoLabeledLine2.Text = "元帳用紙(&D)";
			this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboBoxPaper
			// 
			this.ComboBoxPaper.DropDownWidth = 162;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxPaper, true);
			this.ComboBoxPaper.FormattingEnabled = true;
			this.ComboBoxPaper.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ComboBoxPaper.Items.AddRange(new object[] {
            "専用用紙<連続>",
            "専用用紙<単票>",
            "応用用紙(罫線なし)",
            "応用用紙(罫線付き①)",
            "応用用紙(罫線付き②)"});
			this.ComboBoxPaper.Location = new System.Drawing.Point(12, 20);
			this.ComboBoxPaper.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.ComboBoxPaper.MaxTextLength = 27;
			this.ComboBoxPaper.Name = "ComboBoxPaper";
			this.ComboBoxPaper.Size = new System.Drawing.Size(162, 20);
			this.ComboBoxPaper.TabIndex = 1;
			this.ComboBoxPaper.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPaper_SelectedIndexChanged);
			// 
			// LabeledNumberBoxPage
			// 
			this.LabeledNumberBoxPage.LabelText = "ページ番号";
			this.LabeledNumberBoxPage.Location = new System.Drawing.Point(12, 45);
			this.LabeledNumberBoxPage.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.LabeledNumberBoxPage.MaxLabelLength = 12;
			this.LabeledNumberBoxPage.MaxLength = 6;
			this.LabeledNumberBoxPage.MaxLimit = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.LabeledNumberBoxPage.MaxTextLength = 13;
			this.LabeledNumberBoxPage.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.LabeledNumberBoxPage.Name = "LabeledNumberBoxPage";
			this.LabeledNumberBoxPage.NumberText = "";
			this.LabeledNumberBoxPage.ProgramName = null;
			this.LabeledNumberBoxPage.Size = new System.Drawing.Size(150, 20);
			this.LabeledNumberBoxPage.StatusMsg = null;
			this.LabeledNumberBoxPage.TabIndex = 2;
			// 
			// tormetoLabel1
			// 
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel1, true);
			this.tormetoLabel1.Location = new System.Drawing.Point(167, 45);
			this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
			this.tormetoLabel1.MaxTextLength = 10;
			this.tormetoLabel1.Name = "tormetoLabel1";
			this.tormetoLabel1.Size = new System.Drawing.Size(60, 20);
			this.tormetoLabel1.TabIndex = 3;
			this.tormetoLabel1.Text = "から通番";
			// 
			// tormetoLabeledLine4
			// 
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine4, true);
			this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
			this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 64);
			this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
			this.tormetoLabeledLine4.Size = new System.Drawing.Size(258, 20);
			this.tormetoLabeledLine4.TabIndex = 8;
			this.tormetoLabeledLine4.Text = "出力方法(&E)";
			this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboBoxYoshiki
			// 
			this.ComboBoxYoshiki.ClientProcess = null;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxYoshiki, true);
			this.ComboBoxYoshiki.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ComboBoxYoshiki.Items.AddRange(new object[] {
            "品名明細",
            "伝票明細"});
			this.ComboBoxYoshiki.LabelText = "明細欄書式";
			this.ComboBoxYoshiki.Location = new System.Drawing.Point(12, 84);
			this.ComboBoxYoshiki.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.ComboBoxYoshiki.MaxLabelLength = 18;
			this.ComboBoxYoshiki.MaxTextLength = 22;
			this.ComboBoxYoshiki.Name = "ComboBoxYoshiki";
			this.ComboBoxYoshiki.SelectedIndex = -1;
			this.ComboBoxYoshiki.SelectedItem = null;
			this.ComboBoxYoshiki.SelectedText = "";
			this.ComboBoxYoshiki.SelectedValue = null;
			this.ComboBoxYoshiki.Size = new System.Drawing.Size(240, 20);
			this.ComboBoxYoshiki.TabIndex = 9;
			this.ComboBoxYoshiki.SelectedIndexChanged += new System.EventHandler(this.ComboBoxYoshiki_SelectedIndexChanged);
			// 
			// ComboBoxBunrui
			// 
			this.ComboBoxBunrui.ClientProcess = null;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxBunrui, true);
			this.ComboBoxBunrui.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ComboBoxBunrui.Items.AddRange(new object[] {
            "納入先別・日付順",
            "全日付順"});
			this.ComboBoxBunrui.LabelText = "明細欄分類";
			this.ComboBoxBunrui.Location = new System.Drawing.Point(12, 109);
			this.ComboBoxBunrui.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.ComboBoxBunrui.MaxLabelLength = 18;
			this.ComboBoxBunrui.MaxTextLength = 22;
			this.ComboBoxBunrui.Name = "ComboBoxBunrui";
			this.ComboBoxBunrui.SelectedIndex = -1;
			this.ComboBoxBunrui.SelectedItem = null;
			this.ComboBoxBunrui.SelectedText = "";
			this.ComboBoxBunrui.SelectedValue = null;
			this.ComboBoxBunrui.Size = new System.Drawing.Size(240, 20);
			this.ComboBoxBunrui.TabIndex = 10;
			this.ComboBoxBunrui.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBunrui_SelectedIndexChanged);
			// 
			// ComboBoxNonyusaki
			// 
			this.ComboBoxNonyusaki.ClientProcess = null;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxNonyusaki, true);
			this.ComboBoxNonyusaki.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ComboBoxNonyusaki.Items.AddRange(new object[] {
            "名称１と２",
            "名称１のみ",
            "名称２のみ"});
			this.ComboBoxNonyusaki.LabelText = "納入先名";
			this.ComboBoxNonyusaki.Location = new System.Drawing.Point(12, 134);
			this.ComboBoxNonyusaki.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.ComboBoxNonyusaki.MaxLabelLength = 18;
			this.ComboBoxNonyusaki.MaxTextLength = 22;
			this.ComboBoxNonyusaki.Name = "ComboBoxNonyusaki";
			this.ComboBoxNonyusaki.SelectedIndex = -1;
			this.ComboBoxNonyusaki.SelectedItem = null;
			this.ComboBoxNonyusaki.SelectedText = "";
			this.ComboBoxNonyusaki.SelectedValue = null;
			this.ComboBoxNonyusaki.Size = new System.Drawing.Size(240, 20);
			this.ComboBoxNonyusaki.TabIndex = 11;
			// 
			// ComboBoxZandaka
			// 
			this.ComboBoxZandaka.ClientProcess = null;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxZandaka, true);
			this.ComboBoxZandaka.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ComboBoxZandaka.Items.AddRange(new object[] {
            "伝票毎",
            "日付毎"});
			this.ComboBoxZandaka.LabelText = "残高の表示";
			this.ComboBoxZandaka.Location = new System.Drawing.Point(12, 159);
			this.ComboBoxZandaka.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.ComboBoxZandaka.MaxLabelLength = 18;
			this.ComboBoxZandaka.MaxTextLength = 22;
			this.ComboBoxZandaka.Name = "ComboBoxZandaka";
			this.ComboBoxZandaka.SelectedIndex = -1;
			this.ComboBoxZandaka.SelectedItem = null;
			this.ComboBoxZandaka.SelectedText = "";
			this.ComboBoxZandaka.SelectedValue = null;
			this.ComboBoxZandaka.Size = new System.Drawing.Size(240, 20);
			this.ComboBoxZandaka.TabIndex = 12;
			// 
			// ComboBoxSyohizei
			// 
			this.ComboBoxSyohizei.ClientProcess = null;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxSyohizei, true);
			this.ComboBoxSyohizei.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ComboBoxSyohizei.Items.AddRange(new object[] {
            "売上伝票毎",
            "期間合計"});
			this.ComboBoxSyohizei.LabelText = "消費税の表示";
			this.ComboBoxSyohizei.Location = new System.Drawing.Point(12, 184);
			this.ComboBoxSyohizei.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
			this.ComboBoxSyohizei.MaxLabelLength = 18;
			this.ComboBoxSyohizei.MaxTextLength = 22;
			this.ComboBoxSyohizei.Name = "ComboBoxSyohizei";
			this.ComboBoxSyohizei.SelectedIndex = -1;
			this.ComboBoxSyohizei.SelectedItem = null;
			this.ComboBoxSyohizei.SelectedText = "";
			this.ComboBoxSyohizei.SelectedValue = null;
			this.ComboBoxSyohizei.Size = new System.Drawing.Size(240, 20);
			this.ComboBoxSyohizei.TabIndex = 13;
			// 
			// tormetoFlowLayoutPanel3
			// 
			this.tormetoFlowLayoutPanel3.Controls.Add(this.GroupBoxItemSelect);
			this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine3);
			this.tormetoFlowLayoutPanel3.Controls.Add(this.CheckBoxFeedPaper);
			this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(257, 209);
			this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
			this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(286, 309);
			this.tormetoFlowLayoutPanel3.TabIndex = 9;
			// 
			// GroupBoxItemSelect
			// 
			this.GroupBoxItemSelect.AutoTopMargin = false;
			this.GroupBoxItemSelect.BottomControl = this.pelrinixCheckedListBox1;
			this.GroupBoxItemSelect.Controls.Add(this.pelrinixCheckedListBox1);
			this.tormetoFlowLayoutPanel3.SetFlowBreak(this.GroupBoxItemSelect, true);
			this.GroupBoxItemSelect.Location = new System.Drawing.Point(9, 8);
			this.GroupBoxItemSelect.Margin = new System.Windows.Forms.Padding(9, 8, 0, 0);
			this.GroupBoxItemSelect.Name = "GroupBoxItemSelect";
			this.GroupBoxItemSelect.Size = new System.Drawing.Size(277, 254);
			this.GroupBoxItemSelect.TabIndex = 0;
			this.GroupBoxItemSelect.TabStop = false;
			this.GroupBoxItemSelect.Text = "出力項目(&I)";
			// 
			// pelrinixCheckedListBox1
			// 
			this.pelrinixCheckedListBox1.CheckOnClick = true;
			this.pelrinixCheckedListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.pelrinixCheckedListBox1.FormattingEnabled = true;
			this.pelrinixCheckedListBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.pelrinixCheckedListBox1.ItemHeight = 16;
			this.pelrinixCheckedListBox1.Location = new System.Drawing.Point(15, 21);
			this.pelrinixCheckedListBox1.MaxItemCount = 13;
			this.pelrinixCheckedListBox1.Name = "pelrinixCheckedListBox1";
			this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(247, 212);
			this.pelrinixCheckedListBox1.TabIndex = 0;
			this.pelrinixCheckedListBox1.CheckedChanged += new System.EventHandler<TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedEvent>(this.pelrinixCheckedListBox1_CheckedChanged);
			// 
			// tormetoLabeledLine3
			// 
			this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine3, true);
			this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
			this.tormetoLabeledLine3.Location = new System.Drawing.Point(9, 269);
			this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(9, 8, 0, 1);
			this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
			this.tormetoLabeledLine3.Size = new System.Drawing.Size(277, 20);
			this.tormetoLabeledLine3.TabIndex = 1;
			this.tormetoLabeledLine3.Text = "両面印刷設定(&J)";
			this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CheckBoxFeedPaper
			// 
			this.tormetoFlowLayoutPanel3.SetFlowBreak(this.CheckBoxFeedPaper, true);
			this.CheckBoxFeedPaper.Location = new System.Drawing.Point(21, 289);
			this.CheckBoxFeedPaper.Margin = new System.Windows.Forms.Padding(21, 0, 0, 0);
			this.CheckBoxFeedPaper.MaxTextLength = 36;
			this.CheckBoxFeedPaper.Name = "CheckBoxFeedPaper";
			this.CheckBoxFeedPaper.Size = new System.Drawing.Size(216, 20);
			this.CheckBoxFeedPaper.TabIndex = 2;
			this.CheckBoxFeedPaper.Text = "得意先毎に表面から印刷";
			this.CheckBoxFeedPaper.UseVisualStyleBackColor = true;
			// 
			// ConditionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(564, 641);
			this.Controls.Add(this.tormetoFlowLayoutPanel1);
			this.LoadOnInitVisible = true;
			this.Name = "ConditionDialog";
			this.OutputDigitButtonVisible = true;
			this.OutputRangeVisible = false;
			this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
			this.Controls.SetChildIndex(this.RadioOutputType, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
			this.tormetoFlowLayoutPanel1.ResumeLayout(false);
			this.tormetoFlowLayoutPanel2.ResumeLayout(false);
			this.tormetoFlowLayoutPanel3.ResumeLayout(false);
			this.GroupBoxItemSelect.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
		private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
		private TORMETO.Controls.TormetoRangeDate RangeDateYMD;
		private TORMETO.Controls.TormetoCodeSet CodeSetSection;
		private TORMETO.Controls.TormetoCodeSet CodeSetCharge;
		private TORMETO.Controls.TormetoCheckBox CheckBoxNothingUriage;
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
		private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
		private TORMETO.Controls.TormetoComboBox ComboBoxPaper;
		private TORMETO.Controls.TormetoLabel tormetoLabel1;
		private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxTarget;
		private TORMETO.Controls.TormetoGroupBox GroupBoxItemSelect;
		private TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox pelrinixCheckedListBox1;
		private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetTms;
		private TORMETO.Controls.TormetoCodeSet CodeSetSmb;
		private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxPage;
		private TORMETO.Controls.TormetoCheckBox CheckBoxFeedPaper;
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
		private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine3;
		private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine4;
		private TORMETO.Controls.TormetoLabeledComboBox ComboBoxYoshiki;
		private TORMETO.Controls.TormetoLabeledComboBox ComboBoxBunrui;
		private TORMETO.Controls.TormetoLabeledComboBox ComboBoxNonyusaki;
		private TORMETO.Controls.TormetoLabeledComboBox ComboBoxZandaka;
		private TORMETO.Controls.TormetoLabeledComboBox ComboBoxSyohizei;
	}
}
