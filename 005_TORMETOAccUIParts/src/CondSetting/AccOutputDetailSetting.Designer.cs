namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccOutputDetailSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledLine = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CheckBoxCompName = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxPageNum = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxOutputDate = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxOutputUser = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxInputDate = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxLabel = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxTotal = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxTotalLine = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxInputUser = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxError = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxApprove = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxOutput0Yen = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxOmitRem = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxOmitHojo = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxMoneyList = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxCollect = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxJournalCount = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxChangingPageByMonthly = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxChangingPageByKmk = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxOmitKmk = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxRatio = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxTitle = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxVersion = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxCollectedPage = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxBSReferenceDate = new TORMETO.Controls.TormetoCheckBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabeledLine
            // 
            this.LabeledLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabeledLine.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLine.Location = new System.Drawing.Point(0, 0);
            this.LabeledLine.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.LabeledLine.Name = "LabeledLine";
            this.LabeledLine.Size = new System.Drawing.Size(464, 20);
            this.LabeledLine.TabIndex = 0;
            this.LabeledLine.Text = "出力詳細設定(&D)";
            this.LabeledLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxCompName);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxPageNum);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxOutputDate);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxOutputUser);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxInputDate);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxLabel);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxTotal);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxTotalLine);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxInputUser);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxError);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxApprove);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxOutput0Yen);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxOmitRem);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxOmitHojo);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxMoneyList);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxCollect);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxJournalCount);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxChangingPageByMonthly);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxChangingPageByKmk);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxOmitKmk);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxRatio);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxTitle);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxVersion);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxCollectedPage);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxBSReferenceDate);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(456, 248);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // CheckBoxCompName
            // 
            this.CheckBoxCompName.Location = new System.Drawing.Point(0, 0);
            this.CheckBoxCompName.MaxTextLength = 38;
            this.CheckBoxCompName.Name = "CheckBoxCompName";
            this.CheckBoxCompName.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxCompName.TabIndex = 0;
            this.CheckBoxCompName.Text = "会社名を出力する";
            this.CheckBoxCompName.UseVisualStyleBackColor = true;
            this.CheckBoxCompName.Visible = false;
            this.CheckBoxCompName.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxPageNum
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxPageNum, true);
            this.CheckBoxPageNum.Location = new System.Drawing.Point(228, 0);
            this.CheckBoxPageNum.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxPageNum.MaxTextLength = 38;
            this.CheckBoxPageNum.Name = "CheckBoxPageNum";
            this.CheckBoxPageNum.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxPageNum.TabIndex = 1;
            this.CheckBoxPageNum.Text = "ページ番号を出力する";
            this.CheckBoxPageNum.UseVisualStyleBackColor = true;
            this.CheckBoxPageNum.Visible = false;
            this.CheckBoxPageNum.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxOutputDate
            // 
            this.CheckBoxOutputDate.Location = new System.Drawing.Point(0, 19);
            this.CheckBoxOutputDate.MaxTextLength = 38;
            this.CheckBoxOutputDate.Name = "CheckBoxOutputDate";
            this.CheckBoxOutputDate.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxOutputDate.TabIndex = 2;
            this.CheckBoxOutputDate.Text = "印刷日付を出力する";
            this.CheckBoxOutputDate.UseVisualStyleBackColor = true;
            this.CheckBoxOutputDate.Visible = false;
            this.CheckBoxOutputDate.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxOutputUser
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxOutputUser, true);
            this.CheckBoxOutputUser.Location = new System.Drawing.Point(228, 19);
            this.CheckBoxOutputUser.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxOutputUser.MaxTextLength = 38;
            this.CheckBoxOutputUser.Name = "CheckBoxOutputUser";
            this.CheckBoxOutputUser.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxOutputUser.TabIndex = 3;
            this.CheckBoxOutputUser.Text = "印刷者情報を出力する";
            this.CheckBoxOutputUser.UseVisualStyleBackColor = true;
            this.CheckBoxOutputUser.Visible = false;
            this.CheckBoxOutputUser.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxInputDate
            // 
            this.CheckBoxInputDate.Location = new System.Drawing.Point(0, 38);
            this.CheckBoxInputDate.MaxTextLength = 38;
            this.CheckBoxInputDate.Name = "CheckBoxInputDate";
            this.CheckBoxInputDate.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxInputDate.TabIndex = 4;
            this.CheckBoxInputDate.Text = "入力日付を出力する";
            this.CheckBoxInputDate.UseVisualStyleBackColor = true;
            this.CheckBoxInputDate.Visible = false;
            this.CheckBoxInputDate.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxLabel
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxLabel, true);
            this.CheckBoxLabel.Location = new System.Drawing.Point(228, 38);
            this.CheckBoxLabel.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxLabel.MaxTextLength = 38;
            this.CheckBoxLabel.Name = "CheckBoxLabel";
            this.CheckBoxLabel.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxLabel.TabIndex = 5;
            this.CheckBoxLabel.Text = "フセンを出力する";
            this.CheckBoxLabel.UseVisualStyleBackColor = true;
            this.CheckBoxLabel.Visible = false;
            this.CheckBoxLabel.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxTotal
            // 
            this.CheckBoxTotal.Location = new System.Drawing.Point(0, 57);
            this.CheckBoxTotal.MaxTextLength = 38;
            this.CheckBoxTotal.Name = "CheckBoxTotal";
            this.CheckBoxTotal.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxTotal.TabIndex = 6;
            this.CheckBoxTotal.Text = "総合計を出力する";
            this.CheckBoxTotal.UseVisualStyleBackColor = true;
            this.CheckBoxTotal.Visible = false;
            this.CheckBoxTotal.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxTotalLine
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxTotalLine, true);
            this.CheckBoxTotalLine.Location = new System.Drawing.Point(228, 57);
            this.CheckBoxTotalLine.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxTotalLine.MaxTextLength = 38;
            this.CheckBoxTotalLine.Name = "CheckBoxTotalLine";
            this.CheckBoxTotalLine.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxTotalLine.TabIndex = 7;
            this.CheckBoxTotalLine.Text = "合計行を出力する";
            this.CheckBoxTotalLine.UseVisualStyleBackColor = true;
            this.CheckBoxTotalLine.Visible = false;
            this.CheckBoxTotalLine.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxInputUser
            // 
            this.CheckBoxInputUser.Location = new System.Drawing.Point(0, 76);
            this.CheckBoxInputUser.MaxTextLength = 38;
            this.CheckBoxInputUser.Name = "CheckBoxInputUser";
            this.CheckBoxInputUser.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxInputUser.TabIndex = 8;
            this.CheckBoxInputUser.Text = "入力担当者を出力する";
            this.CheckBoxInputUser.UseVisualStyleBackColor = true;
            this.CheckBoxInputUser.Visible = false;
            this.CheckBoxInputUser.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxError
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxError, true);
            this.CheckBoxError.Location = new System.Drawing.Point(228, 76);
            this.CheckBoxError.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxError.MaxTextLength = 38;
            this.CheckBoxError.Name = "CheckBoxError";
            this.CheckBoxError.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxError.TabIndex = 9;
            this.CheckBoxError.Text = "エラー行を出力する";
            this.CheckBoxError.UseVisualStyleBackColor = true;
            this.CheckBoxError.Visible = false;
            // 
            // CheckBoxApprove
            // 
            this.CheckBoxApprove.Location = new System.Drawing.Point(0, 95);
            this.CheckBoxApprove.MaxTextLength = 38;
            this.CheckBoxApprove.Name = "CheckBoxApprove";
            this.CheckBoxApprove.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxApprove.TabIndex = 10;
            this.CheckBoxApprove.Text = "承認印を出力する";
            this.CheckBoxApprove.UseVisualStyleBackColor = true;
            this.CheckBoxApprove.Visible = false;
            this.CheckBoxApprove.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxOutput0Yen
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxOutput0Yen, true);
            this.CheckBoxOutput0Yen.Location = new System.Drawing.Point(228, 95);
            this.CheckBoxOutput0Yen.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxOutput0Yen.MaxTextLength = 38;
            this.CheckBoxOutput0Yen.Name = "CheckBoxOutput0Yen";
            this.CheckBoxOutput0Yen.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxOutput0Yen.TabIndex = 11;
            this.CheckBoxOutput0Yen.Text = "０円の科目も出力する";
            this.CheckBoxOutput0Yen.UseVisualStyleBackColor = true;
            this.CheckBoxOutput0Yen.Visible = false;
            this.CheckBoxOutput0Yen.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxOmitRem
            // 
            this.CheckBoxOmitRem.Location = new System.Drawing.Point(0, 114);
            this.CheckBoxOmitRem.MaxTextLength = 38;
            this.CheckBoxOmitRem.Name = "CheckBoxOmitRem";
            this.CheckBoxOmitRem.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxOmitRem.TabIndex = 12;
            this.CheckBoxOmitRem.Text = "摘要を省略して出力する";
            this.CheckBoxOmitRem.UseVisualStyleBackColor = true;
            this.CheckBoxOmitRem.Visible = false;
            this.CheckBoxOmitRem.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxOmitHojo
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxOmitHojo, true);
            this.CheckBoxOmitHojo.Location = new System.Drawing.Point(228, 114);
            this.CheckBoxOmitHojo.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxOmitHojo.MaxTextLength = 38;
            this.CheckBoxOmitHojo.Name = "CheckBoxOmitHojo";
            this.CheckBoxOmitHojo.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxOmitHojo.TabIndex = 13;
            this.CheckBoxOmitHojo.Text = "補助科目を省略して出力する";
            this.CheckBoxOmitHojo.UseVisualStyleBackColor = true;
            this.CheckBoxOmitHojo.Visible = false;
            this.CheckBoxOmitHojo.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxMoneyList
            // 
            this.CheckBoxMoneyList.Location = new System.Drawing.Point(0, 133);
            this.CheckBoxMoneyList.MaxTextLength = 38;
            this.CheckBoxMoneyList.Name = "CheckBoxMoneyList";
            this.CheckBoxMoneyList.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxMoneyList.TabIndex = 14;
            this.CheckBoxMoneyList.Text = "金種表を出力する";
            this.CheckBoxMoneyList.UseVisualStyleBackColor = true;
            this.CheckBoxMoneyList.Visible = false;
            this.CheckBoxMoneyList.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxCollect
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxCollect, true);
            this.CheckBoxCollect.Location = new System.Drawing.Point(228, 133);
            this.CheckBoxCollect.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxCollect.MaxTextLength = 38;
            this.CheckBoxCollect.Name = "CheckBoxCollect";
            this.CheckBoxCollect.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxCollect.TabIndex = 15;
            this.CheckBoxCollect.Text = "同一日付・同一伝番の仕訳をまとめる";
            this.CheckBoxCollect.UseVisualStyleBackColor = true;
            this.CheckBoxCollect.Visible = false;
            this.CheckBoxCollect.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxJournalCount
            // 
            this.CheckBoxJournalCount.Location = new System.Drawing.Point(0, 152);
            this.CheckBoxJournalCount.MaxTextLength = 38;
            this.CheckBoxJournalCount.Name = "CheckBoxJournalCount";
            this.CheckBoxJournalCount.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxJournalCount.TabIndex = 16;
            this.CheckBoxJournalCount.Text = "伝票枚数を出力する";
            this.CheckBoxJournalCount.UseVisualStyleBackColor = true;
            this.CheckBoxJournalCount.Visible = false;
            this.CheckBoxJournalCount.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxChangingPageByMonthly
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxChangingPageByMonthly, true);
            this.CheckBoxChangingPageByMonthly.Location = new System.Drawing.Point(228, 152);
            this.CheckBoxChangingPageByMonthly.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxChangingPageByMonthly.MaxTextLength = 38;
            this.CheckBoxChangingPageByMonthly.Name = "CheckBoxChangingPageByMonthly";
            this.CheckBoxChangingPageByMonthly.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxChangingPageByMonthly.TabIndex = 17;
            this.CheckBoxChangingPageByMonthly.Text = "月ごとに改ページする";
            this.CheckBoxChangingPageByMonthly.UseVisualStyleBackColor = true;
            this.CheckBoxChangingPageByMonthly.Visible = false;
            this.CheckBoxChangingPageByMonthly.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxChangingPageByKmk
            // 
            this.CheckBoxChangingPageByKmk.Location = new System.Drawing.Point(0, 171);
            this.CheckBoxChangingPageByKmk.MaxTextLength = 38;
            this.CheckBoxChangingPageByKmk.Name = "CheckBoxChangingPageByKmk";
            this.CheckBoxChangingPageByKmk.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxChangingPageByKmk.TabIndex = 18;
            this.CheckBoxChangingPageByKmk.Text = "科目ごとに改ページする";
            this.CheckBoxChangingPageByKmk.UseVisualStyleBackColor = true;
            this.CheckBoxChangingPageByKmk.Visible = false;
            this.CheckBoxChangingPageByKmk.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxOmitKmk
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxOmitKmk, true);
            this.CheckBoxOmitKmk.Location = new System.Drawing.Point(228, 171);
            this.CheckBoxOmitKmk.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxOmitKmk.MaxTextLength = 38;
            this.CheckBoxOmitKmk.Name = "CheckBoxOmitKmk";
            this.CheckBoxOmitKmk.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxOmitKmk.TabIndex = 19;
            this.CheckBoxOmitKmk.Text = "勘定科目を省略して出力する";
            this.CheckBoxOmitKmk.UseVisualStyleBackColor = true;
            this.CheckBoxOmitKmk.Visible = false;
            this.CheckBoxOmitKmk.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxRatio
            // 
            this.CheckBoxRatio.Location = new System.Drawing.Point(0, 190);
            this.CheckBoxRatio.MaxTextLength = 38;
            this.CheckBoxRatio.Name = "CheckBoxRatio";
            this.CheckBoxRatio.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxRatio.TabIndex = 20;
            this.CheckBoxRatio.Text = "比率を出力する";
            this.CheckBoxRatio.UseVisualStyleBackColor = true;
            this.CheckBoxRatio.Visible = false;
            // 
            // CheckBoxTitle
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxTitle, true);
            this.CheckBoxTitle.Location = new System.Drawing.Point(228, 190);
            this.CheckBoxTitle.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxTitle.MaxTextLength = 38;
            this.CheckBoxTitle.Name = "CheckBoxTitle";
            this.CheckBoxTitle.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxTitle.TabIndex = 21;
            this.CheckBoxTitle.Text = "項目名を出力する";
            this.CheckBoxTitle.UseVisualStyleBackColor = true;
            this.CheckBoxTitle.Visible = false;
            this.CheckBoxTitle.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxVersion
            // 
            this.CheckBoxVersion.Location = new System.Drawing.Point(0, 209);
            this.CheckBoxVersion.MaxTextLength = 38;
            this.CheckBoxVersion.Name = "CheckBoxVersion";
            this.CheckBoxVersion.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxVersion.TabIndex = 22;
            this.CheckBoxVersion.Text = "バージョンを出力する";
            this.CheckBoxVersion.UseVisualStyleBackColor = true;
            this.CheckBoxVersion.Visible = false;
            this.CheckBoxVersion.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxCollectedPage
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxCollectedPage, true);
            this.CheckBoxCollectedPage.Location = new System.Drawing.Point(228, 209);
            this.CheckBoxCollectedPage.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CheckBoxCollectedPage.MaxTextLength = 38;
            this.CheckBoxCollectedPage.Name = "CheckBoxCollectedPage";
            this.CheckBoxCollectedPage.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxCollectedPage.TabIndex = 23;
            this.CheckBoxCollectedPage.Text = "１つのファイルで出力する";
            this.CheckBoxCollectedPage.UseVisualStyleBackColor = true;
            this.CheckBoxCollectedPage.Visible = false;
            this.CheckBoxCollectedPage.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // CheckBoxBSReferenceDate
            // 
            this.CheckBoxBSReferenceDate.Location = new System.Drawing.Point(0, 228);
            this.CheckBoxBSReferenceDate.MaxTextLength = 38;
            this.CheckBoxBSReferenceDate.Name = "CheckBoxBSReferenceDate";
            this.CheckBoxBSReferenceDate.Size = new System.Drawing.Size(228, 20);
            this.CheckBoxBSReferenceDate.TabIndex = 24;
            this.CheckBoxBSReferenceDate.Text = "貸借対照表は基準日で出力する";
            this.CheckBoxBSReferenceDate.UseVisualStyleBackColor = true;
            this.CheckBoxBSReferenceDate.Visible = false;
            this.CheckBoxBSReferenceDate.CheckedChanged += new System.EventHandler(this.CheckBoxes_CheckedChanged);
            // 
            // AccOutputDetailSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.LabeledLine);
            this.Name = "AccOutputDetailSetting";
            this.Size = new System.Drawing.Size(464, 270);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine LabeledLine;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoCheckBox CheckBoxCompName;
        private TORMETO.Controls.TormetoCheckBox CheckBoxPageNum;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOutputDate;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOutputUser;
        private TORMETO.Controls.TormetoCheckBox CheckBoxCollect;
        private TORMETO.Controls.TormetoCheckBox CheckBoxInputDate;
        private TORMETO.Controls.TormetoCheckBox CheckBoxLabel;
        private TORMETO.Controls.TormetoCheckBox CheckBoxInputUser;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOutput0Yen;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOmitRem;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOmitHojo;
        private TORMETO.Controls.TormetoCheckBox CheckBoxMoneyList;
        private TORMETO.Controls.TormetoCheckBox CheckBoxTotal;
        private TORMETO.Controls.TormetoCheckBox CheckBoxTotalLine;
        private TORMETO.Controls.TormetoCheckBox CheckBoxJournalCount;
        private TORMETO.Controls.TormetoCheckBox CheckBoxChangingPageByMonthly;
        private TORMETO.Controls.TormetoCheckBox CheckBoxChangingPageByKmk;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOmitKmk;
        private TORMETO.Controls.TormetoCheckBox CheckBoxTitle;
        private TORMETO.Controls.TormetoCheckBox CheckBoxVersion;
        private TORMETO.Controls.TormetoCheckBox CheckBoxApprove;
        private TORMETO.Controls.TormetoCheckBox CheckBoxError;
        private TORMETO.Controls.TormetoCheckBox CheckBoxRatio;
        private TORMETO.Controls.TormetoCheckBox CheckBoxCollectedPage;
        private TORMETO.Controls.TormetoCheckBox CheckBoxBSReferenceDate;
    }
}
