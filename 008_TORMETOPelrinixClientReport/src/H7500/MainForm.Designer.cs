namespace TORMETO.Pelrinix.Client.Report.H7500
{
    public class MainForm : TORMETO.Pelrinix.Common.PelrinixReportOutputConditionForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineSyukeiJyoken;
        private TORMETO.Controls.TormetoLabeledDate LabeledDate;
        private TORMETO.Controls.TormetoLabel LabelJuni;
        private TORMETO.Controls.TormetoGroupBox tormetoGroupBox2;
        private TORMETO.Controls.TormetoCheckBox CheckBoxJyusho;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxJuni;

        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        public MainForm()
        {
            this.InitializeComponent();

            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            this.ReportController = new ReportController(this, this.components);
        }

        protected override void InitializeControls()
        {
            base.InitializeControls();

            // 基本情報から各カレンダーのスタイルを設定
            this.LabeledDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

            //最初のフォーカス位置は入力規則の設定から取得する
            this.LabeledDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // 初期化ルーチンを呼び出す
            this.InitializeFormItemValues();

            // このフォームは品目情報は存在しません。
            this.KomokuNameVisible = false;

            // このフォームは科目合計行がありません。
            this.OutputTotalRowVisible = false;
        }

        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            if ((this.ReportController.CurrentCondition.CalcDate == TORMETO.BaseFramework.IntDate.Empty) || (this.ReportController.CurrentCondition.CalcDate < this.ReportController.SysInfo.DelYMD))
                this.LabeledDate.Date = (System.DateTime)this.ReportController.SysInfo.YMDFrom.AddDays(-1);
            else
                this.LabeledDate.Date = (System.DateTime)this.ReportController.CurrentCondition.CalcDate;

            this.LabeledNumberBoxJuni.NumberText = this.ReportController.CurrentCondition.ZandakaJuni.ToString();
            this.CheckBoxJyusho.Checked = this.ReportController.CurrentCondition.IsJyusyo;
        }

        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            this.LabeledDate.Complete();
            this.ReportController.CurrentCondition.CalcDate = (TORMETO.BaseFramework.IntDate)this.LabeledDate.Date;

            int zandakaJuni;
            int.TryParse(this.LabeledNumberBoxJuni.NumberText, out zandakaJuni);
            if (zandakaJuni == 0)
            {
                zandakaJuni = 1;
                this.LabeledNumberBoxJuni.NumberText = "1";
            }
            this.ReportController.CurrentCondition.ZandakaJuni = zandakaJuni;

            this.ReportController.CurrentCondition.IsJyusyo = this.CheckBoxJyusho.Checked;
        }

        /// <summary>
        /// フォームで入力された値の相関エラーをチェックします
        /// Validateチェックでエラーになった場合は、エラーメッセージを表示し
        /// 入力カーソルの位置をエラー項目の先頭にセットします。
        /// </summary>
        /// <returns>相関チェックでOKの場合はTrueNGの場合はFalse</returns>
        protected override bool ValidateFormItemValues()
        {
            LabeledDate.Complete();
            if (LabeledDate.IntDate < ReportController.SysInfo.DelYMD)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "「データ削除日」より前の日付は指示できません。", this.ReportController.Caption);
                //入力カーソルの位置を切り替え
                LabeledDate.Focus();
                return false;
            }
            return true;
        }

        #region 補助表示の表示内容切り替え

        private void LabeledNumberBoxJuni_Enter(object sender, System.EventArgs e)
        {
            this.StatusMessage = "残高上位を何位まで出力するかを入力します。最大9999です。";
        }

        private void LabeledNumberBoxJuni_Leave(object sender, System.EventArgs e)
        {
            this.StatusMessage = "";
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false です。</param>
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
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineSyukeiJyoken = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledDate = new TORMETO.Controls.TormetoLabeledDate();
            this.LabeledNumberBoxJuni = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelJuni = new TORMETO.Controls.TormetoLabel();
            this.tormetoGroupBox2 = new TORMETO.Controls.TormetoGroupBox();
            this.CheckBoxJyusho = new TORMETO.Controls.TormetoCheckBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.tormetoGroupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // FunctionBar
            //
            this.FunctionBar.Location = new System.Drawing.Point(0, 450);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(615, 30);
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(16, 365);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(28, 18, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(723, 104);
            //
            // ButtonColorSetting
            //
            this.ButtonColorSetting.Location = new System.Drawing.Point(631, 570);
            this.ButtonColorSetting.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            //
            // CheckOutputDetails
            //
            this.CheckOutputDetails.Location = new System.Drawing.Point(16, 355);
            this.CheckOutputDetails.Margin = new System.Windows.Forms.Padding(0, 14, 0, 19);
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size(581, 71);
            this.CheckOutputDetails.TabIndex = 2;
            //
            // ButtonPrintSettings
            //
            this.ButtonPrintSettings.Location = new System.Drawing.Point(16, 570);
            this.ButtonPrintSettings.Margin = new System.Windows.Forms.Padding(7, 24, 7, 24);
            //
            // OutputHeader
            //
            this.OutputHeader.Margin = new System.Windows.Forms.Padding(21, 19, 21, 0);
            this.OutputHeader.Size = new System.Drawing.Size(581, 110);
            //
            // OutputMethodTextFile
            //
            this.OutputMethodTextFile.Visible = false;
            //
            // ButtonOK
            //
            this.ButtonOK.Location = new System.Drawing.Point(435, 570);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(12, 38, 12, 38);
            //
            // ButtonCancel
            //
            this.ButtonCancel.Location = new System.Drawing.Point(539, 570);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(12, 38, 12, 38);
            //
            // ButtonHelp
            //
            this.ButtonHelp.Location = new System.Drawing.Point(643, 570);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(12, 38, 12, 38);
            //
            // FlowLayoutPanel
            //
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineSyukeiJyoken);
            this.FlowLayoutPanel.Controls.Add(this.LabeledDate);
            this.FlowLayoutPanel.Controls.Add(this.LabeledNumberBoxJuni);
            this.FlowLayoutPanel.Controls.Add(this.LabelJuni);
            this.FlowLayoutPanel.Controls.Add(this.tormetoGroupBox2);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(16, 210);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(585, 123);
            this.FlowLayoutPanel.TabIndex = 1;
            //
            // LabeledLineSyukeiJyoken
            //
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineSyukeiJyoken, true);
            this.LabeledLineSyukeiJyoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSyukeiJyoken.Location = new System.Drawing.Point(4, 0);
            this.LabeledLineSyukeiJyoken.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabeledLineSyukeiJyoken.Name = "LabeledLineSyukeiJyoken";
            this.LabeledLineSyukeiJyoken.Size = new System.Drawing.Size(577, 23);
            this.LabeledLineSyukeiJyoken.TabIndex = 0;
            this.LabeledLineSyukeiJyoken.Text = "集計条件(&A)";
            this.LabeledLineSyukeiJyoken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LabeledDate
            //
            this.LabeledDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Seireki;
            this.LabeledDate.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledDate, true);
            this.LabeledDate.Holidays = null;
            this.LabeledDate.LabelText = "残高締切日";
            this.LabeledDate.Location = new System.Drawing.Point(8, 23);
            this.LabeledDate.Margin = new System.Windows.Forms.Padding(8, 1, 0, 0);
            this.LabeledDate.MaxLabelLength = 12;
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.Size = new System.Drawing.Size(265, 23);
            this.LabeledDate.TabIndex = 1;
            //
            // LabeledNumberBoxJuni
            //
            this.LabeledNumberBoxJuni.IntegerDigit = ((short)(4));
            this.LabeledNumberBoxJuni.LabelText = "残高順位";
            this.LabeledNumberBoxJuni.Location = new System.Drawing.Point(8, 45);
            this.LabeledNumberBoxJuni.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.LabeledNumberBoxJuni.MaxLabelLength = 12;
            this.LabeledNumberBoxJuni.MaxLimit = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.LabeledNumberBoxJuni.MaxTextLength = 7;
            this.LabeledNumberBoxJuni.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumberBoxJuni.Name = "LabeledNumberBoxJuni";
            this.LabeledNumberBoxJuni.NumberText = "1";
            this.LabeledNumberBoxJuni.ProgramName = null;
            this.LabeledNumberBoxJuni.Size = new System.Drawing.Size(152, 23);
            this.LabeledNumberBoxJuni.StatusMsg = null;
            this.LabeledNumberBoxJuni.TabIndex = 2;
            this.LabeledNumberBoxJuni.ZeroSuppress = false;
            this.LabeledNumberBoxJuni.Enter += new System.EventHandler(this.LabeledNumberBoxJuni_Enter);
            this.LabeledNumberBoxJuni.Leave += new System.EventHandler(this.LabeledNumberBoxJuni_Leave);
            //
            // LabelJuni
            //
            this.FlowLayoutPanel.SetFlowBreak(this.LabelJuni, true);
            this.LabelJuni.Location = new System.Drawing.Point(167, 45);
            this.LabelJuni.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.LabelJuni.MaxTextLength = 15;
            this.LabelJuni.Name = "LabelJuni";
            this.LabelJuni.Size = new System.Drawing.Size(120, 23);
            this.LabelJuni.TabIndex = 3;
            this.LabelJuni.Text = "位迄の得意先";
            //
            // tormetoGroupBox2
            //
            this.tormetoGroupBox2.Controls.Add(this.CheckBoxJyusho);
            this.tormetoGroupBox2.LabeledLineVisible = true;
            this.tormetoGroupBox2.Location = new System.Drawing.Point(0, 78);
            this.tormetoGroupBox2.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.tormetoGroupBox2.Name = "tormetoGroupBox2";
            this.tormetoGroupBox2.Padding = new System.Windows.Forms.Padding(0, 10, 16, 15);
            this.tormetoGroupBox2.Size = new System.Drawing.Size(581, 45);
            this.tormetoGroupBox2.TabIndex = 4;
            this.tormetoGroupBox2.TabStop = false;
            this.tormetoGroupBox2.Text = "出力項目(&B)";
            //
            // CheckBoxJyusho
            //
            this.CheckBoxJyusho.Checked = true;
            this.CheckBoxJyusho.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxJyusho.Location = new System.Drawing.Point(8, 25);
            this.CheckBoxJyusho.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.CheckBoxJyusho.MaxTextLength = 9;
            this.CheckBoxJyusho.Name = "CheckBoxJyusho";
            this.CheckBoxJyusho.Size = new System.Drawing.Size(72, 23);
            this.CheckBoxJyusho.TabIndex = 50;
            this.CheckBoxJyusho.Text = "住所";
            this.CheckBoxJyusho.UseVisualStyleBackColor = true;
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size(615, 502);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(12, 10, 12, 10);
            this.Name = "MainForm";
            this.OutputRangeVisible = false;
            this.ReferVisible = true;
            this.Text = "売掛金の明細表";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.ButtonColorSetting, 0);
            this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
            this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
            this.Controls.SetChildIndex(this.OutputHeader, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.tormetoGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
