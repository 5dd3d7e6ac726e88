/*
 * Shows and collects the report conditions for this dialog: a date range and one classification
 * key chosen from a combo box, with the remaining settings left to the base condition dialog.
 * OnCreateControl builds the combo entries from the controller's Key1 list.
 * InitializeFormItemValues then copies the controller's current condition into the controls, and
 * RetrieveFormItemValues writes the control values back into it. The combo entries are kept in
 * m_ComboItems, which both of those steps read. Reference-button clicks for product codes open the
 * SMS lookup, and every other item goes to the base handling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.SD200
{
    internal class ConditionDialog : Pelrinix.Common.PelrinixReportConditionDialogBase
    {
        private System.ComponentModel.IContainer components;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDate;
        private TormetoLabeledLine LabeledLineAzukariBunrui;
        private TormetoLabeledComboBox LabeledComboBoxAzukariBunrui;

        /// <summary>
        /// Hides the base property so callers get the SE200 controller type; the cast holds because
        /// the constructor only accepts an SE200.ReportController.
        /// </summary>
        protected new SE200.ReportController ReportController
        {
            get { return (SE200.ReportController) base.ReportController; }
        }

        public ConditionDialog(SE200.ReportController controller) : base(controller)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing list for the classification combo; it is rebuilt in OnCreateControl and searched
        /// by InitializeFormItemValues and RetrieveFormItemValues.
        /// </summary>
        private readonly List<ComboItem> m_ComboItems = new List<ComboItem>();

        class ComboItem
        {
            public Pelrinix.BusinessEntity.KomokuID KomokuID { get; set; }
            [BaseFramework.ToStringParameter]
            public string Text { get; set; }
        }

        /// <summary>
        /// OnCreateControl時の独自処理を記述してください
        /// </summary>
        protected override void OnCreateControl()
        {
            RangeDate.RangeGroupBoxText = "預り日・戻し日";

            // Clearing first keeps a repeated OnCreateControl from adding each key twice.
            m_ComboItems.Clear();
            // Keeps the order of Key1IDList; ZaikoSu is the only key that can be left out.
            ReportController.Key1IDList.ForEach(komoku =>
            {
                // 数量管理「しない」の場合は除外
                if (!(komoku == Pelrinix.BusinessEntity.KomokuID.ZaikoSu && ReportController.SysInfo.ZaikoKanri == Pelrinix.BusinessEntity.RevOnOffType.Off)) { 
                    m_ComboItems.Add(new ComboItem() { KomokuID = komoku, Text = ReportController.SysInfo.GetName(komoku, true) });
                }

            });
            LabeledComboBoxAzukariBunrui.DataSource = m_ComboItems;
            LabeledComboBoxAzukariBunrui.DisplayMember = "Text";

            base.OnCreateControl();
        }

        /// <summary>
        /// 現在の条件をフォームに表示します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            // Relies on m_ComboItems having been filled by OnCreateControl; if the list is empty,
            // both searches return null and no item is selected.
            var item = m_ComboItems.Find(IsCurrentKey1);
            if (item == null)
            {
                // Fallback when the saved Key1 has no entry. For example, a saved ZaikoSu with
                // ZaikoKanri Off was filtered out, so the entry whose KomokuID is 0 is selected
                // instead; if none exists, the selection stays null.
                item = m_ComboItems.Find(item1 => item1.KomokuID == 0);
            }
            LabeledComboBoxAzukariBunrui.SelectedItem = item;
        }

        /// <summary>
        /// フォームの値を条件にセットします
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // Both control calls run before FromIntDate and ToIntDate are read, so the condition
            // stores the values as they stand after those calls.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
            // An empty selection is stored as KomokuID.None rather than left unchanged.
            ReportController.CurrentCondition.Key1
                = LabeledComboBoxAzukariBunrui.SelectedItem != null
                      ? ((ComboItem) LabeledComboBoxAzukariBunrui.SelectedItem).KomokuID
                      : Pelrinix.BusinessEntity.KomokuID.None;

            // 数量管理「しない」の場合は項目２（商品コード）固定
            ReportController.CurrentCondition.Key2 = Pelrinix.BusinessEntity.KomokuID.Shohin;
        }

        /// <summary>
        /// 範囲指定時の参照ボタン押下時の処理をコントローラに委譲します
        /// </summary>
        /// <param name="pelrinixRefDialog">Konコントローラ基本クラス</param>
        /// <param name="e">RefDataEventArgsオブジェクト</param>
        protected override void OnRangeCodeSetClickReferButton(Pelrinix.Common.PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            //商品の場合はSMS名称を使用する
            if (e.KomokuID == Pelrinix.BusinessEntity.KomokuID.Shohin)
            {
                // The lookup is anchored to BaseMultiOutputRange and opened at e.InitializeCode;
                // the two OnOff/string arguments are passed unchanged to ShowSms.
                var result = pelrinixRefDialog.ShowSms(BaseMultiOutputRange, e.ReferButton,
                    Pelrinix.BusinessEntity.SakuinSystemType.All, Pelrinix.BusinessEntity.SakuinMasterTypeSms.Syohin,
                    Pelrinix.BusinessEntity.OnOffType.Off, "", e.InitializeCode);

                // The dialog status is passed back through e even when nothing was chosen.
                e.DialogResult = result.DialogStatus;

                // The code text is written only when the lookup returned a target, so a cancelled
                // lookup leaves the field as it was.
                if (result.Target != null)
                {
                    SetCodeText(e.ClickControl, result.Target.SyohinCode);
                }
            }
            else
            {
                base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
            }
        }

        #region  StatusMessage

        /// <summary>
        /// ダイアログごとに設定された文字列をステータス領域にセットします
        /// </summary>
        /// <param name="sender">送信元オブジェクトの参照</param>
        /// <param name="e">EventArgsオブジェクト</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            base.SetStatusMessage(sender, e);
        }
        #endregion

        /// <summary>
        /// Predicate for List.Find; it compares against the controller's current Key1 at the time
        /// of the call.
        /// </summary>
        private bool IsCurrentKey1(ComboItem item)
        {
            return item.KomokuID == ReportController.CurrentCondition.Key1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the date range and classification combo sit in one flow panel, and each
        /// Enter event is routed to SetStatusMessage.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.RangeDate = new TormetoRangeDate();
            this.LabeledLineAzukariBunrui = new TormetoLabeledLine();
            this.LabeledComboBoxAzukariBunrui = new TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new Point(12, 177);
            this.BaseMultiOutputRange.Size = new Size(552, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new Size(552, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(318, 281);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(414, 281);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(492, 281);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledLineAzukariBunrui);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxAzukariBunrui);
            this.tormetoFlowLayoutPanel2.Location = new Point(12, 59);
            this.tormetoFlowLayoutPanel2.Margin = new Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new Size(552, 109);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = Color.Blue;
            this.tormetoLabeledLine1.Location = new Point(0, 1);
            this.tormetoLabeledLine1.Margin = new Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new Size(552, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new Point(6, 21);
            this.RangeDate.Margin = new Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 16;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日・戻り日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new Size(434, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // LabeledLineAzukariBunrui
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledLineAzukariBunrui, true);
            this.LabeledLineAzukariBunrui.ForeColor = Color.Blue;
            this.LabeledLineAzukariBunrui.Location = new Point(0, 49);
            this.LabeledLineAzukariBunrui.Margin = new Padding(0, 9, 0, 0);
            this.LabeledLineAzukariBunrui.Name = "LabeledLineAzukariBunrui";
            this.LabeledLineAzukariBunrui.Size = new Size(552, 20);
            this.LabeledLineAzukariBunrui.TabIndex = 2;
            this.LabeledLineAzukariBunrui.Text = "分類項目(&E)";
            this.LabeledLineAzukariBunrui.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxAzukariBunrui
            // 
            this.LabeledComboBoxAzukariBunrui.ClientProcess = null;
            this.LabeledComboBoxAzukariBunrui.DropDownWidth = 96;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxAzukariBunrui, true);
            this.LabeledComboBoxAzukariBunrui.LabelText = "毎";
            this.LabeledComboBoxAzukariBunrui.LabelTopAlign = true;
            this.LabeledComboBoxAzukariBunrui.Location = new Point(6, 69);
            this.LabeledComboBoxAzukariBunrui.Margin = new Padding(6, 1, 0, 0);
            this.LabeledComboBoxAzukariBunrui.MaxLabelLength = 16;
            this.LabeledComboBoxAzukariBunrui.MaxTextLength = 16;
            this.LabeledComboBoxAzukariBunrui.Name = "LabeledComboBoxAzukariBunrui";
            this.LabeledComboBoxAzukariBunrui.SelectedIndex = -1;
            this.LabeledComboBoxAzukariBunrui.SelectedItem = null;
            this.LabeledComboBoxAzukariBunrui.SelectedText = "";
            this.LabeledComboBoxAzukariBunrui.SelectedValue = null;
            this.LabeledComboBoxAzukariBunrui.Size = new Size(96, 40);
            this.LabeledComboBoxAzukariBunrui.TabIndex = 3;
            this.LabeledComboBoxAzukariBunrui.TextAlign = ContentAlignment.MiddleCenter;
            this.LabeledComboBoxAzukariBunrui.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(576, 337);
            this.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.ImeMode = ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.Enter += new EventHandler(this.SetStatusMessage);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
