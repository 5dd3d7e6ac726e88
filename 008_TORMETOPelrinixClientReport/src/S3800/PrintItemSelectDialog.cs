/*
 * Extends the inherited item-selection dialog with a labeled combo box of three item-code choices
 * placed in the base group box, moves the inherited buttons below it and caps the item count at
 * 12.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S3800
{
    /// <summary>
    /// 商品名選択ダイアログ
    /// </summary>
    public class PrintItemSelectDialog : PelrinixItemSelectDialog
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts with no selection (SelectedIndex -1) until the user picks one.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox tormetoLabeledComboBox1;

        #region コンストラクタ

        public PrintItemSelectDialog()
        {
            // Builds the combo box and adjusts inherited controls the base constructor created.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, disposing the inherited controls.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoLabeledComboBox1 = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Controls.Add(this.tormetoLabeledComboBox1);
            this.tormetoGroupBox.Size = new System.Drawing.Size(220, 258);
            this.tormetoGroupBox.Text = "印字要・不要(&A)";
            this.tormetoGroupBox.Controls.SetChildIndex(this.tormetoLabeledComboBox1, 0);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(11, 280);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(89, 280);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(167, 280);
            // 
            // tormetoLabeledComboBox1
            // 
            this.tormetoLabeledComboBox1.DropDownWidth = 120;
            this.tormetoLabeledComboBox1.Items.AddRange(new object[] {
            "自社ｺｰﾄﾞ",
            "先方ｺｰﾄﾞ",
            "先方ｺｰﾄﾞ優先"});
            this.tormetoLabeledComboBox1.LabelText = "商品コード";
            this.tormetoLabeledComboBox1.Location = new System.Drawing.Point(11, 226);
            this.tormetoLabeledComboBox1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoLabeledComboBox1.MaxLabelLength = 13;
            this.tormetoLabeledComboBox1.Name = "tormetoLabeledComboBox1";
            this.tormetoLabeledComboBox1.SelectedIndex = -1;
            this.tormetoLabeledComboBox1.SelectedItem = null;
            this.tormetoLabeledComboBox1.SelectedText = "";
            this.tormetoLabeledComboBox1.SelectedValue = null;
            this.tormetoLabeledComboBox1.Size = new System.Drawing.Size(198, 20);
            this.tormetoLabeledComboBox1.TabIndex = 1;
            // 
            // PrintItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(251, 314);
            this.MaxItemCount = 12;
            this.Name = "PrintItemSelectDialog";
            this.Text = "印字内容";
            this.tormetoGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
