namespace TORMETO.Pelrinix.Client.Report.H6200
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBoxKaishuHani = new TORMETO.Controls.TormetoGroupBox();
            this.FlowLayoutPanelKaishuHani = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetKaishuShimebi = new TORMETO.Controls.TormetoCodeSet();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDateKaishuKikan = new TORMETO.Controls.TormetoRangeDate();
            this.ButtonKaishuKikan = new TORMETO.Controls.TormetoButton();
            this.LabeledDateKaisyuYoteibi = new TORMETO.Controls.TormetoLabeledDate();
            this.RangeCodeSetKaishuStam = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.CodeSet7 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet8 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet9 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet10 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet11 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet12 = new TORMETO.Controls.TormetoCodeSet();
            this.ClearTokuisakiKaisyuButton = new TORMETO.Controls.TormetoButton();
            this.LabeledNumberBoxKaishuPrintStartNum = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabeledTextBoxKaishuPrintStartNum = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabelKaishuPrintStartNum = new TORMETO.Controls.TormetoLabel();
            this.MultiCheckBoxKaisyuTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.LabeledComboBoxKaisyuType = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxKaisyuSite = new TORMETO.Controls.TormetoLabeledComboBox();
            this.MultiCheckKaisyuSyubetsu = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.MultiCheckBoxKaisyuHoho = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.MultiRadioButtonCommonYosi = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanelTuti = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxTutiHani = new TORMETO.Controls.TormetoGroupBox();
            this.FlowLayoutPanelTutiHani = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDateTsuchiNyukin = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxTsuchiDenpyoNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.CodeSet1 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet2 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet3 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet4 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet5 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSet6 = new TORMETO.Controls.TormetoCodeSet();
            this.ClearTokuisakiTutiButton = new TORMETO.Controls.TormetoButton();
            this.MultiCheckBoxOutputKamoku = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.CheckBoxOutputFurikaeDenpyo = new TORMETO.Controls.TormetoCheckBox();
            this.MultiCheckBoxTsuchiNyukinSyubetsu = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.LabeledLineTutiInputCondition = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateTsuchiInputDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxTanto = new TORMETO.Controls.TormetoComboBox();
            this.FlowLayoutPanelTegaki = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineTegaki = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledNumberBoxTegakiBusu = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelTegakiBusu = new TORMETO.Controls.TormetoLabel();
            this.LabeledNumberBoxTegakiPrintStartNum = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelTegakiPrintStartNum = new TORMETO.Controls.TormetoLabel();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.MultiRadioButtonCommonTekiyo = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiCheckBoxCommonTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.FlowLayoutPanelKaisyu = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxKaishuHani.SuspendLayout();
            this.FlowLayoutPanelKaishuHani.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanelTuti.SuspendLayout();
            this.GroupBoxTutiHani.SuspendLayout();
            this.FlowLayoutPanelTutiHani.SuspendLayout();
            this.FlowLayoutPanelTegaki.SuspendLayout();
            this.FlowLayoutPanelKaisyu.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 379);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(619, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(627, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(373, 553);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(477, 553);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(563, 553);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            // 
            // GroupBoxKaishuHani
            // 
            this.GroupBoxKaishuHani.BottomControl = null;
            this.GroupBoxKaishuHani.Controls.Add(this.FlowLayoutPanelKaishuHani);
            this.FlowLayoutPanelKaisyu.SetFlowBreak(this.GroupBoxKaishuHani, true);
            this.GroupBoxKaishuHani.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GroupBoxKaishuHani.LabeledLineVisible = true;
            this.GroupBoxKaishuHani.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxKaishuHani.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.GroupBoxKaishuHani.Name = "GroupBoxKaishuHani";
            this.GroupBoxKaishuHani.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.GroupBoxKaishuHani.Size = new System.Drawing.Size(509, 215);
            this.GroupBoxKaishuHani.TabIndex = 1;
            this.GroupBoxKaishuHani.TabStop = false;
            this.GroupBoxKaishuHani.Text = "発行範囲(&A)";
            // 
            // FlowLayoutPanelKaishuHani
            // 
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.CodeSetKaishuShimebi);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.LabeledDateKaisyuYoteibi);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.RangeCodeSetKaishuStam);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.CodeSet7);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.CodeSet8);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.CodeSet9);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.CodeSet10);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.CodeSet11);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.CodeSet12);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.ClearTokuisakiKaisyuButton);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.LabeledNumberBoxKaishuPrintStartNum);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.LabeledTextBoxKaishuPrintStartNum);
            this.FlowLayoutPanelKaishuHani.Controls.Add(this.LabelKaishuPrintStartNum);
            this.FlowLayoutPanelKaishuHani.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelKaishuHani.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelKaishuHani.Name = "FlowLayoutPanelKaishuHani";
            this.FlowLayoutPanelKaishuHani.Size = new System.Drawing.Size(509, 195);
            this.FlowLayoutPanelKaishuHani.TabIndex = 2;
            // 
            // CodeSetKaishuShimebi
            // 
            this.CodeSetKaishuShimebi.AutoTopMargin = false;
            this.CodeSetKaishuShimebi.ClientProcess = null;
            this.CodeSetKaishuShimebi.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.CodeSetKaishuShimebi, true);
            this.CodeSetKaishuShimebi.GroupBoxVisible = false;
            this.CodeSetKaishuShimebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetKaishuShimebi.LimitLength = 2;
            this.CodeSetKaishuShimebi.LimitUnicodeLength = 2;
            this.CodeSetKaishuShimebi.Location = new System.Drawing.Point(6, 0);
            this.CodeSetKaishuShimebi.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetKaishuShimebi.MaxLabelLength = 15;
            this.CodeSetKaishuShimebi.MaxNameLength = 32;
            this.CodeSetKaishuShimebi.Name = "CodeSetKaishuShimebi";
            this.CodeSetKaishuShimebi.Shrink1Pixel = true;
            this.CodeSetKaishuShimebi.Size = new System.Drawing.Size(324, 20);
            this.CodeSetKaishuShimebi.TabIndex = 1;
            this.CodeSetKaishuShimebi.Text = "請求締日";
            this.CodeSetKaishuShimebi.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetShimebi_ClickReferButton2);
            this.CodeSetKaishuShimebi.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetShimebi_CodeTextValidating2);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDateKaishuKikan);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.ButtonKaishuKikan);
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.tormetoFlowLayoutPanel1, true);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(451, 22);
            this.tormetoFlowLayoutPanel1.TabIndex = 2;
            // 
            // RangeDateKaishuKikan
            // 
            this.RangeDateKaishuKikan.AutoTopMargin = false;
            this.RangeDateKaishuKikan.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
            this.RangeDateKaishuKikan.ClientProcess = null;
            this.RangeDateKaishuKikan.DirectInput = false;
            this.RangeDateKaishuKikan.EmptyIfDisabled = true;
            this.RangeDateKaishuKikan.Holidays = null;
            this.RangeDateKaishuKikan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateKaishuKikan.Location = new System.Drawing.Point(6, 1);
            this.RangeDateKaishuKikan.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateKaishuKikan.MaxLabelLength = 15;
            this.RangeDateKaishuKikan.Name = "RangeDateKaishuKikan";
            this.RangeDateKaishuKikan.RangeGroupBoxText = "請求期間";
            this.RangeDateKaishuKikan.RangeGroupBoxVisible = false;
            this.RangeDateKaishuKikan.ShowCalendar = false;
            this.RangeDateKaishuKikan.Size = new System.Drawing.Size(350, 20);
            this.RangeDateKaishuKikan.TabIndex = 2;
            this.RangeDateKaishuKikan.TabStop = false;
            // 
            // ButtonKaishuKikan
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.ButtonKaishuKikan, true);
            this.ButtonKaishuKikan.Location = new System.Drawing.Point(367, 0);
            this.ButtonKaishuKikan.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonKaishuKikan.MaxTextLength = 14;
            this.ButtonKaishuKikan.Name = "ButtonKaishuKikan";
            this.ButtonKaishuKikan.Size = new System.Drawing.Size(84, 22);
            this.ButtonKaishuKikan.TabIndex = 3;
            this.ButtonKaishuKikan.TabStop = false;
            this.ButtonKaishuKikan.Text = "期間選択(&Q)";
            this.ButtonKaishuKikan.UseVisualStyleBackColor = true;
            this.ButtonKaishuKikan.Click += new System.EventHandler(this.ButtonSelectTerm_Click);
            // 
            // LabeledDateKaisyuYoteibi
            // 
            this.LabeledDateKaisyuYoteibi.AllowEmpty = true;
            this.LabeledDateKaisyuYoteibi.ClientProcess = null;
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.LabeledDateKaisyuYoteibi, true);
            this.LabeledDateKaisyuYoteibi.Holidays = null;
            this.LabeledDateKaisyuYoteibi.LabelText = "回収予定日";
            this.LabeledDateKaisyuYoteibi.Location = new System.Drawing.Point(6, 50);
            this.LabeledDateKaisyuYoteibi.Margin = new System.Windows.Forms.Padding(6, 5, 0, 0);
            this.LabeledDateKaisyuYoteibi.MaxLabelLength = 15;
            this.LabeledDateKaisyuYoteibi.Name = "LabeledDateKaisyuYoteibi";
            this.LabeledDateKaisyuYoteibi.Size = new System.Drawing.Size(228, 20);
            this.LabeledDateKaisyuYoteibi.TabIndex = 4;
            // 
            // RangeCodeSetKaishuStam
            // 
            this.RangeCodeSetKaishuStam.AutoTopMargin = false;
            this.RangeCodeSetKaishuStam.ClientProcess = null;
            this.RangeCodeSetKaishuStam.FillZeroFlag = true;
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.RangeCodeSetKaishuStam, true);
            this.RangeCodeSetKaishuStam.Location = new System.Drawing.Point(6, 75);
            this.RangeCodeSetKaishuStam.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeCodeSetKaishuStam.MaxCodeLength = 15;
            this.RangeCodeSetKaishuStam.MaxLabelLength = 15;
            this.RangeCodeSetKaishuStam.MaxNameLength = 0;
            this.RangeCodeSetKaishuStam.Name = "RangeCodeSetKaishuStam";
            this.RangeCodeSetKaishuStam.RangeGroupBoxText = "主担当者";
            this.RangeCodeSetKaishuStam.RangeGroupBoxVisible = false;
            this.RangeCodeSetKaishuStam.Shrink1Pixel = true;
            this.RangeCodeSetKaishuStam.Size = new System.Drawing.Size(336, 20);
            this.RangeCodeSetKaishuStam.TabIndex = 5;
            this.RangeCodeSetKaishuStam.TrimEndMode = true;
            this.RangeCodeSetKaishuStam.TrimStartMode = true;
            this.RangeCodeSetKaishuStam.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKaishuStam_ClickFromReferButton2);
            this.RangeCodeSetKaishuStam.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKaishuStam_ClickToReferButton2);
            // 
            // CodeSet7
            // 
            this.CodeSet7.AutoTopMargin = false;
            this.CodeSet7.ClientProcess = null;
            this.CodeSet7.FillZeroFlag = true;
            this.CodeSet7.GroupBoxVisible = false;
            this.CodeSet7.Location = new System.Drawing.Point(6, 100);
            this.CodeSet7.Margin = new System.Windows.Forms.Padding(6, 6, 1, 0);
            this.CodeSet7.MaxCodeLength = 15;
            this.CodeSet7.MaxLabelLength = 15;
            this.CodeSet7.MaxNameLength = 0;
            this.CodeSet7.Name = "CodeSet7";
            this.CodeSet7.Shrink1Pixel = true;
            this.CodeSet7.Size = new System.Drawing.Size(198, 20);
            this.CodeSet7.TabIndex = 6;
            this.CodeSet7.Text = "得意先コード";
            this.CodeSet7.TrimEndMode = true;
            this.CodeSet7.TrimStartMode = true;
            this.CodeSet7.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet8
            // 
            this.CodeSet8.AutoTopMargin = false;
            this.CodeSet8.ClientProcess = null;
            this.CodeSet8.FillZeroFlag = true;
            this.CodeSet8.GroupBoxVisible = false;
            this.CodeSet8.Location = new System.Drawing.Point(204, 100);
            this.CodeSet8.Margin = new System.Windows.Forms.Padding(0, 6, 1, 0);
            this.CodeSet8.MaxCodeLength = 15;
            this.CodeSet8.MaxLabelLength = 0;
            this.CodeSet8.MaxNameLength = 0;
            this.CodeSet8.Name = "CodeSet8";
            this.CodeSet8.Size = new System.Drawing.Size(108, 20);
            this.CodeSet8.TabIndex = 7;
            this.CodeSet8.Text = "tormetoCodeSet2";
            this.CodeSet8.TrimEndMode = true;
            this.CodeSet8.TrimStartMode = true;
            this.CodeSet8.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet9
            // 
            this.CodeSet9.AutoTopMargin = false;
            this.CodeSet9.ClientProcess = null;
            this.CodeSet9.FillZeroFlag = true;
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.CodeSet9, true);
            this.CodeSet9.GroupBoxVisible = false;
            this.CodeSet9.Location = new System.Drawing.Point(312, 100);
            this.CodeSet9.Margin = new System.Windows.Forms.Padding(0, 6, 1, 0);
            this.CodeSet9.MaxCodeLength = 15;
            this.CodeSet9.MaxLabelLength = 0;
            this.CodeSet9.MaxNameLength = 0;
            this.CodeSet9.Name = "CodeSet9";
            this.CodeSet9.Size = new System.Drawing.Size(108, 20);
            this.CodeSet9.TabIndex = 8;
            this.CodeSet9.Text = "tormetoCodeSet3";
            this.CodeSet9.TrimEndMode = true;
            this.CodeSet9.TrimStartMode = true;
            this.CodeSet9.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet10
            // 
            this.CodeSet10.AutoTopMargin = false;
            this.CodeSet10.ClientProcess = null;
            this.CodeSet10.FillZeroFlag = true;
            this.CodeSet10.GroupBoxVisible = false;
            this.CodeSet10.Location = new System.Drawing.Point(96, 119);
            this.CodeSet10.Margin = new System.Windows.Forms.Padding(96, 0, 1, 0);
            this.CodeSet10.MaxCodeLength = 15;
            this.CodeSet10.MaxLabelLength = 0;
            this.CodeSet10.MaxNameLength = 0;
            this.CodeSet10.Name = "CodeSet10";
            this.CodeSet10.Size = new System.Drawing.Size(108, 20);
            this.CodeSet10.TabIndex = 9;
            this.CodeSet10.Text = "tormetoCodeSet4";
            this.CodeSet10.TrimEndMode = true;
            this.CodeSet10.TrimStartMode = true;
            this.CodeSet10.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet11
            // 
            this.CodeSet11.AutoTopMargin = false;
            this.CodeSet11.ClientProcess = null;
            this.CodeSet11.FillZeroFlag = true;
            this.CodeSet11.GroupBoxVisible = false;
            this.CodeSet11.Location = new System.Drawing.Point(204, 119);
            this.CodeSet11.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.CodeSet11.MaxCodeLength = 15;
            this.CodeSet11.MaxLabelLength = 0;
            this.CodeSet11.MaxNameLength = 0;
            this.CodeSet11.Name = "CodeSet11";
            this.CodeSet11.Size = new System.Drawing.Size(108, 20);
            this.CodeSet11.TabIndex = 10;
            this.CodeSet11.Text = "tormetoCodeSet5";
            this.CodeSet11.TrimEndMode = true;
            this.CodeSet11.TrimStartMode = true;
            this.CodeSet11.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet12
            // 
            this.CodeSet12.AutoTopMargin = false;
            this.CodeSet12.ClientProcess = null;
            this.CodeSet12.FillZeroFlag = true;
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.CodeSet12, true);
            this.CodeSet12.GroupBoxVisible = false;
            this.CodeSet12.Location = new System.Drawing.Point(312, 119);
            this.CodeSet12.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.CodeSet12.MaxCodeLength = 15;
            this.CodeSet12.MaxLabelLength = 0;
            this.CodeSet12.MaxNameLength = 0;
            this.CodeSet12.Name = "CodeSet12";
            this.CodeSet12.Size = new System.Drawing.Size(108, 20);
            this.CodeSet12.TabIndex = 11;
            this.CodeSet12.Text = "tormetoCodeSet6";
            this.CodeSet12.TrimEndMode = true;
            this.CodeSet12.TrimStartMode = true;
            this.CodeSet12.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // ClearTokuisakiKaisyuButton
            // 
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.ClearTokuisakiKaisyuButton, true);
            this.ClearTokuisakiKaisyuButton.Location = new System.Drawing.Point(0, 144);
            this.ClearTokuisakiKaisyuButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ClearTokuisakiKaisyuButton.MaxTextLength = 16;
            this.ClearTokuisakiKaisyuButton.Name = "ClearTokuisakiKaisyuButton";
            this.ClearTokuisakiKaisyuButton.Size = new System.Drawing.Size(96, 22);
            this.ClearTokuisakiKaisyuButton.TabIndex = 12;
            this.ClearTokuisakiKaisyuButton.TabStop = false;
            this.ClearTokuisakiKaisyuButton.Text = "全得意先消去(&X)";
            this.ClearTokuisakiKaisyuButton.UseVisualStyleBackColor = true;
            this.ClearTokuisakiKaisyuButton.Click += new System.EventHandler(this.ClearTokuisakiKaisyuButton_Click);
            // 
            // LabeledNumberBoxKaishuPrintStartNum
            // 
            this.LabeledNumberBoxKaishuPrintStartNum.LabelText = "印字伝票No";
            this.LabeledNumberBoxKaishuPrintStartNum.Location = new System.Drawing.Point(6, 171);
            this.LabeledNumberBoxKaishuPrintStartNum.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledNumberBoxKaishuPrintStartNum.MaxLabelLength = 15;
            this.LabeledNumberBoxKaishuPrintStartNum.MaxLength = 8;
            this.LabeledNumberBoxKaishuPrintStartNum.MaxTextLength = 10;
            this.LabeledNumberBoxKaishuPrintStartNum.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumberBoxKaishuPrintStartNum.Name = "LabeledNumberBoxKaishuPrintStartNum";
            this.LabeledNumberBoxKaishuPrintStartNum.NumberText = "1";
            this.LabeledNumberBoxKaishuPrintStartNum.ProgramName = null;
            this.LabeledNumberBoxKaishuPrintStartNum.Size = new System.Drawing.Size(150, 20);
            this.LabeledNumberBoxKaishuPrintStartNum.StatusMsg = null;
            this.LabeledNumberBoxKaishuPrintStartNum.TabIndex = 18;
            this.LabeledNumberBoxKaishuPrintStartNum.ZeroSuppress = false;
            // 
            // LabeledTextBoxKaishuPrintStartNum
            // 
            this.LabeledTextBoxKaishuPrintStartNum.ClientProcess = null;
            this.LabeledTextBoxKaishuPrintStartNum.LabelText = "印字伝票No";
            this.LabeledTextBoxKaishuPrintStartNum.Location = new System.Drawing.Point(161, 171);
            this.LabeledTextBoxKaishuPrintStartNum.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledTextBoxKaishuPrintStartNum.MaxLabelLength = 15;
            this.LabeledTextBoxKaishuPrintStartNum.MaxLength = 8;
            this.LabeledTextBoxKaishuPrintStartNum.MaxTextLength = 10;
            this.LabeledTextBoxKaishuPrintStartNum.Name = "LabeledTextBoxKaishuPrintStartNum";
            this.LabeledTextBoxKaishuPrintStartNum.ReadOnly = true;
            this.LabeledTextBoxKaishuPrintStartNum.Size = new System.Drawing.Size(150, 20);
            this.LabeledTextBoxKaishuPrintStartNum.TabIndex = 19;
            this.LabeledTextBoxKaishuPrintStartNum.TabStop = false;
            this.LabeledTextBoxKaishuPrintStartNum.Text = "自動";
            this.LabeledTextBoxKaishuPrintStartNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LabeledTextBoxKaishuPrintStartNum.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabelKaishuPrintStartNum
            // 
            this.FlowLayoutPanelKaishuHani.SetFlowBreak(this.LabelKaishuPrintStartNum, true);
            this.LabelKaishuPrintStartNum.Location = new System.Drawing.Point(311, 171);
            this.LabelKaishuPrintStartNum.Margin = new System.Windows.Forms.Padding(1, 6, 0, 0);
            this.LabelKaishuPrintStartNum.MaxTextLength = 9;
            this.LabelKaishuPrintStartNum.Name = "LabelKaishuPrintStartNum";
            this.LabelKaishuPrintStartNum.Size = new System.Drawing.Size(54, 20);
            this.LabelKaishuPrintStartNum.TabIndex = 13;
            this.LabelKaishuPrintStartNum.Text = "から通番";
            // 
            // MultiCheckBoxKaisyuTarget
            // 
            this.MultiCheckBoxKaisyuTarget.AutoLayout = false;
            this.MultiCheckBoxKaisyuTarget.AutoTextSize = false;
            this.MultiCheckBoxKaisyuTarget.ClientProcess = null;
            this.FlowLayoutPanelKaisyu.SetFlowBreak(this.MultiCheckBoxKaisyuTarget, true);
            this.MultiCheckBoxKaisyuTarget.GroupBoxVisible = false;
            this.MultiCheckBoxKaisyuTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "金額の印字", 14, ""));
            this.MultiCheckBoxKaisyuTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "主担当者", 12, ""));
            this.MultiCheckBoxKaisyuTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "回収予定日", 14, ""));
            this.MultiCheckBoxKaisyuTarget.LabeledLineVisible = true;
            this.MultiCheckBoxKaisyuTarget.Location = new System.Drawing.Point(0, 221);
            this.MultiCheckBoxKaisyuTarget.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiCheckBoxKaisyuTarget.MaxLabelLength = 17;
            this.MultiCheckBoxKaisyuTarget.Name = "MultiCheckBoxKaisyuTarget";
            this.MultiCheckBoxKaisyuTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxKaisyuTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxKaisyuTarget.Size = new System.Drawing.Size(509, 40);
            this.MultiCheckBoxKaisyuTarget.TabIndex = 3;
            this.MultiCheckBoxKaisyuTarget.Text = "出力項目(&D)";
            this.MultiCheckBoxKaisyuTarget.XMargin = 6;
            this.MultiCheckBoxKaisyuTarget.SelectedValueChanged += new System.EventHandler(this.MultiCheckBoxKaisyuTarget_SelectedValueChanged);
            // 
            // LabeledComboBoxKaisyuType
            // 
            this.LabeledComboBoxKaisyuType.ClientProcess = null;
            this.LabeledComboBoxKaisyuType.DropDownWidth = 120;
            this.FlowLayoutPanelKaisyu.SetFlowBreak(this.LabeledComboBoxKaisyuType, true);
            this.LabeledComboBoxKaisyuType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxKaisyuType.Items.AddRange(new object[] {
            "請求残高",
            "回収予定額"});
            this.LabeledComboBoxKaisyuType.LabelText = "印字する金額";
            this.LabeledComboBoxKaisyuType.Location = new System.Drawing.Point(6, 266);
            this.LabeledComboBoxKaisyuType.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledComboBoxKaisyuType.MaxLabelLength = 15;
            this.LabeledComboBoxKaisyuType.Name = "LabeledComboBoxKaisyuType";
            this.LabeledComboBoxKaisyuType.SelectedIndex = -1;
            this.LabeledComboBoxKaisyuType.SelectedItem = null;
            this.LabeledComboBoxKaisyuType.SelectedText = "";
            this.LabeledComboBoxKaisyuType.SelectedValue = null;
            this.LabeledComboBoxKaisyuType.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxKaisyuType.TabIndex = 4;
            // 
            // LabeledComboBoxKaisyuSite
            // 
            this.LabeledComboBoxKaisyuSite.ClientProcess = null;
            this.LabeledComboBoxKaisyuSite.DropDownWidth = 120;
            this.FlowLayoutPanelKaisyu.SetFlowBreak(this.LabeledComboBoxKaisyuSite, true);
            this.LabeledComboBoxKaisyuSite.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxKaisyuSite.Items.AddRange(new object[] {
            "参考印字欄",
            "合計金額欄"});
            this.LabeledComboBoxKaisyuSite.LabelText = "印字する場所";
            this.LabeledComboBoxKaisyuSite.Location = new System.Drawing.Point(6, 286);
            this.LabeledComboBoxKaisyuSite.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxKaisyuSite.MaxLabelLength = 15;
            this.LabeledComboBoxKaisyuSite.Name = "LabeledComboBoxKaisyuSite";
            this.LabeledComboBoxKaisyuSite.SelectedIndex = -1;
            this.LabeledComboBoxKaisyuSite.SelectedItem = null;
            this.LabeledComboBoxKaisyuSite.SelectedText = "";
            this.LabeledComboBoxKaisyuSite.SelectedValue = null;
            this.LabeledComboBoxKaisyuSite.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxKaisyuSite.TabIndex = 5;
            // 
            // MultiCheckKaisyuSyubetsu
            // 
            this.MultiCheckKaisyuSyubetsu.AutoLayout = false;
            this.MultiCheckKaisyuSyubetsu.AutoTextSize = false;
            this.MultiCheckKaisyuSyubetsu.ClientProcess = null;
            this.FlowLayoutPanelKaisyu.SetFlowBreak(this.MultiCheckKaisyuSyubetsu, true);
            this.MultiCheckKaisyuSyubetsu.GroupBoxVisible = false;
            this.MultiCheckKaisyuSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, ""));
            this.MultiCheckKaisyuSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, ""));
            this.MultiCheckKaisyuSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, ""));
            this.MultiCheckKaisyuSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, ""));
            this.MultiCheckKaisyuSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, ""));
            this.MultiCheckKaisyuSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, ""));
            this.MultiCheckKaisyuSyubetsu.LabeledLineVisible = true;
            this.MultiCheckKaisyuSyubetsu.Location = new System.Drawing.Point(0, 311);
            this.MultiCheckKaisyuSyubetsu.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiCheckKaisyuSyubetsu.Name = "MultiCheckKaisyuSyubetsu";
            this.MultiCheckKaisyuSyubetsu.SelectedIndices = new int[0];
            this.MultiCheckKaisyuSyubetsu.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckKaisyuSyubetsu.Size = new System.Drawing.Size(509, 40);
            this.MultiCheckKaisyuSyubetsu.TabIndex = 6;
            this.MultiCheckKaisyuSyubetsu.Text = "出力対象回収種別(&F)";
            this.MultiCheckKaisyuSyubetsu.XMargin = 6;
            // 
            // MultiCheckBoxKaisyuHoho
            // 
            this.MultiCheckBoxKaisyuHoho.AutoLayout = false;
            this.MultiCheckBoxKaisyuHoho.AutoTextSize = false;
            this.MultiCheckBoxKaisyuHoho.ClientProcess = null;
            this.MultiCheckBoxKaisyuHoho.GroupBoxVisible = false;
            this.MultiCheckBoxKaisyuHoho.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "集金", 10, ""));
            this.MultiCheckBoxKaisyuHoho.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "郵送", 10, ""));
            this.MultiCheckBoxKaisyuHoho.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, ""));
            this.MultiCheckBoxKaisyuHoho.LabeledLineVisible = true;
            this.MultiCheckBoxKaisyuHoho.Location = new System.Drawing.Point(0, 356);
            this.MultiCheckBoxKaisyuHoho.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiCheckBoxKaisyuHoho.Name = "MultiCheckBoxKaisyuHoho";
            this.MultiCheckBoxKaisyuHoho.SelectedIndices = new int[0];
            this.MultiCheckBoxKaisyuHoho.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxKaisyuHoho.Size = new System.Drawing.Size(509, 40);
            this.MultiCheckBoxKaisyuHoho.TabIndex = 7;
            this.MultiCheckBoxKaisyuHoho.Text = "出力対象回収方法(&G)";
            this.MultiCheckBoxKaisyuHoho.XMargin = 6;
            // 
            // MultiRadioButtonCommonYosi
            // 
            this.MultiRadioButtonCommonYosi.AutoTextSize = false;
            this.MultiRadioButtonCommonYosi.BindingEntity = null;
            this.MultiRadioButtonCommonYosi.ClientProcess = null;
            this.MultiRadioButtonCommonYosi.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "連続用紙", 12, ""));
            this.MultiRadioButtonCommonYosi.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "単票", 8, ""));
            this.MultiRadioButtonCommonYosi.LabeledLineVisible = true;
            this.MultiRadioButtonCommonYosi.Location = new System.Drawing.Point(126, 462);
            this.MultiRadioButtonCommonYosi.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonCommonYosi.Name = "MultiRadioButtonCommonYosi";
            this.MultiRadioButtonCommonYosi.Size = new System.Drawing.Size(179, 40);
            this.MultiRadioButtonCommonYosi.TabIndex = 5;
            this.MultiRadioButtonCommonYosi.TargetProperty = null;
            this.MultiRadioButtonCommonYosi.Text = "用紙(&E)";
            this.MultiRadioButtonCommonYosi.XMargin = 6;
            this.MultiRadioButtonCommonYosi.YMargin = 6;
            // 
            // FlowLayoutPanelTuti
            // 
            this.FlowLayoutPanelTuti.AutoSize = true;
            this.FlowLayoutPanelTuti.Controls.Add(this.GroupBoxTutiHani);
            this.FlowLayoutPanelTuti.Controls.Add(this.MultiCheckBoxOutputKamoku);
            this.FlowLayoutPanelTuti.Controls.Add(this.CheckBoxOutputFurikaeDenpyo);
            this.FlowLayoutPanelTuti.Controls.Add(this.MultiCheckBoxTsuchiNyukinSyubetsu);
            this.FlowLayoutPanelTuti.Controls.Add(this.LabeledLineTutiInputCondition);
            this.FlowLayoutPanelTuti.Controls.Add(this.RangeDateTsuchiInputDate);
            this.FlowLayoutPanelTuti.Controls.Add(this.tormetoLabeledLine4);
            this.FlowLayoutPanelTuti.Controls.Add(this.ComboBoxTanto);
            this.FlowLayoutPanelTuti.Location = new System.Drawing.Point(126, 63);
            this.FlowLayoutPanelTuti.Name = "FlowLayoutPanelTuti";
            this.FlowLayoutPanelTuti.Size = new System.Drawing.Size(512, 346);
            this.FlowLayoutPanelTuti.TabIndex = 1;
            // 
            // GroupBoxTutiHani
            // 
            this.GroupBoxTutiHani.BottomControl = null;
            this.GroupBoxTutiHani.Controls.Add(this.FlowLayoutPanelTutiHani);
            this.FlowLayoutPanelTuti.SetFlowBreak(this.GroupBoxTutiHani, true);
            this.GroupBoxTutiHani.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GroupBoxTutiHani.LabeledLineVisible = true;
            this.GroupBoxTutiHani.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxTutiHani.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.GroupBoxTutiHani.Name = "GroupBoxTutiHani";
            this.GroupBoxTutiHani.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.GroupBoxTutiHani.Size = new System.Drawing.Size(509, 137);
            this.GroupBoxTutiHani.TabIndex = 1;
            this.GroupBoxTutiHani.TabStop = false;
            this.GroupBoxTutiHani.Text = "発行範囲(&A)";
            // 
            // FlowLayoutPanelTutiHani
            // 
            this.FlowLayoutPanelTutiHani.AutoSize = true;
            this.FlowLayoutPanelTutiHani.Controls.Add(this.RangeDateTsuchiNyukin);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.RangeNumberBoxTsuchiDenpyoNo);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.CodeSet1);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.CodeSet2);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.CodeSet3);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.CodeSet4);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.CodeSet5);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.CodeSet6);
            this.FlowLayoutPanelTutiHani.Controls.Add(this.ClearTokuisakiTutiButton);
            this.FlowLayoutPanelTutiHani.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelTutiHani.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelTutiHani.Name = "FlowLayoutPanelTutiHani";
            this.FlowLayoutPanelTutiHani.Size = new System.Drawing.Size(509, 117);
            this.FlowLayoutPanelTutiHani.TabIndex = 1;
            // 
            // RangeDateTsuchiNyukin
            // 
            this.RangeDateTsuchiNyukin.AllowEmpty = true;
            this.RangeDateTsuchiNyukin.AutoTopMargin = false;
            this.RangeDateTsuchiNyukin.ClientProcess = null;
            this.FlowLayoutPanelTutiHani.SetFlowBreak(this.RangeDateTsuchiNyukin, true);
            this.RangeDateTsuchiNyukin.Holidays = null;
            this.RangeDateTsuchiNyukin.Location = new System.Drawing.Point(6, 0);
            this.RangeDateTsuchiNyukin.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeDateTsuchiNyukin.MaxLabelLength = 15;
            this.RangeDateTsuchiNyukin.Name = "RangeDateTsuchiNyukin";
            this.RangeDateTsuchiNyukin.RangeGroupBoxText = "入金日";
            this.RangeDateTsuchiNyukin.RangeGroupBoxVisible = false;
            this.RangeDateTsuchiNyukin.Size = new System.Drawing.Size(396, 20);
            this.RangeDateTsuchiNyukin.TabIndex = 0;
            // 
            // RangeNumberBoxTsuchiDenpyoNo
            // 
            this.FlowLayoutPanelTutiHani.SetFlowBreak(this.RangeNumberBoxTsuchiDenpyoNo, true);
            this.RangeNumberBoxTsuchiDenpyoNo.LabelText = "伝票No";
            this.RangeNumberBoxTsuchiDenpyoNo.Location = new System.Drawing.Point(6, 25);
            this.RangeNumberBoxTsuchiDenpyoNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxTsuchiDenpyoNo.MaxLabelLength = 15;
            this.RangeNumberBoxTsuchiDenpyoNo.MaxLength = 8;
            this.RangeNumberBoxTsuchiDenpyoNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxTsuchiDenpyoNo.MaxTextLength = 10;
            this.RangeNumberBoxTsuchiDenpyoNo.Name = "RangeNumberBoxTsuchiDenpyoNo";
            this.RangeNumberBoxTsuchiDenpyoNo.ShowCalculator = false;
            this.RangeNumberBoxTsuchiDenpyoNo.Size = new System.Drawing.Size(240, 20);
            this.RangeNumberBoxTsuchiDenpyoNo.StatusMsg = null;
            this.RangeNumberBoxTsuchiDenpyoNo.TabIndex = 3;
            this.RangeNumberBoxTsuchiDenpyoNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxTsuchiDenpyoNo.TextFrom = "1";
            this.RangeNumberBoxTsuchiDenpyoNo.TextTo = "99999999";
            // 
            // CodeSet1
            // 
            this.CodeSet1.AutoTopMargin = false;
            this.CodeSet1.ClientProcess = null;
            this.CodeSet1.FillZeroFlag = true;
            this.CodeSet1.GroupBoxVisible = false;
            this.CodeSet1.Location = new System.Drawing.Point(6, 50);
            this.CodeSet1.Margin = new System.Windows.Forms.Padding(6, 6, 1, 0);
            this.CodeSet1.MaxCodeLength = 15;
            this.CodeSet1.MaxLabelLength = 15;
            this.CodeSet1.MaxNameLength = 0;
            this.CodeSet1.Name = "CodeSet1";
            this.CodeSet1.Size = new System.Drawing.Size(198, 20);
            this.CodeSet1.TabIndex = 4;
            this.CodeSet1.Text = "得意先コード";
            this.CodeSet1.TrimEndMode = true;
            this.CodeSet1.TrimStartMode = true;
            this.CodeSet1.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet2
            // 
            this.CodeSet2.AutoTopMargin = false;
            this.CodeSet2.ClientProcess = null;
            this.CodeSet2.FillZeroFlag = true;
            this.CodeSet2.GroupBoxVisible = false;
            this.CodeSet2.Location = new System.Drawing.Point(204, 50);
            this.CodeSet2.Margin = new System.Windows.Forms.Padding(0, 6, 1, 0);
            this.CodeSet2.MaxCodeLength = 15;
            this.CodeSet2.MaxLabelLength = 0;
            this.CodeSet2.MaxNameLength = 0;
            this.CodeSet2.Name = "CodeSet2";
            this.CodeSet2.Size = new System.Drawing.Size(108, 20);
            this.CodeSet2.TabIndex = 5;
            this.CodeSet2.Text = "tormetoCodeSet2";
            this.CodeSet2.TrimEndMode = true;
            this.CodeSet2.TrimStartMode = true;
            this.CodeSet2.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet3
            // 
            this.CodeSet3.AutoTopMargin = false;
            this.CodeSet3.ClientProcess = null;
            this.CodeSet3.FillZeroFlag = true;
            this.FlowLayoutPanelTutiHani.SetFlowBreak(this.CodeSet3, true);
            this.CodeSet3.GroupBoxVisible = false;
            this.CodeSet3.Location = new System.Drawing.Point(312, 50);
            this.CodeSet3.Margin = new System.Windows.Forms.Padding(0, 6, 1, 0);
            this.CodeSet3.MaxCodeLength = 15;
            this.CodeSet3.MaxLabelLength = 0;
            this.CodeSet3.MaxNameLength = 0;
            this.CodeSet3.Name = "CodeSet3";
            this.CodeSet3.Size = new System.Drawing.Size(108, 20);
            this.CodeSet3.TabIndex = 6;
            this.CodeSet3.Text = "tormetoCodeSet3";
            this.CodeSet3.TrimEndMode = true;
            this.CodeSet3.TrimStartMode = true;
            this.CodeSet3.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet4
            // 
            this.CodeSet4.AutoTopMargin = false;
            this.CodeSet4.ClientProcess = null;
            this.CodeSet4.FillZeroFlag = true;
            this.CodeSet4.GroupBoxVisible = false;
            this.CodeSet4.Location = new System.Drawing.Point(96, 69);
            this.CodeSet4.Margin = new System.Windows.Forms.Padding(96, 0, 1, 0);
            this.CodeSet4.MaxCodeLength = 15;
            this.CodeSet4.MaxLabelLength = 0;
            this.CodeSet4.MaxNameLength = 0;
            this.CodeSet4.Name = "CodeSet4";
            this.CodeSet4.Size = new System.Drawing.Size(108, 20);
            this.CodeSet4.TabIndex = 7;
            this.CodeSet4.Text = "tormetoCodeSet4";
            this.CodeSet4.TrimEndMode = true;
            this.CodeSet4.TrimStartMode = true;
            this.CodeSet4.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet5
            // 
            this.CodeSet5.AutoTopMargin = false;
            this.CodeSet5.ClientProcess = null;
            this.CodeSet5.FillZeroFlag = true;
            this.CodeSet5.GroupBoxVisible = false;
            this.CodeSet5.Location = new System.Drawing.Point(204, 69);
            this.CodeSet5.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.CodeSet5.MaxCodeLength = 15;
            this.CodeSet5.MaxLabelLength = 0;
            this.CodeSet5.MaxNameLength = 0;
            this.CodeSet5.Name = "CodeSet5";
            this.CodeSet5.Size = new System.Drawing.Size(108, 20);
            this.CodeSet5.TabIndex = 8;
            this.CodeSet5.Text = "tormetoCodeSet5";
            this.CodeSet5.TrimEndMode = true;
            this.CodeSet5.TrimStartMode = true;
            this.CodeSet5.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSet6
            // 
            this.CodeSet6.AutoTopMargin = false;
            this.CodeSet6.ClientProcess = null;
            this.CodeSet6.FillZeroFlag = true;
            this.FlowLayoutPanelTutiHani.SetFlowBreak(this.CodeSet6, true);
            this.CodeSet6.GroupBoxVisible = false;
            this.CodeSet6.Location = new System.Drawing.Point(312, 69);
            this.CodeSet6.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.CodeSet6.MaxCodeLength = 15;
            this.CodeSet6.MaxLabelLength = 0;
            this.CodeSet6.MaxNameLength = 0;
            this.CodeSet6.Name = "CodeSet6";
            this.CodeSet6.Size = new System.Drawing.Size(108, 20);
            this.CodeSet6.TabIndex = 9;
            this.CodeSet6.Text = "tormetoCodeSet6";
            this.CodeSet6.TrimEndMode = true;
            this.CodeSet6.TrimStartMode = true;
            this.CodeSet6.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // ClearTokuisakiTutiButton
            // 
            this.FlowLayoutPanelTutiHani.SetFlowBreak(this.ClearTokuisakiTutiButton, true);
            this.ClearTokuisakiTutiButton.Location = new System.Drawing.Point(0, 94);
            this.ClearTokuisakiTutiButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ClearTokuisakiTutiButton.MaxTextLength = 16;
            this.ClearTokuisakiTutiButton.Name = "ClearTokuisakiTutiButton";
            this.ClearTokuisakiTutiButton.Size = new System.Drawing.Size(96, 22);
            this.ClearTokuisakiTutiButton.TabIndex = 10;
            this.ClearTokuisakiTutiButton.TabStop = false;
            this.ClearTokuisakiTutiButton.Text = "全得意先消去(&X)";
            this.ClearTokuisakiTutiButton.UseVisualStyleBackColor = true;
            this.ClearTokuisakiTutiButton.Click += new System.EventHandler(this.ClearTokuisakiTutiButton_Click);
            // 
            // MultiCheckBoxOutputKamoku
            // 
            this.MultiCheckBoxOutputKamoku.AutoLayout = false;
            this.MultiCheckBoxOutputKamoku.AutoTextSize = false;
            this.MultiCheckBoxOutputKamoku.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MultiCheckBoxOutputKamoku.ClientProcess = null;
            this.FlowLayoutPanelTuti.SetFlowBreak(this.MultiCheckBoxOutputKamoku, true);
            this.MultiCheckBoxOutputKamoku.GroupBoxVisible = false;
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "売掛", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仮受", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "前受", 0, ""));
            this.MultiCheckBoxOutputKamoku.LabeledLineVisible = true;
            this.MultiCheckBoxOutputKamoku.Location = new System.Drawing.Point(2, 142);
            this.MultiCheckBoxOutputKamoku.Margin = new System.Windows.Forms.Padding(2, 5, 0, 0);
            this.MultiCheckBoxOutputKamoku.Name = "MultiCheckBoxOutputKamoku";
            this.MultiCheckBoxOutputKamoku.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputKamoku.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputKamoku.Size = new System.Drawing.Size(509, 40);
            this.MultiCheckBoxOutputKamoku.TabIndex = 2;
            this.MultiCheckBoxOutputKamoku.Text = "出力対象科目(&G)";
            this.MultiCheckBoxOutputKamoku.XMargin = 6;
            this.MultiCheckBoxOutputKamoku.ItemCheckedChanged += new System.EventHandler<TORMETO.Controls.MultiCheckItemEventArgs>(this.MultiCheckBoxOutputKamoku_ItemCheckedChanged);
            // 
            // CheckBoxOutputFurikaeDenpyo
            // 
            this.FlowLayoutPanelTuti.SetFlowBreak(this.CheckBoxOutputFurikaeDenpyo, true);
            this.CheckBoxOutputFurikaeDenpyo.Location = new System.Drawing.Point(8, 190);
            this.CheckBoxOutputFurikaeDenpyo.Margin = new System.Windows.Forms.Padding(8, 9, 0, 0);
            this.CheckBoxOutputFurikaeDenpyo.MaxTextLength = 42;
            this.CheckBoxOutputFurikaeDenpyo.Name = "CheckBoxOutputFurikaeDenpyo";
            this.CheckBoxOutputFurikaeDenpyo.Size = new System.Drawing.Size(252, 20);
            this.CheckBoxOutputFurikaeDenpyo.TabIndex = 3;
            this.CheckBoxOutputFurikaeDenpyo.Text = "仮受金・前受金から振り替えた伝票の出力";
            this.CheckBoxOutputFurikaeDenpyo.UseVisualStyleBackColor = true;
            // 
            // MultiCheckBoxTsuchiNyukinSyubetsu
            // 
            this.MultiCheckBoxTsuchiNyukinSyubetsu.AutoLayout = false;
            this.MultiCheckBoxTsuchiNyukinSyubetsu.AutoTextSize = false;
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ClientProcess = null;
            this.MultiCheckBoxTsuchiNyukinSyubetsu.FixColumnCount = 8;
            this.FlowLayoutPanelTuti.SetFlowBreak(this.MultiCheckBoxTsuchiNyukinSyubetsu, true);
            this.MultiCheckBoxTsuchiNyukinSyubetsu.GroupBoxVisible = false;
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, ""));
            this.MultiCheckBoxTsuchiNyukinSyubetsu.LabeledLineVisible = true;
            this.MultiCheckBoxTsuchiNyukinSyubetsu.Location = new System.Drawing.Point(2, 215);
            this.MultiCheckBoxTsuchiNyukinSyubetsu.Margin = new System.Windows.Forms.Padding(2, 6, 0, 0);
            this.MultiCheckBoxTsuchiNyukinSyubetsu.Name = "MultiCheckBoxTsuchiNyukinSyubetsu";
            this.MultiCheckBoxTsuchiNyukinSyubetsu.SelectedIndices = new int[0];
            this.MultiCheckBoxTsuchiNyukinSyubetsu.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTsuchiNyukinSyubetsu.Size = new System.Drawing.Size(509, 40);
            this.MultiCheckBoxTsuchiNyukinSyubetsu.TabIndex = 4;
            this.MultiCheckBoxTsuchiNyukinSyubetsu.Text = "出力対象入金種別(&F)";
            this.MultiCheckBoxTsuchiNyukinSyubetsu.XMargin = 6;
            // 
            // LabeledLineTutiInputCondition
            // 
            this.FlowLayoutPanelTuti.SetFlowBreak(this.LabeledLineTutiInputCondition, true);
            this.LabeledLineTutiInputCondition.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineTutiInputCondition.Location = new System.Drawing.Point(0, 260);
            this.LabeledLineTutiInputCondition.Margin = new System.Windows.Forms.Padding(0, 6, 0, 1);
            this.LabeledLineTutiInputCondition.Name = "LabeledLineTutiInputCondition";
            this.LabeledLineTutiInputCondition.Size = new System.Drawing.Size(509, 20);
            this.LabeledLineTutiInputCondition.TabIndex = 5;
            this.LabeledLineTutiInputCondition.Text = "入力期間(&I)";
            this.LabeledLineTutiInputCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateTsuchiInputDate
            // 
            this.RangeDateTsuchiInputDate.AllowEmpty = true;
            this.RangeDateTsuchiInputDate.AutoTopMargin = false;
            this.RangeDateTsuchiInputDate.ClientProcess = null;
            this.FlowLayoutPanelTuti.SetFlowBreak(this.RangeDateTsuchiInputDate, true);
            this.RangeDateTsuchiInputDate.Holidays = null;
            this.RangeDateTsuchiInputDate.Location = new System.Drawing.Point(6, 280);
            this.RangeDateTsuchiInputDate.Margin = new System.Windows.Forms.Padding(6, 0, 1, 0);
            this.RangeDateTsuchiInputDate.MaxLabelLength = 0;
            this.RangeDateTsuchiInputDate.Name = "RangeDateTsuchiInputDate";
            this.RangeDateTsuchiInputDate.RangeGroupBoxText = "Date";
            this.RangeDateTsuchiInputDate.RangeGroupBoxVisible = false;
            this.RangeDateTsuchiInputDate.Size = new System.Drawing.Size(306, 20);
            this.RangeDateTsuchiInputDate.TabIndex = 6;
            // 
            // tormetoLabeledLine4
            // 
            this.FlowLayoutPanelTuti.SetFlowBreak(this.tormetoLabeledLine4, true);
            this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 305);
            this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 6, 3, 1);
            this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
            this.tormetoLabeledLine4.Size = new System.Drawing.Size(509, 20);
            this.tormetoLabeledLine4.TabIndex = 7;
            this.tormetoLabeledLine4.Text = "入力担当者(&C)";
            this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxTanto
            // 
            this.ComboBoxTanto.DropDownWidth = 300;
            this.FlowLayoutPanelTuti.SetFlowBreak(this.ComboBoxTanto, true);
            this.ComboBoxTanto.FormattingEnabled = true;
            this.ComboBoxTanto.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxTanto.Location = new System.Drawing.Point(6, 326);
            this.ComboBoxTanto.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.ComboBoxTanto.MaxTextLength = 50;
            this.ComboBoxTanto.Name = "ComboBoxTanto";
            this.ComboBoxTanto.Size = new System.Drawing.Size(300, 20);
            this.ComboBoxTanto.TabIndex = 8;
            // 
            // FlowLayoutPanelTegaki
            // 
            this.FlowLayoutPanelTegaki.AutoSize = true;
            this.FlowLayoutPanelTegaki.Controls.Add(this.LabeledLineTegaki);
            this.FlowLayoutPanelTegaki.Controls.Add(this.LabeledNumberBoxTegakiBusu);
            this.FlowLayoutPanelTegaki.Controls.Add(this.LabelTegakiBusu);
            this.FlowLayoutPanelTegaki.Controls.Add(this.LabeledNumberBoxTegakiPrintStartNum);
            this.FlowLayoutPanelTegaki.Controls.Add(this.LabelTegakiPrintStartNum);
            this.FlowLayoutPanelTegaki.Location = new System.Drawing.Point(126, 63);
            this.FlowLayoutPanelTegaki.Name = "FlowLayoutPanelTegaki";
            this.FlowLayoutPanelTegaki.Size = new System.Drawing.Size(509, 60);
            this.FlowLayoutPanelTegaki.TabIndex = 3;
            // 
            // LabeledLineTegaki
            // 
            this.FlowLayoutPanelTegaki.SetFlowBreak(this.LabeledLineTegaki, true);
            this.LabeledLineTegaki.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineTegaki.Location = new System.Drawing.Point(0, 1);
            this.LabeledLineTegaki.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.LabeledLineTegaki.Name = "LabeledLineTegaki";
            this.LabeledLineTegaki.Size = new System.Drawing.Size(509, 20);
            this.LabeledLineTegaki.TabIndex = 1;
            this.LabeledLineTegaki.Text = "発行範囲(&A)";
            this.LabeledLineTegaki.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledNumberBoxTegakiBusu
            // 
            this.LabeledNumberBoxTegakiBusu.LabelText = "発行部数";
            this.LabeledNumberBoxTegakiBusu.Location = new System.Drawing.Point(6, 21);
            this.LabeledNumberBoxTegakiBusu.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumberBoxTegakiBusu.MaxLabelLength = 15;
            this.LabeledNumberBoxTegakiBusu.MaxLength = 6;
            this.LabeledNumberBoxTegakiBusu.MaxTextLength = 10;
            this.LabeledNumberBoxTegakiBusu.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumberBoxTegakiBusu.Name = "LabeledNumberBoxTegakiBusu";
            this.LabeledNumberBoxTegakiBusu.NumberText = "1";
            this.LabeledNumberBoxTegakiBusu.ProgramName = null;
            this.LabeledNumberBoxTegakiBusu.Size = new System.Drawing.Size(150, 20);
            this.LabeledNumberBoxTegakiBusu.StatusMsg = null;
            this.LabeledNumberBoxTegakiBusu.TabIndex = 17;
            this.LabeledNumberBoxTegakiBusu.ZeroSuppress = false;
            // 
            // LabelTegakiBusu
            // 
            this.FlowLayoutPanelTegaki.SetFlowBreak(this.LabelTegakiBusu, true);
            this.LabelTegakiBusu.Location = new System.Drawing.Point(156, 21);
            this.LabelTegakiBusu.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabelTegakiBusu.MaxTextLength = 4;
            this.LabelTegakiBusu.Name = "LabelTegakiBusu";
            this.LabelTegakiBusu.Size = new System.Drawing.Size(24, 20);
            this.LabelTegakiBusu.TabIndex = 14;
            this.LabelTegakiBusu.Text = "枚";
            // 
            // LabeledNumberBoxTegakiPrintStartNum
            // 
            this.LabeledNumberBoxTegakiPrintStartNum.LabelText = "印字伝票No";
            this.LabeledNumberBoxTegakiPrintStartNum.Location = new System.Drawing.Point(6, 40);
            this.LabeledNumberBoxTegakiPrintStartNum.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumberBoxTegakiPrintStartNum.MaxLabelLength = 15;
            this.LabeledNumberBoxTegakiPrintStartNum.MaxLength = 6;
            this.LabeledNumberBoxTegakiPrintStartNum.MaxTextLength = 10;
            this.LabeledNumberBoxTegakiPrintStartNum.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumberBoxTegakiPrintStartNum.Name = "LabeledNumberBoxTegakiPrintStartNum";
            this.LabeledNumberBoxTegakiPrintStartNum.NumberText = "1";
            this.LabeledNumberBoxTegakiPrintStartNum.ProgramName = null;
            this.LabeledNumberBoxTegakiPrintStartNum.Size = new System.Drawing.Size(150, 20);
            this.LabeledNumberBoxTegakiPrintStartNum.StatusMsg = null;
            this.LabeledNumberBoxTegakiPrintStartNum.TabIndex = 18;
            this.LabeledNumberBoxTegakiPrintStartNum.ZeroSuppress = false;
            // 
            // LabelTegakiPrintStartNum
            // 
            this.LabelTegakiPrintStartNum.Location = new System.Drawing.Point(156, 40);
            this.LabelTegakiPrintStartNum.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabelTegakiPrintStartNum.MaxTextLength = 10;
            this.LabelTegakiPrintStartNum.Name = "LabelTegakiPrintStartNum";
            this.LabelTegakiPrintStartNum.Size = new System.Drawing.Size(60, 20);
            this.LabelTegakiPrintStartNum.TabIndex = 16;
            this.LabelTegakiPrintStartNum.Text = "から通番";
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 3;
            this.PelrinixLabeledListBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelText = "発行条件(&U)";
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 40;
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(new object[] {
            "領収済の通知用",
            "代金回収用",
            "手書き用"});
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(12, 63);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 17;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(102, 60);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // MultiRadioButtonCommonTekiyo
            // 
            this.MultiRadioButtonCommonTekiyo.AutoTextSize = false;
            this.MultiRadioButtonCommonTekiyo.BindingEntity = null;
            this.MultiRadioButtonCommonTekiyo.ClientProcess = null;
            this.MultiRadioButtonCommonTekiyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "摘要欄", 12, ""));
            this.MultiRadioButtonCommonTekiyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "但し書き欄", 14, ""));
            this.MultiRadioButtonCommonTekiyo.LabeledLineVisible = true;
            this.MultiRadioButtonCommonTekiyo.Location = new System.Drawing.Point(126, 511);
            this.MultiRadioButtonCommonTekiyo.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonCommonTekiyo.Name = "MultiRadioButtonCommonTekiyo";
            this.MultiRadioButtonCommonTekiyo.Size = new System.Drawing.Size(509, 40);
            this.MultiRadioButtonCommonTekiyo.TabIndex = 7;
            this.MultiRadioButtonCommonTekiyo.TargetProperty = null;
            this.MultiRadioButtonCommonTekiyo.Text = "摘要の印字場所(&Z)";
            this.MultiRadioButtonCommonTekiyo.XMargin = 6;
            this.MultiRadioButtonCommonTekiyo.YMargin = 6;
            // 
            // MultiCheckBoxCommonTarget
            // 
            this.MultiCheckBoxCommonTarget.AutoLayout = false;
            this.MultiCheckBoxCommonTarget.AutoTextSize = false;
            this.MultiCheckBoxCommonTarget.ClientProcess = null;
            this.MultiCheckBoxCommonTarget.GroupBoxVisible = false;
            this.MultiCheckBoxCommonTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "先方担当者名", 16, ""));
            this.MultiCheckBoxCommonTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "敬称", 8, ""));
            this.MultiCheckBoxCommonTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "自社名欄", 16, ""));
            this.MultiCheckBoxCommonTarget.LabeledLineVisible = true;
            this.MultiCheckBoxCommonTarget.Location = new System.Drawing.Point(311, 462);
            this.MultiCheckBoxCommonTarget.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            this.MultiCheckBoxCommonTarget.Name = "MultiCheckBoxCommonTarget";
            this.MultiCheckBoxCommonTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxCommonTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxCommonTarget.Size = new System.Drawing.Size(324, 40);
            this.MultiCheckBoxCommonTarget.TabIndex = 6;
            this.MultiCheckBoxCommonTarget.Text = "出力項目(&Y)";
            this.MultiCheckBoxCommonTarget.XMargin = 6;
            // 
            // FlowLayoutPanelKaisyu
            // 
            this.FlowLayoutPanelKaisyu.Controls.Add(this.GroupBoxKaishuHani);
            this.FlowLayoutPanelKaisyu.Controls.Add(this.MultiCheckBoxKaisyuTarget);
            this.FlowLayoutPanelKaisyu.Controls.Add(this.LabeledComboBoxKaisyuType);
            this.FlowLayoutPanelKaisyu.Controls.Add(this.LabeledComboBoxKaisyuSite);
            this.FlowLayoutPanelKaisyu.Controls.Add(this.MultiCheckKaisyuSyubetsu);
            this.FlowLayoutPanelKaisyu.Controls.Add(this.MultiCheckBoxKaisyuHoho);
            this.FlowLayoutPanelKaisyu.Location = new System.Drawing.Point(126, 63);
            this.FlowLayoutPanelKaisyu.Name = "FlowLayoutPanelKaisyu";
            this.FlowLayoutPanelKaisyu.Size = new System.Drawing.Size(509, 400);
            this.FlowLayoutPanelKaisyu.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 621);
            this.Controls.Add(this.PelrinixLabeledListBox);
            this.Controls.Add(this.MultiRadioButtonCommonYosi);
            this.Controls.Add(this.MultiRadioButtonCommonTekiyo);
            this.Controls.Add(this.MultiCheckBoxCommonTarget);
            this.Controls.Add(this.FlowLayoutPanelKaisyu);
            this.Controls.Add(this.FlowLayoutPanelTegaki);
            this.Controls.Add(this.FlowLayoutPanelTuti);
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.Name = "ConditionDialog";
            this.OutputRangeVisible = false;
            this.StatusMessage = "出力の種類を選択。";
            this.Text = "H6200ConditionDialog";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelTuti, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelTegaki, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelKaisyu, 0);
            this.Controls.SetChildIndex(this.MultiCheckBoxCommonTarget, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonCommonTekiyo, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonCommonYosi, 0);
            this.Controls.SetChildIndex(this.PelrinixLabeledListBox, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.GroupBoxKaishuHani.ResumeLayout(false);
            this.FlowLayoutPanelKaishuHani.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanelTuti.ResumeLayout(false);
            this.GroupBoxTutiHani.ResumeLayout(false);
            this.FlowLayoutPanelTutiHani.ResumeLayout(false);
            this.FlowLayoutPanelTegaki.ResumeLayout(false);
            this.FlowLayoutPanelKaisyu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoGroupBox GroupBoxKaishuHani;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelKaishuHani;
        private TORMETO.Controls.TormetoCodeSet CodeSetKaishuShimebi;
        private TORMETO.Controls.TormetoRangeDate RangeDateKaishuKikan;
        private TORMETO.Controls.TormetoButton ButtonKaishuKikan;
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetKaishuStam;
        private TORMETO.Controls.TormetoCodeSet CodeSet7;
        private TORMETO.Controls.TormetoCodeSet CodeSet8;
        private TORMETO.Controls.TormetoCodeSet CodeSet9;
        private TORMETO.Controls.TormetoCodeSet CodeSet10;
        private TORMETO.Controls.TormetoCodeSet CodeSet11;
        private TORMETO.Controls.TormetoCodeSet CodeSet12;
        private TORMETO.Controls.TormetoLabel LabelKaishuPrintStartNum;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonCommonYosi;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTuti;
        private TORMETO.Controls.TormetoGroupBox GroupBoxTutiHani;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTutiHani;
        private TORMETO.Controls.TormetoRangeDate RangeDateTsuchiNyukin;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxTsuchiDenpyoNo;
        private TORMETO.Controls.TormetoCodeSet CodeSet1;
        private TORMETO.Controls.TormetoCodeSet CodeSet2;
        private TORMETO.Controls.TormetoCodeSet CodeSet3;
        private TORMETO.Controls.TormetoCodeSet CodeSet4;
        private TORMETO.Controls.TormetoCodeSet CodeSet5;
        private TORMETO.Controls.TormetoCodeSet CodeSet6;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineTutiInputCondition;
        private TORMETO.Controls.TormetoRangeDate RangeDateTsuchiInputDate;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTegaki;
        private TORMETO.Controls.TormetoLabel LabelTegakiBusu;
        private TORMETO.Controls.TormetoLabel LabelTegakiPrintStartNum;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine4;
        private TORMETO.Controls.TormetoComboBox ComboBoxTanto;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonCommonTekiyo;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxCommonTarget;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckKaisyuSyubetsu;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxKaisyuHoho;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxTsuchiNyukinSyubetsu;
        private TORMETO.Controls.TormetoLabeledDate LabeledDateKaisyuYoteibi;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxKaisyuTarget;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxKaisyuType;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxKaisyuSite;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelKaisyu;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineTegaki;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxTegakiBusu;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxTegakiPrintStartNum;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxKaishuPrintStartNum;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxKaishuPrintStartNum;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputKamoku;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOutputFurikaeDenpyo;
        private TORMETO.Controls.TormetoButton ClearTokuisakiKaisyuButton;
        private TORMETO.Controls.TormetoButton ClearTokuisakiTutiButton;
    }
}
