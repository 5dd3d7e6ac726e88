/*
 * Windows form for the S7B00 balance report; it hands a new S7B00Controller to BalanceFormBase and
 * disposes its component container together with the form.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.Client.Report.Balance;

namespace TORMETO.Pelrinix.Client.Report.S7B00
{
    public class MainForm : BalanceFormBase
    {
        private System.ComponentModel.IContainer components;

        public MainForm()
            : base(new S7B00Controller())
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "S7B00MainForm";
        }
    }
}
