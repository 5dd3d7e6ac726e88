using TORMETO.Controls;
namespace TORMETO.Pelrinix.Client.Report.S7300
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
        /// 必要なメソッドです - このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CommandPrintItem = new TormetoCommandItem();
            this.RangeDateYMD = new TormetoRangeDate();
            this.FlowLayoutPanelTms = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetRms = new TormetoCodeSet();
            this.LabelRmsMei = new TormetoLabel();
            this.CommandSelectMode = new TormetoCommandItem();
            this.FunctionSelectMode = new TormetoFunctionCommand();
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
            this.PelrinixInquiryTable.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.PelrinixInquiryTable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.PelrinixInquiryTable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TormetoCommandItem[] {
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
            this.panel2.Controls.Add(this.FlowLayoutPanelTms);
            this.panel2.Controls.Add(this.RangeDateYMD);
            this.panel2.Size = new System.Drawing.Size(721, 64);
            this.panel2.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.panel2.Controls.SetChildIndex(this.RangeDateYMD, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.FlowLayoutPanelTms, 0);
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
            this.FunctionBar.Commands.AddRange(new TormetoFunctionCommand[] {
            this.FunctionSelectMode});
            this.FunctionBar.Location = new System.Drawing.Point(0, 530);
            this.FunctionBar.Size = new System.Drawing.Size(742, 24);
            this.FunctionPrevious.Visible = true;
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
            // FlowLayoutPanelTms
            // 
            this.FlowLayoutPanelTms.AutoSize = true;
            this.FlowLayoutPanelTms.Controls.Add(this.CodeSetRms);
            this.FlowLayoutPanelTms.Controls.Add(this.LabelRmsMei);
            this.FlowLayoutPanelTms.Location = new System.Drawing.Point(0, 24);
            this.FlowLayoutPanelTms.Name = "FlowLayoutPanelTms";
            this.FlowLayoutPanelTms.Size = new System.Drawing.Size(428, 40);
            this.FlowLayoutPanelTms.TabIndex = 1;
            this.FlowLayoutPanelTms.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.FlowLayoutPanelTms.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.FlowLayoutPanelTms.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // CodeSetRms
            // 
            this.CodeSetRms.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.CodeSetRms.AutoTopMargin = false;
            this.CodeSetRms.ClientProcess = null;
            this.CodeSetRms.FillZeroFlag = true;
            this.CodeSetRms.GroupBoxVisible = false;
            this.CodeSetRms.LabelTopAlign = true;
            this.CodeSetRms.Location = new System.Drawing.Point(0, 0);
            this.CodeSetRms.MaxCodeLength = 15;
            this.CodeSetRms.MaxNameLength = 0;
            this.CodeSetRms.Name = "CodeSetRms";
            this.CodeSetRms.Size = new System.Drawing.Size(108, 40);
            this.CodeSetRms.TabIndex = 0;
            this.CodeSetRms.Text = "支払先コード(&B)";
            this.CodeSetRms.TrimEndMode = true;
            this.CodeSetRms.TrimStartMode = true;
            this.CodeSetRms.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetRms_ClickReferButton2);
            this.CodeSetRms.CodeTextChanged += new System.EventHandler(this.CodeSetRms_CodeTextChanged);
            this.CodeSetRms.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetRms_CodeTextValidating2);
            this.CodeSetRms.Enter += new System.EventHandler(this.CodeSetRms_Enter);
            this.CodeSetRms.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // LabelRmsMei
            // 
            this.LabelRmsMei.BasedCharacter = false;
            this.LabelRmsMei.Location = new System.Drawing.Point(116, 0);
            this.LabelRmsMei.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.LabelRmsMei.MaxLine = 2;
            this.LabelRmsMei.MaxTextLength = 52;
            this.LabelRmsMei.Name = "LabelRmsMei";
            this.LabelRmsMei.Size = new System.Drawing.Size(312, 40);
            this.LabelRmsMei.TabIndex = 2;
            this.LabelRmsMei.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX\r\nXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.LabelRmsMei.TextBoxBorder = true;
            this.LabelRmsMei.UseMnemonic = false;
            this.LabelRmsMei.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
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
            this.Text = "買掛金・未払金元帳";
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

        /// <summary>
        /// 印刷項目
        /// </summary>
        private TormetoCommandItem CommandPrintItem;
        /// <summary>
        /// 期間設定
        /// </summary>
        private TormetoRangeDate RangeDateYMD;
        /// <summary>
        /// 支払先コード
        /// </summary>
        private TormetoCodeSet CodeSetRms;
        /// <summary>
        /// 支払先名称
        /// </summary>
        private TormetoLabel LabelRmsMei;
        /// <summary>
        /// 照会切替
        /// </summary>
        private TORMETO.Controls.TormetoCommandItem CommandSelectMode;
        /// <summary>
        /// 照会切替変更
        /// </summary>
        private TormetoFunctionCommand FunctionSelectMode;
        /// <summary>
        /// 支払先・照会切替コントロールのパネル
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTms;
        /// <summary>
        /// 支払消込
        /// </summary>
        private TORMETO.Controls.TormetoCommandItem CommandKeshikomi;
    }
}
