using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        ///   </summary>
        private void InitializeComponent()
        {
            this.RangeDateOrder = new TORMETO.Controls.TormetoRangeDate();
            this.LabelKingaku = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
            PelrinixInquiryTable.Size = new System.Drawing.Size(772, 207);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.LabelKingaku);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(21, 19, 21, 19);
            this.tormetoPanel1.Size = new System.Drawing.Size(804, 310);
            this.tormetoPanel1.Controls.SetChildIndex(this.LabelKingaku, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.panel2, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.panelInquiryTable, 0);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDateOrder);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.panel2.Size = new System.Drawing.Size(772, 26);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDateOrder, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(660, 0);
            this.ButtonCalc.Size = new System.Drawing.Size(112, 25);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(16, 89);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.panelInquiryTable.Size = new System.Drawing.Size(772, 207);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 376);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(804, 30);
            // 
            // RangeDateOrder
            // 
            this.RangeDateOrder.AllowEmpty = true;
            this.RangeDateOrder.AutoTopMargin = false;
            this.RangeDateOrder.ClientProcess = null;
            this.RangeDateOrder.Holidays = null;
            this.RangeDateOrder.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateOrder.Location = new System.Drawing.Point(0, 0);
            this.RangeDateOrder.MaxLabelLength = 11;
            this.RangeDateOrder.Name = "RangeDateOrder";
            this.RangeDateOrder.RangeGroupBoxText = "決定日(&A)";
            this.RangeDateOrder.RangeGroupBoxVisible = false;
            this.RangeDateOrder.Size = new System.Drawing.Size(468, 23);
            this.RangeDateOrder.TabIndex = 0;
            // 
            // LabelKingaku
            // 
            this.LabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelKingaku.ForeColor = System.Drawing.Color.Blue;
            this.LabelKingaku.Location = new System.Drawing.Point(660, 64);
            this.LabelKingaku.Margin = new System.Windows.Forms.Padding(0, 22, 0, 0);
            this.LabelKingaku.MaxTextLength = 17;
            this.LabelKingaku.Name = "LabelKingaku";
            this.LabelKingaku.Size = new System.Drawing.Size(136, 23);
            this.LabelKingaku.TabIndex = 28;
            this.LabelKingaku.Text = "【金額：税抜】";
            this.LabelKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 432);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MinimumSize = new System.Drawing.Size(811, 465);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "商魂 見積集計表";
            this.TitleString = "得意先別・見積集計表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        /// <summary>決定日</summary>
        private TormetoRangeDate RangeDateOrder;
        private TormetoLabel LabelKingaku;
    }
}
