#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.CodeSet;

#endregion Using Directives

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 按分条件指示ダイアログクラス
    /// </summary>
    public partial class AllocationConditionDialog<T> : TormetoDialog
        where T : class, ICloneable, new()
    {
        /// <summary>
        /// Builds the three tabs with layout suspended. The OK, Cancel and Help buttons come last
        /// in SetChildIndex so they sit above Panel, whose 46-pixel bottom padding keeps them
        /// clear.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.TabControl = new TORMETO.Controls.TormetoTabControl();
            this.TabPageAllocationCondition = new System.Windows.Forms.TabPage();
            this.PanelTabPage = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanelInput = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelAllocationInfo = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonDrCr = new TORMETO.Controls.TormetoMultiRadioButton();
            this.CodeSetAllocationBasis = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.MultiRadioButtonAllocationBasis = new TORMETO.Controls.TormetoMultiRadioButton();
            this.AllocationResultSetting = new AllocationResultSetting();
            this.MultiRadioButtonAllocationSplitMode = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonAllocationTempKmkUseMode = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanelRangeDate = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDateSetting = new TORMETO.Acc.UIParts.CondSetting.AccRangeDateSetting();
            this.JournalClassSetting = new TORMETO.Acc.UIParts.CondSetting.AccJournalClassSetting();
            this.PanelTaxCalcMode = new TORMETO.Controls.TormetoPanel();
            this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.ContextMenuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorLabel = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorInTran = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.LabeledComboBoxDrTaxCalcMode = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxCrTaxCalcMode = new TORMETO.Controls.TormetoLabeledComboBox();
            this.TabPageAllocationSourseCalc = new System.Windows.Forms.TabPage();
            this.FlowLayoutPanelSourceCalc = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelSource = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonAllocationPattern = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanelSourceCore = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetAllocationPattern = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.LabeledCodeSettingMgrBuSourceCalc = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
            this.AllocationBaseKmkSetting = new AllocationBaseKmkSetting();
            this.CodeSetAllocationBasisSourceCalc = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.MultiRadioButtonAllocationBasisSourceCalc = new TORMETO.Controls.TormetoMultiRadioButton();
            this.AllocationResultSettingSourceCalc = new AllocationResultSetting();
            this.FlowLayoutPanelOtherSetting = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineOtherSetting = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanelOtherSettingCore = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonAllocationSplitModeSourceCalc = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledComboBoxTaxCalcModeSourceCalc = new TORMETO.Controls.TormetoLabeledComboBox();
            this.RemCodeSetSourceCalc = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
            this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
            this.JournalClassSettingSourceCalc = new TORMETO.Acc.UIParts.CondSetting.AccJournalClassSetting();
            this.RangeDateSettingSourseCalc = new TORMETO.Acc.UIParts.CondSetting.AccRangeDateSetting();
            this.TabPageSearch = new System.Windows.Forms.TabPage();
            this.PanelTabPageSearch = new TORMETO.Controls.TormetoScrollPanel();
            this.FlowLayoutPanelSearchCondition = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSettingMgrBuKmk = new TORMETO.Acc.UIParts.CondSetting.AccCodeSetting();
            this.FlowLayoutPanelRem = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineRem = new TORMETO.Controls.TormetoLabeledLine();
            this.RemCodeSet = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
            this.LabeledLineAllocationBasis = new TORMETO.Controls.TormetoLabeledLine();
            this.CodeSetAllocationBasisSearch = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.PanelResult = new TORMETO.Controls.TormetoPanel();
            this.ButtonBeginSearch = new TORMETO.Controls.TormetoButton();
            this.LabeledLineResult = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateSettingSearch = new TORMETO.Acc.UIParts.CondSetting.AccRangeDateSetting();
            this.ListViewResult = new TORMETO.Controls.TormetoListView();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.Panel.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.TabPageAllocationCondition.SuspendLayout();
            this.PanelTabPage.SuspendLayout();
            this.FlowLayoutPanelInput.SuspendLayout();
            this.FlowLayoutPanelAllocationInfo.SuspendLayout();
            this.FlowLayoutPanelRangeDate.SuspendLayout();
            this.PanelTaxCalcMode.SuspendLayout();
            this.ContextMenuTable.SuspendLayout();
            this.TabPageAllocationSourseCalc.SuspendLayout();
            this.FlowLayoutPanelSourceCalc.SuspendLayout();
            this.FlowLayoutPanelSource.SuspendLayout();
            this.FlowLayoutPanelSourceCore.SuspendLayout();
            this.FlowLayoutPanelOtherSetting.SuspendLayout();
            this.FlowLayoutPanelOtherSettingCore.SuspendLayout();
            this.TabPageSearch.SuspendLayout();
            this.PanelTabPageSearch.SuspendLayout();
            this.FlowLayoutPanelSearchCondition.SuspendLayout();
            this.FlowLayoutPanelRem.SuspendLayout();
            this.PanelResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.CommandManager.SetCommandItem(this.ButtonOK, null);
            this.ButtonOK.Location = new System.Drawing.Point(846, 406);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.CommandManager.SetCommandItem(this.ButtonCancel, null);
            this.ButtonCancel.Location = new System.Drawing.Point(924, 406);
            this.ButtonCancel.Text = "閉じる";
            // 
            // ButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ButtonHelp, null);
            this.ButtonHelp.Location = new System.Drawing.Point(924, 406);
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TabControl);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Padding = new System.Windows.Forms.Padding(12, 12, 12, 46);
            this.Panel.Size = new System.Drawing.Size(1008, 440);
            this.Panel.TabIndex = 0;
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.TabPageAllocationCondition);
            this.TabControl.Controls.Add(this.TabPageAllocationSourseCalc);
            this.TabControl.Controls.Add(this.TabPageSearch);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(12, 12);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(984, 382);
            this.TabControl.TabIndex = 0;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // TabPageAllocationCondition
            // 
            this.TabPageAllocationCondition.Controls.Add(this.PanelTabPage);
            this.TabPageAllocationCondition.Location = new System.Drawing.Point(4, 22);
            this.TabPageAllocationCondition.Name = "TabPageAllocationCondition";
            this.TabPageAllocationCondition.Size = new System.Drawing.Size(976, 356);
            this.TabPageAllocationCondition.TabIndex = 0;
            this.TabPageAllocationCondition.Text = "配賦条件";
            this.TabPageAllocationCondition.UseVisualStyleBackColor = true;
            // 
            // PanelTabPage
            // 
            this.PanelTabPage.AutoScroll = true;
            this.PanelTabPage.AutoSize = true;
            this.PanelTabPage.Controls.Add(this.FlowLayoutPanelInput);
            this.PanelTabPage.Controls.Add(this.PanelTaxCalcMode);
            this.PanelTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTabPage.Location = new System.Drawing.Point(0, 0);
            this.PanelTabPage.Name = "PanelTabPage";
            this.PanelTabPage.Size = new System.Drawing.Size(976, 356);
            this.PanelTabPage.TabIndex = 0;
            // 
            // FlowLayoutPanelInput
            // 
            this.FlowLayoutPanelInput.AutoSize = true;
            this.FlowLayoutPanelInput.Controls.Add(this.FlowLayoutPanelAllocationInfo);
            this.FlowLayoutPanelInput.Controls.Add(this.FlowLayoutPanelRangeDate);
            this.FlowLayoutPanelInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlowLayoutPanelInput.EdgeOverSize = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanelInput.Location = new System.Drawing.Point(12, 190);
            this.FlowLayoutPanelInput.Name = "FlowLayoutPanelInput";
            this.FlowLayoutPanelInput.Size = new System.Drawing.Size(952, 134);
            this.FlowLayoutPanelInput.TabIndex = 1;
            // 
            // FlowLayoutPanelAllocationInfo
            // 
            this.FlowLayoutPanelAllocationInfo.AutoSize = true;
            this.FlowLayoutPanelAllocationInfo.Controls.Add(this.MultiRadioButtonDrCr);
            this.FlowLayoutPanelAllocationInfo.Controls.Add(this.CodeSetAllocationBasis);
            this.FlowLayoutPanelAllocationInfo.Controls.Add(this.MultiRadioButtonAllocationBasis);
            this.FlowLayoutPanelAllocationInfo.Controls.Add(this.AllocationResultSetting);
            this.FlowLayoutPanelAllocationInfo.Controls.Add(this.MultiRadioButtonAllocationSplitMode);
            this.FlowLayoutPanelAllocationInfo.Controls.Add(this.MultiRadioButtonAllocationTempKmkUseMode);
            this.FlowLayoutPanelAllocationInfo.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelAllocationInfo.Name = "FlowLayoutPanelAllocationInfo";
            this.FlowLayoutPanelAllocationInfo.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.FlowLayoutPanelAllocationInfo.Size = new System.Drawing.Size(444, 134);
            this.FlowLayoutPanelAllocationInfo.TabIndex = 0;
            // 
            // MultiRadioButtonDrCr
            // 
            this.MultiRadioButtonDrCr.AutoLayout = true;
            this.MultiRadioButtonDrCr.AutoTopMargin = false;
            this.MultiRadioButtonDrCr.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonDrCr.BindingEntity = null;
            this.MultiRadioButtonDrCr.ClientProcess = null;
            this.FlowLayoutPanelAllocationInfo.SetFlowBreak(this.MultiRadioButtonDrCr, true);
            this.MultiRadioButtonDrCr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonDrCr.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("1", "借方", 15, ""));
            this.MultiRadioButtonDrCr.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("2", "貸方", 0, ""));
            this.MultiRadioButtonDrCr.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonDrCr.MaxLabelLength = 14;
            this.MultiRadioButtonDrCr.Name = "MultiRadioButtonDrCr";
            this.MultiRadioButtonDrCr.Size = new System.Drawing.Size(235, 20);
            this.MultiRadioButtonDrCr.TabIndex = 0;
            this.MultiRadioButtonDrCr.TargetProperty = null;
            this.MultiRadioButtonDrCr.Text = "配賦科目(&C)";
            this.MultiRadioButtonDrCr.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonDrCr_SelectedValueChanged);
            // 
            // CodeSetAllocationBasis
            // 
            this.CodeSetAllocationBasis.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.CodeSetAllocationBasis.AllowNoSpecify = true;
            this.CodeSetAllocationBasis.AutoTopMargin = false;
            this.CodeSetAllocationBasis.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.AllocationBasis;
            this.CodeSetAllocationBasis.DenyCodeChars = new char[] {
        ' '};
            this.CodeSetAllocationBasis.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.FlowLayoutPanelAllocationInfo.SetFlowBreak(this.CodeSetAllocationBasis, true);
            this.CodeSetAllocationBasis.GroupBoxVisible = false;
            this.CodeSetAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetAllocationBasis.LimitLength = 4;
            this.CodeSetAllocationBasis.LimitUnicodeLength = 32767;
            this.CodeSetAllocationBasis.Location = new System.Drawing.Point(0, 19);
            this.CodeSetAllocationBasis.MaxCodeLength = 6;
            this.CodeSetAllocationBasis.MaxLabelLength = 14;
            this.CodeSetAllocationBasis.MaxNameLength = 42;
            this.CodeSetAllocationBasis.MessageCaption = "";
            this.CodeSetAllocationBasis.Name = "CodeSetAllocationBasis";
            this.CodeSetAllocationBasis.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationBasis.NameTextWithEmptyCode = "指定なし";
            this.CodeSetAllocationBasis.ProgramName = "";
            this.CodeSetAllocationBasis.Shrink1Pixel = true;
            this.CodeSetAllocationBasis.SituationType = TORMETO.Acc.ClCommon.SituationType.Input;
            this.CodeSetAllocationBasis.Size = new System.Drawing.Size(390, 20);
            this.CodeSetAllocationBasis.TabIndex = 1;
            this.CodeSetAllocationBasis.Text = "配賦基準(&A)";
            this.CodeSetAllocationBasis.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationBasis.SelectedDataChanged += new System.EventHandler(this.CodeSetAllocationBasis_SelectedDataChanged);
            // 
            // MultiRadioButtonAllocationBasis
            // 
            this.MultiRadioButtonAllocationBasis.AutoLayout = true;
            this.MultiRadioButtonAllocationBasis.AutoTopMargin = false;
            this.MultiRadioButtonAllocationBasis.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationBasis.BindingEntity = null;
            this.MultiRadioButtonAllocationBasis.ClientProcess = null;
            this.FlowLayoutPanelAllocationInfo.SetFlowBreak(this.MultiRadioButtonAllocationBasis, true);
            this.MultiRadioButtonAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦率入力", 15, ""));
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "実績基準", 0, ""));
            this.MultiRadioButtonAllocationBasis.Location = new System.Drawing.Point(0, 38);
            this.MultiRadioButtonAllocationBasis.MaxLabelLength = 14;
            this.MultiRadioButtonAllocationBasis.Name = "MultiRadioButtonAllocationBasis";
            this.MultiRadioButtonAllocationBasis.Size = new System.Drawing.Size(259, 20);
            this.MultiRadioButtonAllocationBasis.TabIndex = 2;
            this.MultiRadioButtonAllocationBasis.TargetProperty = null;
            this.MultiRadioButtonAllocationBasis.Text = "配賦区分(&G)";
            this.MultiRadioButtonAllocationBasis.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationBasis_SelectedValueChanged);
            // 
            // AllocationResultSetting
            // 
            this.AllocationResultSetting.ButtonTextLength = 11;
            this.AllocationResultSetting.ClientProcess = null;
            this.FlowLayoutPanelAllocationInfo.SetFlowBreak(this.AllocationResultSetting, true);
            this.AllocationResultSetting.LabelText = "実績科目(&L)";
            this.AllocationResultSetting.LabelTextLength = 14;
            this.AllocationResultSetting.Location = new System.Drawing.Point(0, 57);
            this.AllocationResultSetting.Name = "AllocationResultSetting";
            this.AllocationResultSetting.NameTextLength = 42;
            this.AllocationResultSetting.Size = new System.Drawing.Size(438, 20);
            this.AllocationResultSetting.TabIndex = 3;
            this.AllocationResultSetting.ClickRefButton += new System.EventHandler(this.AllocationResultSetting_ClickRefButton);
            // 
            // MultiRadioButtonAllocationSplitMode
            // 
            this.MultiRadioButtonAllocationSplitMode.AutoLayout = true;
            this.MultiRadioButtonAllocationSplitMode.AutoTopMargin = false;
            this.MultiRadioButtonAllocationSplitMode.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationSplitMode.BindingEntity = null;
            this.MultiRadioButtonAllocationSplitMode.ClientProcess = null;
            this.FlowLayoutPanelAllocationInfo.SetFlowBreak(this.MultiRadioButtonAllocationSplitMode, true);
            this.MultiRadioButtonAllocationSplitMode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationSplitMode.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "会計単位", 15, ""));
            this.MultiRadioButtonAllocationSplitMode.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "事業単位", 0, ""));
            this.MultiRadioButtonAllocationSplitMode.Location = new System.Drawing.Point(0, 95);
            this.MultiRadioButtonAllocationSplitMode.MaxLabelLength = 22;
            this.MultiRadioButtonAllocationSplitMode.Name = "MultiRadioButtonAllocationSplitMode";
            this.MultiRadioButtonAllocationSplitMode.Size = new System.Drawing.Size(307, 20);
            this.MultiRadioButtonAllocationSplitMode.TabIndex = 4;
            this.MultiRadioButtonAllocationSplitMode.TargetProperty = null;
            this.MultiRadioButtonAllocationSplitMode.Text = "伝票起票単位(&T)";
            this.FlowLayoutPanelAllocationInfo.SetTopBlank(this.MultiRadioButtonAllocationSplitMode, 1);
            this.MultiRadioButtonAllocationSplitMode.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationSplitMode_SelectedValueChanged);
            // 
            // MultiRadioButtonAllocationTempKmkUseMode
            // 
            this.MultiRadioButtonAllocationTempKmkUseMode.AutoLayout = true;
            this.MultiRadioButtonAllocationTempKmkUseMode.AutoTopMargin = false;
            this.MultiRadioButtonAllocationTempKmkUseMode.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationTempKmkUseMode.BindingEntity = null;
            this.MultiRadioButtonAllocationTempKmkUseMode.ClientProcess = null;
            this.MultiRadioButtonAllocationTempKmkUseMode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationTempKmkUseMode.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用する", 15, ""));
            this.MultiRadioButtonAllocationTempKmkUseMode.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用しない", 0, ""));
            this.MultiRadioButtonAllocationTempKmkUseMode.Location = new System.Drawing.Point(0, 114);
            this.MultiRadioButtonAllocationTempKmkUseMode.MaxLabelLength = 22;
            this.MultiRadioButtonAllocationTempKmkUseMode.Name = "MultiRadioButtonAllocationTempKmkUseMode";
            this.MultiRadioButtonAllocationTempKmkUseMode.Size = new System.Drawing.Size(312, 20);
            this.MultiRadioButtonAllocationTempKmkUseMode.TabIndex = 5;
            this.MultiRadioButtonAllocationTempKmkUseMode.TargetProperty = null;
            this.MultiRadioButtonAllocationTempKmkUseMode.Text = "事業間の仮科目(&W)";
            // 
            // FlowLayoutPanelRangeDate
            // 
            this.FlowLayoutPanelRangeDate.AutoSize = true;
            this.FlowLayoutPanelRangeDate.Controls.Add(this.RangeDateSetting);
            this.FlowLayoutPanelRangeDate.Controls.Add(this.JournalClassSetting);
            this.FlowLayoutPanelInput.SetFlowBreak(this.FlowLayoutPanelRangeDate, true);
            this.FlowLayoutPanelRangeDate.Location = new System.Drawing.Point(444, 0);
            this.FlowLayoutPanelRangeDate.Name = "FlowLayoutPanelRangeDate";
            this.FlowLayoutPanelRangeDate.Size = new System.Drawing.Size(272, 111);
            this.FlowLayoutPanelRangeDate.TabIndex = 1;
            // 
            // RangeDateSetting
            // 
            this.RangeDateSetting.AutoSize = true;
            this.RangeDateSetting.ControlText = "集計期間(&D)";
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.RangeDateSetting, true);
            this.RangeDateSetting.Location = new System.Drawing.Point(0, 0);
            this.RangeDateSetting.MessageCaption = "";
            this.RangeDateSetting.Name = "RangeDateSetting";
            this.RangeDateSetting.ProgramName = "";
            this.RangeDateSetting.RangeDirectInput = TORMETO.Controls.RangeInputTarget.Both;
            this.RangeDateSetting.RangeEnabled = TORMETO.Controls.RangeInputTarget.Both;
            this.RangeDateSetting.Size = new System.Drawing.Size(272, 41);
            this.RangeDateSetting.TabIndex = 0;
            this.RangeDateSetting.FromDateChanged += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.DateChangedEventArgs>(this.RangeDateSetting_FromDateChanged);
            this.RangeDateSetting.ToDateChanged += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.DateChangedEventArgs>(this.RangeDateSetting_ToDateChanged);
            // 
            // JournalClassSetting
            // 
            this.JournalClassSetting.AutoSize = true;
            this.JournalClassSetting.DateTimeFrom = new System.DateTime(2007, 10, 1, 0, 0, 0, 0);
            this.JournalClassSetting.DateTimeTo = new System.DateTime(2007, 10, 2, 0, 0, 0, 0);
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.JournalClassSetting, true);
            this.JournalClassSetting.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.JournalClassSetting.KoyomiMode = global::TORMETO.BaseFramework.KoyomiMode.None;
            this.JournalClassSetting.Location = new System.Drawing.Point(0, 59);
            this.JournalClassSetting.MessageCaption = "";
            this.JournalClassSetting.Name = "JournalClassSetting";
            this.JournalClassSetting.ProgramName = "";
            this.JournalClassSetting.Size = new System.Drawing.Size(256, 52);
            this.JournalClassSetting.TabIndex = 1;
            this.FlowLayoutPanelRangeDate.SetTopBlank(this.JournalClassSetting, 1);
            this.JournalClassSetting.TypeFrom = TORMETO.Acc.BusinessEntity.JournalClass.Normal;
            this.JournalClassSetting.TypeTo = TORMETO.Acc.BusinessEntity.JournalClass.Zan;
            // 
            // PanelTaxCalcMode
            // 
            this.PanelTaxCalcMode.AutoSize = true;
            this.PanelTaxCalcMode.Controls.Add(this.CodeSetMgr);
            this.PanelTaxCalcMode.Controls.Add(this.Table);
            this.PanelTaxCalcMode.Controls.Add(this.LabeledComboBoxDrTaxCalcMode);
            this.PanelTaxCalcMode.Controls.Add(this.LabeledComboBoxCrTaxCalcMode);
            this.PanelTaxCalcMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTaxCalcMode.Location = new System.Drawing.Point(12, 12);
            this.PanelTaxCalcMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.PanelTaxCalcMode.Name = "PanelTaxCalcMode";
            this.PanelTaxCalcMode.Padding = new System.Windows.Forms.Padding(0);
            this.PanelTaxCalcMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PanelTaxCalcMode.Size = new System.Drawing.Size(952, 178);
            this.PanelTaxCalcMode.TabIndex = 0;
            // 
            // CodeSetMgr
            // 
            this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNumericKatakana;
            this.CodeSetMgr.AutoLabelText = true;
            this.CodeSetMgr.AutoSelectData = true;
            this.CodeSetMgr.AutoTopMargin = false;
            this.CodeSetMgr.CodeSetType = CodeSetTypeEnum.Mgr;
            this.CodeSetMgr.DenyCodeChars = new char[] {
        ' '};
            this.CodeSetMgr.FillZeroFlag = true;
            this.CodeSetMgr.FillZeroLength = 3;
            this.CodeSetMgr.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.CodeSetMgr.GroupBoxVisible = false;
            this.CodeSetMgr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetMgr.LimitLength = 3;
            this.CodeSetMgr.LimitUnicodeLength = 32767;
            this.CodeSetMgr.Location = new System.Drawing.Point(0, 0);
            this.CodeSetMgr.MaxCodeLength = 8;
            this.CodeSetMgr.MaxLabelLength = 14;
            this.CodeSetMgr.MaxNameLength = 43;
            this.CodeSetMgr.MessageCaption = "";
            this.CodeSetMgr.Name = "CodeSetMgr";
            this.CodeSetMgr.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetMgr.ProgramName = "";
            this.CodeSetMgr.Shrink1Pixel = true;
            this.CodeSetMgr.SituationType = TORMETO.Acc.ClCommon.SituationType.Input;
            this.CodeSetMgr.Size = new System.Drawing.Size(408, 20);
            this.CodeSetMgr.TabIndex = 0;
            this.CodeSetMgr.Text = "会計区分(&M)";
            this.CodeSetMgr.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetMgr.TrimEndMode = true;
            this.CodeSetMgr.TrimStartMode = true;
            this.CodeSetMgr.SelectedDataChanged += new System.EventHandler(this.CodeSetMgr_SelectedDataChanged);
            // 
            // Table
            // 
            this.Table.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Table.BodyRowCount = 1;
            this.Table.BodyTextHeight = 3F;
            this.Table.BufferRowCount = 0;
            this.Table.ContextMenu = null;
            this.Table.ContextMenuStrip = this.ContextMenuTable;
            this.Table.DataRowCount = 1;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Table.Location = new System.Drawing.Point(0, 44);
            this.Table.Margin = new System.Windows.Forms.Padding(0, 3, 12, 12);
            this.Table.Name = "Table";
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size(952, 122);
            this.Table.TabIndex = 1;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
            this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
            // 
            // ContextMenuTable
            // 
            this.ContextMenuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuSeparatorLabel,
            this.ContextMenuItemLabel,
            this.ContextMenuSeparatorInTran,
            this.ContextMenuItemInTran});
            this.ContextMenuTable.Name = "ContextMenuStrip";
            this.ContextMenuTable.Size = new System.Drawing.Size(208, 104);
            // 
            // ContextMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, null);
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            this.ContextMenuItemLineCopy.Click += new System.EventHandler(this.ContextMenuItemLineCopy_Click);
            // 
            // ContextMenuItemLinePaste
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, null);
            this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
            this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
            this.ContextMenuItemLinePaste.Click += new System.EventHandler(this.ContextMenuItemLinePaste_Click);
            // 
            // ContextMenuSeparatorLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorLabel, null);
            this.ContextMenuSeparatorLabel.Name = "ContextMenuSeparatorLabel";
            this.ContextMenuSeparatorLabel.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, null);
            this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
            this.ContextMenuItemLabel.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLabel.Text = "フセン(&L)...";
            this.ContextMenuItemLabel.Click += new System.EventHandler(this.ContextMenuItemLabel_Click);
            // 
            // ContextMenuSeparatorInTran
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorInTran, null);
            this.ContextMenuSeparatorInTran.Name = "ContextMenuSeparatorInTran";
            this.ContextMenuSeparatorInTran.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemInTran
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemInTran, null);
            this.ContextMenuItemInTran.Name = "ContextMenuItemInTran";
            this.ContextMenuItemInTran.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemInTran.Text = "内部取引区分の設定(&I)...";
            this.ContextMenuItemInTran.Click += new System.EventHandler(this.ContextMenuItemInTran_Click);
            // 
            // LabeledComboBoxDrTaxCalcMode
            // 
            this.LabeledComboBoxDrTaxCalcMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabeledComboBoxDrTaxCalcMode.ClientProcess = null;
            this.LabeledComboBoxDrTaxCalcMode.DisplayMember = "TaxCalcModeName";
            this.LabeledComboBoxDrTaxCalcMode.DropDownWidth = 120;
            this.LabeledComboBoxDrTaxCalcMode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxDrTaxCalcMode.LabelText = "借方";
            this.LabeledComboBoxDrTaxCalcMode.Location = new System.Drawing.Point(790, 0);
            this.LabeledComboBoxDrTaxCalcMode.MaxLabelLength = 7;
            this.LabeledComboBoxDrTaxCalcMode.Name = "LabeledComboBoxDrTaxCalcMode";
            this.LabeledComboBoxDrTaxCalcMode.SelectedIndex = -1;
            this.LabeledComboBoxDrTaxCalcMode.SelectedItem = null;
            this.LabeledComboBoxDrTaxCalcMode.SelectedText = "";
            this.LabeledComboBoxDrTaxCalcMode.SelectedValue = null;
            this.LabeledComboBoxDrTaxCalcMode.Size = new System.Drawing.Size(162, 20);
            this.LabeledComboBoxDrTaxCalcMode.TabIndex = 2;
            this.LabeledComboBoxDrTaxCalcMode.ValueMember = "TaxCalcMode";
            this.LabeledComboBoxDrTaxCalcMode.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxDrTaxCalcMode_SelectedIndexChanged);
            // 
            // LabeledComboBoxCrTaxCalcMode
            // 
            this.LabeledComboBoxCrTaxCalcMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabeledComboBoxCrTaxCalcMode.ClientProcess = null;
            this.LabeledComboBoxCrTaxCalcMode.DisplayMember = "TaxCalcModeName";
            this.LabeledComboBoxCrTaxCalcMode.DropDownWidth = 120;
            this.LabeledComboBoxCrTaxCalcMode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxCrTaxCalcMode.LabelText = "貸方";
            this.LabeledComboBoxCrTaxCalcMode.Location = new System.Drawing.Point(790, 20);
            this.LabeledComboBoxCrTaxCalcMode.MaxLabelLength = 7;
            this.LabeledComboBoxCrTaxCalcMode.Name = "LabeledComboBoxCrTaxCalcMode";
            this.LabeledComboBoxCrTaxCalcMode.SelectedIndex = -1;
            this.LabeledComboBoxCrTaxCalcMode.SelectedItem = null;
            this.LabeledComboBoxCrTaxCalcMode.SelectedText = "";
            this.LabeledComboBoxCrTaxCalcMode.SelectedValue = null;
            this.LabeledComboBoxCrTaxCalcMode.Size = new System.Drawing.Size(162, 20);
            this.LabeledComboBoxCrTaxCalcMode.TabIndex = 3;
            this.LabeledComboBoxCrTaxCalcMode.ValueMember = "TaxCalcMode";
            this.LabeledComboBoxCrTaxCalcMode.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxCrTaxCalcMode_SelectedIndexChanged);
            // 
            // TabPageAllocationSourseCalc
            // 
            this.TabPageAllocationSourseCalc.AutoScroll = true;
            this.TabPageAllocationSourseCalc.Controls.Add(this.FlowLayoutPanelSourceCalc);
            this.TabPageAllocationSourseCalc.Controls.Add(this.JournalClassSettingSourceCalc);
            this.TabPageAllocationSourseCalc.Controls.Add(this.RangeDateSettingSourseCalc);
            this.TabPageAllocationSourseCalc.Location = new System.Drawing.Point(4, 22);
            this.TabPageAllocationSourseCalc.Name = "TabPageAllocationSourseCalc";
            this.TabPageAllocationSourseCalc.Padding = new System.Windows.Forms.Padding(12);
            this.TabPageAllocationSourseCalc.Size = new System.Drawing.Size(976, 356);
            this.TabPageAllocationSourseCalc.TabIndex = 2;
            this.TabPageAllocationSourseCalc.Text = "配賦元集計条件";
            this.TabPageAllocationSourseCalc.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanelSourceCalc
            // 
            this.FlowLayoutPanelSourceCalc.AutoSize = true;
            this.FlowLayoutPanelSourceCalc.Controls.Add(this.FlowLayoutPanelSource);
            this.FlowLayoutPanelSourceCalc.Controls.Add(this.FlowLayoutPanelOtherSetting);
            this.FlowLayoutPanelSourceCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelSourceCalc.Location = new System.Drawing.Point(12, 111);
            this.FlowLayoutPanelSourceCalc.Name = "FlowLayoutPanelSourceCalc";
            this.FlowLayoutPanelSourceCalc.Size = new System.Drawing.Size(952, 233);
            this.FlowLayoutPanelSourceCalc.TabIndex = 2;
            // 
            // FlowLayoutPanelSource
            // 
            this.FlowLayoutPanelSource.AutoSize = true;
            this.FlowLayoutPanelSource.Controls.Add(this.MultiRadioButtonAllocationPattern);
            this.FlowLayoutPanelSource.Controls.Add(this.FlowLayoutPanelSourceCore);
            this.FlowLayoutPanelSource.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelSource.Name = "FlowLayoutPanelSource";
            this.FlowLayoutPanelSource.Size = new System.Drawing.Size(450, 174);
            this.FlowLayoutPanelSource.TabIndex = 0;
            // 
            // MultiRadioButtonAllocationPattern
            // 
            this.MultiRadioButtonAllocationPattern.AutoTextSize = false;
            this.MultiRadioButtonAllocationPattern.AutoTopMargin = false;
            this.MultiRadioButtonAllocationPattern.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationPattern.BindingEntity = null;
            this.MultiRadioButtonAllocationPattern.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButtonAllocationPattern.ClientProcess = null;
            this.FlowLayoutPanelSource.SetFlowBreak(this.MultiRadioButtonAllocationPattern, true);
            this.MultiRadioButtonAllocationPattern.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationPattern.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦パターン指定", 20, ""));
            this.MultiRadioButtonAllocationPattern.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "個別指定", 20, ""));
            this.MultiRadioButtonAllocationPattern.LabeledLineVisible = true;
            this.MultiRadioButtonAllocationPattern.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonAllocationPattern.Name = "MultiRadioButtonAllocationPattern";
            this.MultiRadioButtonAllocationPattern.Size = new System.Drawing.Size(449, 40);
            this.MultiRadioButtonAllocationPattern.TabIndex = 0;
            this.MultiRadioButtonAllocationPattern.TargetProperty = null;
            this.MultiRadioButtonAllocationPattern.Text = "配賦元指定(&S)";
            this.MultiRadioButtonAllocationPattern.XMargin = 6;
            this.MultiRadioButtonAllocationPattern.YMargin = 6;
            this.MultiRadioButtonAllocationPattern.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationPattern_SelectedValueChanged);
            // 
            // FlowLayoutPanelSourceCore
            // 
            this.FlowLayoutPanelSourceCore.AutoSize = true;
            this.FlowLayoutPanelSourceCore.Controls.Add(this.CodeSetAllocationPattern);
            this.FlowLayoutPanelSourceCore.Controls.Add(this.LabeledCodeSettingMgrBuSourceCalc);
            this.FlowLayoutPanelSourceCore.Controls.Add(this.AllocationBaseKmkSetting);
            this.FlowLayoutPanelSourceCore.Controls.Add(this.CodeSetAllocationBasisSourceCalc);
            this.FlowLayoutPanelSourceCore.Controls.Add(this.MultiRadioButtonAllocationBasisSourceCalc);
            this.FlowLayoutPanelSourceCore.Controls.Add(this.AllocationResultSettingSourceCalc);
            this.FlowLayoutPanelSourceCore.Location = new System.Drawing.Point(6, 40);
            this.FlowLayoutPanelSourceCore.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.FlowLayoutPanelSourceCore.Name = "FlowLayoutPanelSourceCore";
            this.FlowLayoutPanelSourceCore.Size = new System.Drawing.Size(444, 134);
            this.FlowLayoutPanelSourceCore.TabIndex = 1;
            // 
            // CodeSetAllocationPattern
            // 
            this.CodeSetAllocationPattern.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.CodeSetAllocationPattern.AutoTopMargin = false;
            this.CodeSetAllocationPattern.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.AllocationPattern;
            this.CodeSetAllocationPattern.DenyCodeChars = new char[] {
        ' '};
            this.CodeSetAllocationPattern.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.FlowLayoutPanelSourceCore.SetFlowBreak(this.CodeSetAllocationPattern, true);
            this.CodeSetAllocationPattern.GroupBoxVisible = false;
            this.CodeSetAllocationPattern.LimitLength = 4;
            this.CodeSetAllocationPattern.LimitUnicodeLength = 32767;
            this.CodeSetAllocationPattern.Location = new System.Drawing.Point(0, 0);
            this.CodeSetAllocationPattern.MaxCodeLength = 8;
            this.CodeSetAllocationPattern.MaxNameLength = 43;
            this.CodeSetAllocationPattern.MessageCaption = "";
            this.CodeSetAllocationPattern.Name = "CodeSetAllocationPattern";
            this.CodeSetAllocationPattern.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationPattern.ProgramName = "";
            this.CodeSetAllocationPattern.Shrink1Pixel = true;
            this.CodeSetAllocationPattern.SituationType = TORMETO.Acc.ClCommon.SituationType.Input;
            this.CodeSetAllocationPattern.Size = new System.Drawing.Size(444, 20);
            this.CodeSetAllocationPattern.TabIndex = 0;
            this.CodeSetAllocationPattern.Text = "配賦パターン";
            this.CodeSetAllocationPattern.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationPattern.TrimEndMode = true;
            this.CodeSetAllocationPattern.TrimStartMode = true;
            // 
            // LabeledCodeSettingMgrBuSourceCalc
            // 
            this.LabeledCodeSettingMgrBuSourceCalc.AutoSelectBu = true;
            this.LabeledCodeSettingMgrBuSourceCalc.AutoSize = true;
            this.LabeledCodeSettingMgrBuSourceCalc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabeledCodeSettingMgrBuSourceCalc.CanMoveFocus = false;
            this.LabeledCodeSettingMgrBuSourceCalc.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.BU;
            this.FlowLayoutPanelSourceCore.SetFlowBreak(this.LabeledCodeSettingMgrBuSourceCalc, true);
            this.LabeledCodeSettingMgrBuSourceCalc.IsValidateAlways = false;
            this.LabeledCodeSettingMgrBuSourceCalc.LabelText = "配賦元事業";
            this.LabeledCodeSettingMgrBuSourceCalc.Location = new System.Drawing.Point(0, 19);
            this.LabeledCodeSettingMgrBuSourceCalc.Name = "LabeledCodeSettingMgrBuSourceCalc";
            this.LabeledCodeSettingMgrBuSourceCalc.Size = new System.Drawing.Size(420, 39);
            this.LabeledCodeSettingMgrBuSourceCalc.TabIndex = 1;
            this.LabeledCodeSettingMgrBuSourceCalc.SelectedBuChanged += new System.EventHandler(this.LabeledCodeSettingMgrBuSourceCalc_SelectedBuChanged);
            // 
            // AllocationBaseKmkSetting
            // 
            this.AllocationBaseKmkSetting.BSEnabled = true;
            this.AllocationBaseKmkSetting.ButtonTextLength = 11;
            this.FlowLayoutPanelSourceCore.SetFlowBreak(this.AllocationBaseKmkSetting, true);
            this.AllocationBaseKmkSetting.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AllocationBaseKmkSetting.LabelText = "配賦元科目";
            this.AllocationBaseKmkSetting.Location = new System.Drawing.Point(0, 57);
            this.AllocationBaseKmkSetting.Name = "AllocationBaseKmkSetting";
            this.AllocationBaseKmkSetting.NameTextLength = 43;
            this.AllocationBaseKmkSetting.PLEnabled = true;
            this.AllocationBaseKmkSetting.Size = new System.Drawing.Size(444, 20);
            this.AllocationBaseKmkSetting.TabIndex = 2;
            // 
            // CodeSetAllocationBasisSourceCalc
            // 
            this.CodeSetAllocationBasisSourceCalc.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.CodeSetAllocationBasisSourceCalc.AllowNoSpecify = true;
            this.CodeSetAllocationBasisSourceCalc.AutoTopMargin = false;
            this.CodeSetAllocationBasisSourceCalc.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.AllocationBasis;
            this.CodeSetAllocationBasisSourceCalc.DenyCodeChars = new char[] {
        ' '};
            this.CodeSetAllocationBasisSourceCalc.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.FlowLayoutPanelSourceCore.SetFlowBreak(this.CodeSetAllocationBasisSourceCalc, true);
            this.CodeSetAllocationBasisSourceCalc.GroupBoxVisible = false;
            this.CodeSetAllocationBasisSourceCalc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetAllocationBasisSourceCalc.LimitLength = 4;
            this.CodeSetAllocationBasisSourceCalc.LimitUnicodeLength = 32767;
            this.CodeSetAllocationBasisSourceCalc.Location = new System.Drawing.Point(0, 76);
            this.CodeSetAllocationBasisSourceCalc.MaxCodeLength = 6;
            this.CodeSetAllocationBasisSourceCalc.MaxNameLength = 42;
            this.CodeSetAllocationBasisSourceCalc.MessageCaption = "";
            this.CodeSetAllocationBasisSourceCalc.Name = "CodeSetAllocationBasisSourceCalc";
            this.CodeSetAllocationBasisSourceCalc.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationBasisSourceCalc.NameTextWithEmptyCode = "指定なし";
            this.CodeSetAllocationBasisSourceCalc.ProgramName = "";
            this.CodeSetAllocationBasisSourceCalc.Shrink1Pixel = true;
            this.CodeSetAllocationBasisSourceCalc.Size = new System.Drawing.Size(426, 20);
            this.CodeSetAllocationBasisSourceCalc.TabIndex = 3;
            this.CodeSetAllocationBasisSourceCalc.Text = "配賦基準";
            this.CodeSetAllocationBasisSourceCalc.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationBasisSourceCalc.SelectedDataChanged += new System.EventHandler(this.CodeSetAllocationBasisSourceCalc_SelectedDataChanged);
            // 
            // MultiRadioButtonAllocationBasisSourceCalc
            // 
            this.MultiRadioButtonAllocationBasisSourceCalc.AutoLayout = true;
            this.MultiRadioButtonAllocationBasisSourceCalc.AutoTopMargin = false;
            this.MultiRadioButtonAllocationBasisSourceCalc.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationBasisSourceCalc.BindingEntity = null;
            this.MultiRadioButtonAllocationBasisSourceCalc.ClientProcess = null;
            this.FlowLayoutPanelSourceCore.SetFlowBreak(this.MultiRadioButtonAllocationBasisSourceCalc, true);
            this.MultiRadioButtonAllocationBasisSourceCalc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationBasisSourceCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦率入力", 15, ""));
            this.MultiRadioButtonAllocationBasisSourceCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "実績基準", 0, ""));
            this.MultiRadioButtonAllocationBasisSourceCalc.Location = new System.Drawing.Point(0, 95);
            this.MultiRadioButtonAllocationBasisSourceCalc.Name = "MultiRadioButtonAllocationBasisSourceCalc";
            this.MultiRadioButtonAllocationBasisSourceCalc.Size = new System.Drawing.Size(295, 20);
            this.MultiRadioButtonAllocationBasisSourceCalc.TabIndex = 4;
            this.MultiRadioButtonAllocationBasisSourceCalc.TargetProperty = null;
            this.MultiRadioButtonAllocationBasisSourceCalc.Text = "配賦区分";
            this.MultiRadioButtonAllocationBasisSourceCalc.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationBasisSourceCalc_SelectedValueChanged);
            // 
            // AllocationResultSettingSourceCalc
            // 
            this.AllocationResultSettingSourceCalc.ButtonTextLength = 11;
            this.AllocationResultSettingSourceCalc.ClientProcess = null;
            this.FlowLayoutPanelSourceCore.SetFlowBreak(this.AllocationResultSettingSourceCalc, true);
            this.AllocationResultSettingSourceCalc.LabelText = "実績科目";
            this.AllocationResultSettingSourceCalc.Location = new System.Drawing.Point(0, 114);
            this.AllocationResultSettingSourceCalc.Name = "AllocationResultSettingSourceCalc";
            this.AllocationResultSettingSourceCalc.NameTextLength = 42;
            this.AllocationResultSettingSourceCalc.Size = new System.Drawing.Size(438, 20);
            this.AllocationResultSettingSourceCalc.TabIndex = 5;
            this.AllocationResultSettingSourceCalc.ClickRefButton += new System.EventHandler(this.AllocationResultSettingSourceCalc_ClickRefButton);
            // 
            // FlowLayoutPanelOtherSetting
            // 
            this.FlowLayoutPanelOtherSetting.AutoSize = true;
            this.FlowLayoutPanelOtherSetting.Controls.Add(this.LabeledLineOtherSetting);
            this.FlowLayoutPanelOtherSetting.Controls.Add(this.FlowLayoutPanelOtherSettingCore);
            this.FlowLayoutPanelOtherSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelSourceCalc.SetFlowBreak(this.FlowLayoutPanelOtherSetting, true);
            this.FlowLayoutPanelOtherSetting.Location = new System.Drawing.Point(461, 0);
            this.FlowLayoutPanelOtherSetting.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.FlowLayoutPanelOtherSetting.Name = "FlowLayoutPanelOtherSetting";
            this.FlowLayoutPanelOtherSetting.Size = new System.Drawing.Size(344, 117);
            this.FlowLayoutPanelOtherSetting.TabIndex = 1;
            // 
            // LabeledLineOtherSetting
            // 
            this.FlowLayoutPanelOtherSetting.SetFlowBreak(this.LabeledLineOtherSetting, true);
            this.LabeledLineOtherSetting.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineOtherSetting.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineOtherSetting.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.LabeledLineOtherSetting.Name = "LabeledLineOtherSetting";
            this.LabeledLineOtherSetting.Size = new System.Drawing.Size(341, 20);
            this.LabeledLineOtherSetting.TabIndex = 0;
            this.LabeledLineOtherSetting.Text = "その他の設定(&O)";
            this.LabeledLineOtherSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanelOtherSettingCore
            // 
            this.FlowLayoutPanelOtherSettingCore.AutoSize = true;
            this.FlowLayoutPanelOtherSettingCore.Controls.Add(this.MultiRadioButtonAllocationSplitModeSourceCalc);
            this.FlowLayoutPanelOtherSettingCore.Controls.Add(this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc);
            this.FlowLayoutPanelOtherSettingCore.Controls.Add(this.LabeledComboBoxTaxCalcModeSourceCalc);
            this.FlowLayoutPanelOtherSettingCore.Controls.Add(this.RemCodeSetSourceCalc);
            this.FlowLayoutPanelOtherSettingCore.Controls.Add(this.LabeledDate);
            this.FlowLayoutPanelOtherSettingCore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelOtherSettingCore.Location = new System.Drawing.Point(6, 20);
            this.FlowLayoutPanelOtherSettingCore.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.FlowLayoutPanelOtherSettingCore.Name = "FlowLayoutPanelOtherSettingCore";
            this.FlowLayoutPanelOtherSettingCore.Size = new System.Drawing.Size(324, 97);
            this.FlowLayoutPanelOtherSettingCore.TabIndex = 1;
            // 
            // MultiRadioButtonAllocationSplitModeSourceCalc
            // 
            this.MultiRadioButtonAllocationSplitModeSourceCalc.AutoLayout = true;
            this.MultiRadioButtonAllocationSplitModeSourceCalc.AutoTopMargin = false;
            this.MultiRadioButtonAllocationSplitModeSourceCalc.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationSplitModeSourceCalc.BindingEntity = null;
            this.MultiRadioButtonAllocationSplitModeSourceCalc.ClientProcess = null;
            this.FlowLayoutPanelOtherSettingCore.SetFlowBreak(this.MultiRadioButtonAllocationSplitModeSourceCalc, true);
            this.MultiRadioButtonAllocationSplitModeSourceCalc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationSplitModeSourceCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "会計単位", 15, ""));
            this.MultiRadioButtonAllocationSplitModeSourceCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "事業単位", 0, ""));
            this.MultiRadioButtonAllocationSplitModeSourceCalc.Location = new System.Drawing.Point(0, 1);
            this.MultiRadioButtonAllocationSplitModeSourceCalc.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.MultiRadioButtonAllocationSplitModeSourceCalc.Name = "MultiRadioButtonAllocationSplitModeSourceCalc";
            this.MultiRadioButtonAllocationSplitModeSourceCalc.Size = new System.Drawing.Size(295, 20);
            this.MultiRadioButtonAllocationSplitModeSourceCalc.TabIndex = 0;
            this.MultiRadioButtonAllocationSplitModeSourceCalc.TargetProperty = null;
            this.MultiRadioButtonAllocationSplitModeSourceCalc.Text = "伝票起票単位";
            this.MultiRadioButtonAllocationSplitModeSourceCalc.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationSplitModeSourceCalc_SelectedValueChanged);
            // 
            // MultiRadioButtonAllocationTempKmkUseModeSourceCalc
            // 
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.AutoLayout = true;
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.AutoTopMargin = false;
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.BindingEntity = null;
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.ClientProcess = null;
            this.FlowLayoutPanelOtherSettingCore.SetFlowBreak(this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc, true);
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用する", 15, ""));
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用しない", 0, ""));
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Location = new System.Drawing.Point(0, 20);
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Name = "MultiRadioButtonAllocationTempKmkUseModeSourceCalc";
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Size = new System.Drawing.Size(300, 20);
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.TabIndex = 1;
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.TargetProperty = null;
            this.MultiRadioButtonAllocationTempKmkUseModeSourceCalc.Text = "事業間の仮科目";
            // 
            // LabeledComboBoxTaxCalcModeSourceCalc
            // 
            this.LabeledComboBoxTaxCalcModeSourceCalc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LabeledComboBoxTaxCalcModeSourceCalc.ClientProcess = null;
            this.LabeledComboBoxTaxCalcModeSourceCalc.DisplayMember = "TaxCalcModeName";
            this.LabeledComboBoxTaxCalcModeSourceCalc.DropDownWidth = 120;
            this.FlowLayoutPanelOtherSettingCore.SetFlowBreak(this.LabeledComboBoxTaxCalcModeSourceCalc, true);
            this.LabeledComboBoxTaxCalcModeSourceCalc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTaxCalcModeSourceCalc.LabelText = "税計算";
            this.LabeledComboBoxTaxCalcModeSourceCalc.Location = new System.Drawing.Point(0, 39);
            this.LabeledComboBoxTaxCalcModeSourceCalc.Name = "LabeledComboBoxTaxCalcModeSourceCalc";
            this.LabeledComboBoxTaxCalcModeSourceCalc.SelectedIndex = -1;
            this.LabeledComboBoxTaxCalcModeSourceCalc.SelectedItem = null;
            this.LabeledComboBoxTaxCalcModeSourceCalc.SelectedText = "";
            this.LabeledComboBoxTaxCalcModeSourceCalc.SelectedValue = null;
            this.LabeledComboBoxTaxCalcModeSourceCalc.Size = new System.Drawing.Size(240, 20);
            this.LabeledComboBoxTaxCalcModeSourceCalc.TabIndex = 2;
            this.LabeledComboBoxTaxCalcModeSourceCalc.ValueMember = "TaxCalcMode";
            // 
            // RemCodeSetSourceCalc
            // 
            this.RemCodeSetSourceCalc.ClientProcess = null;
            this.RemCodeSetSourceCalc.CodeMaxTextLength = 7;
            this.RemCodeSetSourceCalc.CodeText = "";
            this.RemCodeSetSourceCalc.EditMaxTextLength = 25;
            this.RemCodeSetSourceCalc.EditText = "";
            this.RemCodeSetSourceCalc.EditTextLimitLength = 256;
            this.FlowLayoutPanelOtherSettingCore.SetFlowBreak(this.RemCodeSetSourceCalc, true);
            this.RemCodeSetSourceCalc.LabelText = "追加する摘要文";
            this.RemCodeSetSourceCalc.Location = new System.Drawing.Point(0, 58);
            this.RemCodeSetSourceCalc.MessageCaption = "";
            this.RemCodeSetSourceCalc.Name = "RemCodeSetSourceCalc";
            this.RemCodeSetSourceCalc.ProgramName = "";
            this.RemCodeSetSourceCalc.SelfCheckItemFunc = null;
            this.RemCodeSetSourceCalc.SituationType = TORMETO.Acc.ClCommon.SituationType.SpecialInput;
            this.RemCodeSetSourceCalc.Size = new System.Drawing.Size(324, 20);
            this.RemCodeSetSourceCalc.TabIndex = 3;
            // 
            // LabeledDate
            // 
            this.LabeledDate.AccTermFrom = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.LabeledDate.AccTermTo = new System.DateTime(2050, 1, 1, 0, 0, 0, 0);
            this.LabeledDate.ClientProcess = null;
            this.LabeledDate.FirstFocusItem = TORMETO.Controls.DateItemType.DateYear;
            this.LabeledDate.GengoEnabled = false;
            this.LabeledDate.Holidays = null;
            this.LabeledDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledDate.LabelText = "伝票日付";
            this.LabeledDate.Location = new System.Drawing.Point(0, 77);
            this.LabeledDate.MessageCaption = "";
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.ProgramName = "";
            this.LabeledDate.Size = new System.Drawing.Size(238, 20);
            this.LabeledDate.TabIndex = 4;
            // 
            // JournalClassSettingSourceCalc
            // 
            this.JournalClassSettingSourceCalc.DateTimeFrom = new System.DateTime(2007, 10, 1, 0, 0, 0, 0);
            this.JournalClassSettingSourceCalc.DateTimeTo = new System.DateTime(2007, 10, 2, 0, 0, 0, 0);
            this.JournalClassSettingSourceCalc.Dock = System.Windows.Forms.DockStyle.Top;
            this.JournalClassSettingSourceCalc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.JournalClassSettingSourceCalc.KoyomiMode = global::TORMETO.BaseFramework.KoyomiMode.None;
            this.JournalClassSettingSourceCalc.Location = new System.Drawing.Point(12, 59);
            this.JournalClassSettingSourceCalc.MessageCaption = "";
            this.JournalClassSettingSourceCalc.Name = "JournalClassSettingSourceCalc";
            this.JournalClassSettingSourceCalc.ProgramName = "";
            this.JournalClassSettingSourceCalc.Size = new System.Drawing.Size(952, 52);
            this.JournalClassSettingSourceCalc.TabIndex = 1;
            this.JournalClassSettingSourceCalc.TypeFrom = TORMETO.Acc.BusinessEntity.JournalClass.Normal;
            this.JournalClassSettingSourceCalc.TypeTo = TORMETO.Acc.BusinessEntity.JournalClass.Zan;
            // 
            // RangeDateSettingSourseCalc
            // 
            this.RangeDateSettingSourseCalc.ControlText = "集計期間(&D)";
            this.RangeDateSettingSourseCalc.Dock = System.Windows.Forms.DockStyle.Top;
            this.RangeDateSettingSourseCalc.Location = new System.Drawing.Point(12, 12);
            this.RangeDateSettingSourseCalc.MessageCaption = "";
            this.RangeDateSettingSourseCalc.Name = "RangeDateSettingSourseCalc";
            this.RangeDateSettingSourseCalc.ProgramName = "";
            this.RangeDateSettingSourseCalc.RangeDirectInput = TORMETO.Controls.RangeInputTarget.Both;
            this.RangeDateSettingSourseCalc.RangeEnabled = TORMETO.Controls.RangeInputTarget.Both;
            this.RangeDateSettingSourseCalc.Size = new System.Drawing.Size(952, 47);
            this.RangeDateSettingSourseCalc.TabIndex = 0;
            this.RangeDateSettingSourseCalc.YearEnabled = false;
            this.RangeDateSettingSourseCalc.FromDateChanged += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.DateChangedEventArgs>(this.RangeDateSettingSourseCalc_FromDateChanged);
            this.RangeDateSettingSourseCalc.ToDateChanged += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.DateChangedEventArgs>(this.RangeDateSettingSourseCalc_ToDateChanged);
            // 
            // TabPageSearch
            // 
            this.TabPageSearch.Controls.Add(this.PanelTabPageSearch);
            this.TabPageSearch.Location = new System.Drawing.Point(4, 22);
            this.TabPageSearch.Name = "TabPageSearch";
            this.TabPageSearch.Size = new System.Drawing.Size(976, 356);
            this.TabPageSearch.TabIndex = 1;
            this.TabPageSearch.Text = "配賦検索";
            this.TabPageSearch.UseVisualStyleBackColor = true;
            // 
            // PanelTabPageSearch
            // 
            this.PanelTabPageSearch.AutoSize = true;
            this.PanelTabPageSearch.Controls.Add(this.FlowLayoutPanelSearchCondition);
            this.PanelTabPageSearch.Controls.Add(this.PanelResult);
            this.PanelTabPageSearch.Controls.Add(this.RangeDateSettingSearch);
            this.PanelTabPageSearch.Controls.Add(this.ListViewResult);
            this.PanelTabPageSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTabPageSearch.InnerPanel = null;
            this.PanelTabPageSearch.Location = new System.Drawing.Point(0, 0);
            this.PanelTabPageSearch.Name = "PanelTabPageSearch";
            this.PanelTabPageSearch.Size = new System.Drawing.Size(976, 356);
            this.PanelTabPageSearch.TabIndex = 0;
            // 
            // FlowLayoutPanelSearchCondition
            // 
            this.FlowLayoutPanelSearchCondition.AutoSize = true;
            this.FlowLayoutPanelSearchCondition.Controls.Add(this.CodeSettingMgrBuKmk);
            this.FlowLayoutPanelSearchCondition.Controls.Add(this.FlowLayoutPanelRem);
            this.FlowLayoutPanelSearchCondition.Location = new System.Drawing.Point(12, 61);
            this.FlowLayoutPanelSearchCondition.Name = "FlowLayoutPanelSearchCondition";
            this.FlowLayoutPanelSearchCondition.Size = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanelSearchCondition.TabIndex = 1;
            // 
            // CodeSettingMgrBuKmk
            // 
            this.CodeSettingMgrBuKmk.AllowBuNoSpecify = true;
            this.CodeSettingMgrBuKmk.AllowHojoNoSpecify = true;
            this.CodeSettingMgrBuKmk.AllowKmkNoSpecify = true;
            this.CodeSettingMgrBuKmk.AllowMgrNoSpecify = true;
            this.CodeSettingMgrBuKmk.AllowShoNoSpecify = true;
            this.CodeSettingMgrBuKmk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CodeSettingMgrBuKmk.CodeSetFlag = ((TORMETO.Acc.UIParts.CondSetting.CodeSetFlags)(((TORMETO.Acc.UIParts.CondSetting.CodeSetFlags.Kmk | TORMETO.Acc.UIParts.CondSetting.CodeSetFlags.Bu)
                        | TORMETO.Acc.UIParts.CondSetting.CodeSetFlags.Mgr)));
            this.CodeSettingMgrBuKmk.ControlText = "会計区分／事業／勘定科目／補助科目(&M)";
            this.CodeSettingMgrBuKmk.ControlTextVisible = false;
            this.CodeSettingMgrBuKmk.EnableKmkFilter = true;
            this.CodeSettingMgrBuKmk.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSettingMgrBuKmk.KmkCodeSetPattern = TORMETO.Acc.UIParts.CondSetting.KmkCodeSetPattern.Kamoku;
            this.CodeSettingMgrBuKmk.Location = new System.Drawing.Point(0, 0);
            this.CodeSettingMgrBuKmk.MgrCodeSetPattern = TORMETO.Acc.UIParts.CondSetting.MgrCodeSetPattern.Mg;
            this.CodeSettingMgrBuKmk.Name = "CodeSettingMgrBuKmk";
            this.CodeSettingMgrBuKmk.SituationType = TORMETO.Acc.ClCommon.SituationType.SpecialInput;
            this.CodeSettingMgrBuKmk.Size = new System.Drawing.Size(432, 96);
            this.CodeSettingMgrBuKmk.TabIndex = 0;
            this.CodeSettingMgrBuKmk.TaxFilterMode = false;
            // 
            // FlowLayoutPanelRem
            // 
            this.FlowLayoutPanelRem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanelRem.AutoSize = true;
            this.FlowLayoutPanelRem.Controls.Add(this.LabeledLineRem);
            this.FlowLayoutPanelRem.Controls.Add(this.RemCodeSet);
            this.FlowLayoutPanelRem.Controls.Add(this.LabeledLineAllocationBasis);
            this.FlowLayoutPanelRem.Controls.Add(this.CodeSetAllocationBasisSearch);
            this.FlowLayoutPanelSearchCondition.SetFlowBreak(this.FlowLayoutPanelRem, true);
            this.FlowLayoutPanelRem.Location = new System.Drawing.Point(443, 0);
            this.FlowLayoutPanelRem.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.FlowLayoutPanelRem.Name = "FlowLayoutPanelRem";
            this.FlowLayoutPanelRem.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.FlowLayoutPanelRem.Size = new System.Drawing.Size(12, 0);
            this.FlowLayoutPanelRem.TabIndex = 1;
            // 
            // LabeledLineRem
            // 
            this.FlowLayoutPanelRem.SetFlowBreak(this.LabeledLineRem, true);
            this.LabeledLineRem.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineRem.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineRem.Name = "LabeledLineRem";
            this.LabeledLineRem.Size = new System.Drawing.Size(372, 20);
            this.LabeledLineRem.TabIndex = 0;
            this.LabeledLineRem.Text = "摘要(&R)";
            this.LabeledLineRem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RemCodeSet
            // 
            this.RemCodeSet.AutoSize = true;
            this.RemCodeSet.ClientProcess = null;
            this.RemCodeSet.CodeMaxTextLength = 7;
            this.RemCodeSet.CodeText = "";
            this.RemCodeSet.EditMaxTextLength = 41;
            this.RemCodeSet.EditText = "";
            this.RemCodeSet.EditTextLimitLength = 256;
            this.FlowLayoutPanelRem.SetFlowBreak(this.RemCodeSet, true);
            this.RemCodeSet.LabelMaxTextLength = 10;
            this.RemCodeSet.LabelText = "摘要";
            this.RemCodeSet.Location = new System.Drawing.Point(6, 20);
            this.RemCodeSet.Margin = new System.Windows.Forms.Padding(6, 1, 1, 0);
            this.RemCodeSet.MessageCaption = "";
            this.RemCodeSet.Name = "RemCodeSet";
            this.RemCodeSet.ProgramName = "";
            this.RemCodeSet.SelfCheckItemFunc = null;
            this.RemCodeSet.SituationType = TORMETO.Acc.ClCommon.SituationType.SpecialInput;
            this.RemCodeSet.Size = new System.Drawing.Size(420, 20);
            this.RemCodeSet.TabIndex = 1;
            // 
            // LabeledLineAllocationBasis
            // 
            this.FlowLayoutPanelRem.SetFlowBreak(this.LabeledLineAllocationBasis, true);
            this.LabeledLineAllocationBasis.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineAllocationBasis.Location = new System.Drawing.Point(0, 58);
            this.LabeledLineAllocationBasis.Name = "LabeledLineAllocationBasis";
            this.LabeledLineAllocationBasis.Size = new System.Drawing.Size(372, 20);
            this.LabeledLineAllocationBasis.TabIndex = 2;
            this.LabeledLineAllocationBasis.Text = "配賦基準(&A)";
            this.LabeledLineAllocationBasis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FlowLayoutPanelRem.SetTopBlank(this.LabeledLineAllocationBasis, 1);
            // 
            // CodeSetAllocationBasisSearch
            // 
            this.CodeSetAllocationBasisSearch.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.CodeSetAllocationBasisSearch.AllowNoSpecify = true;
            this.CodeSetAllocationBasisSearch.AutoTopMargin = false;
            this.CodeSetAllocationBasisSearch.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.AllocationBasis;
            this.CodeSetAllocationBasisSearch.DenyCodeChars = new char[] {
        ' '};
            this.CodeSetAllocationBasisSearch.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.FullWidthKatakana;
            this.FlowLayoutPanelRem.SetFlowBreak(this.CodeSetAllocationBasisSearch, true);
            this.CodeSetAllocationBasisSearch.GroupBoxVisible = false;
            this.CodeSetAllocationBasisSearch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetAllocationBasisSearch.LimitLength = 4;
            this.CodeSetAllocationBasisSearch.LimitUnicodeLength = 32767;
            this.CodeSetAllocationBasisSearch.Location = new System.Drawing.Point(6, 78);
            this.CodeSetAllocationBasisSearch.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CodeSetAllocationBasisSearch.MaxCodeLength = 6;
            this.CodeSetAllocationBasisSearch.MaxLabelLength = 10;
            this.CodeSetAllocationBasisSearch.MaxNameLength = 42;
            this.CodeSetAllocationBasisSearch.MessageCaption = "";
            this.CodeSetAllocationBasisSearch.Name = "CodeSetAllocationBasisSearch";
            this.CodeSetAllocationBasisSearch.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationBasisSearch.NameTextWithEmptyCode = "指定なし";
            this.CodeSetAllocationBasisSearch.ProgramName = "";
            this.CodeSetAllocationBasisSearch.Shrink1Pixel = true;
            this.CodeSetAllocationBasisSearch.SituationType = TORMETO.Acc.ClCommon.SituationType.SpecialInput;
            this.CodeSetAllocationBasisSearch.Size = new System.Drawing.Size(366, 20);
            this.CodeSetAllocationBasisSearch.TabIndex = 3;
            this.CodeSetAllocationBasisSearch.Text = "配賦基準";
            this.CodeSetAllocationBasisSearch.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // PanelResult
            // 
            this.PanelResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelResult.Controls.Add(this.ButtonBeginSearch);
            this.PanelResult.Controls.Add(this.LabeledLineResult);
            this.PanelResult.Location = new System.Drawing.Point(12, 180);
            this.PanelResult.Margin = new System.Windows.Forms.Padding(0);
            this.PanelResult.Name = "PanelResult";
            this.PanelResult.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.PanelResult.Size = new System.Drawing.Size(952, 37);
            this.PanelResult.TabIndex = 2;
            // 
            // ButtonBeginSearch
            // 
            this.CommandManager.SetCommandItem(this.ButtonBeginSearch, null);
            this.ButtonBeginSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonBeginSearch.Location = new System.Drawing.Point(868, 12);
            this.ButtonBeginSearch.MaxTextLength = 14;
            this.ButtonBeginSearch.Name = "ButtonBeginSearch";
            this.ButtonBeginSearch.Size = new System.Drawing.Size(84, 22);
            this.ButtonBeginSearch.TabIndex = 1;
            this.ButtonBeginSearch.Text = "検索実行(&F)";
            this.ButtonBeginSearch.UseVisualStyleBackColor = true;
            this.ButtonBeginSearch.Click += new System.EventHandler(this.ButtonBeginSearch_Click);
            // 
            // LabeledLineResult
            // 
            this.LabeledLineResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabeledLineResult.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineResult.Location = new System.Drawing.Point(0, 12);
            this.LabeledLineResult.Name = "LabeledLineResult";
            this.LabeledLineResult.Size = new System.Drawing.Size(859, 20);
            this.LabeledLineResult.TabIndex = 0;
            this.LabeledLineResult.Text = "検索結果";
            this.LabeledLineResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateSettingSearch
            // 
            this.RangeDateSettingSearch.ControlText = "伝票日付(&D)";
            this.RangeDateSettingSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.RangeDateSettingSearch.Location = new System.Drawing.Point(12, 12);
            this.RangeDateSettingSearch.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.RangeDateSettingSearch.MessageCaption = "";
            this.RangeDateSettingSearch.Name = "RangeDateSettingSearch";
            this.RangeDateSettingSearch.ProgramName = "";
            this.RangeDateSettingSearch.RangeDirectInput = TORMETO.Controls.RangeInputTarget.Both;
            this.RangeDateSettingSearch.RangeEnabled = TORMETO.Controls.RangeInputTarget.Both;
            this.RangeDateSettingSearch.Size = new System.Drawing.Size(952, 49);
            this.RangeDateSettingSearch.TabIndex = 0;
            this.RangeDateSettingSearch.YearEnabled = false;
            // 
            // ListViewResult
            // 
            this.ListViewResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListViewResult.ColumnFontScaling = true;
            this.ListViewResult.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListViewResult.FullRowSelect = true;
            this.ListViewResult.HideSelection = false;
            this.ListViewResult.Location = new System.Drawing.Point(12, 217);
            this.ListViewResult.Margin = new System.Windows.Forms.Padding(0);
            this.ListViewResult.MultiSelect = false;
            this.ListViewResult.Name = "ListViewResult";
            this.ListViewResult.Size = new System.Drawing.Size(952, 127);
            this.ListViewResult.SortMarkEnabled = true;
            this.ListViewResult.TabIndex = 3;
            this.ListViewResult.UseCompatibleStateImageBehavior = false;
            this.ListViewResult.View = System.Windows.Forms.View.Details;
            this.ListViewResult.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListViewResult_ColumnClick);
            this.ListViewResult.SelectedIndexChanged += new System.EventHandler(this.ListViewResult_SelectedIndexChanged);
            this.ListViewResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListViewResult_MouseDoubleClick);
            // 
            // CommandManager
            // 
            this.CommandManager.Parent = this;
            // 
            // AllocationConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelText = "閉じる";
            this.ClientSize = new System.Drawing.Size(1008, 440);
            this.Controls.Add(this.Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(1024, 478);
            this.Name = "AllocationConditionDialog";
            this.OkText = NormalOKButtonText;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StatusBarVisible = false;
            this.Text = "条件指示";
            this.Controls.SetChildIndex(this.Panel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Panel.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.TabPageAllocationCondition.ResumeLayout(false);
            this.TabPageAllocationCondition.PerformLayout();
            this.PanelTabPage.ResumeLayout(false);
            this.PanelTabPage.PerformLayout();
            this.FlowLayoutPanelInput.ResumeLayout(false);
            this.FlowLayoutPanelAllocationInfo.ResumeLayout(false);
            this.FlowLayoutPanelRangeDate.ResumeLayout(false);
            this.FlowLayoutPanelRangeDate.PerformLayout();
            this.PanelTaxCalcMode.ResumeLayout(false);
            this.ContextMenuTable.ResumeLayout(false);
            this.TabPageAllocationSourseCalc.ResumeLayout(false);
            this.FlowLayoutPanelSourceCalc.ResumeLayout(false);
            this.FlowLayoutPanelSource.ResumeLayout(false);
            this.FlowLayoutPanelSourceCore.ResumeLayout(false);
            this.FlowLayoutPanelSourceCore.PerformLayout();
            this.FlowLayoutPanelOtherSetting.ResumeLayout(false);
            this.FlowLayoutPanelOtherSettingCore.ResumeLayout(false);
            this.TabPageSearch.ResumeLayout(false);
            this.TabPageSearch.PerformLayout();
            this.PanelTabPageSearch.ResumeLayout(false);
            this.FlowLayoutPanelSearchCondition.ResumeLayout(false);
            this.FlowLayoutPanelSearchCondition.PerformLayout();
            this.FlowLayoutPanelRem.ResumeLayout(false);
            this.FlowLayoutPanelRem.PerformLayout();
            this.PanelResult.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
