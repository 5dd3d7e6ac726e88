using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc;
using TORMETO.Acc.ClCommon;
using TORMETO.ApplicationCommon;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.TypeConvert;
using TORMETO.UITools;
using TORMETO.Acc.Client.Journal.Common;

namespace TORMETO.Acc.Client.Journal.A1G0
{
	/// <summary>
	/// 配賦基準の登録
	/// </summary>
	public partial class InputForm : TORMETO.UITools.EntityInputForm
	{
		/// <summary>
		/// Panel is moved to child index 0 last, so it docks after the function bar and header and
		/// fills only the remaining space.
		/// </summary>
		private void InitializeComponent()
		{
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.SplitContainerTable = new TORMETO.Controls.TormetoSplitContainer();
            this.TableBu = new TORMETO.Controls.TormetoTable();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelCode = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CodeSetMasterList = new TORMETO.Controls.TormetoCodeSet();
            this.GuideLabelCode = new TORMETO.Controls.TormetoGuideLabel();
            this.LabeledTextBoxName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKana = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelOriginalAllocation = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonAllocationBasis = new TORMETO.Controls.TormetoMultiRadioButton();
            this.AllocationResultSetting = new TORMETO.Acc.Client.Journal.Common.AllocationResultSetting();
            this.Line = new TORMETO.Controls.TormetoLine();
            this.TableKmk = new TORMETO.Controls.TormetoTable();
            this.PanelHeader.SuspendLayout();
            this.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTable)).BeginInit();
            this.SplitContainerTable.Panel1.SuspendLayout();
            this.SplitContainerTable.Panel2.SuspendLayout();
            this.SplitContainerTable.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelCode.SuspendLayout();
            this.FlowLayoutPanelOriginalAllocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 620);
            this.FunctionBar.Size = new System.Drawing.Size(784, 24);
            // 
            // PanelHeader
            // 
            this.PanelHeader.Size = new System.Drawing.Size(784, 22);
            // 
            // Panel
            // 
            this.Panel.AutoScroll = true;
            this.Panel.Controls.Add(this.SplitContainerTable);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 88);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(784, 532);
            this.Panel.TabIndex = 0;
            // 
            // SplitContainerTable
            // 
            this.SplitContainerTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SplitContainerTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainerTable.Location = new System.Drawing.Point(12, 12);
            this.SplitContainerTable.Margin = new System.Windows.Forms.Padding(0);
            this.SplitContainerTable.Name = "SplitContainerTable";
            this.SplitContainerTable.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainerTable.Panel1
            // 
            this.SplitContainerTable.Panel1.Controls.Add(this.TableBu);
            this.SplitContainerTable.Panel1.Controls.Add(this.FlowLayoutPanel);
            this.SplitContainerTable.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.SplitContainerTable.Panel1MinSize = 292;
            // 
            // SplitContainerTable.Panel2
            // 
            this.SplitContainerTable.Panel2.Controls.Add(this.Line);
            this.SplitContainerTable.Panel2.Controls.Add(this.TableKmk);
            this.SplitContainerTable.Panel2.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.SplitContainerTable.Panel2MinSize = 180;
            this.SplitContainerTable.Size = new System.Drawing.Size(760, 508);
            this.SplitContainerTable.SplitterDistance = 318;
            this.SplitContainerTable.TabIndex = 1;
            // 
            // TableBu
            // 
            this.TableBu.AutoInputMode = true;
            this.TableBu.BodyTextHeight = 2F;
            this.TableBu.ContextMenu = null;
            this.TableBu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableBu.HeadContextMenu = null;
            this.TableBu.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TableBu.InputFrameMode = true;
            this.TableBu.LastRowInsertMode = true;
            this.TableBu.Location = new System.Drawing.Point(0, 132);
            this.TableBu.Margin = new System.Windows.Forms.Padding(0);
            this.TableBu.Name = "TableBu";
            this.TableBu.SelectColumnsMode = true;
            this.TableBu.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableBu.Size = new System.Drawing.Size(760, 174);
            this.TableBu.TabIndex = 1;
            this.TableBu.VScrollAlwaysVisible = true;
            this.TableBu.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.TableBu_ClickRefButton);
            this.TableBu.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.TableBu.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableBu_ValidatingCell);
            this.TableBu.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TableBu_LostCellFocus);
            this.TableBu.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableBu_EnterInputRow);
            this.TableBu.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableBu_LeaveInputRow);
            this.TableBu.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.TableBu.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableBu_DemandCellData);
            this.TableBu.InputFrameChanged += new System.EventHandler(this.TableBu_InputFrameChanged);
            this.TableBu.SelectedAreaChanged += new System.EventHandler(this.TableBu_SelectedAreaChanged);
            this.TableBu.BeganInsertingRow += new System.EventHandler(this.TableBu_BeganInsertingRow);
            this.TableBu.CommittedInsertingRow += new System.EventHandler(this.TableBu_CommittedInsertingRow);
            this.TableBu.RollbackedInsertingRow += new System.EventHandler(this.TableBu_RollbackedInsertingRow);
            this.TableBu.RemovedRow += new TORMETO.Controls.RowEventHandler(this.TableBu_RemovedRow);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelCode);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxName);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxKana);
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelOriginalAllocation);
            this.FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(760, 132);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // FlowLayoutPanelCode
            // 
            this.FlowLayoutPanelCode.AutoSize = true;
            this.FlowLayoutPanelCode.Controls.Add(this.LabeledTextBoxCode);
            this.FlowLayoutPanelCode.Controls.Add(this.CodeSetMasterList);
            this.FlowLayoutPanelCode.Controls.Add(this.GuideLabelCode);
            this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelCode, true);
            this.FlowLayoutPanelCode.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelCode.Name = "FlowLayoutPanelCode";
            this.FlowLayoutPanelCode.Size = new System.Drawing.Size(653, 20);
            this.FlowLayoutPanelCode.TabIndex = 0;
            // 
            // LabeledTextBoxCode
            // 
            this.LabeledTextBoxCode.AllowTextFlags = TORMETO.Controls.AllowTextFlags.AlphabetNumeric;
            this.LabeledTextBoxCode.ClientProcess = null;
            this.LabeledTextBoxCode.DenyChars = new char[] {
        ' ',
        '　'};
            this.LabeledTextBoxCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxCode.LabelText = "コード(&C)";
            this.LabeledTextBoxCode.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxCode.MaxLabelLength = 18;
            this.LabeledTextBoxCode.MaxLength = 4;
            this.LabeledTextBoxCode.MaxTextLength = 7;
            this.LabeledTextBoxCode.Name = "LabeledTextBoxCode";
            this.LabeledTextBoxCode.Size = new System.Drawing.Size(150, 20);
            this.LabeledTextBoxCode.TabIndex = 0;
            this.LabeledTextBoxCode.TextChanged += new System.EventHandler(this.LabeledTextBoxCode_TextChanged);
            this.LabeledTextBoxCode.Enter += new System.EventHandler(this.InputControls_Enter);
            this.LabeledTextBoxCode.Validating += new System.ComponentModel.CancelEventHandler(this.LabeledTextBoxCode_Validating);
            // 
            // CodeSetMasterList
            // 
            this.CodeSetMasterList.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.AlphabetNumeric;
            this.CodeSetMasterList.AutoTopMargin = false;
            this.CodeSetMasterList.ClientProcess = null;
            this.CodeSetMasterList.DenyCodeChars = new char[] {
        ' ',
        '　'};
            this.CodeSetMasterList.GroupBoxVisible = false;
            this.CodeSetMasterList.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetMasterList.LimitLength = 4;
            this.CodeSetMasterList.LimitUnicodeLength = 4;
            this.CodeSetMasterList.Location = new System.Drawing.Point(149, 0);
            this.CodeSetMasterList.MaxCodeLength = 7;
            this.CodeSetMasterList.MaxLabelLength = 18;
            this.CodeSetMasterList.MaxNameLength = 0;
            this.CodeSetMasterList.Name = "CodeSetMasterList";
            this.CodeSetMasterList.Shrink1Pixel = true;
            this.CodeSetMasterList.Size = new System.Drawing.Size(168, 20);
            this.CodeSetMasterList.TabIndex = 1;
            this.CodeSetMasterList.Text = "コード(&C)";
            this.CodeSetMasterList.ClickReferButton += new System.EventHandler(this.CodeSetMasterList_ClickReferButton);
            this.CodeSetMasterList.CodeTextChanged += new System.EventHandler(this.CodeSetMasterList_CodeTextChanged);
            this.CodeSetMasterList.CodeTextEnter += new System.EventHandler(this.InputControls_Enter);
            this.CodeSetMasterList.CodeTextValidated += new System.EventHandler(this.CodeSetMasterList_CodeTextValidated);
            // 
            // GuideLabelCode
            // 
            this.GuideLabelCode.AutoSize = true;
            this.GuideLabelCode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GuideLabelCode.BackColor = System.Drawing.SystemColors.Control;
            this.FlowLayoutPanelCode.SetFlowBreak(this.GuideLabelCode, true);
            this.GuideLabelCode.ForeColor = System.Drawing.Color.Black;
            this.GuideLabelCode.IconType = TORMETO.Controls.TormetoGuideLabel.Icons.Error;
            this.GuideLabelCode.Location = new System.Drawing.Point(316, 1);
            this.GuideLabelCode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.GuideLabelCode.MaxTextLength = 52;
            this.GuideLabelCode.Name = "GuideLabelCode";
            this.GuideLabelCode.ShrinkHeightMode = TORMETO.Controls.ShrinkHeightMode.ResetHeight;
            this.GuideLabelCode.Size = new System.Drawing.Size(337, 18);
            this.GuideLabelCode.TabIndex = 1;
            this.GuideLabelCode.Text = "登録済みのコードと重複しています。";
            this.GuideLabelCode.Visible = false;
            // 
            // LabeledTextBoxName
            // 
            this.LabeledTextBoxName.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxName, true);
            this.LabeledTextBoxName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxName.KanaPartner = this.LabeledTextBoxKana;
            this.LabeledTextBoxName.LabelText = "配賦基準名(&N)";
            this.LabeledTextBoxName.LimitLength = 40;
            this.LabeledTextBoxName.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxName.MaxLabelLength = 18;
            this.LabeledTextBoxName.MaxTextLength = 42;
            this.LabeledTextBoxName.Name = "LabeledTextBoxName";
            this.LabeledTextBoxName.Size = new System.Drawing.Size(360, 20);
            this.LabeledTextBoxName.TabIndex = 0;
            this.LabeledTextBoxName.TextChanged += new System.EventHandler(this.LabeledTextBoxName_TextChanged);
            this.LabeledTextBoxName.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // LabeledTextBoxKana
            // 
            this.LabeledTextBoxKana.ClientProcess = null;
            this.LabeledTextBoxKana.FilterTextFlags = TORMETO.Controls.AllowTextFlags.AlphabetNumeric;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxKana, true);
            this.LabeledTextBoxKana.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.LabeledTextBoxKana.LabelText = "ｶﾅ索引(&K)";
            this.LabeledTextBoxKana.LimitLength = 5;
            this.LabeledTextBoxKana.Location = new System.Drawing.Point(0, 38);
            this.LabeledTextBoxKana.MaxLabelLength = 18;
            this.LabeledTextBoxKana.MaxTextLength = 7;
            this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
            this.LabeledTextBoxKana.Size = new System.Drawing.Size(150, 20);
            this.LabeledTextBoxKana.TabIndex = 1;
            this.LabeledTextBoxKana.TextChanged += new System.EventHandler(this.LabeledTextBoxKana_TextChanged);
            this.LabeledTextBoxKana.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // FlowLayoutPanelOriginalAllocation
            // 
            this.FlowLayoutPanelOriginalAllocation.AutoSize = true;
            this.FlowLayoutPanelOriginalAllocation.Controls.Add(this.MultiRadioButtonAllocationBasis);
            this.FlowLayoutPanelOriginalAllocation.Controls.Add(this.AllocationResultSetting);
            this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelOriginalAllocation, true);
            this.FlowLayoutPanelOriginalAllocation.Location = new System.Drawing.Point(0, 75);
            this.FlowLayoutPanelOriginalAllocation.Margin = new System.Windows.Forms.Padding(0, 18, 0, 18);
            this.FlowLayoutPanelOriginalAllocation.Name = "FlowLayoutPanelOriginalAllocation";
            this.FlowLayoutPanelOriginalAllocation.Size = new System.Drawing.Size(294, 39);
            this.FlowLayoutPanelOriginalAllocation.TabIndex = 3;
            // 
            // MultiRadioButtonAllocationBasis
            // 
            this.MultiRadioButtonAllocationBasis.AutoTopMargin = false;
            this.MultiRadioButtonAllocationBasis.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationBasis.BindingEntity = null;
            this.MultiRadioButtonAllocationBasis.ClientProcess = null;
            this.FlowLayoutPanelOriginalAllocation.SetFlowBreak(this.MultiRadioButtonAllocationBasis, true);
            this.MultiRadioButtonAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦率入力", 15, ""));
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "実績基準", 0, ""));
            this.MultiRadioButtonAllocationBasis.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonAllocationBasis.MaxLabelLength = 18;
            this.MultiRadioButtonAllocationBasis.Name = "MultiRadioButtonAllocationBasis";
            this.MultiRadioButtonAllocationBasis.Size = new System.Drawing.Size(283, 20);
            this.MultiRadioButtonAllocationBasis.TabIndex = 0;
            this.MultiRadioButtonAllocationBasis.TargetProperty = null;
            this.MultiRadioButtonAllocationBasis.Text = "初期配賦区分(&G)";
            this.MultiRadioButtonAllocationBasis.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationBasis_SelectedValueChanged);
            this.MultiRadioButtonAllocationBasis.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // AllocationResultSetting
            // 
            this.AllocationResultSetting.ButtonTextLength = 11;
            this.AllocationResultSetting.ClientProcess =null;
            this.FlowLayoutPanelOriginalAllocation.SetFlowBreak(this.AllocationResultSetting, true);
            this.AllocationResultSetting.HelpContentsId = "Npc_000001";
            this.AllocationResultSetting.HelpEnabled = true;
            this.AllocationResultSetting.LabelText = "実績科目(&L)";
            this.AllocationResultSetting.LabelTextLength = 18;
            this.AllocationResultSetting.Location = new System.Drawing.Point(0, 19);
            this.AllocationResultSetting.Name = "AllocationResultSetting";
            this.AllocationResultSetting.NameTextLength = 18;
            this.AllocationResultSetting.Size = new System.Drawing.Size(294, 20);
            this.AllocationResultSetting.TabIndex = 1;
            this.AllocationResultSetting.ClickRefButton += new System.EventHandler(this.AllocationResultSetting_ClickRefButton);
            this.AllocationResultSetting.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // Line
            // 
            this.Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Line.AutoTextSize = false;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(760, 4);
            this.Line.TabIndex = 1;
            this.Line.TabStop = false;
            // 
            // TableKmk
            // 
            this.TableKmk.AutoInputMode = true;
            this.TableKmk.BodyTextHeight = 3F;
            this.TableKmk.ContextMenu = null;
            this.TableKmk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableKmk.HeadContextMenu = null;
            this.TableKmk.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TableKmk.InputFrameMode = true;
            this.TableKmk.Location = new System.Drawing.Point(0, 12);
            this.TableKmk.Margin = new System.Windows.Forms.Padding(0);
            this.TableKmk.Name = "TableKmk";
            this.TableKmk.SelectColumnsMode = true;
            this.TableKmk.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableKmk.Size = new System.Drawing.Size(760, 174);
            this.TableKmk.TabIndex = 0;
            this.TableKmk.VScrollAlwaysVisible = true;
            this.TableKmk.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.TableKmk_ClickRefButton);
            this.TableKmk.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.TableKmk.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableKmk_ValidatingCell);
            this.TableKmk.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TableKmk_LostCellFocus);
            this.TableKmk.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableKmk_EnterInputRow);
            this.TableKmk.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableKmk_LeaveInputRow);
            this.TableKmk.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.TableKmk.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableKmk_DemandCellData);
            this.TableKmk.BeganInsertingRow += new System.EventHandler(this.TableKmk_BeganInsertingRow);
            this.TableKmk.RollbackedInsertingRow += new System.EventHandler(this.TableKmk_RollbackedInsertingRow);
            this.TableKmk.RemovedRow += new TORMETO.Controls.RowEventHandler(this.TableKmk_RemovedRow);
            // 
            // InputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 666);
            this.Controls.Add(this.Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(800, 704);
            this.Name = "InputForm";
            this.Text = "配賦基準の登録";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelHeader, 0);
            this.Controls.SetChildIndex(this.Panel, 0);
            this.PanelHeader.ResumeLayout(false);
            this.Panel.ResumeLayout(false);
            this.SplitContainerTable.Panel1.ResumeLayout(false);
            this.SplitContainerTable.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTable)).EndInit();
            this.SplitContainerTable.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanelCode.ResumeLayout(false);
            this.FlowLayoutPanelCode.PerformLayout();
            this.FlowLayoutPanelOriginalAllocation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
