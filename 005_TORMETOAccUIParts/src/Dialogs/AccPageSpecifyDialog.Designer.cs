namespace TORMETO.Acc.UIParts.Dialogs
{
    public class AccPageSpecifyDialog : TORMETO.UITools.TormetoDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AccPageSpecifyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ページ(&p) を取得または設定します。
        /// </summary>
        public int Page
        {
            get { return (int)LabeledNumericUpDown.Value; }
            set { LabeledNumericUpDown.Value = (decimal)value; }
        }


        /// <summary>
        /// 指定できる最大ページを取得または設定します。
        /// </summary>
        public int MaximumPage
        {
            get { return (int)LabeledNumericUpDown.Maximum; }
            set { LabeledNumericUpDown.Maximum = (decimal)value; }
        }


        /// <summary>
        /// 指定できる最小ページを取得または設定します。
        /// </summary>
        public int MinimumPage
        {
            get { return (int)LabeledNumericUpDown.Minimum; }
            set { LabeledNumericUpDown.Minimum = (decimal)value; }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledNumericUpDown = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(21, 42);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonOK.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(99, 42);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(99, 42);
            // 
            // LabeledNumericUpDown
            // 
            this.LabeledNumericUpDown.LabelText = "ページ(&P)";
            this.LabeledNumericUpDown.Location = new System.Drawing.Point(9, 9);
            this.LabeledNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.LabeledNumericUpDown.MaxLabelLength = 12;
            this.LabeledNumericUpDown.MaxTextLength = 15;
            this.LabeledNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDown.Name = "LabeledNumericUpDown";
            this.LabeledNumericUpDown.Size = new System.Drawing.Size(162, 20);
            this.LabeledNumericUpDown.TabIndex = 0;
            this.LabeledNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // AccPageSpecifyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(183, 76);
            this.Controls.Add(this.LabeledNumericUpDown);
            this.HelpVisible = false;
            this.Name = "AccPageSpecifyDialog";
            this.StatusBarVisible = false;
            this.Text = "ページ指定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.LabeledNumericUpDown, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDown;
    }
}
