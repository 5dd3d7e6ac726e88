using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
	partial class ConditionDialog
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.LabelSyoribi = new TORMETO.Controls.TormetoLabel();
            this.LabelSyoribiCaption = new TORMETO.Controls.TormetoLabel();
            this.LabelZaikoKikan = new TORMETO.Controls.TormetoLabel();
            this.LabelZaikoKikanCaption = new TORMETO.Controls.TormetoLabel();
            this.PanelButton = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineTerm = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanelSokoBunrui = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelSoko = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineSoko = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxSoko = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledLineLineJoken = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxLineMargin = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.LabelRank1 = new TORMETO.Controls.TormetoLabel();
            this.NumberBoxJuni = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox();
            this.LabelRank2 = new TORMETO.Controls.TormetoLabel();
            this.PanelButton.SuspendLayout();
            this.FlowLayoutPanelBase.SuspendLayout();
            this.FlowLayoutPanelSokoBunrui.SuspendLayout();
            this.FlowLayoutPanelSoko.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 275);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(312, 379);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(408, 379);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(486, 379);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.FlowLayoutPanelSokoBunrui.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(107, 9);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(438, 63);
            this.PelrinixBunruiItems.TabIndex = 6;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(10, 0);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // LabelSyoribi
            // 
            this.LabelSyoribi.AutoTextSize = false;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabelSyoribi, true);
            this.LabelSyoribi.Location = new System.Drawing.Point(71, 45);
            this.LabelSyoribi.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelSyoribi.MaxTextLength = 26;
            this.LabelSyoribi.Name = "LabelSyoribi";
            this.LabelSyoribi.Size = new System.Drawing.Size(129, 20);
            this.LabelSyoribi.TabIndex = 4;
            this.LabelSyoribi.Text = "平成XX/XX/XX　XX:XX";
            // 
            // LabelSyoribiCaption
            // 
            this.LabelSyoribiCaption.Location = new System.Drawing.Point(6, 45);
            this.LabelSyoribiCaption.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelSyoribiCaption.MaxTextLength = 10;
            this.LabelSyoribiCaption.Name = "LabelSyoribiCaption";
            this.LabelSyoribiCaption.Size = new System.Drawing.Size(60, 20);
            this.LabelSyoribiCaption.TabIndex = 3;
            this.LabelSyoribiCaption.Text = "処理日";
            // 
            // LabelZaikoKikan
            // 
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabelZaikoKikan, true);
            this.LabelZaikoKikan.Location = new System.Drawing.Point(71, 20);
            this.LabelZaikoKikan.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelZaikoKikan.MaxTextLength = 31;
            this.LabelZaikoKikan.Name = "LabelZaikoKikan";
            this.LabelZaikoKikan.Size = new System.Drawing.Size(186, 20);
            this.LabelZaikoKikan.TabIndex = 2;
            this.LabelZaikoKikan.Text = "平成XX/XX/XX ～ 平成XX/XX/XX";
            // 
            // LabelZaikoKikanCaption
            // 
            this.LabelZaikoKikanCaption.Location = new System.Drawing.Point(6, 20);
            this.LabelZaikoKikanCaption.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelZaikoKikanCaption.MaxTextLength = 10;
            this.LabelZaikoKikanCaption.Name = "LabelZaikoKikanCaption";
            this.LabelZaikoKikanCaption.Size = new System.Drawing.Size(60, 20);
            this.LabelZaikoKikanCaption.TabIndex = 1;
            this.LabelZaikoKikanCaption.Text = "在庫期間";
            // 
            // PanelButton
            // 
            this.PanelButton.Controls.Add(this.ButtonOutputItem);
            this.PanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelBase.SetFlowBreak(this.PanelButton, true);
            this.PanelButton.Location = new System.Drawing.Point(439, 188);
            this.PanelButton.Margin = new System.Windows.Forms.Padding(220, 5, 0, 0);
            this.PanelButton.Name = "PanelButton";
            this.PanelButton.Padding = new System.Windows.Forms.Padding(0);
            this.PanelButton.Size = new System.Drawing.Size(106, 22);
            this.PanelButton.TabIndex = 9;
            // 
            // FlowLayoutPanelBase
            // 
            this.FlowLayoutPanelBase.AutoSize = true;
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLineTerm);
            this.FlowLayoutPanelBase.Controls.Add(this.LabelZaikoKikanCaption);
            this.FlowLayoutPanelBase.Controls.Add(this.LabelZaikoKikan);
            this.FlowLayoutPanelBase.Controls.Add(this.LabelSyoribiCaption);
            this.FlowLayoutPanelBase.Controls.Add(this.LabelSyoribi);
            this.FlowLayoutPanelBase.Controls.Add(this.FlowLayoutPanelSokoBunrui);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLineLineJoken);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledComboBoxLineMargin);
            this.FlowLayoutPanelBase.Controls.Add(this.tormetoLabel1);
            this.FlowLayoutPanelBase.Controls.Add(this.LabelRank1);
            this.FlowLayoutPanelBase.Controls.Add(this.NumberBoxJuni);
            this.FlowLayoutPanelBase.Controls.Add(this.LabelRank2);
            this.FlowLayoutPanelBase.Controls.Add(this.PanelButton);
            this.FlowLayoutPanelBase.Location = new System.Drawing.Point(12, 60);
            this.FlowLayoutPanelBase.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
            this.FlowLayoutPanelBase.Size = new System.Drawing.Size(545, 210);
            this.FlowLayoutPanelBase.TabIndex = 1;
            // 
            // LabeledLineTerm
            // 
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLineTerm, true);
            this.LabeledLineTerm.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineTerm.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineTerm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.LabeledLineTerm.Name = "LabeledLineTerm";
            this.LabeledLineTerm.Size = new System.Drawing.Size(545, 20);
            this.LabeledLineTerm.TabIndex = 0;
            this.LabeledLineTerm.Text = "集計期間";
            this.LabeledLineTerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanelSokoBunrui
            // 
            this.FlowLayoutPanelSokoBunrui.AutoSize = true;
            this.FlowLayoutPanelSokoBunrui.Controls.Add(this.FlowLayoutPanelSoko);
            this.FlowLayoutPanelSokoBunrui.Controls.Add(this.PelrinixBunruiItems);
            this.FlowLayoutPanelBase.SetFlowBreak(this.FlowLayoutPanelSokoBunrui, true);
            this.FlowLayoutPanelSokoBunrui.Location = new System.Drawing.Point(0, 64);
            this.FlowLayoutPanelSokoBunrui.Name = "FlowLayoutPanelSokoBunrui";
            this.FlowLayoutPanelSokoBunrui.Size = new System.Drawing.Size(545, 72);
            this.FlowLayoutPanelSokoBunrui.TabIndex = 0;
            // 
            // FlowLayoutPanelSoko
            // 
            this.FlowLayoutPanelSoko.AutoSize = true;
            this.FlowLayoutPanelSoko.Controls.Add(this.LabeledLineSoko);
            this.FlowLayoutPanelSoko.Controls.Add(this.LabeledComboBoxSoko);
            this.FlowLayoutPanelSoko.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelSoko.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.FlowLayoutPanelSoko.Name = "FlowLayoutPanelSoko";
            this.FlowLayoutPanelSoko.Size = new System.Drawing.Size(96, 69);
            this.FlowLayoutPanelSoko.TabIndex = 5;
            // 
            // LabeledLineSoko
            // 
            this.FlowLayoutPanelSoko.SetFlowBreak(this.LabeledLineSoko, true);
            this.LabeledLineSoko.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSoko.Location = new System.Drawing.Point(0, 9);
            this.LabeledLineSoko.Margin = new System.Windows.Forms.Padding(0, 9, 0, 1);
            this.LabeledLineSoko.Name = "LabeledLineSoko";
            this.LabeledLineSoko.Size = new System.Drawing.Size(96, 20);
            this.LabeledLineSoko.TabIndex = 5;
            this.LabeledLineSoko.Text = "倉庫集計(&C)";
            this.LabeledLineSoko.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxSoko
            // 
            this.LabeledComboBoxSoko.ClientProcess = null;
            this.LabeledComboBoxSoko.DropDownWidth = 90;
            this.LabeledComboBoxSoko.Items.AddRange(new object[] {
            "倉庫毎",
            "倉庫計"});
            this.LabeledComboBoxSoko.LabelText = "倉庫集計";
            this.LabeledComboBoxSoko.LabelTopAlign = true;
            this.LabeledComboBoxSoko.Location = new System.Drawing.Point(6, 29);
            this.LabeledComboBoxSoko.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledComboBoxSoko.MaxLabelLength = 15;
            this.LabeledComboBoxSoko.MaxTextLength = 15;
            this.LabeledComboBoxSoko.Name = "LabeledComboBoxSoko";
            this.LabeledComboBoxSoko.SelectedIndex = -1;
            this.LabeledComboBoxSoko.SelectedItem = null;
            this.LabeledComboBoxSoko.SelectedText = "";
            this.LabeledComboBoxSoko.SelectedValue = null;
            this.LabeledComboBoxSoko.Size = new System.Drawing.Size(90, 40);
            this.LabeledComboBoxSoko.TabIndex = 6;
            // 
            // LabeledLineLineJoken
            // 
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLineLineJoken, true);
            this.LabeledLineLineJoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineLineJoken.Location = new System.Drawing.Point(0, 144);
            this.LabeledLineLineJoken.Margin = new System.Windows.Forms.Padding(0, 9, 0, 1);
            this.LabeledLineLineJoken.Name = "LabeledLineLineJoken";
            this.LabeledLineLineJoken.Size = new System.Drawing.Size(440, 20);
            this.LabeledLineLineJoken.TabIndex = 0;
            this.LabeledLineLineJoken.Text = "出力条件(&F)";
            this.LabeledLineLineJoken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxLineMargin
            // 
            this.LabeledComboBoxLineMargin.ClientProcess = null;
            this.LabeledComboBoxLineMargin.DropDownWidth = 42;
            this.LabeledComboBoxLineMargin.Items.AddRange(new object[] {
            "０",
            "１"});
            this.LabeledComboBoxLineMargin.LabelText = "行間隔";
            this.LabeledComboBoxLineMargin.Location = new System.Drawing.Point(6, 164);
            this.LabeledComboBoxLineMargin.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledComboBoxLineMargin.MaxLabelLength = 12;
            this.LabeledComboBoxLineMargin.MaxTextLength = 7;
            this.LabeledComboBoxLineMargin.Name = "LabeledComboBoxLineMargin";
            this.LabeledComboBoxLineMargin.SelectedIndex = -1;
            this.LabeledComboBoxLineMargin.SelectedItem = null;
            this.LabeledComboBoxLineMargin.SelectedText = "";
            this.LabeledComboBoxLineMargin.SelectedValue = null;
            this.LabeledComboBoxLineMargin.Size = new System.Drawing.Size(114, 20);
            this.LabeledComboBoxLineMargin.TabIndex = 1;
            // 
            // tormetoLabel1
            // 
            this.FlowLayoutPanelBase.SetFlowBreak(this.tormetoLabel1, true);
            this.tormetoLabel1.Location = new System.Drawing.Point(125, 164);
            this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel1.MaxTextLength = 4;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel1.TabIndex = 2;
            this.tormetoLabel1.Text = "行";
            // 
            // LabelRank1
            // 
            this.LabelRank1.Location = new System.Drawing.Point(6, 189);
            this.LabelRank1.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelRank1.MaxTextLength = 15;
            this.LabelRank1.Name = "LabelRank1";
            this.LabelRank1.Size = new System.Drawing.Size(90, 20);
            this.LabelRank1.TabIndex = 1;
            this.LabelRank1.Text = "在庫金額の上位";
            // 
            // NumberBoxJuni
            // 
            this.NumberBoxJuni.AutoRestore = true;
            this.NumberBoxJuni.CellValue = "9999";
            this.NumberBoxJuni.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxJuni.IntegerDigit = ((short)(4));
            this.NumberBoxJuni.Location = new System.Drawing.Point(101, 189);
            this.NumberBoxJuni.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.NumberBoxJuni.MaxLimit = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.NumberBoxJuni.MaxTextLength = 6;
            this.NumberBoxJuni.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberBoxJuni.Name = "NumberBoxJuni";
            this.NumberBoxJuni.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.NumberBoxJuni.Size = new System.Drawing.Size(36, 20);
            this.NumberBoxJuni.TabIndex = 2;
            this.NumberBoxJuni.TableType = typeof(string);
            this.NumberBoxJuni.Text = "9999";
            this.NumberBoxJuni.ZeroSuppress = false;
            this.NumberBoxJuni.Enter += new System.EventHandler(this.NumberBoxJuni_Enter);
            this.NumberBoxJuni.Leave += new System.EventHandler(this.NumberBoxJuni_Leave);
            // 
            // LabelRank2
            // 
            this.LabelRank2.Location = new System.Drawing.Point(142, 189);
            this.LabelRank2.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelRank2.MaxTextLength = 13;
            this.LabelRank2.Name = "LabelRank2";
            this.LabelRank2.Size = new System.Drawing.Size(78, 20);
            this.LabelRank2.TabIndex = 3;
            this.LabelRank2.Text = "位までの商品";
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 435);
            this.Controls.Add(this.FlowLayoutPanelBase);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.PanelButton.ResumeLayout(false);
            this.FlowLayoutPanelBase.ResumeLayout(false);
            this.FlowLayoutPanelSokoBunrui.ResumeLayout(false);
            this.FlowLayoutPanelSoko.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoPanel PanelButton;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBase;
        private TORMETO.Controls.TormetoLabel LabelSyoribi;
        private TORMETO.Controls.TormetoLabel LabelSyoribiCaption;
        private TORMETO.Controls.TormetoLabel LabelZaikoKikan;
        private TORMETO.Controls.TormetoLabel LabelZaikoKikanCaption;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxSoko;
        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxLineMargin;
        private TORMETO.Controls.TormetoLabel LabelRank1;
        private TORMETO.Controls.TormetoLabel LabelRank2;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox NumberBoxJuni;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineTerm;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineSoko;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineLineJoken;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelSoko;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelSokoBunrui;
	}
}
