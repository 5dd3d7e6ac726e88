/*
 * Balance report form for H7B00 that passes a new H7B00Controller to BalanceFormBase and disposes
 * its components container when the form is disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Pelrinix.Client.Report.Balance;

namespace TORMETO.Pelrinix.Client.Report.H7B00
{
    public class MainForm : BalanceFormBase
    {
        private System.ComponentModel.IContainer components;

        public MainForm()
            : base(new H7B00Controller())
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
            this.Text = "H7B00MainForm";
        }
    }
}
