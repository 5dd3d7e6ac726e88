namespace TORMETO.Pelrinix.Client.Report.HP300
{
    partial class ConditionDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonType;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTarget;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxCompare;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonRank;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox NumberBoxRank;
        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxTarget = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxCompare = new TORMETO.Controls.TormetoLabeledComboBox();
            this.MultiRadioButtonRank = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.NumberBoxRank = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 301);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(564, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.SelectedIndex = 0;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(330, 405);
            this.ButtonOK.Text = "画面出力(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(426, 405);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(504, 405);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonType);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonRank);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.NumberBoxRank);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabel1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 12);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(572, 232);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // MultiRadioButtonType
            // 
            this.MultiRadioButtonType.AutoTextSize = false;
            this.MultiRadioButtonType.BindingEntity = null;
            this.MultiRadioButtonType.ClientProcess = null;
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "得意先", 10, ""));
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "商品", 8, ""));
            this.MultiRadioButtonType.LabeledLineVisible = true;
            this.MultiRadioButtonType.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonType.Name = "MultiRadioButtonType";
            this.MultiRadioButtonType.Size = new System.Drawing.Size(176, 40);
            this.MultiRadioButtonType.TabIndex = 0;
            this.MultiRadioButtonType.TargetProperty = null;
            this.MultiRadioButtonType.Text = "集計対象(&A)";
            this.MultiRadioButtonType.XMargin = 6;
            this.MultiRadioButtonType.YMargin = 6;
            this.MultiRadioButtonType.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonType_SelectedValueChanged);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxCompare);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(187, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(383, 65);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(377, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "期間(&B)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxTarget
            // 
            this.LabeledComboBoxTarget.ClientProcess = null;
            this.LabeledComboBoxTarget.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxTarget, true);
            this.LabeledComboBoxTarget.LabelText = "対象期間";
            this.LabeledComboBoxTarget.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxTarget.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxTarget.MaxTextLength = 26;
            this.LabeledComboBoxTarget.Name = "LabeledComboBoxTarget";
            this.LabeledComboBoxTarget.SelectedIndex = -1;
            this.LabeledComboBoxTarget.SelectedItem = null;
            this.LabeledComboBoxTarget.SelectedText = "";
            this.LabeledComboBoxTarget.SelectedValue = null;
            this.LabeledComboBoxTarget.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxTarget.TabIndex = 1;
            // 
            // LabeledComboBoxCompare
            // 
            this.LabeledComboBoxCompare.ClientProcess = null;
            this.LabeledComboBoxCompare.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxCompare, true);
            this.LabeledComboBoxCompare.LabelText = "比較期間";
            this.LabeledComboBoxCompare.Location = new System.Drawing.Point(6, 45);
            this.LabeledComboBoxCompare.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledComboBoxCompare.MaxTextLength = 26;
            this.LabeledComboBoxCompare.Name = "LabeledComboBoxCompare";
            this.LabeledComboBoxCompare.SelectedIndex = -1;
            this.LabeledComboBoxCompare.SelectedItem = null;
            this.LabeledComboBoxCompare.SelectedText = "";
            this.LabeledComboBoxCompare.SelectedValue = null;
            this.LabeledComboBoxCompare.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxCompare.TabIndex = 2;
            // 
            // MultiRadioButtonRank
            // 
            this.MultiRadioButtonRank.AutoTextSize = false;
            this.MultiRadioButtonRank.BindingEntity = null;
            this.MultiRadioButtonRank.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButtonRank, true);
            this.MultiRadioButtonRank.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "アップ", 10, ""));
            this.MultiRadioButtonRank.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "ダウン", 10, ""));
            this.MultiRadioButtonRank.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "アップダウン", 16, ""));
            this.MultiRadioButtonRank.LabeledLineVisible = true;
            this.MultiRadioButtonRank.Location = new System.Drawing.Point(0, 73);
            this.MultiRadioButtonRank.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonRank.Name = "MultiRadioButtonRank";
            this.MultiRadioButtonRank.Size = new System.Drawing.Size(564, 40);
            this.MultiRadioButtonRank.TabIndex = 2;
            this.MultiRadioButtonRank.TargetProperty = null;
            this.MultiRadioButtonRank.Text = "ランク変動(&C)";
            this.MultiRadioButtonRank.XMargin = 6;
            this.MultiRadioButtonRank.YMargin = 6;
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 121);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(564, 20);
            this.tormetoLabeledLine2.TabIndex = 3;
            this.tormetoLabeledLine2.Text = "ランク差(&D)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumberBoxRank
            // 
            this.NumberBoxRank.CellValue = "0";
            this.NumberBoxRank.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxRank.Location = new System.Drawing.Point(6, 141);
            this.NumberBoxRank.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.NumberBoxRank.MaxLength = 1;
            this.NumberBoxRank.MaxLimit = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.NumberBoxRank.MaxTextLength = 3;
            this.NumberBoxRank.Name = "NumberBoxRank";
            this.NumberBoxRank.Size = new System.Drawing.Size(18, 20);
            this.NumberBoxRank.TabIndex = 4;
            this.NumberBoxRank.TableType = typeof(string);
            this.NumberBoxRank.Text = "0";
            this.NumberBoxRank.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumberBoxRank.ZeroSuppress = false;
            // 
            // tormetoLabel1
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabel1, true);
            this.tormetoLabel1.Location = new System.Drawing.Point(29, 140);
            this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel1.MaxTextLength = 30;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(180, 20);
            this.tormetoLabel1.TabIndex = 5;
            this.tormetoLabel1.Text = "ランク以上変動があったもの";
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 169);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(469, 63);
            this.PelrinixBunruiItems.TabIndex = 7;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(469, 169);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(1, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.tormetoPanel1.Size = new System.Drawing.Size(103, 60);
            this.tormetoPanel1.TabIndex = 106;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(3, 10);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 8;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 461);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OkText = "画面出力";
            this.OutputCategoryType = TORMETO.BaseFramework.OutputCategoryType.Undefined;
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
