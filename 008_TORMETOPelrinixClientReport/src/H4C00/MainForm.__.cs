/*
 * Builds the condition strip above the inquiry table: a flow panel that stacks a date range over a
 * seven-item slip-type radio group, plus a tax-basis label, all placed into panel2, which the base
 * form supplies. The order of the radio items is the index order that GetSelectedDenku maps back
 * to slip types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The panel of RangeDate
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel1;

        /// <summary>
        /// Calendar of two dates
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;

        /// <summary>
        /// Multi-RadioButton of slip types
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonDenku;

        /// <summary>
        /// The label of Kingaku
        /// </summary>
        private TormetoLabel tormetoLabelKingaku;

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components; the MainForm constructor does, so it
            // can only be null if disposal happens before that step.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタを使用して変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabelKingaku = new TORMETO.Controls.TormetoLabel();
            this.MultiRadioButtonDenku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.FlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(661, 374);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 461);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.FlowLayoutPanel1);
            this.panel2.Controls.Add(this.tormetoLabelKingaku);
            this.panel2.Size = new System.Drawing.Size(661, 62);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabelKingaku, 0);
            this.panel2.Controls.SetChildIndex(this.FlowLayoutPanel1, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(577, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Size = new System.Drawing.Size(661, 374);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 532);
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.GengoYear_NendoKaishi;
            this.RangeDate.ClientProcess = null;
            this.FlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 12;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(410, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // tormetoLabelKingaku
            // 
            this.tormetoLabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoLabelKingaku.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabelKingaku.Location = new System.Drawing.Point(564, 42);
            this.tormetoLabelKingaku.MaxTextLength = 16;
            this.tormetoLabelKingaku.Name = "tormetoLabelKingaku";
            this.tormetoLabelKingaku.Size = new System.Drawing.Size(96, 20);
            this.tormetoLabelKingaku.TabIndex = 28;
            this.tormetoLabelKingaku.Text = "【金額：税抜】";
            this.tormetoLabelKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MultiRadioButtonDenku
            // 
            this.MultiRadioButtonDenku.AutoTopMargin = false;
            this.MultiRadioButtonDenku.BindingEntity = null;
            this.MultiRadioButtonDenku.ClientProcess = null;
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "掛売上", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "現収", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "カード", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "その他", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "ｸﾚｼﾞｯﾄ", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仮納品", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "契約", 8, ""));
            this.MultiRadioButtonDenku.Location = new System.Drawing.Point(0, 25);
            this.MultiRadioButtonDenku.Margin = ((System.Windows.Forms.Padding)(new System.Windows.Forms.Padding(0, 6, 0, 0)));
            this.MultiRadioButtonDenku.MaxLabelLength = 12;
            this.MultiRadioButtonDenku.Name = "MultiRadioButtonDenku";
            this.MultiRadioButtonDenku.Size = new System.Drawing.Size(482, 20);
            this.MultiRadioButtonDenku.TabIndex = 1;
            this.MultiRadioButtonDenku.TargetProperty = null;
            this.MultiRadioButtonDenku.Text = "出力対象(&D)";
            this.MultiRadioButtonDenku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);
            // 
            // FlowLayoutPanel1
            // 
            this.FlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.FlowLayoutPanel1.Controls.Add(this.MultiRadioButtonDenku);
            this.FlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new System.Drawing.Size(491, 62);
            this.FlowLayoutPanel1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 578);
            this.MinimumSize = new System.Drawing.Size(630, 380);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "売上順位表-得意先別・売上順位表";
            this.TitleString = "得意先別・売上順位表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.FlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
