using System;
using System.Collections.Generic;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.OutputTools.Base;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CodeSet;

namespace TORMETO.Acc.Client.Journal.A190
{
    /// <summary>
    /// 自動仕訳の登録クラス
    /// </summary>
    public partial class InputForm : EntityInputForm
    {
        /// <summary>
        /// 会計用テーブルクラス
        /// </summary>
        private class AutoTableController : JournalTableController
        {
            /// <summary>
            /// 貸借区分を指定して
            /// F8キーを抑止するかどうかを取得する
            /// </summary>
            /// <param name="drCrMode">貸借区分</param>
            /// <returns>F8キーを払下げる必要がない</returns>
            protected override bool IsSuppressF8Key(DrCrMode drCrMode)
            {

                // Returns false for every debit/credit division, so this template grid never
                // suppresses the F8 key on either side, whatever the base JournalTableController
                // decides for other journal screens. The drCrMode argument is ignored; if F8 must
                // be blocked for only one side here, this override has to branch on it instead of
                // returning a constant.
                return false;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="table">対象のテーブル</param>
            /// <param name="inputClass">入力者区分</param>
            /// <param name="controller">呼出し順序制御クラス</param>
            public AutoTableController(TormetoTable table, InputProgramClass inputClass, IComp controller)
                : base(table, inputClass, controller) { }
        }

        #region Windows フォーム デザイナによって生成されたコード
        /// <summary>
        /// デザイナーサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.PanelCondition = new TORMETO.Controls.TormetoPanel();
            this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelCode = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CodeSetMasterList = new TORMETO.Controls.TormetoCodeSet();
            this.GuideLabelCode = new TORMETO.Controls.TormetoGuideLabel();
            this.LabeledTextBoxTitle = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKana = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.ContextMenuStripInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLineDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelHeader.SuspendLayout();
            this.Panel.SuspendLayout();
            this.PanelCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelCode.SuspendLayout();
            this.ContextMenuStripInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 379);
            this.FunctionBar.Size = new System.Drawing.Size(1006, 24);
            this.StateLabel.TabIndex = 0;
            // 
            // PanelHeader
            // 
            this.PanelHeader.Size = new System.Drawing.Size(1006, 22);
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.Table);
            this.Panel.Controls.Add(this.PanelCondition);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 88);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(1006, 291);
            this.Panel.TabIndex = 0;
            // 
            // Table
            // 
            this.Table.AutoInputMode = true;
            this.Table.BodyTextHeight = 2F;
            this.Table.ContextMenu = null;
            this.Table.DataRowCount = 999;
            this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Default;
            this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Table.FootTextHeight = 1F;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Table.InputFrameMode = true;
            this.Table.Location = new System.Drawing.Point(12, 111);
            this.Table.Margin = new System.Windows.Forms.Padding(2, 10, 2, 3);
            this.Table.Name = "Table";
            this.Table.SelectColumnsMode = true;
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size(982, 168);
            this.Table.TabIndex = 1;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
            this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.Table.SelectedAreaChanged += new System.EventHandler(this.Table_SelectedAreaChanged);
            this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
            // 
            // PanelCondition
            // 
            this.PanelCondition.Controls.Add(this.CalculateInfo);
            this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
            this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelCondition.Location = new System.Drawing.Point(12, 12);
            this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
            this.PanelCondition.Name = "PanelCondition";
            this.PanelCondition.Size = new System.Drawing.Size(982, 99);
            this.PanelCondition.TabIndex = 0;
            // 
            // CalculateInfo
            // 
            this.CalculateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CalculateInfo.DataRowCount = 2;
            this.CalculateInfo.Location = new System.Drawing.Point(475, 68);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(507, 29);
            this.CalculateInfo.TabIndex = 10;
            this.CalculateInfo.TabStop = false;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelCode);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxTitle);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxKana);
            this.FlowLayoutPanel.Controls.Add(this.CodeSetMgr);
            this.FlowLayoutPanel.Controls.Add(this.tormetoLabel1);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(629, 96);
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
            this.FlowLayoutPanelCode.Size = new System.Drawing.Size(629, 20);
            this.FlowLayoutPanelCode.TabIndex = 0;
            // 
            // LabeledTextBoxCode
            // 
            this.LabeledTextBoxCode.AllowTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNumeric;
            this.LabeledTextBoxCode.ClientProcess = null;
            this.LabeledTextBoxCode.DenyChars = new char[] {
        ' ',
        '　'};
            this.LabeledTextBoxCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxCode.LabelText = "コード(&C)";
            this.LabeledTextBoxCode.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxCode.MaxLabelLength = 16;
            this.LabeledTextBoxCode.MaxLength = 4;
            this.LabeledTextBoxCode.MaxTextLength = 7;
            this.LabeledTextBoxCode.Name = "LabeledTextBoxCode";
            this.LabeledTextBoxCode.Size = new System.Drawing.Size(138, 20);
            this.LabeledTextBoxCode.TabIndex = 0;
            this.LabeledTextBoxCode.TextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.LabeledTextBoxCode.Enter += new System.EventHandler(this.InputControl_Enter);
            this.LabeledTextBoxCode.Validating += new System.ComponentModel.CancelEventHandler(this.LabeledTextBoxCode_Validating);
            // 
            // CodeSetMasterList
            // 
            this.CodeSetMasterList.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNumeric;
            this.CodeSetMasterList.AutoTopMargin = false;
            this.CodeSetMasterList.ClientProcess = null;
            this.CodeSetMasterList.DenyCodeChars = new char[] {
        ' ',
        '　'};
            this.CodeSetMasterList.GroupBoxVisible = false;
            this.CodeSetMasterList.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetMasterList.LimitLength = 4;
            this.CodeSetMasterList.LimitUnicodeLength = 4;
            this.CodeSetMasterList.Location = new System.Drawing.Point(137, 0);
            this.CodeSetMasterList.MaxCodeLength = 7;
            this.CodeSetMasterList.MaxLabelLength = 16;
            this.CodeSetMasterList.MaxNameLength = 0;
            this.CodeSetMasterList.Name = "CodeSetMasterList";
            this.CodeSetMasterList.Shrink1Pixel = true;
            this.CodeSetMasterList.Size = new System.Drawing.Size(156, 20);
            this.CodeSetMasterList.TabIndex = 2;
            this.CodeSetMasterList.Text = "コード(&C)";
            this.CodeSetMasterList.ClickReferButton += new System.EventHandler(this.CodeSetMasterList_ClickReferButton);
            this.CodeSetMasterList.CodeTextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.CodeSetMasterList.CodeTextEnter += new System.EventHandler(this.InputControl_Enter);
            this.CodeSetMasterList.CodeTextValidated += new System.EventHandler(this.CodeSetMasterList_CodeTextValidated);
            // 
            // GuideLabelCode
            // 
            this.GuideLabelCode.AutoSize = true;
            this.GuideLabelCode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GuideLabelCode.BackColor = System.Drawing.SystemColors.Control;
            this.GuideLabelCode.ForeColor = System.Drawing.Color.Black;
            this.GuideLabelCode.IconType = TORMETO.Controls.TormetoGuideLabel.Icons.Error;
            this.GuideLabelCode.Location = new System.Drawing.Point(292, 1);
            this.GuideLabelCode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.GuideLabelCode.MaxTextLength = 52;
            this.GuideLabelCode.Name = "GuideLabelCode";
            this.GuideLabelCode.ShrinkHeightMode = TORMETO.Controls.ShrinkHeightMode.CompressToText;
            this.GuideLabelCode.Size = new System.Drawing.Size(337, 18);
            this.GuideLabelCode.TabIndex = 1;
            this.GuideLabelCode.Text = "登録済みのコードと重複しています。";
            this.GuideLabelCode.Visible = false;
            // 
            // LabeledTextBoxTitle
            // 
            this.LabeledTextBoxTitle.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxTitle, true);
            this.LabeledTextBoxTitle.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxTitle.KanaPartner = this.LabeledTextBoxKana;
            this.LabeledTextBoxTitle.LabelText = "自動仕訳名(&N)";
            this.LabeledTextBoxTitle.LimitLength = 34;
            this.LabeledTextBoxTitle.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxTitle.MaxLabelLength = 16;
            this.LabeledTextBoxTitle.MaxTextLength = 36;
            this.LabeledTextBoxTitle.Name = "LabeledTextBoxTitle";
            this.LabeledTextBoxTitle.Size = new System.Drawing.Size(312, 20);
            this.LabeledTextBoxTitle.TabIndex = 1;
            this.LabeledTextBoxTitle.TextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.LabeledTextBoxTitle.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // LabeledTextBoxKana
            // 
            this.LabeledTextBoxKana.ClientProcess = null;
            this.LabeledTextBoxKana.FilterTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNumeric;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxKana, true);
            this.LabeledTextBoxKana.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.LabeledTextBoxKana.LabelText = "ｶﾅ索引(&K)";
            this.LabeledTextBoxKana.LimitLength = 5;
            this.LabeledTextBoxKana.Location = new System.Drawing.Point(0, 38);
            this.LabeledTextBoxKana.MaxLabelLength = 16;
            this.LabeledTextBoxKana.MaxTextLength = 7;
            this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
            this.LabeledTextBoxKana.Size = new System.Drawing.Size(138, 20);
            this.LabeledTextBoxKana.TabIndex = 2;
            this.LabeledTextBoxKana.TextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.LabeledTextBoxKana.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // CodeSetMgr
            // 
            this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumHalf;
            this.CodeSetMgr.AllowNoSpecify = true;
            this.CodeSetMgr.AutoLabelText = true;
            this.CodeSetMgr.AutoTopMargin = false;
            this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
            this.CodeSetMgr.FillZeroFlag = true;
            this.CodeSetMgr.FillZeroLength = 3;
            this.CodeSetMgr.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNumeric;
            this.FlowLayoutPanel.SetFlowBreak(this.CodeSetMgr, true);
            this.CodeSetMgr.GroupBoxVisible = false;
            this.CodeSetMgr.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetMgr.LimitLength = 3;
            this.CodeSetMgr.LimitUnicodeLength = 32767;
            this.CodeSetMgr.Location = new System.Drawing.Point(0, 57);
            this.CodeSetMgr.MaxCodeLength = 7;
            this.CodeSetMgr.MaxLabelLength = 16;
            this.CodeSetMgr.MaxNameLength = 42;
            this.CodeSetMgr.MessageCaption = "";
            this.CodeSetMgr.Name = "CodeSetMgr";
            this.CodeSetMgr.ProgramName = "";
            this.CodeSetMgr.Shrink1Pixel = true;
            this.CodeSetMgr.Size = new System.Drawing.Size(408, 20);
            this.CodeSetMgr.TabIndex = 4;
            this.CodeSetMgr.Text = "会計区分(&M)";
            this.CodeSetMgr.TrimEndMode = true;
            this.CodeSetMgr.TrimStartMode = true;
            this.CodeSetMgr.UnspecifiedItemName = "指定なし(法人全体)";
            this.CodeSetMgr.SelectedDataChanged += new System.EventHandler(this.CodeSetMgr_SelectedDataChanged);
            this.CodeSetMgr.Enter += new System.EventHandler(this.CodeSetMgr_Enter);
            // 
            // tormetoLabel1
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.tormetoLabel1, true);
            this.tormetoLabel1.Location = new System.Drawing.Point(0, 76);
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(120, 20);
            this.tormetoLabel1.TabIndex = 3;
            // 
            // ContextMenuStripInput
            // 
            this.ContextMenuStripInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemReload,
            this.toolStripSeparator1,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuItemSelectAll,
            this.toolStripSeparator2,
            this.ContextMenuItemLineInsert,
            this.ContextMenuItemLineDel,
            this.toolStripSeparator3,
            this.ContextMenuItemLineLabel,
            this.toolStripSeparator4,
            this.ContextMenuItemLineInTran});
            this.ContextMenuStripInput.Name = "ContextMenuStripInput";
            this.ContextMenuStripInput.Size = new System.Drawing.Size(208, 226);
            // 
            // ContextMenuItemReload
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemReload, null);
            this.ContextMenuItemReload.Name = "ContextMenuItemReload";
            this.ContextMenuItemReload.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemReload.Text = "最新の情報に更新(&R)";
            this.ContextMenuItemReload.Click += new System.EventHandler(this.Reload_Click);
            // 
            // toolStripSeparator1
            // 
            CommandManager.SetCommandItem(this.toolStripSeparator1, null);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineCopy
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, null);
            this.ContextMenuItemLineCopy.Enabled = false;
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuItemLinePaste
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, null);
            this.ContextMenuItemLinePaste.Enabled = false;
            this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
            this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
            // 
            // ContextMenuItemSelectAll
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, null);
            this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
            this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
            // 
            // toolStripSeparator2
            // 
            CommandManager.SetCommandItem(this.toolStripSeparator2, null);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineInsert
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemLineInsert, null);
            this.ContextMenuItemLineInsert.Enabled = false;
            this.ContextMenuItemLineInsert.Name = "ContextMenuItemLineInsert";
            this.ContextMenuItemLineInsert.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineInsert.Text = "行挿入(&I)";
            // 
            // ContextMenuItemLineDel
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemLineDel, null);
            this.ContextMenuItemLineDel.Enabled = false;
            this.ContextMenuItemLineDel.Name = "ContextMenuItemLineDel";
            this.ContextMenuItemLineDel.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineDel.Text = "行削除(&D)";
            // 
            // toolStripSeparator3
            // 
            CommandManager.SetCommandItem(this.toolStripSeparator3, null);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineLabel
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemLineLabel, null);
            this.ContextMenuItemLineLabel.Name = "ContextMenuItemLineLabel";
            this.ContextMenuItemLineLabel.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineLabel.Text = "フセン(&L)...";
            // 
            // toolStripSeparator4
            // 
            CommandManager.SetCommandItem(this.toolStripSeparator4, null);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineInTran
            // 
            CommandManager.SetCommandItem(this.ContextMenuItemLineInTran, null);
            this.ContextMenuItemLineInTran.Name = "ContextMenuItemLineInTran";
            this.ContextMenuItemLineInTran.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineInTran.Text = "内部取引区分の設定(&I)...";
            // 
            // InputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 425);
            this.Controls.Add(this.Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(800, 462);
            this.Name = "InputForm";
            this.Text = "自動仕訳の登録";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelHeader, 0);
            this.Controls.SetChildIndex(this.Panel, 0);
            this.PanelHeader.ResumeLayout(false);
            this.Panel.ResumeLayout(false);
            this.PanelCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanelCode.ResumeLayout(false);
            this.FlowLayoutPanelCode.PerformLayout();
            this.ContextMenuStripInput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
