namespace TORMETO.Acc.UIParts.CondSetting
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TORMETO.Controls;
    using TORMETO.BaseFramework;
    using TORMETO.Acc.Shared.UIParts;
    using TORMETO.Acc.ClCommon;

    /// <summary>
    /// 会計金額用範囲指定コントロールクラス
    /// </summary>
    public partial class AccRangeMoney : UserControlBase, IAccDataBinding
    {
        private System.ComponentModel.IContainer components = null;

        private TORMETO.Controls.TormetoLabeledLine Line;

        private TORMETO.Controls.TormetoLabel Label;

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;

        private TORMETO.Controls.TormetoMoneyBox MoneyBoxFrom;

        private TORMETO.Controls.TormetoMoneyBox MoneyBoxTo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.Label = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MoneyBoxFrom = new TORMETO.Controls.TormetoMoneyBox();
            this.MoneyBoxTo = new TORMETO.Controls.TormetoMoneyBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(264, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "金額(&A)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label
            // 
            this.Label.Location = new System.Drawing.Point(107, 0);
            this.Label.MaxTextLength = 6;
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(36, 20);
            this.Label.TabIndex = 1;
            this.Label.Text = "～";
            this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MoneyBoxFrom);
            this.FlowLayoutPanel.Controls.Add(this.Label);
            this.FlowLayoutPanel.Controls.Add(this.MoneyBoxTo);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(251, 20);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // MoneyBoxFrom
            // 
            this.MoneyBoxFrom.AllowMinus = true;
            this.MoneyBoxFrom.CellValue = ((object)(-99999999999m));
            this.MoneyBoxFrom.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MoneyBoxFrom.Location = new System.Drawing.Point(0, 0);
            this.MoneyBoxFrom.MaxLength = 15;
            this.MoneyBoxFrom.MaxLimit = 999999999999m;
            this.MoneyBoxFrom.MaxTextLength = 18;
            this.MoneyBoxFrom.MinLimit = -99999999999m;
            this.MoneyBoxFrom.Money = -99999999999m;
            this.MoneyBoxFrom.Name = "MoneyBoxFrom";
            this.MoneyBoxFrom.Size = new System.Drawing.Size(108, 20);
            this.MoneyBoxFrom.TabIndex = 0;
            this.MoneyBoxFrom.Text = "-99,999,999,999";
            // 
            // MoneyBoxTo
            // 
            this.MoneyBoxTo.AllowMinus = true;
            this.MoneyBoxTo.CellValue = ((object)(999999999999m));
            this.MoneyBoxTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MoneyBoxTo.Location = new System.Drawing.Point(143, 0);
            this.MoneyBoxTo.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.MoneyBoxTo.MaxLength = 15;
            this.MoneyBoxTo.MaxLimit = 999999999999m;
            this.MoneyBoxTo.MaxTextLength = 18;
            this.MoneyBoxTo.MinLimit = -99999999999m;
            this.MoneyBoxTo.Money = 999999999999m;
            this.MoneyBoxTo.Name = "MoneyBoxTo";
            this.MoneyBoxTo.Size = new System.Drawing.Size(108, 20);
            this.MoneyBoxTo.TabIndex = 2;
            this.MoneyBoxTo.Text = "999,999,999,999";
            // 
            // AccRangeMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Name = "AccRangeMoney";
            this.Size = new System.Drawing.Size(264, 49);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
