/*
 * Shows the journal report's output-condition dialog and keeps its option controls in step with
 * the chosen output method. It builds on the shared output-condition dialog base and adds a format
 * combo box and a detail-settings panel inside a flow panel. When the control is created, it
 * copies the caption from Controller into ProgramName. It also shows the omit-hojo option only
 * when Controller.InTranKind is Sub. Both control creation and every output-method change then run
 * CheckBoxEnableChange. Controller must be set before the handle is created, because
 * OnCreateControl reads it without a null check.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.NH30
{
    public class OutputConditionDialog : Acc.UIParts.Dialogs.AccOutputConditionDialogBase
    {
        // ============================================================
        //  メンバ変数定義
        // ============================================================
        #region メンバ変数定義

        /// <summary>
        /// コントロールを配置する基準のコンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds ComboBoxFormat above OutputDetailSetting; the flow break set on the combo box puts
        /// the detail settings on the next row.
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private AccComboBoxSetting ComboBoxFormat;
        private AccOutputDetailSetting OutputDetailSetting;

        #endregion

        // ============================================================
        //  プロパティ定義
        // ============================================================
        public Controller Controller { get; set; }

        // ============================================================
        //  コンストラクタ
        // ============================================================
        public OutputConditionDialog()
        {
            this.InitializeComponent();            
        }

        /// <summary>
        /// Lets the base class handle the change first, then re-applies the enabled state of the
        /// detail options.
        /// </summary>
        protected override void OnOutputMethodChanged(EventArgs e)
        {
            base.OnOutputMethodChanged(e);

            this.CheckBoxEnableChange();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

        }

        protected override void OnCreateControl()
        {
            // The setup runs only when a window handle exists and the form is not disposed;
            // otherwise it is skipped, but the base method still runs.
            if (!this.IsDisposed
                && this.IsHandleCreated)
            {
                this.ProgramName = this.Controller.Caption;

                // Visible only when the transaction kind is Sub; every other kind hides the
                // omit-hojo option.
                this.OutputDetailSetting.IsOmitHojoVisible =
                    this.Controller.InTranKind == InTranKind.Sub ? true : false;

                this.CheckBoxEnableChange();
            }

            base.OnCreateControl();
        }

        /// <summary>
        /// 印刷帳票
        /// </summary>
        private void CheckBoxEnableChange()
        {

                // Casts the base selection to OutputMethodType; a value matching none of the four
                // cases leaves the controls as they were.
                switch ((OutputMethodType)base.SelectedOutputMethodType)
                {
                    case OutputMethodType.OutputPreviewWithPrint:
                        this.OutputDetailSetting.IsCompanyNameEnable = true;
                        // Page number is the only flag that differs between cases: it is disabled
                        // for preview-with-print and enabled for the other three.
                        this.OutputDetailSetting.IsPageNumEnable = false;
                        this.OutputDetailSetting.IsOutputDateEnable = true;
                        this.OutputDetailSetting.IsOutputUserEnable = true;
                        this.OutputDetailSetting.IsOutput0YenEnable = true;
                        this.OutputDetailSetting.IsOmitHojoEnable = true;

                        // The format combo box ends up disabled for every handled method.
                        this.ComboBoxFormat.Enabled = false;

                        break;
                    case OutputMethodType.OutputPreview:
                        this.OutputDetailSetting.IsCompanyNameEnable = true;
                        this.OutputDetailSetting.IsPageNumEnable = true;
                        this.OutputDetailSetting.IsOutputDateEnable = true;
                        this.OutputDetailSetting.IsOutputUserEnable = true;
                        this.OutputDetailSetting.IsOutput0YenEnable = true;
                        this.OutputDetailSetting.IsOmitHojoEnable = true;

                        this.ComboBoxFormat.Enabled = false;

                        break;
                    case OutputMethodType.OutputAndPrint:
                        this.OutputDetailSetting.IsCompanyNameEnable = true;
                        this.OutputDetailSetting.IsPageNumEnable = true;
                        this.OutputDetailSetting.IsOutputDateEnable = true;
                        this.OutputDetailSetting.IsOutputUserEnable = true;
                        this.OutputDetailSetting.IsOutput0YenEnable = true;
                        this.OutputDetailSetting.IsOmitHojoEnable = true;

                        this.ComboBoxFormat.Enabled = false;

                        break;
                    // テキスト、Excelファイル
                    case OutputMethodType.OutputFile:
                        this.OutputDetailSetting.IsCompanyNameEnable = true;
                        this.OutputDetailSetting.IsPageNumEnable = true;
                        this.OutputDetailSetting.IsOutputDateEnable = true;
                        this.OutputDetailSetting.IsOutputUserEnable = true;
                        this.OutputDetailSetting.IsOutput0YenEnable = true;
                        this.OutputDetailSetting.IsOmitHojoEnable = true;

                        this.ComboBoxFormat.Enabled = false;
                        break;

                }

        }

        // ============================================================
        //!<summary>
        //  リソースの後始末
        //</summary>
        //!<param name="disposing">マネージドリソースも廃棄されていれば真</param>
        // ------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose, not from a finalizer;
            // base.Dispose runs in both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions the inherited buttons, hides the text-file option and shows Excel, and hides
        /// CheckOutputDetails. Each SetChildIndex(…, 0) call moves its control to the front, so the
        /// last call (OutputHeader) ends up on top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ComboBoxFormat = new TORMETO.Acc.UIParts.CondSetting.AccComboBoxSetting();
            this.OutputDetailSetting = new TORMETO.Acc.UIParts.CondSetting.AccOutputDetailSetting();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPaperTitleSetting
            // 
            this.ButtonPaperTitleSetting.Location = new System.Drawing.Point(108, 239);
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Location = new System.Drawing.Point(12, 187);
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point(12, 239);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // OutputMethodExcelFile
            // 
            this.OutputMethodExcelFile.Visible = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(230, 239);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(308, 239);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(386, 239);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.ComboBoxFormat);
            this.FlowLayoutPanel.Controls.Add(this.OutputDetailSetting);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 103);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(446, 126);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // ComboBoxFormat
            // 
            this.ComboBoxFormat.ClientProcess = null;
            this.ComboBoxFormat.ComboBoxConditionItemType = TORMETO.Acc.UIParts.CondSetting.ComboBoxConditionItemType.OutputFormat;
            this.ComboBoxFormat.ComboBoxSelectedIndex = -1;
            this.ComboBoxFormat.ControlText = "書式(&F)";
            this.ComboBoxFormat.EditButtonSupport = false;
            this.FlowLayoutPanel.SetFlowBreak(this.ComboBoxFormat, true);
            this.ComboBoxFormat.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxFormat.Location = new System.Drawing.Point(0, 0);
            this.ComboBoxFormat.MaxTextLength = 70;
            this.ComboBoxFormat.MessageCaption = "";
            this.ComboBoxFormat.Name = "ComboBoxFormat";
            this.ComboBoxFormat.ProgramName = "";
            this.ComboBoxFormat.SelectedIndex = -1;
            this.ComboBoxFormat.SelectedItem = null;
            this.ComboBoxFormat.SelectedText = "";
            this.ComboBoxFormat.SelectedValue = null;
            this.ComboBoxFormat.SelfCheckItemFunc = null;
            this.ComboBoxFormat.Size = new System.Drawing.Size(446, 49);
            this.ComboBoxFormat.TabIndex = 0;
            // 
            // OutputDetailSetting
            // 
            this.OutputDetailSetting.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.OutputDetailSetting.IsAfter2PageEnable = true;
            this.OutputDetailSetting.IsApproveEnable = true;
            this.OutputDetailSetting.IsBSCrosswiseEnable = true;
            this.OutputDetailSetting.IsBudgetDateEnable = true;
            this.OutputDetailSetting.IsBuEnable = true;
            this.OutputDetailSetting.IsChangingPageByKmkEnable = true;
            this.OutputDetailSetting.IsChangingPageByMonthlyEnable = true;
            this.OutputDetailSetting.IsChangingPageBySlipEnable = true;
            this.OutputDetailSetting.IsCollectEnable = true;
            this.OutputDetailSetting.IsCompanyNameEnable = true;
            this.OutputDetailSetting.IsCompanyNameVisible = true;
            this.OutputDetailSetting.IsDelLineEnable = true;
            this.OutputDetailSetting.IsInputDateEnable = true;
            this.OutputDetailSetting.IsInputUserEnable = true;
            this.OutputDetailSetting.IsInTranEnable = true;
            this.OutputDetailSetting.IsKmkFormalNameEnable = true;
            this.OutputDetailSetting.IsLabelEnable = true;
            this.OutputDetailSetting.IsMgrEnable = true;
            this.OutputDetailSetting.IsMoneyListEnable = true;
            this.OutputDetailSetting.IsOmitBuGroupEnable = true;
            this.OutputDetailSetting.IsOmitHojoEnable = true;
            this.OutputDetailSetting.IsOmitHojoVisible = true;
            this.OutputDetailSetting.IsOutput0YenEnable = true;
            this.OutputDetailSetting.IsOutput0YenVisible = true;
            this.OutputDetailSetting.IsOutputDateEnable = true;
            this.OutputDetailSetting.IsOutputDateVisible = true;
            this.OutputDetailSetting.IsOutputUserEnable = true;
            this.OutputDetailSetting.IsOutputUserVisible = true;
            this.OutputDetailSetting.IsPageNumEnable = true;
            this.OutputDetailSetting.IsPageNumVisible = true;
            this.OutputDetailSetting.IsRatioEnable = true;
            this.OutputDetailSetting.IsRemarkEnable = true;
            this.OutputDetailSetting.IsTitleEnable = true;
            this.OutputDetailSetting.IsTotalLineEnable = true;
            this.OutputDetailSetting.IsTwoLineEnable = true;
            this.OutputDetailSetting.IsVersionEnable = true;
            this.OutputDetailSetting.Location = new System.Drawing.Point(0, 48);
            this.OutputDetailSetting.MessageCaption = "";
            this.OutputDetailSetting.Name = "OutputDetailSetting";
            this.OutputDetailSetting.ProgramName = "";
            this.OutputDetailSetting.Size = new System.Drawing.Size(446, 78);
            this.OutputDetailSetting.TabIndex = 2;
            // 
            // OutputConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CheckOutputDetailsVisible = false;
            this.ClientSize = new System.Drawing.Size(470, 295);
            this.Controls.Add(this.FlowLayoutPanel);
            this.ExcelVisible = true;
            this.Name = "OutputConditionDialog";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.ButtonPaperTitleSetting, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
            this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.OutputHeader, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
