/*
 * Collects report conditions for company accounts and hands them to a ReportController, either for
 * a printed summary or for creating demand data. In print mode a from/to range of account codes is
 * shown; in data mode a single account code is shown instead, and SetControlEnabed switches
 * between the two whenever the output category changes. Every code that is typed or picked from
 * the bank reference dialog goes through ValidateKozaCode. That method looks the account up on the
 * controller and keeps the controller's Local code and name fields, both code controls and
 * m_KozaId in step. On OK, CheckErr runs first, then RetrieveFormItemValues copies the controls
 * into CurrentCondition before the next dialog opens.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BES6800;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// 発生記録請求データの作成画面
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region メンバ変数

        /// <summary>
        /// 会社口座ID
        /// </summary>
        private int m_KozaId;

        #endregion

        #region 自動生成コード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Contains FlowLayoutPanelCondition, which stacks the date, the two account inputs and the
        /// master checkbox one per row through flow breaks.
        /// </summary>
        private TORMETO.Controls.TormetoGroupBox GroupBoxCondition;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelCondition;
        /// <summary>
        /// The request date, read from and written back to CurrentCondition.Seikyubi as an integer
        /// date.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledDate LabeledDateSeikyubi;
        /// <summary>
        /// A from/to account range that is used in print mode and hidden in data mode.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetKoza;
        private TORMETO.Controls.TormetoCheckBox CheckBoxMasterReference;
        /// <summary>
        /// Output order; its SelectedIndex is cast to and from OutputSortType, so item order must
        /// match that enum.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrder;
        protected TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBase;
        /// <summary>
        /// A single account code that is used only in data mode; a valid entry is mirrored into
        /// both ends of RangeCodeSetKoza.
        /// </summary>
        private TormetoCodeSet CodeSetKoza;

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest of the
            // form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コードセンス エディタでコード構文の入力を間違えて削除しないように注意してください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxCondition = new TORMETO.Controls.TormetoGroupBox();
            this.FlowLayoutPanelCondition = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledDateSeikyubi = new TORMETO.Controls.TormetoLabeledDate();
            this.CodeSetKoza = new TORMETO.Controls.TormetoCodeSet();
            this.RangeCodeSetKoza = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.CheckBoxMasterReference = new TORMETO.Controls.TormetoCheckBox();
            this.MultiRadioButtonOrder = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanelBase.SuspendLayout();
            this.GroupBoxCondition.SuspendLayout();
            this.FlowLayoutPanelCondition.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 134);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(599, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.SelectedIndex = 0;
            this.RadioOutputType.Size = new System.Drawing.Size(599, 39);
            this.RadioOutputType.SelectedValueChanged += new System.EventHandler(this.RadioOutputType_SelectedValueChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(365, 237);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(461, 237);
            this.ButtonCancel.Text = "閉じる";
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(539, 237);
            // 
            // FlowLayoutPanelBase
            // 
            this.FlowLayoutPanelBase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.FlowLayoutPanelBase.Controls.Add(this.GroupBoxCondition);
            this.FlowLayoutPanelBase.Controls.Add(this.MultiRadioButtonOrder);
            this.FlowLayoutPanelBase.Location = new System.Drawing.Point(0, 53);
            this.FlowLayoutPanelBase.Margin = new System.Windows.Forms.Padding(2);
            this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
            this.FlowLayoutPanelBase.Padding = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.FlowLayoutPanelBase.Size = new System.Drawing.Size(623, 170);
            this.FlowLayoutPanelBase.TabIndex = 0;
            // 
            // GroupBoxCondition
            // 
            this.GroupBoxCondition.AutoTopMargin = false;
            this.GroupBoxCondition.BottomControl = null;
            this.GroupBoxCondition.Controls.Add(this.FlowLayoutPanelCondition);
            this.FlowLayoutPanelBase.SetFlowBreak(this.GroupBoxCondition, true);
            this.GroupBoxCondition.LabeledLineVisible = true;
            this.GroupBoxCondition.Location = new System.Drawing.Point(9, 10);
            this.GroupBoxCondition.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.GroupBoxCondition.Name = "GroupBoxCondition";
            this.GroupBoxCondition.Padding = new System.Windows.Forms.Padding(0, 9, 12, 12);
            this.GroupBoxCondition.Size = new System.Drawing.Size(605, 101);
            this.GroupBoxCondition.TabIndex = 2;
            this.GroupBoxCondition.TabStop = false;
            this.GroupBoxCondition.Text = "作成条件(&C)";
            // 
            // FlowLayoutPanelCondition
            // 
            this.FlowLayoutPanelCondition.AutoSize = true;
            this.FlowLayoutPanelCondition.Controls.Add(this.LabeledDateSeikyubi);
            this.FlowLayoutPanelCondition.Controls.Add(this.CodeSetKoza);
            this.FlowLayoutPanelCondition.Controls.Add(this.RangeCodeSetKoza);
            this.FlowLayoutPanelCondition.Controls.Add(this.CheckBoxMasterReference);
            this.FlowLayoutPanelCondition.Location = new System.Drawing.Point(0, 21);
            this.FlowLayoutPanelCondition.Name = "FlowLayoutPanelCondition";
            this.FlowLayoutPanelCondition.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.FlowLayoutPanelCondition.Size = new System.Drawing.Size(606, 101);
            this.FlowLayoutPanelCondition.TabIndex = 0;
            // 
            // LabeledDateSeikyubi
            // 
            this.LabeledDateSeikyubi.ClientProcess = null;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.LabeledDateSeikyubi, true);
            this.LabeledDateSeikyubi.Holidays = null;
            this.LabeledDateSeikyubi.LabelText = "記録請求日";
            this.LabeledDateSeikyubi.Location = new System.Drawing.Point(6, 0);
            this.LabeledDateSeikyubi.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledDateSeikyubi.MaxLabelLength = 12;
            this.LabeledDateSeikyubi.Name = "LabeledDateSeikyubi";
            this.LabeledDateSeikyubi.Size = new System.Drawing.Size(190, 20);
            this.LabeledDateSeikyubi.TabIndex = 1;
            // 
            // CodeSetKoza
            // 
            this.CodeSetKoza.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.HanEisuKana;
            this.CodeSetKoza.AutoTopMargin = false;
            this.CodeSetKoza.ClientProcess = null;
            this.CodeSetKoza.FillZeroFlag = true;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.CodeSetKoza, true);
            this.CodeSetKoza.GroupBoxVisible = false;
            this.CodeSetKoza.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetKoza.LimitLength = 2;
            this.CodeSetKoza.Location = new System.Drawing.Point(6, 25);
            this.CodeSetKoza.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetKoza.MaxCodeLength = 5;
            this.CodeSetKoza.MaxLabelLength = 12;
            this.CodeSetKoza.MaxNameLength = 33;
            this.CodeSetKoza.Name = "CodeSetKoza";
            this.CodeSetKoza.Size = new System.Drawing.Size(318, 20);
            this.CodeSetKoza.TabIndex = 2;
            this.CodeSetKoza.Text = "会社口座";
            this.CodeSetKoza.TrimStartMode = true;
            this.CodeSetKoza.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetKoza_ClickReferButton2);
            this.CodeSetKoza.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetKoza_CodeTextValidating2);
            // 
            // RangeCodeSetKoza
            // 
            this.RangeCodeSetKoza.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.HanEisuKana;
            this.RangeCodeSetKoza.AutoTopMargin = false;
            this.RangeCodeSetKoza.ClientProcess = null;
            this.RangeCodeSetKoza.FillZeroFlag = true;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.RangeCodeSetKoza, true);
            this.RangeCodeSetKoza.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeCodeSetKoza.LimitLength = 2;
            this.RangeCodeSetKoza.Location = new System.Drawing.Point(6, 50);
            this.RangeCodeSetKoza.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeCodeSetKoza.MaxCodeLength = 5;
            this.RangeCodeSetKoza.MaxLabelLength = 12;
            this.RangeCodeSetKoza.MaxNameLength = 33;
            this.RangeCodeSetKoza.Name = "RangeCodeSetKoza";
            this.RangeCodeSetKoza.RangeGroupBoxText = "会社口座";
            this.RangeCodeSetKoza.RangeGroupBoxVisible = false;
            this.RangeCodeSetKoza.Size = new System.Drawing.Size(594, 20);
            this.RangeCodeSetKoza.TabIndex = 3;
            this.RangeCodeSetKoza.TrimEndMode = true;
            this.RangeCodeSetKoza.TrimStartMode = true;
            this.RangeCodeSetKoza.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKoza_ClickFromReferButton2);
            this.RangeCodeSetKoza.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKoza_ClickToReferButton2);
            this.RangeCodeSetKoza.FromCodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.RangeCodeSetKoza_FromCodeTextValidating2);
            this.RangeCodeSetKoza.ToCodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.RangeCodeSetKoza_ToCodeTextValidating2);
            // 
            // CheckBoxMasterReference
            // 
            this.FlowLayoutPanelCondition.SetFlowBreak(this.CheckBoxMasterReference, true);
            this.CheckBoxMasterReference.Location = new System.Drawing.Point(6, 75);
            this.CheckBoxMasterReference.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CheckBoxMasterReference.MaxTextLength = 60;
            this.CheckBoxMasterReference.Name = "CheckBoxMasterReference";
            this.CheckBoxMasterReference.Size = new System.Drawing.Size(360, 20);
            this.CheckBoxMasterReference.TabIndex = 3;
            this.CheckBoxMasterReference.Text = "マスターの会社口座も参照する";
            this.CheckBoxMasterReference.UseVisualStyleBackColor = true;
            // 
            // MultiRadioButtonOrder
            // 
            this.MultiRadioButtonOrder.AutoTextSize = false;
            this.MultiRadioButtonOrder.BindingEntity = null;
            this.MultiRadioButtonOrder.ClientProcess = null;
            this.FlowLayoutPanelBase.SetFlowBreak(this.MultiRadioButtonOrder, true);
            this.MultiRadioButtonOrder.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonOrder.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "会社口座別・振込金融機関順", 31, ""));
            this.MultiRadioButtonOrder.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "会社口座別・支払先コード順", 31, ""));
            this.MultiRadioButtonOrder.LabeledLineVisible = true;
            this.MultiRadioButtonOrder.Location = new System.Drawing.Point(9, 119);
            this.MultiRadioButtonOrder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.MultiRadioButtonOrder.MaxTextLength = 44;
            this.MultiRadioButtonOrder.Name = "MultiRadioButtonOrder";
            this.MultiRadioButtonOrder.Size = new System.Drawing.Size(605, 40);
            this.MultiRadioButtonOrder.TabIndex = 2;
            this.MultiRadioButtonOrder.TargetProperty = null;
            this.MultiRadioButtonOrder.Text = "出力順(&D)";
            this.MultiRadioButtonOrder.XMargin = 6;
            this.MultiRadioButtonOrder.XOffset = 30;
            this.MultiRadioButtonOrder.YMargin = 6;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelText = "閉じる";
            this.ClientSize = new System.Drawing.Size(623, 294);
            this.Controls.Add(this.FlowLayoutPanelBase);
            this.Name = "ConditionDialog";
            this.OkText = "実行";
            this.OutputCategoryType = TORMETO.BaseFramework.OutputCategoryType.None;
            this.OutputRangeVisible = false;
            this.Text = "発生記録請求データの作成";
            this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.FlowLayoutPanelBase.ResumeLayout(false);
            this.GroupBoxCondition.ResumeLayout(false);
            this.FlowLayoutPanelCondition.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">レポートコントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Builds the designer controls; OnCreateControl later adjusts some of their limits.
            InitializeComponent();
        }
        #endregion

        #region プロパティ

        /// <summary>レポートコントローラ</summary>
        private ReportController ReportController
        {
            get
            {
                // Casts the base controller to this report's ReportController type; an instance of
                // any other type would throw InvalidCastException.
                return (ReportController)base.ReportController;
            }
        }

        /// <summary>入力チェックの要否</summary>
        internal bool IsValidate { get; set; }

        #endregion

        #region コントロールイベント

        /// <summary>
        /// 出力カテゴリ変更イベント
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();

            // Data mode opens a further dialog, so "..." is appended to the OK button text.
            if (this.OutputCategoryType == OutputCategoryType.Data)
            {
                this.ButtonOK.Text += "...";
            }
        }

        /// <summary>
        /// CreateControlイベント
        /// </summary>
        protected override void OnCreateControl()
        {
            // In the designer there is no live controller, so none of the runtime setup below
            // runs.
            if (this.DesignMode)
            {
                return;
            }

            // Replaces the designer limits (LimitLength 2, MaxCodeLength 5) with 3 and 4 for both
            // account inputs.
            this.CodeSetKoza.LimitLength = 3;
            this.CodeSetKoza.MaxCodeLength = 4;
            this.RangeCodeSetKoza.LimitLength = 3;
            this.RangeCodeSetKoza.MaxCodeLength = 4;

            // Shows the data-output option that switches the dialog into data mode.
            this.FdVisible = true;
            this.FdText = "データ用集計(&F)";

            // 和暦表示
            this.LabeledDateSeikyubi.CalendarStyle = this.ReportController.SysInfo.Nengo;

            // フォーカス設定
            this.LabeledDateSeikyubi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // コンストラクタの値は採用しない
            if (this.ReportController.CurrentCondition.Seikyubi == 0)
            {
                // A zero date means no date has been set yet, so today's date is used; a non-zero
                // date from the controller is kept.
                this.ReportController.CurrentCondition.Seikyubi = IntDate.Today;
            }

            // Runs the base creation only after the limits, calendar style and default date are in
            // place.
            base.OnCreateControl();
        }

        /// <summary>
        /// 画面にデータ属性をセットします。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            // Shows or hides the single and range account inputs for the current output category
            // before values are loaded.
            SetControlEnabed();

            // 出力条件
            this.LabeledDateSeikyubi.IntDate = this.ReportController.CurrentCondition.Seikyubi;
            this.CheckBoxMasterReference.Checked = this.ReportController.CurrentCondition.IsMasterSansyo;
            // The range codes are assigned again from the controller's Local fields just below,
            // and those are the last values written to the range.
            this.RangeCodeSetKoza.FromCodeText = this.ReportController.CurrentCondition.KaisyaKozaCodeFrom;
            this.RangeCodeSetKoza.ToCodeText = this.ReportController.CurrentCondition.KaisyaKozaCodeTo;

            // ローカル情報
            this.RangeCodeSetKoza.FromCodeText = this.ReportController.LocalKozaCodeFrom;
            this.RangeCodeSetKoza.ToCodeText = this.ReportController.LocalKozaCodeTo;
            this.RangeCodeSetKoza.FromNameText = this.ReportController.LocalKozaMeiFrom;
            this.RangeCodeSetKoza.ToNameText = this.ReportController.LocalKozaMeiTo;
            // The single account input starts from the range's "from" side, since both share
            // LocalKozaCodeFrom and LocalKozaMeiFrom.
            this.CodeSetKoza.CodeText = this.ReportController.LocalKozaCodeFrom;
            this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;

            // 出力順
            this.MultiRadioButtonOrder.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputSort;
        }

        /// <summary>OKボタン押下時の動作</summary>
        protected override void ClickOkButton()
        {
            //出力権限のチェック
            //集計表
            if (this.OutputCategoryType == OutputCategoryType.Print
                && !this.ReportController.HasPermission(PelrinixPermTypes.PrintSyuukeihyou))
            {
                // Printing without PrintSyuukeihyou permission ends here with CheckValue false,
                // before any input check.
                this.CheckValue = false;
                return;
            }

            if (CheckErr())
            {
                // Copies the controls into CurrentCondition first, so that IsConditionChanged
                // compares the values just entered.
                RetrieveFormItemValues();
                m_IsOkButtonClicked = true;

                if (this.ReportController.IsConditionChanged())
                {
                    // Changed conditions clear the controller's form before the next dialog opens.
                    this.ReportController.ClearForm();
                }

                if (OutputCategoryType == OutputCategoryType.Print)
                {
                    this.ReportController.SetOutputConditionProperty();
                    this.ReportController.ShowOutputConditionDialog(this);

                    // CheckValue is set false after the print condition dialog and after the data
                    // dialog, and also when CheckErr fails.
                    CheckValue = false;
                }
                else if (OutputCategoryType == OutputCategoryType.Data) // データ用集計
                {
                    // 発生記録請求データの作成へ
                    this.ReportController.ShowCreateDemandDataDialog(m_KozaId);
                    // m_KozaId is the Id from the last successful "from" lookup; CheckErr ensures
                    // it is non-zero before this call.
                    CheckValue = false;
                }
            }
            else
            {
                CheckValue = false;
            }
        }

        /// <summary>必要に応じて入力チェックを行う</summary>
        /// <returns>入力チェック結果（True:OK、False:NG）</returns>
        protected override bool CheckErr()
        {
            //記録請求日
            this.LabeledDateSeikyubi.Complete();

            // The account checks apply only in data mode; in print mode an empty range passes
            // straight to the base check.
            if (OutputCategoryType == OutputCategoryType.Data)
            {
                // 会社口座
                this.CodeSetKoza.CompleteCodeText();
                // An empty single account code is rejected with a message and focus, because data
                // creation needs exactly one account.
                if (String.IsNullOrEmpty(this.CodeSetKoza.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "会社口座コード"), this.ReportController.Caption);
                    this.CodeSetKoza.Focus();
                    return false;
                }

                // 会社口座IDが未取得の場合は検索する
                if (m_KozaId == 0)
                {
                    // Setting IsValidate true makes ValidateKozaCode show the "not registered"
                    // message if the lookup fails; it is reset right after the call.
                    IsValidate = true;
                    bool found = ValidateKozaCode(this.CodeSetKoza.CodeText.TrimEnd(), false, true);
                    IsValidate = false;
                    if (!found)
                    {
                        this.CodeSetKoza.Focus();
                        return false;
                    }
                }
            }

            // The base check runs only after the account checks here have passed.
            return base.CheckErr();
        }

        /// <summary>
        /// プロセスキーメッセージ処理(KeyDownイベントより先に発生する)
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Splits the key into the key code and the Shift/Ctrl/Alt bits so each can be tested
            // separately.
            Keys key = keyData & Keys.KeyCode;
            Keys modKey = keyData & Keys.Modifiers;

            // Enter, Tab（前置Controlがあるものはチェック後その値を確定）
            if ((modKey != Keys.Shift && (key == Keys.Tab || key == Keys.Return)) ||
                key == Keys.Right || key == Keys.Down)
            {
                // Forward moves (Enter or Tab without Shift, Right, Down) mark the next validation
                // as user-driven, so a bad code shows a message and keeps focus.
                this.IsValidate = true;
            }
            // セット検索ボタン
            else if (modKey == Keys.Shift && (key == Keys.Tab || key == Keys.Return) ||
                    key == Keys.Left || key == Keys.Up)
            {
                // Backward moves (Shift+Enter, Shift+Tab, Left, Up) clear the flag, so a bad code
                // is reverted without a message.
                this.IsValidate = false;
            }
            // F5
            else if (keyData == Keys.F5)
            {
                // F5 clicks OK and returns true, so no other handler processes the key.
                this.ButtonOK.PerformClick();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// closed時　更新フラグをOFFにする
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Clears the flag so no check that runs while the dialog closes shows messages.
            IsValidate = false;
            base.OnClosed(e);
        }

        /// <summary>
        /// コントロール要素の値を抽出し、条件データ属性に設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // 出力条件
            this.ReportController.CurrentCondition.Seikyubi = this.LabeledDateSeikyubi.IntDate;
            // Only the range codes are stored in CurrentCondition; the single account code lives
            // in the controller's LocalKozaCodeFrom.
            this.ReportController.CurrentCondition.IsMasterSansyo = this.CheckBoxMasterReference.Checked;
            this.ReportController.CurrentCondition.KaisyaKozaCodeFrom = this.RangeCodeSetKoza.FromCodeText;
            this.ReportController.CurrentCondition.KaisyaKozaCodeTo = this.RangeCodeSetKoza.ToCodeText;
            // The radio index (0 or 1) is stored as OutputSortType; InitializeFormItemValues casts
            // it back the same way.
            this.ReportController.CurrentCondition.OutputSort = (OutputSortType)this.MultiRadioButtonOrder.SelectedIndex;
        }

        /// <summary>
        /// 出力種別 値変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioOutputType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Re-applies the print or data layout whenever the output type radio changes.
            SetControlEnabed();
        }

        /// <summary>
        /// 範囲検索ボタン1ボタン押下時前処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKoza_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the bank reference dialog anchored on the "from" button; the chosen account's
            // code is in result.Target.KozaCode.
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, RangeCodeSetKoza.FromReferButton);
            if (result.DialogStatus != DialogResult.Cancel
                && result.Target != null)
            {
                // Picking the account that is already stored needs no lookup and leaves the click
                // uncancelled.
                if (this.ReportController.LocalKozaCodeFrom == result.Target.KozaCode)
                {
                    // 変更なし
                    return;
                }
                else if (!ValidateKozaCode(result.Target.KozaCode, true, true))
                {
                    // A failed lookup has already reverted the "from" code in ValidateKozaCode;
                    // the click is marked cancelled.
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                // Closing the reference dialog with Cancel or without a selection also marks the
                // click as cancelled.
                e.Cancel = true;
                return;
            }
            return;
        }

        /// <summary>
        /// 範囲検索ボタン2ボタン押下時前処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKoza_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            // Same flow as the "from" button, but it compares and validates against the "to" side
            // (isFrom false).
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, RangeCodeSetKoza.ToReferButton);

            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                if (this.ReportController.LocalKozaCodeTo == result.Target.KozaCode)
                {
                    // 変更なし
                    return;
                }
                else if (!ValidateKozaCode(result.Target.KozaCode, true, false))
                {
                    // Failure on the "to" side reverts only RangeCodeSetKoza.ToCodeText and leaves
                    // m_KozaId and the single account code alone.
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                e.Cancel = true;
                return;
            }
            return;
        }

        /// <summary>
        /// 範囲の開始で入力中のコードが妥当かどうかをチェックします。
        /// </summary>
        private void RangeCodeSetKoza_FromCodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // Trailing spaces are trimmed so a padded code compares equal to the stored
            // LocalKozaCodeFrom.
            string code = this.RangeCodeSetKoza.FromCodeText.TrimEnd();

            // Validateイベントを効率化する為、検索ボタンからの値セット時以外はチェックフラグON
            IsValidate = e.Trigger == ValidatingTrigger.ValidatingEvent;
            if (code == string.Empty)
            {
                // Clearing the "from" code also clears the single account input and m_KozaId,
                // since both share the "from" state.
                this.ReportController.LocalKozaCodeFrom = string.Empty;
                this.RangeCodeSetKoza.FromNameText = string.Empty;

                this.CodeSetKoza.CodeText = string.Empty;
                this.CodeSetKoza.NameText = string.Empty;

                this.ReportController.LocalKozaMeiFrom = string.Empty;

                m_KozaId = 0;
                IsValidate = false;
                return;
            }
            else if (this.ReportController.LocalKozaCodeFrom == code)
            {
                // The code is unchanged, so the stored name is shown again, passed through
                // GetSubString with MaxNameLength - 1 (32 with the designer's 33).
                this.RangeCodeSetKoza.FromNameText = StringTool.GetSubString(this.ReportController.LocalKozaMeiFrom, 0, CodeSetKoza.MaxNameLength - 1);

                this.CodeSetKoza.CodeText = this.ReportController.LocalKozaCodeFrom;
                this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                IsValidate = false;
                return;
            }
            else
            {
                // The lookup runs every time, but focus is held (Cancel) only when it fails during
                // a user-driven validation.
                if (!ValidateKozaCode(code, false, true) && IsValidate)
                {
                    e.Cancel = true;
                }
                IsValidate = false;
            }
        }

        /// <summary>
        /// 範囲の終了で入力中のコードが妥当かどうかをチェックします。
        /// </summary>
        private void RangeCodeSetKoza_ToCodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // The "to" side follows the same steps as the "from" side but never touches
            // CodeSetKoza or m_KozaId.
            string code = this.RangeCodeSetKoza.ToCodeText.TrimEnd();

            // Validateイベントを効率化する為、検索ボタンからの値セット時以外はチェックフラグON
            IsValidate = e.Trigger == ValidatingTrigger.ValidatingEvent;
            if (code == string.Empty)
            {
                this.ReportController.LocalKozaCodeTo = string.Empty;
                this.RangeCodeSetKoza.ToNameText = string.Empty;
                this.ReportController.LocalKozaMeiTo = string.Empty;
                IsValidate = false;
                return; // 空文字なので入力チェックの必要はない。
            }
            else if (this.ReportController.LocalKozaCodeTo == code)
            {
                // The code is unchanged, so the stored "to" name is restored without a lookup.
                this.RangeCodeSetKoza.ToNameText = this.ReportController.LocalKozaMeiTo;
                IsValidate = false;
                return; // 画面の値が変わっていないので入力チェックは不要
            }
            else
            {
                // A failed lookup has already reverted the "to" code; Cancel is set only if the
                // validation was user-driven.
                if (!ValidateKozaCode(code, false, false) && IsValidate)
                {
                    e.Cancel = true;
                }
                IsValidate = false;
            }
            return;
        }

        /// <summary>
        /// 会社口座ボタン押下イベント（前処理受け側）
        /// </summary>
        private void CodeSetKoza_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Bank reference for the single account input; a success also copies the result into
            // the range.
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, CodeSetKoza.ReferButton);
            if (result.DialogStatus != DialogResult.Cancel
                && result.Target != null)
            {
                // The same account as the stored "from" code leaves the range as it is.
                if (this.ReportController.LocalKozaCodeFrom == result.Target.KozaCode)
                {
                    // 変更なし
                    return;
                }
                else if (!ValidateKozaCode(result.Target.KozaCode, true, true))
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // 範囲
                    this.RangeCodeSetKoza.ToCodeText = this.RangeCodeSetKoza.FromCodeText;
                    // Mirrors "from" into "to" on screen and on the controller, so the range spans
                    // only the chosen account (for example 0012 to 0012).
                    this.RangeCodeSetKoza.ToNameText = this.RangeCodeSetKoza.FromNameText;
                    this.ReportController.LocalKozaCodeTo = this.ReportController.LocalKozaCodeFrom;
                    this.ReportController.LocalKozaMeiTo = this.ReportController.LocalKozaMeiFrom;
                }
            }
            else
            {
                // A cancelled or empty selection marks the click as cancelled.
                e.Cancel = true;
                return;
            }
            return;
        }

        /// <summary>
        /// 会社口座で入力中のコードが妥当かどうかをチェックします。
        /// </summary>
        private void CodeSetKoza_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            string code = this.CodeSetKoza.CodeText.TrimEnd();

            // A non-empty code equal to the stored "from" code skips the lookup; an empty code
            // always goes through the checks below.
            if (this.ReportController.LocalKozaCodeFrom == code
                && !string.IsNullOrEmpty(code))
            {
                IsValidate = false;
                this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                return; // 画面の値が変わっていないので入力チェックは不要
            }
            else
            {
                // Validateイベントを効率化する為、Clickイベントからの値セット時以外はチェックフラグON
                IsValidate = e.Trigger == ValidatingTrigger.ValidatingEvent;
                if (String.IsNullOrEmpty(code))
                {
                    if (IsValidate)
                    {
                        // In a user-driven validation an empty code is rejected with a message,
                        // and focus stays on this input.
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "会社口座コード"), this.ReportController.Caption);
                        e.Cancel = true;
                        this.CodeSetKoza.Focus();
                        this.CodeSetKoza.NameText = String.Empty;
                    }
                    else
                    {
                        // For a value that did not come from a user-driven validation, the stored
                        // name is shown again instead of an error.
                        this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                    }
                    // In both cases the text is reset to the stored "from" code, so an empty value
                    // is never kept.
                    this.CodeSetKoza.CodeText = this.ReportController.LocalKozaCodeFrom;
                }
                else
                {
                    // 会社口座範囲
                    if (!ValidateKozaCode(code, false, true))
                    {
                        // ValidateKozaCode has already restored the code text; here only the name
                        // is cleared (user-driven) or restored (otherwise).
                        if (IsValidate)
                        {
                            e.Cancel = true;
                            this.CodeSetKoza.NameText = String.Empty;
                        }
                        else
                        {
                            this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                        }
                    }
                    else
                    {
                        // 範囲
                        this.RangeCodeSetKoza.ToCodeText = this.RangeCodeSetKoza.FromCodeText;
                        // A valid single account becomes both ends of the range, so switching to
                        // print mode shows that one account.
                        this.RangeCodeSetKoza.ToNameText = this.RangeCodeSetKoza.FromNameText;
                        this.ReportController.LocalKozaCodeTo = this.ReportController.LocalKozaCodeFrom;
                        this.ReportController.LocalKozaMeiTo = this.ReportController.LocalKozaMeiFrom;
                    }
                }
                // The flag is cleared after every branch, so a stale true cannot make a later
                // reference-button lookup show messages.
                IsValidate = false;
            }
        }

        /// <summary>
        /// 出力カテゴリによるコントロールの制御
        /// </summary>
        private void SetControlEnabed()
        {
            // None is laid out the same way as Print; any other category leaves the controls
            // unchanged.
            switch (this.OutputCategoryType)
            {
                case OutputCategoryType.None:
                case OutputCategoryType.Print:      //印刷出力
                    // Print mode hides the single account input and uses the range and order
                    // instead.
                    this.CodeSetKoza.Enabled = false;
                    this.CodeSetKoza.Visible = false;
                    this.RangeCodeSetKoza.Enabled = true;
                    this.RangeCodeSetKoza.Visible = true;
                    this.MultiRadioButtonOrder.Enabled = true;
                    break;
                case OutputCategoryType.Data:       //データ用集計
                    // Data mode shows only the single account input; the output order is disabled.
                    this.CodeSetKoza.Visible = true;
                    this.CodeSetKoza.Enabled = true;
                    this.RangeCodeSetKoza.Visible = false;
                    this.RangeCodeSetKoza.Enabled = false;
                    this.MultiRadioButtonOrder.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Looks up newValue on the controller and updates either the "from" state (both inputs,
        /// LocalKozaCodeFrom, m_KozaId) or the "to" state (range end, LocalKozaCodeTo), returning
        /// whether the account exists.
        /// </summary>
        private bool ValidateKozaCode(string newValue, bool isSakuin, bool isFrom)
        {
            // isFrom is passed through to GetKaisyaKoza together with the code and the caption
            // used for any messages.
            BEBankAccount bkTemp = this.ReportController.GetKaisyaKoza(0, newValue, this.ReportController.Caption, isFrom);

            // An unknown code restores the controls to the last accepted Local code, so the screen
            // never shows an unregistered code.
            if (bkTemp == null)
            {
                if (isFrom)
                {
                    this.CodeSetKoza.CodeText = this.ReportController.LocalKozaCodeFrom;
                    this.RangeCodeSetKoza.FromCodeText = this.ReportController.LocalKozaCodeFrom;
                }
                else
                {
                    this.RangeCodeSetKoza.ToCodeText = this.ReportController.LocalKozaCodeTo;
                }

                // The "not registered" message appears only while IsValidate is true, so lookups
                // started with the flag false fail silently.
                if (IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}が未登録です。", "会社口座コード"), this.ReportController.Caption);
                }
                return false;
            }
            else
            {
                if (isFrom)
                {
                    this.CodeSetKoza.CodeText = bkTemp.Code;
                    // Names are cut by GetSubString with MaxNameLength - 1 before display, both
                    // here and in the range.
                    this.CodeSetKoza.NameText = StringTool.GetSubString(bkTemp.Name, 0, CodeSetKoza.MaxNameLength - 1);

                    this.RangeCodeSetKoza.FromCodeText = bkTemp.Code;
                    this.RangeCodeSetKoza.FromNameText = StringTool.GetSubString(bkTemp.Name, 0, CodeSetKoza.MaxNameLength - 1);

                    this.ReportController.LocalKozaCodeFrom = bkTemp.Code;
                    // The Id is recorded only for the "from" side; it is what
                    // ShowCreateDemandDataDialog receives.
                    m_KozaId = bkTemp.Id;
                    // The stored name is read back from the control, so it is the shortened name,
                    // not bkTemp.Name.
                    this.ReportController.LocalKozaMeiFrom = this.CodeSetKoza.NameText;
                }
                else
                {
                    this.RangeCodeSetKoza.ToCodeText = bkTemp.Code;
                    this.RangeCodeSetKoza.ToNameText = StringTool.GetSubString(bkTemp.Name, 0, CodeSetKoza.MaxNameLength - 1);
                    this.ReportController.LocalKozaCodeTo = bkTemp.Code;
                    // The "to" name is likewise taken from the shortened text in the control.
                    this.ReportController.LocalKozaMeiTo = this.RangeCodeSetKoza.ToNameText;
                }
                return true;
            }
        }

        #endregion
    }
}
