namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccCodeSetting
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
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


        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			this.Line = new TORMETO.Controls.TormetoLabeledLine();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.MultiRadioButtonKmkType = new TORMETO.Controls.TormetoMultiRadioButton();
			this.LabeledComboBoxReserveKmkName = new TORMETO.Controls.TormetoLabeledComboBox();
			this.CodeSetTax = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelTax = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.CodeSetCashFlowItem = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelCashFlowItem = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.CodeSetFinancingItem = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelFinancingItem = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.CodeSetKmk = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelKmk = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.CodeSetHojo = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelHojo = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.CodeSetBu = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelBu = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.CodeSetRem = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
			this.CodeSetBankAccount = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelBankAccount = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.CodeSetForeignCurrency = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledLabelForeignCurrency = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.LabelDummy = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Line
			// 
			this.Line.Dock = System.Windows.Forms.DockStyle.Top;
			this.Line.ForeColor = System.Drawing.Color.Blue;
			this.Line.Location = new System.Drawing.Point(0, 0);
			this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(404, 20);
			this.Line.TabIndex = 0;
			this.Line.Text = "税区分／勘定科目／補助科目／部門／摘要／会社口座(&Z)";
			this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonKmkType);
			this.FlowLayoutPanel.Controls.Add(this.LabeledComboBoxReserveKmkName);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetTax);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelTax);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetCashFlowItem);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelCashFlowItem);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetFinancingItem);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelFinancingItem);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetKmk);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelKmk);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetHojo);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelHojo);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetBu);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelBu);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetRem);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetBankAccount);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelBankAccount);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetForeignCurrency);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelForeignCurrency);
			this.FlowLayoutPanel.Controls.Add(this.LabelDummy);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
			this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(396, 382);
			this.FlowLayoutPanel.TabIndex = 1;
			// 
			// MultiRadioButtonKmkType
			// 
			this.MultiRadioButtonKmkType.AutoTopMargin = false;
			this.MultiRadioButtonKmkType.BindingEntity = null;
			this.MultiRadioButtonKmkType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MultiRadioButtonKmkType.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonKmkType, true);
			this.MultiRadioButtonKmkType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "勘定科目", 14, ""));
			this.MultiRadioButtonKmkType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("1", "予約科目", 14, ""));
			this.MultiRadioButtonKmkType.Location = new System.Drawing.Point(0, 0);
			this.MultiRadioButtonKmkType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.MultiRadioButtonKmkType.MaxLabelLength = 0;
			this.MultiRadioButtonKmkType.Name = "MultiRadioButtonKmkType";
			this.MultiRadioButtonKmkType.RightBackColor = System.Drawing.SystemColors.Control;
			this.MultiRadioButtonKmkType.Size = new System.Drawing.Size(182, 20);
			this.MultiRadioButtonKmkType.TabIndex = 0;
			this.MultiRadioButtonKmkType.TargetProperty = null;
			this.MultiRadioButtonKmkType.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonKmkType_SelectedValueChanged);
			// 
			// LabeledComboBoxReserveKmkName
			// 
			this.LabeledComboBoxReserveKmkName.ClientProcess = null;
			this.LabeledComboBoxReserveKmkName.DropDownWidth = 210;
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledComboBoxReserveKmkName, true);
			this.LabeledComboBoxReserveKmkName.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledComboBoxReserveKmkName.LabelText = "予約科目名";
			this.LabeledComboBoxReserveKmkName.Location = new System.Drawing.Point(0, 20);
			this.LabeledComboBoxReserveKmkName.MaxLabelLength = 12;
			this.LabeledComboBoxReserveKmkName.MaxTextLength = 35;
			this.LabeledComboBoxReserveKmkName.Name = "LabeledComboBoxReserveKmkName";
			this.LabeledComboBoxReserveKmkName.SelectedIndex = -1;
			this.LabeledComboBoxReserveKmkName.SelectedItem = null;
			this.LabeledComboBoxReserveKmkName.SelectedText = "";
			this.LabeledComboBoxReserveKmkName.SelectedValue = null;
			this.LabeledComboBoxReserveKmkName.Size = new System.Drawing.Size(282, 20);
			this.LabeledComboBoxReserveKmkName.TabIndex = 1;
			// 
			// CodeSetTax
			// 
			this.CodeSetTax.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((TORMETO.Controls.AllowTextFlags.Letter | TORMETO.Controls.AllowTextFlags.Numeral | TORMETO.Controls.AllowTextFlags.Symbol | ((TORMETO.Controls.AllowTextFlags)(512)))));
			this.CodeSetTax.AutoTopMargin = false;
			this.CodeSetTax.ClientProcess = null;
			this.CodeSetTax.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Tax;
			this.CodeSetTax.DenyCodeChars = new char[] {
        ' '};
			this.CodeSetTax.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetTax.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetTax, true);
			this.CodeSetTax.GroupBoxVisible = false;
			this.CodeSetTax.LimitLength = 2;
			this.CodeSetTax.Location = new System.Drawing.Point(0, 39);
			this.CodeSetTax.MaxCodeLength = 6;
			this.CodeSetTax.MaxLabelLength = 12;
			this.CodeSetTax.MaxNameLength = 24;
			this.CodeSetTax.MessageCaption = "";
			this.CodeSetTax.Name = "CodeSetTax";
			this.CodeSetTax.NotUseFilterKmk = false;
			this.CodeSetTax.PredicateBu = null;
			this.CodeSetTax.PredicateCashFlowItem = null;
			this.CodeSetTax.PredicateFinancingItem = null;
			this.CodeSetTax.PredicateKmk = null;
			this.CodeSetTax.ProgramName = "";
			this.CodeSetTax.SelfCheckItemFunc = null;
			this.CodeSetTax.Shrink1Pixel = true;
			this.CodeSetTax.Size = new System.Drawing.Size(270, 20);
			this.CodeSetTax.TabIndex = 2;
			this.CodeSetTax.Text = "税区分";
			this.CodeSetTax.SelectedDataChanged += new System.EventHandler(this.CodeSetTax_SelectedDataChanged);
			// 
			// LabeledLabelTax
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelTax, true);
			this.LabeledLabelTax.LabelText = "税区分";
			this.LabeledLabelTax.LabelTextLength = 12;
			this.LabeledLabelTax.Location = new System.Drawing.Point(0, 58);
			this.LabeledLabelTax.Name = "LabeledLabelTax";
			this.LabeledLabelTax.NameText = "印刷指示画面で設定します";
			this.LabeledLabelTax.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelTax.NameTextLength = 30;
			this.LabeledLabelTax.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelTax.TabIndex = 11;
			this.LabeledLabelTax.TabStop = false;
			this.LabeledLabelTax.Visible = false;
			// 
			// CodeSetCashFlowItem
			// 
			this.CodeSetCashFlowItem.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeral;
			this.CodeSetCashFlowItem.AutoTopMargin = false;
			this.CodeSetCashFlowItem.ClientProcess = null;
			this.CodeSetCashFlowItem.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.CashFlowItem;
			this.CodeSetCashFlowItem.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetCashFlowItem.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetCashFlowItem, true);
			this.CodeSetCashFlowItem.GroupBoxVisible = false;
			this.CodeSetCashFlowItem.LimitLength = 4;
			this.CodeSetCashFlowItem.Location = new System.Drawing.Point(0, 77);
			this.CodeSetCashFlowItem.MaxCodeLength = 6;
			this.CodeSetCashFlowItem.MaxLabelLength = 12;
			this.CodeSetCashFlowItem.MaxNameLength = 24;
			this.CodeSetCashFlowItem.MessageCaption = "";
			this.CodeSetCashFlowItem.Name = "CodeSetCashFlowItem";
			this.CodeSetCashFlowItem.NotUseFilterKmk = false;
			this.CodeSetCashFlowItem.PredicateBu = null;
			this.CodeSetCashFlowItem.PredicateCashFlowItem = null;
			this.CodeSetCashFlowItem.PredicateFinancingItem = null;
			this.CodeSetCashFlowItem.PredicateKmk = null;
			this.CodeSetCashFlowItem.ProgramName = "";
			this.CodeSetCashFlowItem.SelfCheckItemFunc = null;
			this.CodeSetCashFlowItem.Shrink1Pixel = true;
			this.CodeSetCashFlowItem.Size = new System.Drawing.Size(270, 20);
			this.CodeSetCashFlowItem.TabIndex = 3;
			this.CodeSetCashFlowItem.Text = "計算項目";
			this.CodeSetCashFlowItem.SelectedDataChanged += new System.EventHandler(this.CodeSetCashFlowItem_SelectedDataChanged);
			// 
			// LabeledLabelCashFlowItem
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelCashFlowItem, true);
			this.LabeledLabelCashFlowItem.LabelText = "計算項目";
			this.LabeledLabelCashFlowItem.LabelTextLength = 12;
			this.LabeledLabelCashFlowItem.Location = new System.Drawing.Point(0, 96);
			this.LabeledLabelCashFlowItem.Name = "LabeledLabelCashFlowItem";
			this.LabeledLabelCashFlowItem.NameText = "印刷指示画面で設定します";
			this.LabeledLabelCashFlowItem.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelCashFlowItem.NameTextLength = 30;
			this.LabeledLabelCashFlowItem.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelCashFlowItem.TabIndex = 12;
			this.LabeledLabelCashFlowItem.TabStop = false;
			this.LabeledLabelCashFlowItem.Visible = false;
			// 
			// CodeSetFinancingItem
			// 
			this.CodeSetFinancingItem.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeral;
			this.CodeSetFinancingItem.AutoTopMargin = false;
			this.CodeSetFinancingItem.ClientProcess = null;
			this.CodeSetFinancingItem.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.FinancingItem;
			this.CodeSetFinancingItem.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetFinancingItem.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetFinancingItem, true);
			this.CodeSetFinancingItem.GroupBoxVisible = false;
			this.CodeSetFinancingItem.LimitLength = 4;
			this.CodeSetFinancingItem.Location = new System.Drawing.Point(0, 115);
			this.CodeSetFinancingItem.MaxCodeLength = 6;
			this.CodeSetFinancingItem.MaxLabelLength = 12;
			this.CodeSetFinancingItem.MaxNameLength = 24;
			this.CodeSetFinancingItem.MessageCaption = "";
			this.CodeSetFinancingItem.Name = "CodeSetFinancingItem";
			this.CodeSetFinancingItem.NotUseFilterKmk = false;
			this.CodeSetFinancingItem.PredicateBu = null;
			this.CodeSetFinancingItem.PredicateCashFlowItem = null;
			this.CodeSetFinancingItem.PredicateFinancingItem = null;
			this.CodeSetFinancingItem.PredicateKmk = null;
			this.CodeSetFinancingItem.ProgramName = "";
			this.CodeSetFinancingItem.SelfCheckItemFunc = null;
			this.CodeSetFinancingItem.Shrink1Pixel = true;
			this.CodeSetFinancingItem.Size = new System.Drawing.Size(270, 20);
			this.CodeSetFinancingItem.TabIndex = 4;
			this.CodeSetFinancingItem.Text = "計算項目";
			this.CodeSetFinancingItem.SelectedDataChanged += new System.EventHandler(this.CodeSetFinancingItem_SelectedDataChanged);
			// 
			// LabeledLabelFinancingItem
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelFinancingItem, true);
			this.LabeledLabelFinancingItem.LabelText = "計算項目";
			this.LabeledLabelFinancingItem.LabelTextLength = 12;
			this.LabeledLabelFinancingItem.Location = new System.Drawing.Point(0, 134);
			this.LabeledLabelFinancingItem.Name = "LabeledLabelFinancingItem";
			this.LabeledLabelFinancingItem.NameText = "印刷指示画面で設定します";
			this.LabeledLabelFinancingItem.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelFinancingItem.NameTextLength = 30;
			this.LabeledLabelFinancingItem.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelFinancingItem.TabIndex = 13;
			this.LabeledLabelFinancingItem.TabStop = false;
			this.LabeledLabelFinancingItem.Visible = false;
			// 
			// CodeSetKmk
			// 
			this.CodeSetKmk.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(((TORMETO.Controls.AllowTextFlags.Letter | TORMETO.Controls.AllowTextFlags.Numeral) 
            | TORMETO.Controls.AllowTextFlags.Symbol)));
			this.CodeSetKmk.AutoTopMargin = false;
			this.CodeSetKmk.ClientProcess = null;
			this.CodeSetKmk.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetKmk.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetKmk, true);
			this.CodeSetKmk.GroupBoxVisible = false;
			this.CodeSetKmk.LimitLength = 4;
			this.CodeSetKmk.Location = new System.Drawing.Point(0, 153);
			this.CodeSetKmk.MaxCodeLength = 8;
			this.CodeSetKmk.MaxLabelLength = 12;
			this.CodeSetKmk.MaxNameLength = 33;
			this.CodeSetKmk.MessageCaption = "";
			this.CodeSetKmk.Name = "CodeSetKmk";
			this.CodeSetKmk.NotUseFilterKmk = false;
			this.CodeSetKmk.PredicateBu = null;
			this.CodeSetKmk.PredicateCashFlowItem = null;
			this.CodeSetKmk.PredicateFinancingItem = null;
			this.CodeSetKmk.PredicateKmk = null;
			this.CodeSetKmk.ProgramName = "";
			this.CodeSetKmk.SelfCheckItemFunc = null;
			this.CodeSetKmk.Shrink1Pixel = true;
			this.CodeSetKmk.Size = new System.Drawing.Size(336, 20);
			this.CodeSetKmk.TabIndex = 5;
			this.CodeSetKmk.Text = "勘定科目";
			this.CodeSetKmk.SelectedDataChanged += new System.EventHandler(this.CodeSetKmk_SelectedDataChanged);
			// 
			// LabeledLabelKmk
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelKmk, true);
			this.LabeledLabelKmk.LabelText = "勘定科目";
			this.LabeledLabelKmk.LabelTextLength = 12;
			this.LabeledLabelKmk.Location = new System.Drawing.Point(0, 172);
			this.LabeledLabelKmk.Name = "LabeledLabelKmk";
			this.LabeledLabelKmk.NameText = "印刷指示画面で設定します";
			this.LabeledLabelKmk.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelKmk.NameTextLength = 30;
			this.LabeledLabelKmk.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelKmk.TabIndex = 14;
			this.LabeledLabelKmk.TabStop = false;
			this.LabeledLabelKmk.Visible = false;
			// 
			// CodeSetHojo
			// 
			this.CodeSetHojo.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetHojo.AutoTopMargin = false;
			this.CodeSetHojo.ClientProcess = null;
			this.CodeSetHojo.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Hojo;
			this.CodeSetHojo.DenyCodeChars = new char[] {
        ' '};
			this.CodeSetHojo.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetHojo.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetHojo, true);
			this.CodeSetHojo.GroupBoxVisible = false;
			this.CodeSetHojo.LimitLength = 5;
			this.CodeSetHojo.Location = new System.Drawing.Point(0, 191);
			this.CodeSetHojo.MaxCodeLength = 8;
			this.CodeSetHojo.MaxLabelLength = 12;
			this.CodeSetHojo.MaxNameLength = 43;
			this.CodeSetHojo.MessageCaption = "";
			this.CodeSetHojo.Name = "CodeSetHojo";
			this.CodeSetHojo.NotUseFilterKmk = false;
			this.CodeSetHojo.PredicateBu = null;
			this.CodeSetHojo.PredicateCashFlowItem = null;
			this.CodeSetHojo.PredicateFinancingItem = null;
			this.CodeSetHojo.PredicateKmk = null;
			this.CodeSetHojo.ProgramName = "";
			this.CodeSetHojo.SelfCheckItemFunc = null;
			this.CodeSetHojo.Shrink1Pixel = true;
			this.CodeSetHojo.Size = new System.Drawing.Size(396, 20);
			this.CodeSetHojo.TabIndex = 6;
			this.CodeSetHojo.Text = "補助科目";
			this.CodeSetHojo.SelectedDataChanged += new System.EventHandler(this.CodeSetHojo_SelectedDataChanged);
			// 
			// LabeledLabelHojo
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelHojo, true);
			this.LabeledLabelHojo.LabelText = "補助科目";
			this.LabeledLabelHojo.LabelTextLength = 12;
			this.LabeledLabelHojo.Location = new System.Drawing.Point(0, 210);
			this.LabeledLabelHojo.Name = "LabeledLabelHojo";
			this.LabeledLabelHojo.NameText = "印刷指示画面で設定します";
			this.LabeledLabelHojo.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelHojo.NameTextLength = 30;
			this.LabeledLabelHojo.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelHojo.TabIndex = 15;
			this.LabeledLabelHojo.TabStop = false;
			this.LabeledLabelHojo.Visible = false;
			// 
			// CodeSetBu
			// 
			this.CodeSetBu.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((((TORMETO.Controls.AllowTextFlags.Letter | TORMETO.Controls.AllowTextFlags.Numeral) 
            | TORMETO.Controls.AllowTextFlags.Symbol) 
            | ((TORMETO.Controls.AllowTextFlags)(520)))));
			this.CodeSetBu.AutoTopMargin = false;
			this.CodeSetBu.ClientProcess = null;
			this.CodeSetBu.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Bu;
			this.CodeSetBu.FillZeroFlag = true;
			this.CodeSetBu.FillZeroLength = 3;
			this.CodeSetBu.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetBu.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetBu, true);
			this.CodeSetBu.GroupBoxVisible = false;
			this.CodeSetBu.LimitLength = 6;
			this.CodeSetBu.Location = new System.Drawing.Point(0, 229);
			this.CodeSetBu.MaxCodeLength = 8;
			this.CodeSetBu.MaxLabelLength = 12;
			this.CodeSetBu.MaxNameLength = 33;
			this.CodeSetBu.MessageCaption = "";
			this.CodeSetBu.Name = "CodeSetBu";
			this.CodeSetBu.NotUseFilterKmk = false;
			this.CodeSetBu.PredicateBu = null;
			this.CodeSetBu.PredicateCashFlowItem = null;
			this.CodeSetBu.PredicateFinancingItem = null;
			this.CodeSetBu.PredicateKmk = null;
			this.CodeSetBu.ProgramName = "";
			this.CodeSetBu.SelfCheckItemFunc = null;
			this.CodeSetBu.Shrink1Pixel = true;
			this.CodeSetBu.Size = new System.Drawing.Size(336, 20);
			this.CodeSetBu.TabIndex = 7;
			this.CodeSetBu.Text = "部門";
			this.CodeSetBu.TrimEndMode = true;
			this.CodeSetBu.TrimStartMode = true;
			this.CodeSetBu.SelectedDataChanged += new System.EventHandler(this.CodeSetBu_SelectedDataChanged);
			// 
			// LabeledLabelBu
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelBu, true);
			this.LabeledLabelBu.LabelText = "部門";
			this.LabeledLabelBu.LabelTextLength = 12;
			this.LabeledLabelBu.Location = new System.Drawing.Point(0, 248);
			this.LabeledLabelBu.Name = "LabeledLabelBu";
			this.LabeledLabelBu.NameText = "印刷指示画面で設定します";
			this.LabeledLabelBu.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelBu.NameTextLength = 30;
			this.LabeledLabelBu.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelBu.TabIndex = 16;
			this.LabeledLabelBu.TabStop = false;
			this.LabeledLabelBu.Visible = false;
			// 
			// CodeSetRem
			// 
			this.CodeSetRem.ClientProcess = null;
			this.CodeSetRem.CodeText = "";
			this.CodeSetRem.EditText = "";
			this.CodeSetRem.EditTextLimitLength = 34;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetRem, true);
			this.CodeSetRem.LabelMaxTextLength = 12;
			this.CodeSetRem.LabelText = "摘要";
			this.CodeSetRem.Location = new System.Drawing.Point(0, 267);
			this.CodeSetRem.MessageCaption = "";
			this.CodeSetRem.Name = "CodeSetRem";
			this.CodeSetRem.ProgramName = "";
			this.CodeSetRem.SelfCheckItemFunc = null;
			this.CodeSetRem.Size = new System.Drawing.Size(342, 20);
			this.CodeSetRem.TabIndex = 8;
			this.CodeSetRem.RemTextChanged += new System.EventHandler<System.EventArgs>(this.CodeSetRem_RemTextChanged);
			// 
			// CodeSetBankAccount
			// 
			this.CodeSetBankAccount.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeral;
			this.CodeSetBankAccount.AutoTopMargin = false;
			this.CodeSetBankAccount.ClientProcess = null;
			this.CodeSetBankAccount.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.BankAccount;
			this.CodeSetBankAccount.FillZeroFlag = true;
			this.CodeSetBankAccount.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetBankAccount.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetBankAccount, true);
			this.CodeSetBankAccount.GroupBoxVisible = false;
			this.CodeSetBankAccount.LimitLength = 2;
			this.CodeSetBankAccount.Location = new System.Drawing.Point(0, 286);
			this.CodeSetBankAccount.MaxCodeLength = 6;
			this.CodeSetBankAccount.MaxLabelLength = 12;
			this.CodeSetBankAccount.MaxNameLength = 24;
			this.CodeSetBankAccount.MessageCaption = "";
			this.CodeSetBankAccount.Name = "CodeSetBankAccount";
			this.CodeSetBankAccount.NotUseFilterKmk = false;
			this.CodeSetBankAccount.PredicateBu = null;
			this.CodeSetBankAccount.PredicateCashFlowItem = null;
			this.CodeSetBankAccount.PredicateFinancingItem = null;
			this.CodeSetBankAccount.PredicateKmk = null;
			this.CodeSetBankAccount.ProgramName = "";
			this.CodeSetBankAccount.SelfCheckItemFunc = null;
			this.CodeSetBankAccount.Shrink1Pixel = true;
			this.CodeSetBankAccount.Size = new System.Drawing.Size(270, 20);
			this.CodeSetBankAccount.TabIndex = 9;
			this.CodeSetBankAccount.Text = "会社口座";
			this.CodeSetBankAccount.SelectedDataChanged += new System.EventHandler(this.CodeSetBankAccount_SelectedDataChanged);
			// 
			// LabeledLabelBankAccount
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelBankAccount, true);
			this.LabeledLabelBankAccount.LabelText = "会社口座";
			this.LabeledLabelBankAccount.LabelTextLength = 12;
			this.LabeledLabelBankAccount.Location = new System.Drawing.Point(0, 305);
			this.LabeledLabelBankAccount.Name = "LabeledLabelBankAccount";
			this.LabeledLabelBankAccount.NameText = "印刷指示画面で設定します";
			this.LabeledLabelBankAccount.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelBankAccount.NameTextLength = 30;
			this.LabeledLabelBankAccount.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelBankAccount.TabIndex = 17;
			this.LabeledLabelBankAccount.TabStop = false;
			this.LabeledLabelBankAccount.Visible = false;
			// 
			// CodeSetForeignCurrency
			// 
			this.CodeSetForeignCurrency.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((((TORMETO.Controls.AllowTextFlags.Letter | TORMETO.Controls.AllowTextFlags.Numeral) 
            | TORMETO.Controls.AllowTextFlags.Symbol) 
            | ((TORMETO.Controls.AllowTextFlags)(512)))));
			this.CodeSetForeignCurrency.AutoTopMargin = false;
			this.CodeSetForeignCurrency.ClientProcess = null;
			this.CodeSetForeignCurrency.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.ForeignCurrency;
			this.CodeSetForeignCurrency.DenyCodeChars = new char[] {
        ' '};
			this.CodeSetForeignCurrency.FillZeroFlag = true;
			this.CodeSetForeignCurrency.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HankakuKana;
			this.CodeSetForeignCurrency.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetForeignCurrency, true);
			this.CodeSetForeignCurrency.GroupBoxVisible = false;
			this.CodeSetForeignCurrency.LimitLength = 3;
			this.CodeSetForeignCurrency.Location = new System.Drawing.Point(0, 324);
			this.CodeSetForeignCurrency.MaxCodeLength = 6;
			this.CodeSetForeignCurrency.MaxLabelLength = 12;
			this.CodeSetForeignCurrency.MaxNameLength = 24;
			this.CodeSetForeignCurrency.MessageCaption = "";
			this.CodeSetForeignCurrency.Name = "CodeSetForeignCurrency";
			this.CodeSetForeignCurrency.NotUseFilterKmk = false;
			this.CodeSetForeignCurrency.PredicateBu = null;
			this.CodeSetForeignCurrency.PredicateCashFlowItem = null;
			this.CodeSetForeignCurrency.PredicateFinancingItem = null;
			this.CodeSetForeignCurrency.PredicateKmk = null;
			this.CodeSetForeignCurrency.ProgramName = "";
			this.CodeSetForeignCurrency.SelfCheckItemFunc = null;
			this.CodeSetForeignCurrency.Shrink1Pixel = true;
			this.CodeSetForeignCurrency.Size = new System.Drawing.Size(270, 20);
			this.CodeSetForeignCurrency.TabIndex = 10;
			this.CodeSetForeignCurrency.Text = "外貨";
			this.CodeSetForeignCurrency.SelectedDataChanged += new System.EventHandler(this.CodeSetForeignCurrency_SelectedDataChanged);
			// 
			// LabeledLabelForeignCurrency
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelForeignCurrency, true);
			this.LabeledLabelForeignCurrency.LabelText = "外貨";
			this.LabeledLabelForeignCurrency.LabelTextLength = 12;
			this.LabeledLabelForeignCurrency.Location = new System.Drawing.Point(0, 343);
			this.LabeledLabelForeignCurrency.Name = "LabeledLabelForeignCurrency";
			this.LabeledLabelForeignCurrency.NameText = "印刷指示画面で設定します";
			this.LabeledLabelForeignCurrency.NameTextForeColor = System.Drawing.SystemColors.ControlDark;
			this.LabeledLabelForeignCurrency.NameTextLength = 30;
			this.LabeledLabelForeignCurrency.Size = new System.Drawing.Size(252, 20);
			this.LabeledLabelForeignCurrency.TabIndex = 18;
			this.LabeledLabelForeignCurrency.TabStop = false;
			this.LabeledLabelForeignCurrency.Visible = false;
			// 
			// LabelDummy
			// 
			this.LabelDummy.Location = new System.Drawing.Point(0, 362);
			this.LabelDummy.Name = "LabelDummy";
			this.LabelDummy.Size = new System.Drawing.Size(120, 20);
			this.LabelDummy.TabIndex = 15;
			this.LabelDummy.Visible = false;
			// 
			// AccCodeSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.FlowLayoutPanel);
			this.Controls.Add(this.Line);
			this.Name = "AccCodeSetting";
			this.Size = new System.Drawing.Size(404, 446);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetKmk;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetBu;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetHojo;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetTax;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet CodeSetRem;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetBankAccount;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelKmk;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelHojo;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelBu;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelTax;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelBankAccount;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxReserveKmkName;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonKmkType;
        private TORMETO.Controls.TormetoLabel LabelDummy;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetForeignCurrency;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelForeignCurrency;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetCashFlowItem;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelCashFlowItem;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetFinancingItem;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelFinancingItem;
    }
}
