namespace TORMETO.Pelrinix.Client.Report.H7300
{
    partial class MainForm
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CommandPrintItem = new TORMETO.Controls.TormetoCommandItem();
            this.RangeDateYMD = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetTms = new TORMETO.Controls.TormetoCodeSet();
            this.FlowLayoutPanelTms = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelTmsMei = new TORMETO.Controls.TormetoLabel();
            this.CommandSelectMode = new TORMETO.Controls.TormetoCommandItem();
            this.FunctionSelectMode = new TORMETO.Controls.TormetoFunctionCommand();
            this.CommandKeshikomi = new TORMETO.Controls.TormetoCommandItem();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.FlowLayoutPanelTms.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(721, 356);
            this.PelrinixInquiryTable.SplitterDistance = 597;
            this.PelrinixInquiryTable.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.PelrinixInquiryTable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.PelrinixInquiryTable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandPrintItem,
            this.CommandSelectMode,
            this.CommandKeshikomi});
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(742, 459);
            this.tormetoPanel1.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.tormetoPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.tormetoPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDateYMD);
            this.panel2.Controls.Add(this.FlowLayoutPanelTms);
            this.panel2.Size = new System.Drawing.Size(721, 64);
            this.panel2.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.panel2.Controls.SetChildIndex(this.FlowLayoutPanelTms, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDateYMD, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(637, 0);
            this.ButtonCalc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 91);
            this.panelInquiryTable.Size = new System.Drawing.Size(721, 356);
            this.panelInquiryTable.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.panelInquiryTable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.panelInquiryTable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionSelectMode});
            this.FunctionBar.Location = new System.Drawing.Point(0, 530);
            this.FunctionBar.Size = new System.Drawing.Size(742, 24);
            this.FunctionBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // FunctionPrevious
            // 
            this.FunctionPrevious.Visible = true;
            // 
            // FunctionNext
            // 
            this.FunctionNext.Visible = true;
            // 
            // CommandPrintItem
            // 
            this.CommandPrintItem.CommandName = "CommandPrintItem";
            // 
            // RangeDateYMD
            // 
            this.RangeDateYMD.AutoTopMargin = false;
            this.RangeDateYMD.ClientProcess = null;
            this.RangeDateYMD.Holidays = null;
            this.RangeDateYMD.Location = new System.Drawing.Point(0, 0);
            this.RangeDateYMD.Name = "RangeDateYMD";
            this.RangeDateYMD.RangeGroupBoxText = "集計期間(&A)";
            this.RangeDateYMD.RangeGroupBoxVisible = false;
            this.RangeDateYMD.Size = new System.Drawing.Size(386, 20);
            this.RangeDateYMD.TabIndex = 0;
            this.RangeDateYMD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // CodeSetTms
            // 
            this.CodeSetTms.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Hankaku;
            this.CodeSetTms.AutoTopMargin = false;
            this.CodeSetTms.ClientProcess = null;
            this.CodeSetTms.FillZeroFlag = true;
            this.CodeSetTms.GroupBoxVisible = false;
            this.CodeSetTms.LabelTopAlign = true;
            this.CodeSetTms.Location = new System.Drawing.Point(0, 0);
            this.CodeSetTms.MaxCodeLength = 15;
            this.CodeSetTms.MaxNameLength = 0;
            this.CodeSetTms.Name = "CodeSetTms";
            this.CodeSetTms.Size = new System.Drawing.Size(108, 40);
            this.CodeSetTms.TabIndex = 0;
            this.CodeSetTms.Text = "得意先コード(&B)";
            this.CodeSetTms.TrimEndMode = true;
            this.CodeSetTms.TrimStartMode = true;
            this.CodeSetTms.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetTms_ClickReferButton2);
            this.CodeSetTms.CodeTextChanged += new System.EventHandler(this.CodeSetTms_CodeTextChanged);
            this.CodeSetTms.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetTms_CodeTextValidating2);
            this.CodeSetTms.Enter += new System.EventHandler(this.CodeSetTms_Enter);
            this.CodeSetTms.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // FlowLayoutPanelTms
            // 
            this.FlowLayoutPanelTms.AutoSize = true;
            this.FlowLayoutPanelTms.Controls.Add(this.CodeSetTms);
            this.FlowLayoutPanelTms.Controls.Add(this.LabelTmsMei);
            this.FlowLayoutPanelTms.Location = new System.Drawing.Point(0, 24);
            this.FlowLayoutPanelTms.Name = "FlowLayoutPanelTms";
            this.FlowLayoutPanelTms.Size = new System.Drawing.Size(428, 40);
            this.FlowLayoutPanelTms.TabIndex = 1;
            this.FlowLayoutPanelTms.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.FlowLayoutPanelTms.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.FlowLayoutPanelTms.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // LabelTmsMei
            // 
            this.LabelTmsMei.BasedCharacter = false;
            this.LabelTmsMei.Location = new System.Drawing.Point(116, 0);
            this.LabelTmsMei.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.LabelTmsMei.MaxLine = 2;
            this.LabelTmsMei.MaxTextLength = 52;
            this.LabelTmsMei.Name = "LabelTmsMei";
            this.LabelTmsMei.Size = new System.Drawing.Size(312, 40);
            this.LabelTmsMei.TabIndex = 2;
            this.LabelTmsMei.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX\r\nXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.LabelTmsMei.TextBoxBorder = true;
            this.LabelTmsMei.UseMnemonic = false;
            this.LabelTmsMei.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // CommandSelectMode
            // 
            this.CommandSelectMode.CommandName = "CommandSelectMode";
            // 
            // FunctionSelectMode
            // 
            this.CommandManager.SetCommandItem(this.FunctionSelectMode, this.CommandSelectMode);
            this.FunctionSelectMode.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionSelectMode.Tag = null;
            this.FunctionSelectMode.Text = "照会切替";
            // 
            // CommandKeshikomi
            // 
            this.CommandKeshikomi.CommandName = "CommandKeshikomi";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 576);
            this.MinimumSize = new System.Drawing.Size(750, 370);
            this.MovePreviousNextSupport = true;
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.SplitterDistance = 597;
            this.Text = "得意先元帳";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.FlowLayoutPanelTms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TORMETO.Controls.TormetoCommandItem CommandPrintItem;
        private TORMETO.Controls.TormetoRangeDate RangeDateYMD;
        private TORMETO.Controls.TormetoCodeSet CodeSetTms;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTms;
        private TORMETO.Controls.TormetoCommandItem CommandSelectMode;
        private TORMETO.Controls.TormetoFunctionCommand FunctionSelectMode;
        private TORMETO.Controls.TormetoLabel LabelTmsMei;
        private TORMETO.Controls.TormetoCommandItem CommandKeshikomi;
	}
}
