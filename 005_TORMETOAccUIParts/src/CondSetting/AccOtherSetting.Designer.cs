namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccOtherSetting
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.OtherCheckBoxInTax = new TORMETO.Controls.TormetoCheckBox();
            this.OtherComboBoxInTaxType = new TORMETO.Controls.TormetoComboBox();
            this.OtherCheckBoxDelLine = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBox0Yen = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxJournal = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxZan = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxBu = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxHojo = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxOutputTaxClass = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxContrast = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBox5Periods = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxCurProfit = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxAnnotation = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxWarrant = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxEvaluation = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxAddress = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxJournalCount = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxMonthlyInventory = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxIncludeOtherIncome = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxSeparatedShokuchi = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxShokuchi = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxRowZan = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxAmountExceptTaxClassCode00 = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBox0ForeignCurrency = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxOutputDifference = new TORMETO.Controls.TormetoCheckBox();
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword = new TORMETO.Controls.TormetoCheckBox();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxInTax);
            this.FlowLayoutPanel.Controls.Add(this.OtherComboBoxInTaxType);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxDelLine);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBox0Yen);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxJournal);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxZan);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxBu);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxHojo);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxOutputTaxClass);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxContrast);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBox5Periods);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxCurProfit);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxAnnotation);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxWarrant);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxEvaluation);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxAddress);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxJournalCount);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxCalcBSPrePeriodAtEndDate);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxMonthlyInventory);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxIncludeOtherIncome);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxSeparatedShokuchi);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxShokuchi);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxRowZan);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxAmountExceptTaxClassCode00);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBox0ForeignCurrency);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxOutputDifference);
            this.FlowLayoutPanel.Controls.Add(this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(540, 268);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // OtherCheckBoxInTax
            // 
            this.OtherCheckBoxInTax.Enabled = false;
            this.OtherCheckBoxInTax.Location = new System.Drawing.Point(0, 0);
            this.OtherCheckBoxInTax.MaxTextLength = 40;
            this.OtherCheckBoxInTax.Name = "OtherCheckBoxInTax";
            this.OtherCheckBoxInTax.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxInTax.TabIndex = 0;
            this.OtherCheckBoxInTax.Text = "税込で出力する";
            this.OtherCheckBoxInTax.UseVisualStyleBackColor = true;
            this.OtherCheckBoxInTax.Visible = false;
            this.OtherCheckBoxInTax.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherComboBoxInTaxType
            // 
            this.OtherComboBoxInTaxType.DropDownWidth = 216;
            this.OtherComboBoxInTaxType.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherComboBoxInTaxType, true);
            this.OtherComboBoxInTaxType.FormattingEnabled = true;
            this.OtherComboBoxInTaxType.Items.AddRange(new object[] {
            "参考金額を出力しない",
            "消費税額（参考）を出力する",
            "税込金額（参考）を出力する",
            "消費税額（７V.2形式）を出力する"});
            this.OtherComboBoxInTaxType.Location = new System.Drawing.Point(240, 0);
            this.OtherComboBoxInTaxType.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherComboBoxInTaxType.MaxTextLength = 36;
            this.OtherComboBoxInTaxType.Name = "OtherComboBoxInTaxType";
            this.OtherComboBoxInTaxType.Size = new System.Drawing.Size(216, 20);
            this.OtherComboBoxInTaxType.TabIndex = 1;
            this.OtherComboBoxInTaxType.Visible = false;
            // 
            // OtherCheckBoxDelLine
            // 
            this.OtherCheckBoxDelLine.Enabled = false;
            this.OtherCheckBoxDelLine.Location = new System.Drawing.Point(0, 20);
            this.OtherCheckBoxDelLine.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.OtherCheckBoxDelLine.MaxTextLength = 40;
            this.OtherCheckBoxDelLine.Name = "OtherCheckBoxDelLine";
            this.OtherCheckBoxDelLine.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxDelLine.TabIndex = 2;
            this.OtherCheckBoxDelLine.Text = "二重線付データを出力する";
            this.OtherCheckBoxDelLine.UseVisualStyleBackColor = true;
            this.OtherCheckBoxDelLine.Visible = false;
            this.OtherCheckBoxDelLine.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBox0Yen
            // 
            this.OtherCheckBox0Yen.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBox0Yen, true);
            this.OtherCheckBox0Yen.Location = new System.Drawing.Point(240, 19);
            this.OtherCheckBox0Yen.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBox0Yen.MaxTextLength = 40;
            this.OtherCheckBox0Yen.Name = "OtherCheckBox0Yen";
            this.OtherCheckBox0Yen.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBox0Yen.TabIndex = 3;
            this.OtherCheckBox0Yen.Text = "０円の科目も出力する";
            this.OtherCheckBox0Yen.UseVisualStyleBackColor = true;
            this.OtherCheckBox0Yen.Visible = false;
            this.OtherCheckBox0Yen.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxJournal
            // 
            this.OtherCheckBoxJournal.Enabled = false;
            this.OtherCheckBoxJournal.Location = new System.Drawing.Point(0, 39);
            this.OtherCheckBoxJournal.MaxTextLength = 40;
            this.OtherCheckBoxJournal.Name = "OtherCheckBoxJournal";
            this.OtherCheckBoxJournal.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxJournal.TabIndex = 4;
            this.OtherCheckBoxJournal.Text = "仕訳のある科目のみ出力する";
            this.OtherCheckBoxJournal.UseVisualStyleBackColor = true;
            this.OtherCheckBoxJournal.Visible = false;
            this.OtherCheckBoxJournal.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxZan
            // 
            this.OtherCheckBoxZan.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxZan, true);
            this.OtherCheckBoxZan.Location = new System.Drawing.Point(240, 39);
            this.OtherCheckBoxZan.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxZan.MaxTextLength = 40;
            this.OtherCheckBoxZan.Name = "OtherCheckBoxZan";
            this.OtherCheckBoxZan.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxZan.TabIndex = 5;
            this.OtherCheckBoxZan.Text = "期末残がある科目のみ出力する";
            this.OtherCheckBoxZan.UseVisualStyleBackColor = true;
            this.OtherCheckBoxZan.Visible = false;
            this.OtherCheckBoxZan.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxBu
            // 
            this.OtherCheckBoxBu.Enabled = false;
            this.OtherCheckBoxBu.Location = new System.Drawing.Point(0, 58);
            this.OtherCheckBoxBu.MaxTextLength = 40;
            this.OtherCheckBoxBu.Name = "OtherCheckBoxBu";
            this.OtherCheckBoxBu.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxBu.TabIndex = 6;
            this.OtherCheckBoxBu.Text = "自分部門を出力する";
            this.OtherCheckBoxBu.UseVisualStyleBackColor = true;
            this.OtherCheckBoxBu.Visible = false;
            this.OtherCheckBoxBu.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxHojo
            // 
            this.OtherCheckBoxHojo.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxHojo, true);
            this.OtherCheckBoxHojo.Location = new System.Drawing.Point(240, 58);
            this.OtherCheckBoxHojo.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxHojo.MaxTextLength = 40;
            this.OtherCheckBoxHojo.Name = "OtherCheckBoxHojo";
            this.OtherCheckBoxHojo.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxHojo.TabIndex = 7;
            this.OtherCheckBoxHojo.Text = "自分補助を出力する";
            this.OtherCheckBoxHojo.UseVisualStyleBackColor = true;
            this.OtherCheckBoxHojo.Visible = false;
            this.OtherCheckBoxHojo.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxOutputTaxClass
            // 
            this.OtherCheckBoxOutputTaxClass.Enabled = false;
            this.OtherCheckBoxOutputTaxClass.Location = new System.Drawing.Point(0, 77);
            this.OtherCheckBoxOutputTaxClass.MaxTextLength = 40;
            this.OtherCheckBoxOutputTaxClass.Name = "OtherCheckBoxOutputTaxClass";
            this.OtherCheckBoxOutputTaxClass.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxOutputTaxClass.TabIndex = 8;
            this.OtherCheckBoxOutputTaxClass.Text = "税区分を出力する";
            this.OtherCheckBoxOutputTaxClass.UseVisualStyleBackColor = true;
            this.OtherCheckBoxOutputTaxClass.Visible = false;
            this.OtherCheckBoxOutputTaxClass.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxContrast
            // 
            this.OtherCheckBoxContrast.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxContrast, true);
            this.OtherCheckBoxContrast.Location = new System.Drawing.Point(240, 77);
            this.OtherCheckBoxContrast.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxContrast.MaxTextLength = 40;
            this.OtherCheckBoxContrast.Name = "OtherCheckBoxContrast";
            this.OtherCheckBoxContrast.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxContrast.TabIndex = 9;
            this.OtherCheckBoxContrast.Text = "対照勘定を出力する";
            this.OtherCheckBoxContrast.UseVisualStyleBackColor = true;
            this.OtherCheckBoxContrast.Visible = false;
            this.OtherCheckBoxContrast.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBox5Periods
            // 
            this.OtherCheckBox5Periods.Enabled = false;
            this.OtherCheckBox5Periods.Location = new System.Drawing.Point(0, 96);
            this.OtherCheckBox5Periods.MaxTextLength = 40;
            this.OtherCheckBox5Periods.Name = "OtherCheckBox5Periods";
            this.OtherCheckBox5Periods.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBox5Periods.TabIndex = 10;
            this.OtherCheckBox5Periods.Text = "５期で出力する";
            this.OtherCheckBox5Periods.UseVisualStyleBackColor = true;
            this.OtherCheckBox5Periods.Visible = false;
            this.OtherCheckBox5Periods.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxCurProfit
            // 
            this.OtherCheckBoxCurProfit.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxCurProfit, true);
            this.OtherCheckBoxCurProfit.Location = new System.Drawing.Point(240, 96);
            this.OtherCheckBoxCurProfit.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxCurProfit.MaxTextLength = 40;
            this.OtherCheckBoxCurProfit.Name = "OtherCheckBoxCurProfit";
            this.OtherCheckBoxCurProfit.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxCurProfit.TabIndex = 11;
            this.OtherCheckBoxCurProfit.Text = "貸借対照表に当期純利益を出力する";
            this.OtherCheckBoxCurProfit.UseVisualStyleBackColor = true;
            this.OtherCheckBoxCurProfit.Visible = false;
            this.OtherCheckBoxCurProfit.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxAnnotation
            // 
            this.OtherCheckBoxAnnotation.Enabled = false;
            this.OtherCheckBoxAnnotation.Location = new System.Drawing.Point(0, 115);
            this.OtherCheckBoxAnnotation.MaxTextLength = 40;
            this.OtherCheckBoxAnnotation.Name = "OtherCheckBoxAnnotation";
            this.OtherCheckBoxAnnotation.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxAnnotation.TabIndex = 12;
            this.OtherCheckBoxAnnotation.Text = "貸借対照表の欄外に注記を出力する";
            this.OtherCheckBoxAnnotation.UseVisualStyleBackColor = true;
            this.OtherCheckBoxAnnotation.Visible = false;
            this.OtherCheckBoxAnnotation.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxWarrant
            // 
            this.OtherCheckBoxWarrant.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxWarrant, true);
            this.OtherCheckBoxWarrant.Location = new System.Drawing.Point(240, 115);
            this.OtherCheckBoxWarrant.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxWarrant.MaxTextLength = 40;
            this.OtherCheckBoxWarrant.Name = "OtherCheckBoxWarrant";
            this.OtherCheckBoxWarrant.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxWarrant.TabIndex = 13;
            this.OtherCheckBoxWarrant.Text = "新株予約権を純額で出力する";
            this.OtherCheckBoxWarrant.UseVisualStyleBackColor = true;
            this.OtherCheckBoxWarrant.Visible = false;
            this.OtherCheckBoxWarrant.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxEvaluation
            // 
            this.OtherCheckBoxEvaluation.Enabled = false;
            this.OtherCheckBoxEvaluation.Location = new System.Drawing.Point(0, 134);
            this.OtherCheckBoxEvaluation.MaxTextLength = 40;
            this.OtherCheckBoxEvaluation.Name = "OtherCheckBoxEvaluation";
            this.OtherCheckBoxEvaluation.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxEvaluation.TabIndex = 14;
            this.OtherCheckBoxEvaluation.Text = "評価・換算差額等を純額で出力する";
            this.OtherCheckBoxEvaluation.UseVisualStyleBackColor = true;
            this.OtherCheckBoxEvaluation.Visible = false;
            this.OtherCheckBoxEvaluation.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxAddress
            // 
            this.OtherCheckBoxAddress.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxAddress, true);
            this.OtherCheckBoxAddress.Location = new System.Drawing.Point(240, 134);
            this.OtherCheckBoxAddress.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxAddress.MaxTextLength = 40;
            this.OtherCheckBoxAddress.Name = "OtherCheckBoxAddress";
            this.OtherCheckBoxAddress.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxAddress.TabIndex = 15;
            this.OtherCheckBoxAddress.Text = "所在地を出力する";
            this.OtherCheckBoxAddress.UseVisualStyleBackColor = true;
            this.OtherCheckBoxAddress.Visible = false;
            this.OtherCheckBoxAddress.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxJournalCount
            // 
            this.OtherCheckBoxJournalCount.Enabled = false;
            this.OtherCheckBoxJournalCount.Location = new System.Drawing.Point(0, 153);
            this.OtherCheckBoxJournalCount.MaxTextLength = 40;
            this.OtherCheckBoxJournalCount.Name = "OtherCheckBoxJournalCount";
            this.OtherCheckBoxJournalCount.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxJournalCount.TabIndex = 16;
            this.OtherCheckBoxJournalCount.Text = "仕訳件数と貸借の合計金額を出力する";
            this.OtherCheckBoxJournalCount.UseVisualStyleBackColor = true;
            this.OtherCheckBoxJournalCount.Visible = false;
            this.OtherCheckBoxJournalCount.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxCalcBSPrePeriodAtEndDate
            // 
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxCalcBSPrePeriodAtEndDate, true);
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Location = new System.Drawing.Point(240, 153);
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.MaxTextLength = 40;
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Name = "OtherCheckBoxCalcBSPrePeriodAtEndDate";
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.TabIndex = 17;
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Text = "前期の貸借対照表を期末日で集計する";
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.UseVisualStyleBackColor = true;
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.Visible = false;
            this.OtherCheckBoxCalcBSPrePeriodAtEndDate.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxMonthlyInventory
            // 
            this.OtherCheckBoxMonthlyInventory.Enabled = false;
            this.OtherCheckBoxMonthlyInventory.Location = new System.Drawing.Point(0, 172);
            this.OtherCheckBoxMonthlyInventory.MaxTextLength = 40;
            this.OtherCheckBoxMonthlyInventory.Name = "OtherCheckBoxMonthlyInventory";
            this.OtherCheckBoxMonthlyInventory.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxMonthlyInventory.TabIndex = 18;
            this.OtherCheckBoxMonthlyInventory.Text = "月次棚卸高を読み替える";
            this.OtherCheckBoxMonthlyInventory.UseVisualStyleBackColor = true;
            this.OtherCheckBoxMonthlyInventory.Visible = false;
            this.OtherCheckBoxMonthlyInventory.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxIncludeOtherIncome
            // 
            this.OtherCheckBoxIncludeOtherIncome.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxIncludeOtherIncome, true);
            this.OtherCheckBoxIncludeOtherIncome.Location = new System.Drawing.Point(240, 172);
            this.OtherCheckBoxIncludeOtherIncome.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxIncludeOtherIncome.MaxTextLength = 40;
            this.OtherCheckBoxIncludeOtherIncome.Name = "OtherCheckBoxIncludeOtherIncome";
            this.OtherCheckBoxIncludeOtherIncome.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxIncludeOtherIncome.TabIndex = 19;
            this.OtherCheckBoxIncludeOtherIncome.Text = "営業外損益を損益分岐点の計算に含める";
            this.OtherCheckBoxIncludeOtherIncome.UseVisualStyleBackColor = true;
            this.OtherCheckBoxIncludeOtherIncome.Visible = false;
            this.OtherCheckBoxIncludeOtherIncome.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxSeparatedShokuchi
            // 
            this.OtherCheckBoxSeparatedShokuchi.Enabled = false;
            this.OtherCheckBoxSeparatedShokuchi.Location = new System.Drawing.Point(0, 191);
            this.OtherCheckBoxSeparatedShokuchi.MaxTextLength = 40;
            this.OtherCheckBoxSeparatedShokuchi.Name = "OtherCheckBoxSeparatedShokuchi";
            this.OtherCheckBoxSeparatedShokuchi.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxSeparatedShokuchi.TabIndex = 20;
            this.OtherCheckBoxSeparatedShokuchi.Text = "相手科目を個別表示する";
            this.OtherCheckBoxSeparatedShokuchi.UseVisualStyleBackColor = true;
            this.OtherCheckBoxSeparatedShokuchi.Visible = false;
            this.OtherCheckBoxSeparatedShokuchi.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxShokuchi
            // 
            this.OtherCheckBoxShokuchi.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxShokuchi, true);
            this.OtherCheckBoxShokuchi.Location = new System.Drawing.Point(239, 191);
            this.OtherCheckBoxShokuchi.MaxTextLength = 40;
            this.OtherCheckBoxShokuchi.Name = "OtherCheckBoxShokuchi";
            this.OtherCheckBoxShokuchi.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxShokuchi.TabIndex = 21;
            this.OtherCheckBoxShokuchi.Text = "諸口の内訳を表示する";
            this.OtherCheckBoxShokuchi.UseVisualStyleBackColor = true;
            this.OtherCheckBoxShokuchi.Visible = false;
            this.OtherCheckBoxShokuchi.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxRowZan
            // 
            this.OtherCheckBoxRowZan.Enabled = false;
            this.OtherCheckBoxRowZan.Location = new System.Drawing.Point(1, 210);
            this.OtherCheckBoxRowZan.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.OtherCheckBoxRowZan.MaxTextLength = 40;
            this.OtherCheckBoxRowZan.Name = "OtherCheckBoxRowZan";
            this.OtherCheckBoxRowZan.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxRowZan.TabIndex = 22;
            this.OtherCheckBoxRowZan.Text = "行ごとに残高を表示する";
            this.OtherCheckBoxRowZan.UseVisualStyleBackColor = true;
            this.OtherCheckBoxRowZan.Visible = false;
            this.OtherCheckBoxRowZan.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxAmountExceptTaxClassCode00
            // 
            this.OtherCheckBoxAmountExceptTaxClassCode00.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxAmountExceptTaxClassCode00, true);
            this.OtherCheckBoxAmountExceptTaxClassCode00.Location = new System.Drawing.Point(240, 210);
            this.OtherCheckBoxAmountExceptTaxClassCode00.MaxTextLength = 50;
            this.OtherCheckBoxAmountExceptTaxClassCode00.Name = "OtherCheckBoxAmountExceptTaxClassCode00";
            this.OtherCheckBoxAmountExceptTaxClassCode00.Size = new System.Drawing.Size(300, 20);
            this.OtherCheckBoxAmountExceptTaxClassCode00.TabIndex = 23;
            this.OtherCheckBoxAmountExceptTaxClassCode00.Text = "税区分[00]以外に金額のある科目のみ出力する";
            this.OtherCheckBoxAmountExceptTaxClassCode00.UseVisualStyleBackColor = true;
            this.OtherCheckBoxAmountExceptTaxClassCode00.Visible = false;
            this.OtherCheckBoxAmountExceptTaxClassCode00.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBox0ForeignCurrency
            // 
            this.OtherCheckBox0ForeignCurrency.Enabled = false;
            this.OtherCheckBox0ForeignCurrency.Location = new System.Drawing.Point(0, 229);
            this.OtherCheckBox0ForeignCurrency.MaxTextLength = 40;
            this.OtherCheckBox0ForeignCurrency.Name = "OtherCheckBox0ForeignCurrency";
            this.OtherCheckBox0ForeignCurrency.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBox0ForeignCurrency.TabIndex = 24;
            this.OtherCheckBox0ForeignCurrency.Text = "金額０の外貨も出力する";
            this.OtherCheckBox0ForeignCurrency.UseVisualStyleBackColor = true;
            this.OtherCheckBox0ForeignCurrency.Visible = false;
            this.OtherCheckBox0ForeignCurrency.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxOutputDifference
            // 
            this.OtherCheckBoxOutputDifference.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.OtherCheckBoxOutputDifference, true);
            this.OtherCheckBoxOutputDifference.Location = new System.Drawing.Point(239, 229);
            this.OtherCheckBoxOutputDifference.MaxTextLength = 40;
            this.OtherCheckBoxOutputDifference.Name = "OtherCheckBoxOutputDifference";
            this.OtherCheckBoxOutputDifference.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxOutputDifference.TabIndex = 25;
            this.OtherCheckBoxOutputDifference.Text = "差額を出力する";
            this.OtherCheckBoxOutputDifference.UseVisualStyleBackColor = true;
            this.OtherCheckBoxOutputDifference.Visible = false;
            this.OtherCheckBoxOutputDifference.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword
            // 
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Enabled = false;
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Location = new System.Drawing.Point(0, 248);
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.MaxTextLength = 40;
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Name = "OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword";
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Size = new System.Drawing.Size(240, 20);
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.TabIndex = 26;
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Text = "最終発生月以降も金額を出力する";
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.UseVisualStyleBackColor = true;
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.Visible = false;
            this.OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword.CheckedChanged += new System.EventHandler(this.OtherCheckes_CheckedChanged);
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(487, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "その他の設定(&O)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccOtherSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Line);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccOtherSetting";
            this.Size = new System.Drawing.Size(487, 316);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxInTax;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxDelLine;
        private TORMETO.Controls.TormetoComboBox OtherComboBoxInTaxType;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxJournal;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBox0Yen;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxWarrant;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxAddress;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxZan;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxContrast;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBox5Periods;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxCurProfit;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxEvaluation;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxJournalCount;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxCalcBSPrePeriodAtEndDate;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxMonthlyInventory;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxIncludeOtherIncome;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxBu;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxHojo;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxOutputTaxClass;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxAnnotation;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxShokuchi;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxRowZan;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxAmountExceptTaxClassCode00;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBox0ForeignCurrency;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxOutputDifference;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxOutputMoneyLastOccurrenceMonthOnword;
        private TORMETO.Controls.TormetoCheckBox OtherCheckBoxSeparatedShokuchi;
    }
}
