/*
 * Builds and adapts the journal search dialog, whose condition controls sit in one flow panel and
 * bind to the inherited BindingEntity. Construction stores the program id, the client process and,
 * in the longer form, current-term and previous-term master lists plus the logged-on user.
 * OnCreateControl then uses the program id and the company's journal-number and Bu settings to
 * choose one of two date controls, hide controls and shrink the dialog. When the user switches
 * term on the term-aware date control, the handler reloads the Mgr, Bu, Kmk and Hojo lists for
 * that term and rebinds the dependent controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 伝票画面_検索ダイアログ
    /// </summary>
    internal class SearchDialog : AccFindConditionDialogBase
    {
        private IContainer components;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private AccRangeMoney RangeMoney;
        /// <summary>
        /// Only one of this and RangeDateSettingAllowTermJournalDate stays in the panel;
        /// OnCreateControl removes the other according to the program id.
        /// </summary>
        private AccRangeDateSetting RangeDateSettingJournalDate;
        private AccInputPeriodSetting InputPeriodSetting;
        private AccComboBoxSetting ComboBoxInputUser;
        private AccMultiCheckBox MultiCheckBoxInTran;
        private AccRemCodeSet RemCodeSet;
        private TormetoLabeledLine LabeledLineRem;
        private AccCodeSetting CodeSetting;
        private AccLabelSetting LabelSetting;
        private AccNumberSetting NumberSetting;
        private AccRangeJournalNumberSetting RangeTextBoxNumber;
        private TormetoFlowLayoutPanel FlowLayoutPanelRem;
        private AccMultiRadioButton MultiRadioButtonInputSlipOrder;
        private AccRangeDateSettingAllowTerm RangeDateSettingAllowTermJournalDate;

        /// <summary>
        /// Compared against fixed program ids throughout OnCreateControl to select the layout
        /// variant.
        /// </summary>
        private string m_ProgramId = string.Empty;
        /// <summary>
        /// Shown as the tooltip of the term-aware date control.
        /// </summary>
        private string ErrorMessage { get; }
        /// <summary>
        /// Each Current/Previous pair is copied into ConditionData by the term-change handler,
        /// depending on which term is selected.
        /// </summary>
        private List<BEMgr> CurrentMgrList { get; }
        private List<BEMgr> PreviousMgrList { get; }
        private List<BEBu> CurrentBuList { get; }
        private List<BEBu> PreviousBuList { get; }
        private List<BEKmk> CurrentKmkList { get; }
        private List<BEKmk> PreviousKmkList { get; }
        private List<BEHojo> CurrentHojoList { get; }
        private List<BEHojo> PreviousHojoList { get; }
        private BEAreaUser LogOnUser { get; }

        /// <summary>
        /// Passes the same client process to CodeSetting and to the dialog itself.
        /// </summary>
        public SearchDialog(string programId, IClientProcess clientProcess) : base()
        {
            InitializeComponent();
            m_ProgramId = programId;
            this.CodeSetting.ClientProcess = clientProcess;
            this.ClientProcess = clientProcess;
        }

        /// <summary>
        /// The term-change handler reads the lists and LogOnUser stored here, and the shorter
        /// constructor leaves them unset.
        /// </summary>
        public SearchDialog(string programId, IClientProcess clientProcess
            , string errorMessage
            , List<BEMgr> currentMgrList, List<BEMgr> previousMgrList
            , List<BEBu> currentBuList, List<BEBu> previousBuList
            , List<BEKmk> currentKmkList, List<BEKmk> previousKmkList
            , List<BEHojo> currentHojoList, List<BEHojo> previousHojoList
            , BEAreaUser logOnUser)
            : this(programId, clientProcess)
        {
            this.ErrorMessage = errorMessage;
            this.CurrentMgrList = currentMgrList;
            this.PreviousMgrList = previousMgrList;
            this.CurrentBuList = currentBuList;
            this.PreviousBuList = previousBuList;
            this.CurrentKmkList = currentKmkList;
            this.PreviousKmkList = previousKmkList;
            this.CurrentHojoList = currentHojoList;
            this.PreviousHojoList = previousHojoList;
            this.LogOnUser = logOnUser;
        }

        /// <summary>
        /// OnCreateControl処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // These four ids keep the term-aware date control and widen the other left-column
            // controls to its width. With the designer sizes of 409 and 397, the dialog grows by
            // 12 px.
            if (m_ProgramId == "A210" || m_ProgramId == "A220" || m_ProgramId == "A710" || m_ProgramId == "A720")
            {
                this.FlowLayoutPanel.Controls.RemoveByKey(this.RangeDateSettingJournalDate.Name);
                this.FlowLayoutPanel.SetFlowBreak(this.RangeDateSettingAllowTermJournalDate, false);
                this.RangeDateSettingAllowTermJournalDate.DisplayToolTipText(this.ErrorMessage);
                this.RangeTextBoxNumber.Width = this.RangeDateSettingAllowTermJournalDate.Width;
                this.RangeMoney.Width = this.RangeDateSettingAllowTermJournalDate.Width;
                this.NumberSetting.Width = this.RangeDateSettingAllowTermJournalDate.Width;
                this.Width += this.RangeDateSettingAllowTermJournalDate.Width - this.RangeDateSettingJournalDate.Width;
            }
            else
            {
                // Every other id keeps the plain date control and drops its flow break, so
                // InputPeriodSetting sits beside it.
                this.FlowLayoutPanel.Controls.RemoveByKey(this.RangeDateSettingAllowTermJournalDate.Name);
                this.FlowLayoutPanel.SetFlowBreak(this.RangeDateSettingJournalDate, false);
            }
            // The remaining adjustments run only while a live handle exists.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                if (m_ProgramId == "A260")
                {
                    this.InputPeriodSetting.Enabled = false;
                    this.InputPeriodSetting.Visible = false;
                    this.ComboBoxInputUser.Enabled = false;
                    this.ComboBoxInputUser.Visible = false;
                    this.MultiCheckBoxInTran.Enabled = false;
                    this.MultiCheckBoxInTran.Visible = false;
                    this.LabelSetting.Enabled = false;
                    this.LabelSetting.Visible = false;
                    this.LabeledLineRem.Enabled = false;
                    this.LabeledLineRem.Visible = false;
                    this.RemCodeSet.Enabled = false;
                    this.RemCodeSet.Visible = false;
                    this.NumberSetting.Enabled = false;
                    this.NumberSetting.Visible = false;
                    this.MultiRadioButtonInputSlipOrder.Visible = false;
                    this.MultiRadioButtonInputSlipOrder.Enabled = false;
                    // Height is read before and after CodeSetFlag changes, so the difference is
                    // what CodeSetting lost. For example, 116 falling to 80 gives 36.
                    int lastCodeSettingHeight = this.CodeSetting.Height;
                    this.CodeSetting.CodeSetFlag = CodeSetFlags.Mgr | CodeSetFlags.Bu | CodeSetFlags.Kmk;
                    lastCodeSettingHeight -= this.CodeSetting.Height;
                    this.FlowLayoutPanel.SetFlowBreak(this.RangeDateSettingJournalDate, true);
                    this.FlowLayoutPanel.SetFlowBreak(this.RangeTextBoxNumber, true);
                    this.FlowLayoutPanel.SetFlowBreak(this.CodeSetting, true);
                    // The shrink adds up the hidden NumberSetting and radio rows, the label row's
                    // extra height over RangeMoney, the CodeSetting loss and a DPI-scaled 12 px
                    // gap.
                    this.Height -= this.NumberSetting.Height
                        + (this.LabelSetting.Height - this.RangeMoney.Height)
                        + lastCodeSettingHeight
                        + this.MultiRadioButtonInputSlipOrder.Height
                        + ControlTool.GetPixelByDpi(12);
                    this.Width -= this.MultiCheckBoxInTran.Width + ControlTool.GetPixelByDpi(12);
                    // Every control that is still visible takes CodeSetting's width, giving one
                    // uniform column.
                    foreach (Control cntl in this.FlowLayoutPanel.Controls)
                    {
                        if (cntl.Visible && cntl != this.CodeSetting)
                        {
                            cntl.Width = this.CodeSetting.Width;
                        }
                    }
                }
                if (m_ProgramId == "N310")
                {
                    // N310 keeps NumberSetting but relabels it and its two number fields.
                    this.NumberSetting.ControlText = "証ひょう／小切手No(&V)";
                    this.NumberSetting.Num1Text = "証ひょう";
                    this.NumberSetting.Num2Text = "小切手No";
                    this.MultiRadioButtonInputSlipOrder.Visible = false;
                    this.MultiRadioButtonInputSlipOrder.Enabled = false;
                    this.Height -= this.MultiRadioButtonInputSlipOrder.Height;

                }
                if (m_ProgramId == "N810")
                {
                    this.MultiCheckBoxInTran.Enabled = false;
                    this.MultiCheckBoxInTran.Visible = false;
                    this.MultiRadioButtonInputSlipOrder.Enabled = false;
                    this.MultiRadioButtonInputSlipOrder.Visible = false;
                    this.FlowLayoutPanel.SetFlowBreak(this.CodeSetting, true);
                    // N810 also switches Kmk selection to the level pattern.
                    this.CodeSetting.KmkCodeSetPattern = KmkCodeSetPattern.Level;
                    this.Height -= this.MultiRadioButtonInputSlipOrder.Height;

                }
                // Manually leaves the number range as designed. NotUse hides it, and the other
                // modes hide it only for A260.
                switch (this.BindingEntity.ConditionData.Comp.JournalNumberMode)
                {
                    case JournalNumberMode.NotUse:
                        this.RangeTextBoxNumber.Enabled = false;
                        this.RangeTextBoxNumber.Visible = false;
                        // For these ids the number range has its own row, so removing it saves
                        // height. The input-user combo loses its flow break and margin to take
                        // that place.
                        if (m_ProgramId == "A210" || m_ProgramId == "A220" || m_ProgramId == "A710" || m_ProgramId == "A720" || m_ProgramId == "N310" || m_ProgramId == "N810")
                        {
                            this.Height -= RangeTextBoxNumber.Height;
                            this.FlowLayoutPanel.SetFlowBreak(this.ComboBoxInputUser, false);
                            this.ComboBoxInputUser.Margin = new Padding(0, 0, 0, 0);
                        }
                        else
                        {
                            // Elsewhere the number range shares a row, so the dialog narrows
                            // instead. RangeMoney shrinks by the same width and the date control
                            // matches RangeMoney.
                            this.Width -= this.RangeTextBoxNumber.Width;
                            this.RangeMoney.Width -= this.RangeTextBoxNumber.Width;
                            this.RangeDateSettingJournalDate.Width = this.RangeMoney.Width;
                            this.FlowLayoutPanel.SetFlowBreak(this.RangeDateSettingJournalDate, true);
                        }
                        break;
                    case JournalNumberMode.Manually:
                        break;
                    default:
                        if (m_ProgramId == "A260")
                        {
                            this.RangeTextBoxNumber.Visible = false;
                            this.Height -= this.RangeTextBoxNumber.Height;
                        }
                        break;
                }
                // Without Bu management the Mgr selector is turned off, and the dialog shrinks by
                // the height CodeSetting lost.
                if (this.BindingEntity.ConditionData.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    int codeSettingHeight = this.CodeSetting.Height;
                    this.CodeSetting.MgrCodeSetPattern = MgrCodeSetPattern.Off;
                    this.Height -= codeSettingHeight - this.CodeSetting.Height;
                }
            }
            base.OnCreateControl();
            // Stretches the InTran checkboxes to the right edge of the first control in the panel
            // that ends a row. In the non-term layout that is InputPeriodSetting: 408 + 362 - 449
            // = 321, which equals the designed width.
            if (MultiCheckBoxInTran.Visible)
            {
                foreach (Control cntl in FlowLayoutPanel.Controls)
                {
                    if (FlowLayoutPanel.GetFlowBreak(cntl))
                    {
                        MultiCheckBoxInTran.Width = cntl.Right - MultiCheckBoxInTran.Left;
                        break;
                    }
                }
            }
            // For these ids the input-period from/to range starts unchecked.
            if (m_ProgramId == "A210" || m_ProgramId == "A220" || m_ProgramId == "A710" || m_ProgramId == "A720" || m_ProgramId == "N310" || m_ProgramId == "N810")
            {
                InputPeriodSetting.PerformUnCheck(RangeInputTarget.FromTo);
            }
        }

        /// <summary>
        /// RangeDateSettingの選択内容が変更されたとき連動項目をバインドする
        /// </summary>
        private void RangeDateSettingAllowTermJournalDate_SelectedTermTypeChanged(object sender, SelectedTermTypeChangedEventArgs e)
        {
            // The date selection is written to the entity first so that IsCurrentTerm reflects the
            // newly chosen term.
            this.RangeDateSettingAllowTermJournalDate.BindData(DataBindingDirection.FormValuesToEntity);
            // Input-user and InTran controls are refreshed from the entity after the date is
            // bound.
            this.ComboBoxInputUser.BindData(DataBindingDirection.EntityToFormValues);
            this.ComboBoxInputUser.AdjustDropDownWidth();
            this.MultiCheckBoxInTran.BindData(DataBindingDirection.EntityToFormValues);
            bool isCurrentTerm = this.BindingEntity.IsCurrentTerm;
            this.BindingEntity.ConditionData.MgrList.Clear();
            this.BindingEntity.ConditionData.MgrList.AddRange(isCurrentTerm ? this.CurrentMgrList : this.PreviousMgrList);
            // The logged-on user's initial manager is looked up in the current-term list to get
            // its code. If none matches, the code is null.
            string currentMgrCode = this.CurrentMgrList.Find(target => { return target.Id == this.LogOnUser.InitMgrId; })?.Code;
            switch (isCurrentTerm)
            {
                case true:
                    // In the current term the initial manager id is used directly.
                    this.BindingEntity.MgrCondition.MgrId = this.LogOnUser.InitMgrId;
                    break;
                case false:
                    // In the previous term the manager with the same code is chosen, or 0 when
                    // there is none.
                    BEMgr beMgr = this.BindingEntity.ConditionData.MgrList.Find(target => { return target.Code == currentMgrCode; });
                    this.BindingEntity.MgrCondition.MgrId = (beMgr == null) ? 0 : beMgr.Id;

                    break;
            }
            this.BindingEntity.ConditionData.BuList.Clear();
            this.BindingEntity.ConditionData.BuList.AddRange(isCurrentTerm ? this.CurrentBuList : this.PreviousBuList);
            this.BindingEntity.ConditionData.KmkList.Clear();
            this.BindingEntity.ConditionData.KmkList.AddRange(isCurrentTerm ? this.CurrentKmkList : this.PreviousKmkList);
            this.BindingEntity.ConditionData.HojoList.Clear();
            this.BindingEntity.ConditionData.HojoList.AddRange(isCurrentTerm ? this.CurrentHojoList : this.PreviousHojoList);
            // CodeSetting and LabelSetting are rebound only after all four lists have been
            // replaced.
            this.CodeSetting.BindData(DataBindingDirection.EntityToFormValues);
            this.LabelSetting.BindData(DataBindingDirection.EntityToFormValues);
        }

        /// <summary>
        ///  使用しているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds both date controls and every condition control to FlowLayoutPanel in a fixed order.
        /// The flow breaks set here are what OnCreateControl later removes, adds or reads to shape
        /// each variant.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TormetoFlowLayoutPanel();
            this.RangeDateSettingAllowTermJournalDate = new AccRangeDateSettingAllowTerm();
            this.RangeDateSettingJournalDate = new AccRangeDateSetting();
            this.InputPeriodSetting = new AccInputPeriodSetting();
            this.RangeTextBoxNumber = new AccRangeJournalNumberSetting();
            this.ComboBoxInputUser = new AccComboBoxSetting();
            this.CodeSetting = new AccCodeSetting();
            this.MultiCheckBoxInTran = new AccMultiCheckBox();
            this.RangeMoney = new AccRangeMoney();
            this.LabelSetting = new AccLabelSetting();
            this.NumberSetting = new AccNumberSetting();
            this.FlowLayoutPanelRem = new TormetoFlowLayoutPanel();
            this.LabeledLineRem = new TormetoLabeledLine();
            this.RemCodeSet = new AccRemCodeSet();
            this.MultiRadioButtonInputSlipOrder = new AccMultiRadioButton();
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelRem.SuspendLayout();
            this.SuspendLayout();
            //
            // ButtonOK
            //
            this.ButtonOK.Location = new Point(629, 385);
            this.ButtonOK.Margin = new Padding(5, 19, 5, 19);
            this.ButtonOK.Text = "実行(F5)";
            //
            // ButtonCancel
            //
            this.ButtonCancel.Location = new Point(707, 385);
            this.ButtonCancel.Margin = new Padding(5, 19, 5, 19);
            //
            // ButtonHelp
            //
            this.ButtonHelp.Location = new Point(709, 385);
            this.ButtonHelp.Margin = new Padding(5, 19, 5, 19);
            //
            // FlowLayoutPanel
            //
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.RangeDateSettingAllowTermJournalDate);
            this.FlowLayoutPanel.Controls.Add(this.RangeDateSettingJournalDate);
            this.FlowLayoutPanel.Controls.Add(this.InputPeriodSetting);
            this.FlowLayoutPanel.Controls.Add(this.RangeTextBoxNumber);
            this.FlowLayoutPanel.Controls.Add(this.ComboBoxInputUser);
            this.FlowLayoutPanel.Controls.Add(this.CodeSetting);
            this.FlowLayoutPanel.Controls.Add(this.MultiCheckBoxInTran);
            this.FlowLayoutPanel.Controls.Add(this.RangeMoney);
            this.FlowLayoutPanel.Controls.Add(this.LabelSetting);
            this.FlowLayoutPanel.Controls.Add(this.NumberSetting);
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelRem);
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonInputSlipOrder);
            this.FlowLayoutPanel.Location = new Point(9, 9);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new Size(770, 437);
            this.FlowLayoutPanel.TabIndex = 0;
            //
            // RangeDateSettingAllowTermJournalDate
            //
            this.RangeDateSettingAllowTermJournalDate.AllowSpecifiedMonthly = false;
            this.RangeDateSettingAllowTermJournalDate.CalendarStyle = CalendarStyle.Term;
            this.RangeDateSettingAllowTermJournalDate.ControlText = "伝票日付(&D)";
            this.RangeDateSettingAllowTermJournalDate.Dock = DockStyle.Left;
            this.FlowLayoutPanel.SetFlowBreak(this.RangeDateSettingAllowTermJournalDate, true);
            this.RangeDateSettingAllowTermJournalDate.ImeMode = ImeMode.Disable;
            this.RangeDateSettingAllowTermJournalDate.Location = new Point(0, 0);
            this.RangeDateSettingAllowTermJournalDate.MessageCaption = "";
            this.RangeDateSettingAllowTermJournalDate.Name = "RangeDateSettingAllowTermJournalDate";
            this.RangeDateSettingAllowTermJournalDate.ProgramName = "";
            this.RangeDateSettingAllowTermJournalDate.Size = new Size(409, 61);
            this.RangeDateSettingAllowTermJournalDate.TabIndex = 0;
            this.RangeDateSettingAllowTermJournalDate.SelectedTermTypeChanged += new EventHandler<SelectedTermTypeChangedEventArgs>(this.RangeDateSettingAllowTermJournalDate_SelectedTermTypeChanged);
            //
            // RangeDateSettingJournalDate
            //
            this.RangeDateSettingJournalDate.ControlText = "伝票日付(&D)";
            this.RangeDateSettingJournalDate.ImeMode = ImeMode.Disable;
            this.RangeDateSettingJournalDate.Location = new Point(0, 60);
            this.RangeDateSettingJournalDate.MessageCaption = "";
            this.RangeDateSettingJournalDate.Name = "RangeDateSettingJournalDate";
            this.RangeDateSettingJournalDate.ProgramName = "";
            this.RangeDateSettingJournalDate.RangeDirectInput = RangeInputTarget.FromTo;
            this.RangeDateSettingJournalDate.RangeEnabled = RangeInputTarget.FromTo;
            this.RangeDateSettingJournalDate.Size = new Size(397, 48);
            this.RangeDateSettingJournalDate.TabIndex = 0;
            this.RangeDateSettingJournalDate.YearEnabled = false;
            //
            // InputPeriodSetting
            //
            this.FlowLayoutPanel.SetFlowBreak(this.InputPeriodSetting, true);
            this.InputPeriodSetting.ImeMode = ImeMode.Disable;
            this.InputPeriodSetting.Location = new Point(408, 60);
            this.InputPeriodSetting.Margin = new Padding(12, 0, 0, 0);
            this.InputPeriodSetting.MessageCaption = "";
            this.InputPeriodSetting.Name = "InputPeriodSetting";
            this.InputPeriodSetting.ProgramName = "";
            this.InputPeriodSetting.RangeDirectInput = RangeInputTarget.FromTo;
            this.InputPeriodSetting.RangeEnabled = RangeInputTarget.FromTo;
            this.InputPeriodSetting.Size = new Size(362, 49);
            this.InputPeriodSetting.TabIndex = 1;
            //
            // RangeTextBoxNumber
            //
            this.RangeTextBoxNumber.ImeMode = ImeMode.Disable;
            this.RangeTextBoxNumber.Location = new Point(0, 108);
            this.RangeTextBoxNumber.MessageCaption = "";
            this.RangeTextBoxNumber.Name = "RangeTextBoxNumber";
            this.RangeTextBoxNumber.ProgramName = "";
            this.RangeTextBoxNumber.Size = new Size(397, 49);
            this.RangeTextBoxNumber.TabIndex = 2;
            //
            // ComboBoxInputUser
            //
            this.ComboBoxInputUser.ClientProcess = null;
            this.ComboBoxInputUser.ComboBoxConditionItemType = ComboBoxConditionItemType.InputUser;
            this.ComboBoxInputUser.ComboBoxSelectedIndex = -1;
            this.ComboBoxInputUser.ControlText = "入力担当者(&C)";
            this.ComboBoxInputUser.EditButtonSupport = false;
            this.FlowLayoutPanel.SetFlowBreak(this.ComboBoxInputUser, true);
            this.ComboBoxInputUser.ImeMode = ImeMode.Disable;
            this.ComboBoxInputUser.Location = new Point(408, 108);
            this.ComboBoxInputUser.Margin = new Padding(12, 0, 0, 0);
            this.ComboBoxInputUser.MaxTextLength = 32;
            this.ComboBoxInputUser.MessageCaption = "";
            this.ComboBoxInputUser.Name = "ComboBoxInputUser";
            this.ComboBoxInputUser.ProgramName = "";
            this.ComboBoxInputUser.SelectedIndex = -1;
            this.ComboBoxInputUser.SelectedItem = null;
            this.ComboBoxInputUser.SelectedText = "";
            this.ComboBoxInputUser.SelectedValue = null;
            this.ComboBoxInputUser.SelfCheckItemFunc = null;
            this.ComboBoxInputUser.Size = new Size(362, 49);
            this.ComboBoxInputUser.TabIndex = 3;
            //
            // CodeSetting
            //
            this.CodeSetting.AllowBankAccountNoSpecify = true;
            this.CodeSetting.AllowBuGroupNoSpecify = true;
            this.CodeSetting.AllowBuNoSpecify = true;
            this.CodeSetting.AllowHojoNoSpecify = true;
            this.CodeSetting.AllowKmkNoSpecify = true;
            this.CodeSetting.AllowMgrNoSpecify = true;
            this.CodeSetting.AllowShoNoSpecify = true;
            this.CodeSetting.AllowTaxNoSpecify = true;
            this.CodeSetting.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CodeSetting.BuCodeSetItemName = "事業";
            this.CodeSetting.BuGroupCodeSetItemName = "事業グループ";
            this.CodeSetting.CodeSetFlag = CodeSetFlags.Mgr | CodeSetFlags.Hojo;
            this.CodeSetting.ControlText = "会計区分／事業／勘定科目／補助科目(&M)";
            this.CodeSetting.EnableKmkFilter = true;
            this.CodeSetting.HojoCodeSetItemName = "補助・中科目";
            this.CodeSetting.ImeMode = ImeMode.Off;
            this.CodeSetting.KmkCodeSetItemName = "主科目";
            this.CodeSetting.KmkCodeSetPattern = KmkCodeSetPattern.All;
            this.CodeSetting.Location = new Point(0, 156);
            this.CodeSetting.Margin = new Padding(0, 0, 0, 6);
            this.CodeSetting.MgrCodeSetPattern = MgrCodeSetPattern.All;
            this.CodeSetting.Name = "CodeSetting";
            this.CodeSetting.ShoCodeSetItemName = "小科目";
            this.CodeSetting.SituationType = SituationType.Search;
            this.CodeSetting.Size = new Size(438, 116);
            this.CodeSetting.TabIndex = 4;
            this.CodeSetting.TaxFilterMode = false;
            //
            // MultiCheckBoxInTran
            //
            this.MultiCheckBoxInTran.ControlText = "内部取引区分(&S)";
            this.MultiCheckBoxInTran.FixColumnCount = 1;
            this.MultiCheckBoxInTran.FixRowCount = 4;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiCheckBoxInTran, true);
            this.MultiCheckBoxInTran.ImeMode = ImeMode.Disable;
            this.MultiCheckBoxInTran.ItemList.Add(new TormetoMultiCheckBox.Item("Mgr", "会計間取引", 0, ""));
            this.MultiCheckBoxInTran.ItemList.Add(new TormetoMultiCheckBox.Item("BuGroup", "事業間取引", 0, ""));
            this.MultiCheckBoxInTran.ItemList.Add(new TormetoMultiCheckBox.Item("Bu", "事業間 (グループ内) 取引", 0, ""));
            this.MultiCheckBoxInTran.ItemList.Add(new TormetoMultiCheckBox.Item("None", "設定なし", 0, ""));
            this.MultiCheckBoxInTran.Location = new Point(449, 156);
            this.MultiCheckBoxInTran.Margin = new Padding(12, 0, 0, 0);
            this.MultiCheckBoxInTran.MessageCaption = "";
            this.MultiCheckBoxInTran.MultiCheckBoxConditionItemType = MultiCheckBoxConditionItemType.InTran;
            this.MultiCheckBoxInTran.Name = "MultiCheckBoxInTran";
            this.MultiCheckBoxInTran.ProgramName = "";
            this.MultiCheckBoxInTran.SelectedIndices = new int[0];
            this.MultiCheckBoxInTran.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxInTran.SelfCheckItemFunc = null;
            this.MultiCheckBoxInTran.Size = new Size(321, 96);
            this.MultiCheckBoxInTran.TabIndex = 5;
            //
            // RangeMoney
            //
            this.RangeMoney.ControlText = "金額(&A)";
            this.RangeMoney.ImeMode = ImeMode.Disable;
            this.RangeMoney.Location = new Point(0, 277);
            this.RangeMoney.MaxLength = 14;
            this.RangeMoney.MaxLimit = new decimal(new int[] { 1215752191, 23, 0, 0 });
            this.RangeMoney.MessageCaption = "";
            this.RangeMoney.MinLimit = new decimal(new int[] { 1410065407, 2, 0, int.MinValue });
            this.RangeMoney.Name = "RangeMoney";
            this.RangeMoney.ProgramName = "";
            this.RangeMoney.Size = new Size(397, 50);
            this.RangeMoney.TabIndex = 6;
            //
            // LabelSetting
            //
            this.FlowLayoutPanel.SetFlowBreak(this.LabelSetting, true);
            this.LabelSetting.Location = new Point(408, 277);
            this.LabelSetting.Margin = new Padding(12, 0, 0, 0);
            this.LabelSetting.MessageCaption = "";
            this.LabelSetting.MultiLineMode = true;
            this.LabelSetting.Name = "LabelSetting";
            this.LabelSetting.ProgramName = "";
            this.LabelSetting.Size = new Size(362, 69);
            this.LabelSetting.TabIndex = 7;
            //
            // NumberSetting
            //
            this.NumberSetting.ControlText = "数字(&F)";
            this.NumberSetting.Location = new Point(0, 345);
            this.NumberSetting.MessageCaption = "";
            this.NumberSetting.Name = "NumberSetting";
            this.NumberSetting.ProgramName = "";
            this.NumberSetting.Size = new Size(397, 49);
            this.NumberSetting.TabIndex = 8;
            //
            // FlowLayoutPanelRem
            //
            this.FlowLayoutPanelRem.Controls.Add(this.LabeledLineRem);
            this.FlowLayoutPanelRem.Controls.Add(this.RemCodeSet);
            this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelRem, true);
            this.FlowLayoutPanelRem.Location = new Point(408, 345);
            this.FlowLayoutPanelRem.Margin = new Padding(12, 0, 0, 0);
            this.FlowLayoutPanelRem.Name = "FlowLayoutPanelRem";
            this.FlowLayoutPanelRem.Size = new Size(362, 49);
            this.FlowLayoutPanelRem.TabIndex = 14;
            //
            // LabeledLineRem
            //
            this.FlowLayoutPanelRem.SetFlowBreak(this.LabeledLineRem, true);
            this.LabeledLineRem.ForeColor = Color.Blue;
            this.LabeledLineRem.Location = new Point(0, 0);
            this.LabeledLineRem.Name = "LabeledLineRem";
            this.LabeledLineRem.Size = new Size(362, 20);
            this.LabeledLineRem.TabIndex = 9;
            this.LabeledLineRem.Text = "摘要(&T)";
            this.LabeledLineRem.TextAlign = ContentAlignment.MiddleLeft;
            //
            // RemCodeSet
            //
            this.RemCodeSet.ClientProcess = null;
            this.RemCodeSet.CodeText = "";
            this.RemCodeSet.EditText = "";
            this.RemCodeSet.EditTextLimitLength = 256;
            this.RemCodeSet.LabelMaxTextLength = 12;
            this.RemCodeSet.LabelText = "摘要";
            this.RemCodeSet.Location = new Point(6, 20);
            this.RemCodeSet.Margin = new Padding(6, 1, 0, 0);
            this.RemCodeSet.MessageCaption = "";
            this.RemCodeSet.Name = "RemCodeSet";
            this.RemCodeSet.ProgramName = "";
            this.RemCodeSet.SelfCheckItemFunc = null;
            this.RemCodeSet.SituationType = SituationType.Search;
            this.RemCodeSet.Size = new Size(390, 20);
            this.RemCodeSet.TabIndex = 0;
            //
            // MultiRadioButtonInputSlipOrder
            //
            this.MultiRadioButtonInputSlipOrder.ControlText = "並び順(&O)";
            this.MultiRadioButtonInputSlipOrder.ItemList.Add(new TormetoMultiRadioButton.Item("Id", "登録順", 0, ""));
            this.MultiRadioButtonInputSlipOrder.ItemList.Add(new TormetoMultiRadioButton.Item("Date", "伝票日付順", 0, ""));
            this.MultiRadioButtonInputSlipOrder.Location = new Point(0, 393);
            this.MultiRadioButtonInputSlipOrder.MessageCaption = "";
            this.MultiRadioButtonInputSlipOrder.MultiRadioButtonConditionItemType = MultiRadioButtonConditionItemType.InputSlipOrder;
            this.MultiRadioButtonInputSlipOrder.Name = "MultiRadioButtonInputSlipOrder";
            this.MultiRadioButtonInputSlipOrder.ProgramName = "";
            this.MultiRadioButtonInputSlipOrder.SelectedItem = null;
            this.MultiRadioButtonInputSlipOrder.Size = new Size(220, 44);
            this.MultiRadioButtonInputSlipOrder.TabIndex = 15;
            //
            // SearchDialog
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(793, 441);
            this.Controls.Add(this.FlowLayoutPanel);
            this.HelpVisible = false;
            this.Margin = new Padding(5);
            this.Name = "SearchDialog";
            this.OkText = "実行";
            this.Text = "伝票検索";
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.FlowLayoutPanelRem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
