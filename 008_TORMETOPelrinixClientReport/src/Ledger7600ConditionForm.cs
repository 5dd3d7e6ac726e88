/*
 * Shared condition form for the ledger reports. It builds its own controls in code, fills them
 * from the controller's CurrentCondition in InitializeFormItemValues, checks the dates in
 * ValidateFormItemValues and writes the values back in RetrieveFormItemValues. The radio button
 * index maps directly to DetailType, and the combo index to a position in the controller's
 * Key1IDList. Every step reads LedgerController, which casts base.ReportController, so a subclass
 * has to set a PelrinixReportControllerBase<T> controller before these run. Subclasses supply the
 * item and digits dialogs through abstract methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report
{
    /// <summary>
    /// 仕入帳（S7600）・売上帳（H7600）のメイン画面の共通部分：帳票の種類（品名ごと・伝票ごと・日ごと）、期間、集計キー、出力範囲を印刷条件に入れ、
    /// 「項目選択」「桁数設定」で帳票ごとのダイアログを開きます。
    /// </summary>
    /// <typeparam name="T">印刷条件</typeparam>
    public abstract class Ledger7600ConditionForm<T> : PelrinixReportOutputConditionForm
        where T : BE7600Condition, new()
    {
        /// <summary>
        /// These controls are created in InitializeLedgerComponent, not by the designer.
        /// </summary>
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoMultiRadioButton MultiRadioButtonChohyo;
        private TormetoLabeledLine LabeledLineSyukeiJoken;
        private TormetoLabeledDate LabeledDateFrom;
        private TormetoLabeledDate LabeledDateTo;
        private TormetoLabeledComboBox LabeledComboBoxKey1;
        private TormetoButton ButtonItemSelect;
        private TormetoButton ButtonDigits;

        /// <summary>
        /// 条件欄（帳票の種類・期間・集計キー・項目選択・桁数設定）を作ります。
        /// </summary>
        protected Ledger7600ConditionForm()
        {
            // Base constructors run before derived ones, so these controls already exist when a
            // subclass constructor creates its controller.
            this.InitializeLedgerComponent();
        }

        /// <summary>レポートコントローラ</summary>
        protected PelrinixReportControllerBase<T> LedgerController
        {
            // The cast fails if the base holds a controller of any other type.
            get { return (PelrinixReportControllerBase<T>)base.ReportController; }
        }

        #region 初期化
        /// <summary>
        /// フォームコントロールを初期化します。
        /// </summary>
        protected override void InitializeControls()
        {
            base.InitializeControls();
            // Both date controls take their calendar style from SysInfo.Nengo.
            this.LabeledDateFrom.CalendarStyle = LedgerController.SysInfo.Nengo;
            this.LabeledDateTo.CalendarStyle = LedgerController.SysInfo.Nengo;
            // 集計キー
            this.LabeledComboBoxKey1.Items.Clear();
            // The list is cleared first so that running this again does not add duplicates. Its
            // order has to match Key1IDList, because the selected index is mapped by position.
            this.GetKey1NameList().ForEach(name => this.LabeledComboBoxKey1.Items.Add(name));
            // The values are set after the combo items exist, because the selected key is applied
            // as an index into those items.
            this.InitializeFormItemValues();
            KomokuNameVisible = false;
            OutputTotalRowVisible = false;
        }

        /// <summary>集計キーの名前（コントローラの集計キーの順）</summary>
        protected virtual List<string> GetKey1NameList()
        {
            // Gets one name per id in Key1IDList, in the same order. An override must keep that
            // count and order, or the combo index will point at the wrong key.
            return LedgerController.Key1IDList.Select(id => LedgerController.SysInfo.GetName(id, true)).ToList();
        }

        /// <summary>
        /// フォームコントロールの値を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            T condition = LedgerController.CurrentCondition;
            // 帳票の種類
            this.MultiRadioButtonChohyo.SelectedIndex = (int)condition.DetailType;
            // 期間：保存された期間がなければ処理の開始日からの１か月
            this.LabeledDateFrom.Date = (DateTime)(condition.CalcDateFrom.IsEmpty() ? LedgerController.SysInfo.YMDFrom : condition.CalcDateFrom);
            // An empty end date becomes one month after the start minus one day, read from the
            // control after the start is set. A start on the first of a month therefore gives the
            // last day of that month.
            this.LabeledDateTo.Date = condition.CalcDateTo.IsEmpty() ? this.LabeledDateFrom.Date.AddMonths(1).AddDays(-1) : (DateTime)condition.CalcDateTo;
            // 集計キー（一覧にないキー（なし）は選ばないまま）
            this.LabeledComboBoxKey1.SelectedIndex = LedgerController.Key1IDList.IndexOf(condition.Key1);
        }

        /// <summary>
        /// フォームコントロールの値を抽出条件に設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            T condition = LedgerController.CurrentCondition;
            // This is the reverse of the index mapping in InitializeFormItemValues.
            condition.DetailType = (DetailType)this.MultiRadioButtonChohyo.SelectedIndex;
            // Both date controls are completed before their IntDate values are read, here and in
            // validation.
            this.LabeledDateFrom.Complete();
            this.LabeledDateTo.Complete();
            condition.CalcDateFrom = this.LabeledDateFrom.IntDate;
            condition.CalcDateTo = this.LabeledDateTo.IntDate;
            // With no selection the condition keeps its previous Key1.
            if (this.LabeledComboBoxKey1.SelectedIndex >= 0)
            {
                condition.Key1 = LedgerController.Key1IDList[this.LabeledComboBoxKey1.SelectedIndex];
            }
        }

        /// <summary>
        /// フォームコントロールの値を検証します。
        /// </summary>
        /// <returns>フォームコントロールの値が条件を満たしていればTrue</returns>
        protected override bool ValidateFormItemValues()
        {
            this.LabeledDateFrom.Complete();
            this.LabeledDateTo.Complete();
            // A start date before SysInfo.DelYMD is rejected and focus moves to the start date.
            if (this.LabeledDateFrom.IntDate < LedgerController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」より前の日付は指示できません。", LedgerController.Caption);
                this.LabeledDateFrom.Focus();
                return false;
            }
            // An end date earlier than the start is rejected; an end date equal to the start is
            // allowed, so a single day is a valid period.
            if (this.LabeledDateTo.IntDate < this.LabeledDateFrom.IntDate)
            {
                TormetoMessageBox.ShowExclamation(this, "期間の終了は開始より後の日付を指示してください。", LedgerController.Caption);
                this.LabeledDateTo.Focus();
                return false;
            }
            // The base checks run only after both date checks pass.
            return base.ValidateFormItemValues();
        }
        #endregion

        #region イベント
        /// <summary>「項目選択」：出力する項目を選ばせるダイアログを開きます（帳票の種類は画面で選んでいるものです）。</summary>
        protected abstract void ShowItemSelectDialog();

        /// <summary>「桁数設定」：取引先名・商品名の桁数を設定させるダイアログを開きます。</summary>
        protected abstract void ShowDigitsDialog();

        private void ButtonItemSelect_Click(object sender, EventArgs e)
        {
            // The radio choice is copied into the condition first, so the dialog sees the report
            // type currently selected on screen even before RetrieveFormItemValues runs.
            LedgerController.CurrentCondition.DetailType = (DetailType)this.MultiRadioButtonChohyo.SelectedIndex;
            this.ShowItemSelectDialog();
        }

        private void ButtonDigits_Click(object sender, EventArgs e)
        {
            this.ShowDigitsDialog();
        }
        #endregion

        /// <summary>
        /// 条件欄のコントロールを作ります。
        /// </summary>
        private void InitializeLedgerComponent()
        {
            this.FlowLayoutPanel = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonChohyo = new TormetoMultiRadioButton();
            this.LabeledLineSyukeiJoken = new TormetoLabeledLine();
            this.LabeledDateFrom = new TormetoLabeledDate();
            this.LabeledDateTo = new TormetoLabeledDate();
            this.LabeledComboBoxKey1 = new TormetoLabeledComboBox();
            this.ButtonItemSelect = new TormetoButton();
            this.ButtonDigits = new TormetoButton();
            // Layout is suspended while the controls are set up and resumed at the end of this
            // method.
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(16, 300);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(729, 104);
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Location = new System.Drawing.Point(16, 416);
            this.CheckOutputDetails.Size = new System.Drawing.Size(593, 71);
            this.CheckOutputDetails.TabIndex = 2;
            // 
            // OutputHeader
            // 
            this.OutputHeader.Size = new System.Drawing.Size(593, 110);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            // The order in which controls are added is the order in which the panel lays them out.
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonChohyo);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineSyukeiJoken);
            this.FlowLayoutPanel.Controls.Add(this.LabeledDateFrom);
            this.FlowLayoutPanel.Controls.Add(this.LabeledDateTo);
            this.FlowLayoutPanel.Controls.Add(this.LabeledComboBoxKey1);
            this.FlowLayoutPanel.Controls.Add(this.ButtonItemSelect);
            this.FlowLayoutPanel.Controls.Add(this.ButtonDigits);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(16, 130);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(593, 183);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // MultiRadioButtonChohyo
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonChohyo, true);
            // The items are added in index order 0, 1 and 2, and that index is what is stored as
            // DetailType.
            this.MultiRadioButtonChohyo.ItemList.Add(new TormetoMultiRadioButton.Item("0", "品名ごと", 12, ""));
            this.MultiRadioButtonChohyo.ItemList.Add(new TormetoMultiRadioButton.Item("1", "伝票ごと", 12, ""));
            this.MultiRadioButtonChohyo.ItemList.Add(new TormetoMultiRadioButton.Item("2", "日ごと", 12, ""));
            this.MultiRadioButtonChohyo.LabeledLineVisible = true;
            this.MultiRadioButtonChohyo.Name = "MultiRadioButtonChohyo";
            this.MultiRadioButtonChohyo.Size = new System.Drawing.Size(593, 50);
            this.MultiRadioButtonChohyo.TabIndex = 0;
            this.MultiRadioButtonChohyo.Text = "帳票選択(&C)";
            // 
            // LabeledLineSyukeiJoken
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineSyukeiJoken, true);
            this.LabeledLineSyukeiJoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSyukeiJoken.Name = "LabeledLineSyukeiJoken";
            this.LabeledLineSyukeiJoken.Size = new System.Drawing.Size(593, 23);
            this.LabeledLineSyukeiJoken.TabIndex = 1;
            this.LabeledLineSyukeiJoken.Text = "集計条件(&A)";
            // 
            // LabeledDateFrom
            // 
            this.LabeledDateFrom.LabelText = "期間";
            this.LabeledDateFrom.MaxLabelLength = 12;
            this.LabeledDateFrom.Name = "LabeledDateFrom";
            this.LabeledDateFrom.Size = new System.Drawing.Size(265, 23);
            this.LabeledDateFrom.TabIndex = 2;
            // 
            // LabeledDateTo
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledDateTo, true);
            this.LabeledDateTo.LabelText = "～";
            this.LabeledDateTo.MaxLabelLength = 2;
            this.LabeledDateTo.Name = "LabeledDateTo";
            this.LabeledDateTo.Size = new System.Drawing.Size(180, 23);
            this.LabeledDateTo.TabIndex = 3;
            // 
            // LabeledComboBoxKey1
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledComboBoxKey1, true);
            // DropDownList allows no free text, so SelectedIndex is either -1 or a valid position
            // in the list.
            this.LabeledComboBoxKey1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LabeledComboBoxKey1.LabelText = "集計キー";
            this.LabeledComboBoxKey1.MaxLabelLength = 12;
            this.LabeledComboBoxKey1.Name = "LabeledComboBoxKey1";
            this.LabeledComboBoxKey1.Size = new System.Drawing.Size(300, 23);
            this.LabeledComboBoxKey1.TabIndex = 4;
            // 
            // ButtonItemSelect
            // 
            this.ButtonItemSelect.Name = "ButtonItemSelect";
            this.ButtonItemSelect.Size = new System.Drawing.Size(120, 27);
            this.ButtonItemSelect.TabIndex = 5;
            this.ButtonItemSelect.Text = "項目選択(&I)";
            // Both buttons are wired here because no designer code does it.
            this.ButtonItemSelect.Click += new EventHandler(this.ButtonItemSelect_Click);
            // 
            // ButtonDigits
            // 
            this.ButtonDigits.Name = "ButtonDigits";
            this.ButtonDigits.Size = new System.Drawing.Size(120, 27);
            this.ButtonDigits.TabIndex = 6;
            this.ButtonDigits.Text = "桁数設定(&D)";
            this.ButtonDigits.Click += new EventHandler(this.ButtonDigits_Click);
            // 
            // Ledger7600ConditionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // Hides the colour settings, OK and print settings buttons of the base form.
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size(761, 564);
            this.Controls.Add(this.FlowLayoutPanel);
            this.TextFileVisible = false;
            // Child index 0 puts the panel at the front of the form's z-order.
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
