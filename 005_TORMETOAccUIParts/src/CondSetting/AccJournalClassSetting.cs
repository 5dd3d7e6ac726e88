/*
 * Builds the control's layout: a heading line docked at the top and a settings button wired to
 * ButtonSetting_Click, on a 359 by 59 surface. After the layout is built, the constructor sets
 * ProgramName and MessageCaption to empty strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccJournalClassSetting の概要の説明です。
    /// パブリックプロパティーが追加される時は
    /// (コードの外部からのアクセスを隠蔽しなければならない場合に)BrowsableAttributeに "false"
    /// (コードの外部からのアクセスを隠蔽する必要の無い場合に)DesignerSerializationVisibilityAttributeに "Visible"
    /// をセットすること。 ※AccCondSettingのオーバーライバブルプロパティーを参照してください。
    /// </summary>
    [ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccJournalClassSetting : TORMETO.BaseFramework.UserControlBase, TORMETO.Acc.ClCommon.IAccDataBinding
    {
        private System.ComponentModel.IContainer components = null;
        private TormetoButton ButtonSetting;
        private TormetoLabeledLine Line;

        public AccJournalClassSetting()
        {
            InitializeComponent();
            ProgramName = string.Empty;
            MessageCaption = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button location set here holds only until the first paint computes one beside the
        /// end caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonSetting = new TORMETO.Controls.TormetoButton();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.SuspendLayout();
            // 
            // ButtonSetting
            // 
            this.ButtonSetting.Location = new System.Drawing.Point(247, 30);
            this.ButtonSetting.Name = "ButtonSetting";
            this.ButtonSetting.Size = new System.Drawing.Size(72, 22);
            this.ButtonSetting.TabIndex = 1;
            this.ButtonSetting.Text = "設定...";
            this.ButtonSetting.UseVisualStyleBackColor = true;
            this.ButtonSetting.Click += new System.EventHandler(this.ButtonSetting_Click);
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(359, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "仕訳区分(&J)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccJournalClassSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Line);
            this.Controls.Add(this.ButtonSetting);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccJournalClassSetting";
            this.Size = new System.Drawing.Size(359, 59);
            this.ResumeLayout(false);
        }
    }
}
