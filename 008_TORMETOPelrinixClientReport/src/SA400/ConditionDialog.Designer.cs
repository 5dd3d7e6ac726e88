namespace TORMETO.Pelrinix.Client.Report.SA400
{
	partial class ConditionDialog
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
			this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
			this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
			this.ButtonTitle = new TORMETO.Controls.TormetoButton();
			this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.GroupBoxTerm = new TORMETO.Controls.TormetoGroupBox();
			this.LabelDate2 = new TORMETO.Controls.TormetoLabel();
			this.LabelDate = new TORMETO.Controls.TormetoLabel();
			this.LabelStockedDate2 = new TORMETO.Controls.TormetoLabel();
			this.LabelStockedTerm = new TORMETO.Controls.TormetoLabel();
			this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
			this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.GroupBoxSort = new TORMETO.Controls.TormetoGroupBox();
			this.LabeledComboBoxSort = new TORMETO.Controls.TormetoLabeledComboBox();
			this.GroupBoxStrage = new TORMETO.Controls.TormetoGroupBox();
			this.LabeledComboBoxStrage = new TORMETO.Controls.TormetoLabeledComboBox();
			this.GroupBoxGoto = new TORMETO.Controls.TormetoGroupBox();
			this.LabeledComboBoxGoto = new TORMETO.Controls.TormetoLabeledComboBox();
			this.tormetoPanel2 = new TORMETO.Controls.TormetoPanel();
			this.GroupBoxProduct = new TORMETO.Controls.TormetoGroupBox();
			this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
			this.LabeledComboBoxProduct = new TORMETO.Controls.TormetoLabeledComboBox();
			this.LabeledComboBoxLineMargin = new TORMETO.Controls.TormetoLabeledComboBox();
			this.tormetoFlowLayoutPanel2.SuspendLayout();
			this.GroupBoxTerm.SuspendLayout();
			this.tormetoPanel1.SuspendLayout();
			this.FlowLayoutPanelBase.SuspendLayout();
			this.GroupBoxSort.SuspendLayout();
			this.GroupBoxStrage.SuspendLayout();
			this.GroupBoxGoto.SuspendLayout();
			this.GroupBoxProduct.SuspendLayout();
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
			this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 329);
			// 
			// RadioOutputType
			// 
			this.RadioOutputType.YMargin = 6;
			this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(312, 436);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(408, 436);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(486, 436);
			// 
			// PelrinixLabeledListBox
			// 
			this.PelrinixLabeledListBox.DisplayHeightItemCount = 6;
			this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.PelrinixLabeledListBox.ListBoxHeight = 76;
			this.PelrinixLabeledListBox.ListBoxItems.AddRange(new object[] {
				"商品別・在庫一覧表",
				"商品区分１別・在庫一覧表",
				"商品区分２別・在庫一覧表",
				"商品区分３別・在庫一覧表",
				"予備１",
				"予備２"});
			this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
			this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
			this.PelrinixLabeledListBox.MaxTextLength = 30;
			this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
			this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 96);
			this.PelrinixLabeledListBox.TabIndex = 0;
			this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
			this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
			// 
			// PelrinixBunruiItems
			// 
			this.PelrinixBunruiItems.ControlProp.TitleText1 = "別";
			this.PelrinixBunruiItems.ControlProp.TitleText2 = "別集計";
			this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
			this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
			this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
			this.PelrinixBunruiItems.Location = new System.Drawing.Point(288, 120);
			this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
			this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
			this.PelrinixBunruiItems.ProgramID = null;
			this.PelrinixBunruiItems.ProgramName = null;
			this.PelrinixBunruiItems.Size = new System.Drawing.Size(180, 63);
			this.PelrinixBunruiItems.TabIndex = 5;
			this.PelrinixBunruiItems.DialogResultOK += new System.EventHandler(this.PelrinixBunruiItems_DialogResultOK);
			this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
			// 
			// ButtonOutputItem
			// 
			this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOutputItem.Location = new System.Drawing.Point(259, 0);
			this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.ButtonOutputItem.MaxTextLength = 16;
			this.ButtonOutputItem.Name = "ButtonOutputItem";
			this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
			this.ButtonOutputItem.TabIndex = 0;
			this.ButtonOutputItem.TabStop = false;
			this.ButtonOutputItem.Text = "出力項目(&Y)...";
			this.ButtonOutputItem.UseVisualStyleBackColor = true;
			this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
			// 
			// ButtonTitle
			// 
			this.ButtonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonTitle.Location = new System.Drawing.Point(259, 26);
			this.ButtonTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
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
			this.tormetoFlowLayoutPanel2.Controls.Add(this.GroupBoxTerm);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
			this.FlowLayoutPanelBase.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
			this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
			this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
			this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(355, 112);
			this.tormetoFlowLayoutPanel2.TabIndex = 1;
			// 
			// GroupBoxTerm
			// 
			this.GroupBoxTerm.AutoTopMargin = false;
			this.GroupBoxTerm.BottomControl = null;
			this.GroupBoxTerm.Controls.Add(this.LabelDate2);
			this.GroupBoxTerm.Controls.Add(this.LabelDate);
			this.GroupBoxTerm.Controls.Add(this.LabelStockedDate2);
			this.GroupBoxTerm.Controls.Add(this.LabelStockedTerm);
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.GroupBoxTerm, true);
			this.GroupBoxTerm.LabeledLineVisible = true;
			this.GroupBoxTerm.Location = new System.Drawing.Point(0, 0);
			this.GroupBoxTerm.Name = "GroupBoxTerm";
			this.GroupBoxTerm.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
			this.GroupBoxTerm.Size = new System.Drawing.Size(354, 55);
			this.GroupBoxTerm.TabIndex = 0;
			this.GroupBoxTerm.TabStop = false;
			this.GroupBoxTerm.Text = "集計期間";
			// 
			// LabelDate2
			// 
			this.LabelDate2.AutoTextSize = false;
			this.LabelDate2.Location = new System.Drawing.Point(99, 40);
			this.LabelDate2.MaxTextLength = 26;
			this.LabelDate2.Name = "LabelDate2";
			this.LabelDate2.Size = new System.Drawing.Size(129, 20);
			this.LabelDate2.TabIndex = 3;
			this.LabelDate2.Text = "平成 XX/XX/XX\u3000XX:XX";
			// 
			// LabelDate
			// 
			this.LabelDate.Location = new System.Drawing.Point(6, 40);
			this.LabelDate.MaxTextLength = 15;
			this.LabelDate.Name = "LabelDate";
			this.LabelDate.Size = new System.Drawing.Size(90, 20);
			this.LabelDate.TabIndex = 2;
			this.LabelDate.Text = "処理日";
			// 
			// LabelStockedDate2
			// 
			this.LabelStockedDate2.AutoTextSize = false;
			this.LabelStockedDate2.Location = new System.Drawing.Point(99, 20);
			this.LabelStockedDate2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.LabelStockedDate2.MaxTextLength = 25;
			this.LabelStockedDate2.Name = "LabelStockedDate2";
			this.LabelStockedDate2.Size = new System.Drawing.Size(185, 20);
			this.LabelStockedDate2.TabIndex = 1;
			this.LabelStockedDate2.Text = "平成 XX/XX/XX～平成 XX/XX/XX";
			// 
			// LabelStockedTerm
			// 
			this.LabelStockedTerm.Location = new System.Drawing.Point(6, 20);
			this.LabelStockedTerm.MaxTextLength = 15;
			this.LabelStockedTerm.Name = "LabelStockedTerm";
			this.LabelStockedTerm.Size = new System.Drawing.Size(90, 20);
			this.LabelStockedTerm.TabIndex = 0;
			this.LabelStockedTerm.Text = "在庫期間";
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
			this.tormetoPanel1.Controls.Add(this.ButtonTitle);
			this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
			this.tormetoPanel1.Location = new System.Drawing.Point(0, 63);
			this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.tormetoPanel1.Name = "tormetoPanel1";
			this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
			this.tormetoPanel1.Size = new System.Drawing.Size(355, 49);
			this.tormetoPanel1.TabIndex = 1;
			// 
			// FlowLayoutPanelBase
			// 
			this.FlowLayoutPanelBase.AutoSize = true;
			this.FlowLayoutPanelBase.Controls.Add(this.PelrinixLabeledListBox);
			this.FlowLayoutPanelBase.Controls.Add(this.tormetoFlowLayoutPanel2);
			this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxSort);
			this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxStrage);
			this.FlowLayoutPanelBase.Controls.Add(this.PelrinixBunruiItems);
			this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxGoto);
			this.FlowLayoutPanelBase.Controls.Add(this.tormetoPanel2);
			this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxProduct);
			this.FlowLayoutPanelBase.Location = new System.Drawing.Point(12, 60);
			this.FlowLayoutPanelBase.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
			this.FlowLayoutPanelBase.Size = new System.Drawing.Size(546, 262);
			this.FlowLayoutPanelBase.TabIndex = 1;
			// 
			// GroupBoxSort
			// 
			this.GroupBoxSort.BottomControl = null;
			this.GroupBoxSort.Controls.Add(this.LabeledComboBoxSort);
			this.GroupBoxSort.LabeledLineVisible = true;
			this.GroupBoxSort.Location = new System.Drawing.Point(0, 120);
			this.GroupBoxSort.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.GroupBoxSort.Name = "GroupBoxSort";
			this.GroupBoxSort.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
			this.GroupBoxSort.Size = new System.Drawing.Size(156, 63);
			this.GroupBoxSort.TabIndex = 3;
			this.GroupBoxSort.TabStop = false;
			this.GroupBoxSort.Text = "表示順(&B)";
			// 
			// LabeledComboBoxSort
			// 
			this.LabeledComboBoxSort.ClientProcess = null;
			this.LabeledComboBoxSort.DropDownWidth = 120;
			this.LabeledComboBoxSort.Items.AddRange(new object[] {
				"倉庫別・商品順",
				"商品別・倉庫順"});
			this.LabeledComboBoxSort.LabelText = "表示順";
			this.LabeledComboBoxSort.LabelTopAlign = true;
			this.LabeledComboBoxSort.Location = new System.Drawing.Point(6, 20);
			this.LabeledComboBoxSort.Name = "LabeledComboBoxSort";
			this.LabeledComboBoxSort.SelectedIndex = -1;
			this.LabeledComboBoxSort.SelectedItem = null;
			this.LabeledComboBoxSort.SelectedText = "";
			this.LabeledComboBoxSort.SelectedValue = null;
			this.LabeledComboBoxSort.Size = new System.Drawing.Size(120, 40);
			this.LabeledComboBoxSort.TabIndex = 0;
			this.LabeledComboBoxSort.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxSort_SelectedIndexChanged);
			// 
			// GroupBoxStrage
			// 
			this.GroupBoxStrage.AutoTopMargin = false;
			this.GroupBoxStrage.BottomControl = null;
			this.GroupBoxStrage.Controls.Add(this.LabeledComboBoxStrage);
			this.GroupBoxStrage.LabeledLineVisible = true;
			this.GroupBoxStrage.Location = new System.Drawing.Point(161, 120);
			this.GroupBoxStrage.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
			this.GroupBoxStrage.Name = "GroupBoxStrage";
			this.GroupBoxStrage.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
			this.GroupBoxStrage.Size = new System.Drawing.Size(122, 63);
			this.GroupBoxStrage.TabIndex = 4;
			this.GroupBoxStrage.TabStop = false;
			this.GroupBoxStrage.Text = "倉庫集計(&C)";
			// 
			// LabeledComboBoxStrage
			// 
			this.LabeledComboBoxStrage.ClientProcess = null;
			this.LabeledComboBoxStrage.DropDownWidth = 90;
			this.LabeledComboBoxStrage.Items.AddRange(new object[] {
				"倉庫毎",
				"倉庫計"});
			this.LabeledComboBoxStrage.LabelText = "倉庫集計";
			this.LabeledComboBoxStrage.LabelTopAlign = true;
			this.LabeledComboBoxStrage.Location = new System.Drawing.Point(6, 20);
			this.LabeledComboBoxStrage.MaxLabelLength = 15;
			this.LabeledComboBoxStrage.MaxTextLength = 15;
			this.LabeledComboBoxStrage.Name = "LabeledComboBoxStrage";
			this.LabeledComboBoxStrage.SelectedIndex = -1;
			this.LabeledComboBoxStrage.SelectedItem = null;
			this.LabeledComboBoxStrage.SelectedText = "";
			this.LabeledComboBoxStrage.SelectedValue = null;
			this.LabeledComboBoxStrage.Size = new System.Drawing.Size(90, 40);
			this.LabeledComboBoxStrage.TabIndex = 0;
			// 
			// GroupBoxGoto
			// 
			this.GroupBoxGoto.BottomControl = null;
			this.GroupBoxGoto.Controls.Add(this.LabeledComboBoxGoto);
			this.GroupBoxGoto.LabeledLineVisible = true;
			this.GroupBoxGoto.Location = new System.Drawing.Point(473, 120);
			this.GroupBoxGoto.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
			this.GroupBoxGoto.Name = "GroupBoxGoto";
			this.GroupBoxGoto.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
			this.GroupBoxGoto.Size = new System.Drawing.Size(54, 63);
			this.GroupBoxGoto.TabIndex = 5;
			this.GroupBoxGoto.TabStop = false;
			this.GroupBoxGoto.Text = "分類項目(&E)";
			// 
			// LabeledComboBoxGoto
			// 
			this.LabeledComboBoxGoto.ClientProcess = null;
			this.LabeledComboBoxGoto.DropDownWidth = 90;
			this.LabeledComboBoxGoto.LabelText = "毎";
			this.LabeledComboBoxGoto.LabelTopAlign = true;
			this.LabeledComboBoxGoto.Location = new System.Drawing.Point(6, 20);
			this.LabeledComboBoxGoto.MaxLabelLength = 15;
			this.LabeledComboBoxGoto.MaxTextLength = 15;
			this.LabeledComboBoxGoto.Name = "LabeledComboBoxGoto";
			this.LabeledComboBoxGoto.SelectedIndex = -1;
			this.LabeledComboBoxGoto.SelectedItem = null;
			this.LabeledComboBoxGoto.SelectedText = "";
			this.LabeledComboBoxGoto.SelectedValue = null;
			this.LabeledComboBoxGoto.Size = new System.Drawing.Size(90, 40);
			this.LabeledComboBoxGoto.TabIndex = 0;
			this.LabeledComboBoxGoto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabeledComboBoxGoto.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxGoto_SelectedIndexChanged);
			// 
			// tormetoPanel2
			// 
			this.tormetoPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FlowLayoutPanelBase.SetFlowBreak(this.tormetoPanel2, true);
			this.tormetoPanel2.Location = new System.Drawing.Point(529, 120);
			this.tormetoPanel2.Margin = new System.Windows.Forms.Padding(3, 9, 0, 0);
			this.tormetoPanel2.Name = "tormetoPanel2";
			this.tormetoPanel2.Size = new System.Drawing.Size(14, 63);
			this.tormetoPanel2.TabIndex = 8;
			// 
			// GroupBoxProduct
			// 
			this.GroupBoxProduct.BottomControl = null;
			this.GroupBoxProduct.Controls.Add(this.tormetoLabel1);
			this.GroupBoxProduct.Controls.Add(this.LabeledComboBoxProduct);
			this.GroupBoxProduct.Controls.Add(this.LabeledComboBoxLineMargin);
			this.GroupBoxProduct.LabeledLineVisible = true;
			this.GroupBoxProduct.Location = new System.Drawing.Point(0, 191);
			this.GroupBoxProduct.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.GroupBoxProduct.Name = "GroupBoxProduct";
			this.GroupBoxProduct.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
			this.GroupBoxProduct.Size = new System.Drawing.Size(283, 71);
			this.GroupBoxProduct.TabIndex = 6;
			this.GroupBoxProduct.TabStop = false;
			this.GroupBoxProduct.Text = "出力条件(&F)";
			// 
			// tormetoLabel1
			// 
			this.tormetoLabel1.AutoTextSize = false;
			this.tormetoLabel1.Location = new System.Drawing.Point(162, 46);
			this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.tormetoLabel1.Name = "tormetoLabel1";
			this.tormetoLabel1.Size = new System.Drawing.Size(24, 20);
			this.tormetoLabel1.TabIndex = 2;
			this.tormetoLabel1.Text = "行";
			// 
			// LabeledComboBoxProduct
			// 
			this.LabeledComboBoxProduct.ClientProcess = null;
			this.LabeledComboBoxProduct.DropDownWidth = 156;
			this.LabeledComboBoxProduct.Items.AddRange(new object[] {
				"登録商品すべて",
				"在庫有り商品",
				"現品有り商品",
				"期間内入出荷有り商品"});
			this.LabeledComboBoxProduct.LabelText = "出力商品";
			this.LabeledComboBoxProduct.Location = new System.Drawing.Point(6, 20);
			this.LabeledComboBoxProduct.MaxLabelLength = 13;
			this.LabeledComboBoxProduct.MaxTextLength = 26;
			this.LabeledComboBoxProduct.Name = "LabeledComboBoxProduct";
			this.LabeledComboBoxProduct.SelectedIndex = -1;
			this.LabeledComboBoxProduct.SelectedItem = null;
			this.LabeledComboBoxProduct.SelectedText = "";
			this.LabeledComboBoxProduct.SelectedValue = null;
			this.LabeledComboBoxProduct.Size = new System.Drawing.Size(234, 20);
			this.LabeledComboBoxProduct.TabIndex = 0;
			// 
			// LabeledComboBoxLineMargin
			// 
			this.LabeledComboBoxLineMargin.ClientProcess = null;
			this.LabeledComboBoxLineMargin.DropDownWidth = 72;
			this.LabeledComboBoxLineMargin.Items.AddRange(new object[] {
				"0",
				"1"});
			this.LabeledComboBoxLineMargin.LabelText = "行間隔";
			this.LabeledComboBoxLineMargin.Location = new System.Drawing.Point(6, 46);
			this.LabeledComboBoxLineMargin.MaxLabelLength = 13;
			this.LabeledComboBoxLineMargin.MaxTextLength = 12;
			this.LabeledComboBoxLineMargin.Name = "LabeledComboBoxLineMargin";
			this.LabeledComboBoxLineMargin.SelectedIndex = -1;
			this.LabeledComboBoxLineMargin.SelectedItem = null;
			this.LabeledComboBoxLineMargin.SelectedText = "";
			this.LabeledComboBoxLineMargin.SelectedValue = null;
			this.LabeledComboBoxLineMargin.Size = new System.Drawing.Size(150, 20);
			this.LabeledComboBoxLineMargin.TabIndex = 1;
			// 
			// ConditionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(570, 492);
			this.Controls.Add(this.FlowLayoutPanelBase);
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LoadOnInitVisible = true;
			this.Name = "ConditionDialog";
			this.OutputDigitButtonVisible = true;
			this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
			this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
			this.Controls.SetChildIndex(this.RadioOutputType, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.tormetoFlowLayoutPanel2.ResumeLayout(false);
			this.GroupBoxTerm.ResumeLayout(false);
			this.tormetoPanel1.ResumeLayout(false);
			this.FlowLayoutPanelBase.ResumeLayout(false);
			this.GroupBoxSort.ResumeLayout(false);
			this.GroupBoxStrage.ResumeLayout(false);
			this.GroupBoxGoto.ResumeLayout(false);
			this.GroupBoxProduct.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
		private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
		private TORMETO.Controls.TormetoButton ButtonOutputItem;
		private TORMETO.Controls.TormetoButton ButtonTitle;
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
		private TORMETO.Controls.TormetoPanel tormetoPanel1;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBase;
		private TORMETO.Controls.TormetoGroupBox GroupBoxTerm;
		private TORMETO.Controls.TormetoLabel LabelDate2;
		private TORMETO.Controls.TormetoLabel LabelDate;
		private TORMETO.Controls.TormetoLabel LabelStockedDate2;
		private TORMETO.Controls.TormetoLabel LabelStockedTerm;
		private TORMETO.Controls.TormetoGroupBox GroupBoxSort;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxSort;
		private TORMETO.Controls.TormetoGroupBox GroupBoxStrage;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxStrage;
		private TORMETO.Controls.TormetoGroupBox GroupBoxProduct;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxProduct;
		private TORMETO.Controls.TormetoLabel tormetoLabel1;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxLineMargin;
		private TORMETO.Controls.TormetoGroupBox GroupBoxGoto;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxGoto;
		private TORMETO.Controls.TormetoPanel tormetoPanel2;
	}
}
