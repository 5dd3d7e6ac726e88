namespace TORMETO.Acc.UIParts.CondSetting
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TORMETO.Controls;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.BusinessEntity;
    using TORMETO.Acc.Shared.UIParts;
    using TORMETO.Acc.ClCommon;

    /// <summary>
    /// 会計伝票日付・範囲日付用指定コントロール
    /// </summary>
    public partial class AccRangeDateSetting : UserControlBase, IAccDataBinding
    {
        private System.ComponentModel.IContainer components = null;

        private TORMETO.Controls.TormetoLabeledLine Line;

        private TORMETO.Acc.UIParts.Date.AccRangeDate AccRangeDate;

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
            this.AccRangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(286, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "AccRangeDateSetting";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccRangeDate
            // 
            this.AccRangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.AccRangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.AccRangeDate.AutoTopMargin = false;
            this.AccRangeDate.Holidays = null;
            this.AccRangeDate.Location = new System.Drawing.Point(6, 21);
            this.AccRangeDate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.AccRangeDate.MaxLabelLength = 0;
            this.AccRangeDate.MessageCaption = "";
            this.AccRangeDate.Name = "AccRangeDate";
            this.AccRangeDate.ProgramName = "";
            this.AccRangeDate.RangeGroupBoxText = "Date";
            this.AccRangeDate.RangeGroupBoxVisible = false;
            this.AccRangeDate.Size = new System.Drawing.Size(266, 20);
            this.AccRangeDate.TabIndex = 1;
            this.AccRangeDate.YearEnabled = true;
            this.AccRangeDate.DateChangedTo += new System.EventHandler(this.AccRangeDate_DateChangedTo);
            this.AccRangeDate.DateChangedFrom += new System.EventHandler(this.AccRangeDate_DateChangedFrom);
            // 
            // AccRangeDateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AccRangeDate);
            this.Controls.Add(this.Line);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccRangeDateSetting";
            this.Size = new System.Drawing.Size(286, 49);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
