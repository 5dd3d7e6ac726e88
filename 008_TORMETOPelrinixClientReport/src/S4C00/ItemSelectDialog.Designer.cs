using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    partial class ItemSelectDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region PCAデザイナ用の Windows Form デザイナ生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButtonZei = new TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(186, 147);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(93, 171);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(171, 171);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(249, 171);
            // 
            // MultiRadioButtonZei
            // 
            this.MultiRadioButtonZei.AutoTopMargin = false;
            this.MultiRadioButtonZei.BindingEntity = null;
            this.MultiRadioButtonZei.ClientProcess = null;
            this.MultiRadioButtonZei.FixColumnCount = 1;
            this.MultiRadioButtonZei.GroupBoxVisible = true;
            this.MultiRadioButtonZei.ItemList.Add(new TormetoMultiRadioButton.Item("0", "税抜", 8, ""));
            this.MultiRadioButtonZei.ItemList.Add(new TormetoMultiRadioButton.Item("0", "税込", 8, ""));
            this.MultiRadioButtonZei.Location = new System.Drawing.Point(219, 97);
            this.MultiRadioButtonZei.Name = "MultiRadioButtonZei";
            this.MultiRadioButtonZei.Size = new System.Drawing.Size(102, 62);
            this.MultiRadioButtonZei.TabIndex = 104;
            this.MultiRadioButtonZei.TargetProperty = null;
            this.MultiRadioButtonZei.Text = "金額表示(&J)";
            this.MultiRadioButtonZei.XMargin = 8;
            this.MultiRadioButtonZei.YMargin = 6;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 205);
            this.Controls.Add(this.MultiRadioButtonZei);
            this.MaxItemCount = 7;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonZei, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private TormetoMultiRadioButton MultiRadioButtonZei;
    }
}
