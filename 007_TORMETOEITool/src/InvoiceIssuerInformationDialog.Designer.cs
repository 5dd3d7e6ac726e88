using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.EITool
{
    partial class InvoiceIssuerInformationDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledTextBox LabeledTextBoxRegistratedNumber;
        private TormetoLabeledTextBox LabeledTextBoxName;
        private TormetoLabeledTextBox LabeledTextBoxKana;
        private TormetoLabeledTextBox LabeledTextBoxAddress;
        private TormetoLabeledTextBox LabeledTextBoxExpirationDate;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TormetoFlowLayoutPanel();
            this.LabeledTextBoxRegistratedNumber = new TormetoLabeledTextBox();
            this.LabeledTextBoxName = new TormetoLabeledTextBox();
            this.LabeledTextBoxKana = new TormetoLabeledTextBox();
            this.LabeledTextBoxAddress = new TormetoLabeledTextBox();
            this.LabeledTextBoxExpirationDate = new TormetoLabeledTextBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // ButtonOK
            //
            this.ButtonOK.Location = new Point(915, 290);
            this.ButtonOK.Size = new Size(72, 22);
            this.ButtonOK.Text = "OK(F5)";
            this.ButtonOK.Visible = false;
            //
            // ButtonCancel
            //
            this.ButtonCancel.Location = new Point(997, 290);
            this.ButtonCancel.Size = new Size(72, 22);
            this.ButtonCancel.Text = "閉じる";
            //
            // ButtonHelp
            //
            this.ButtonHelp.Location = new Point(997, 290);
            this.ButtonHelp.Size = new Size(72, 22);
            //
            // FlowLayoutPanel
            //
            this.FlowLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxRegistratedNumber);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxName);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxKana);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxAddress);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxExpirationDate);
            this.FlowLayoutPanel.Location = new Point(13, 52);
            this.FlowLayoutPanel.Margin = new Padding(20, 18, 20, 18);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new Size(600, 108);
            this.FlowLayoutPanel.TabIndex = 110;
            //
            // LabeledTextBoxRegistratedNumber
            //
            this.LabeledTextBoxRegistratedNumber.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxRegistratedNumber, true);
            this.LabeledTextBoxRegistratedNumber.LabelText = "事業者登録番号";
            this.LabeledTextBoxRegistratedNumber.Location = new Point(0, 0);
            this.LabeledTextBoxRegistratedNumber.MaxTextLength = 17;
            this.LabeledTextBoxRegistratedNumber.Name = "LabeledTextBoxRegistratedNumber";
            this.LabeledTextBoxRegistratedNumber.ReadOnly = true;
            this.LabeledTextBoxRegistratedNumber.Size = new Size(222, 20);
            this.LabeledTextBoxRegistratedNumber.TabIndex = 0;
            this.LabeledTextBoxRegistratedNumber.TextBackColor = SystemColors.Control;
            //
            // LabeledTextBoxName
            //
            this.LabeledTextBoxName.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxName, true);
            this.LabeledTextBoxName.LabelText = "名称";
            this.LabeledTextBoxName.Location = new Point(0, 19);
            this.LabeledTextBoxName.MaxTextLength = 80;
            this.LabeledTextBoxName.Name = "LabeledTextBoxName";
            this.LabeledTextBoxName.ReadOnly = true;
            this.LabeledTextBoxName.Size = new Size(600, 20);
            this.LabeledTextBoxName.TabIndex = 1;
            this.LabeledTextBoxName.TextBackColor = SystemColors.Control;
            //
            // LabeledTextBoxKana
            //
            this.LabeledTextBoxKana.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxKana, true);
            this.LabeledTextBoxKana.LabelText = "カナ";
            this.LabeledTextBoxKana.Location = new Point(0, 38);
            this.LabeledTextBoxKana.MaxTextLength = 80;
            this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
            this.LabeledTextBoxKana.ReadOnly = true;
            this.LabeledTextBoxKana.Size = new Size(600, 20);
            this.LabeledTextBoxKana.TabIndex = 2;
            this.LabeledTextBoxKana.TextBackColor = SystemColors.Control;
            //
            // LabeledTextBoxAddress
            //
            this.LabeledTextBoxAddress.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxAddress, true);
            this.LabeledTextBoxAddress.LabelText = "住所";
            this.LabeledTextBoxAddress.Location = new Point(0, 57);
            this.LabeledTextBoxAddress.MaxLine = 2;
            this.LabeledTextBoxAddress.MaxTextLength = 80;
            this.LabeledTextBoxAddress.Multiline = true;
            this.LabeledTextBoxAddress.Name = "LabeledTextBoxAddress";
            this.LabeledTextBoxAddress.ReadOnly = true;
            this.LabeledTextBoxAddress.Size = new Size(600, 32);
            this.LabeledTextBoxAddress.TabIndex = 3;
            this.LabeledTextBoxAddress.TextBackColor = SystemColors.Control;
            //
            // LabeledTextBoxExpirationDate
            //
            this.LabeledTextBoxExpirationDate.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxExpirationDate, true);
            this.LabeledTextBoxExpirationDate.LabelText = "状態";
            this.LabeledTextBoxExpirationDate.Location = new Point(0, 88);
            this.LabeledTextBoxExpirationDate.MaxTextLength = 80;
            this.LabeledTextBoxExpirationDate.Name = "LabeledTextBoxExpirationDate";
            this.LabeledTextBoxExpirationDate.ReadOnly = true;
            this.LabeledTextBoxExpirationDate.Size = new Size(600, 20);
            this.LabeledTextBoxExpirationDate.TabIndex = 4;
            this.LabeledTextBoxExpirationDate.TextBackColor = SystemColors.Control;
            //
            // InvoiceIssuerInformationDialog
            //
            this.AutoScaleDimensions = new SizeF(10F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelText = "閉じる";
            this.ClientSize = new Size(1083, 362);
            this.Controls.Add(this.FlowLayoutPanel);
            this.HelpVisible = false;
            this.Margin = new Padding(3);
            this.MinimumSize = new Size(1095, 392);
            this.Name = "InvoiceIssuerInformationDialog";
            this.OkText = "OK";
            this.Text = "適格請求書発行事業者情報";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
