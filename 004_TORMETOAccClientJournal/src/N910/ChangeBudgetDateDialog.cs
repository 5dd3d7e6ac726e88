/*
 * Modal dialog that shows the current budget date as display-only and lets the user enter a new
 * one. The caller sets BudgetDate, which fills both date fields, and may also set the allowed
 * range, the calendar style and IsBudgetEntry. After the dialog closes, the caller reads
 * NewBudgetDate. ClickOkButton first commits any pending input in the new-date field. It then
 * rejects an unchanged date, and, when IsBudgetEntry is true, asks for confirmation before handing
 * over to the base OK handling.
 */
using TORMETO.Acc.UIParts.Date;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 予算日付変更モーダルダイアログ
    /// </summary>
    public class ChangeBudgetDateDialog : TormetoDialog
    {
        #region 破棄処理

        /// <summary>
        /// リソースのクリーンアップを行います。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合、true。それ以外の場合は、false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナ生成コード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Stacks the two date fields; each has a flow break, so they sit one per row.
        /// </summary>
        private TormetoFlowLayoutPanel FlowLayoutPanelMain;
        /// <summary>
        /// Disabled in InitializeComponent, so it only displays; BudgetDate reads from it, which
        /// keeps the starting value for comparison.
        /// </summary>
        private AccLabeledDate LabeledDateNow;
        private AccLabeledDate LabeledDateNew;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanelMain = new TormetoFlowLayoutPanel();
            this.LabeledDateNow = new AccLabeledDate();
            this.LabeledDateNew = new AccLabeledDate();
            this.FlowLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(132, 77);
            this.ButtonOK.Text = "変更(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(210, 77);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(210, 77);
            // 
            // FlowLayoutPanelMain
            // 
            this.FlowLayoutPanelMain.AutoSize = true;
            this.FlowLayoutPanelMain.Controls.Add(this.LabeledDateNow);
            this.FlowLayoutPanelMain.Controls.Add(this.LabeledDateNew);
            this.FlowLayoutPanelMain.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanelMain.Name = "FlowLayoutPanelMain";
            this.FlowLayoutPanelMain.Size = new System.Drawing.Size(238, 39);
            this.FlowLayoutPanelMain.TabIndex = 0;
            // 
            // LabeledDateNow
            // 
            this.LabeledDateNow.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.LabeledDateNow.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.LabeledDateNow.ClientProcess = null;
            this.LabeledDateNow.Enabled = false;
            this.FlowLayoutPanelMain.SetFlowBreak(this.LabeledDateNow, true);
            this.LabeledDateNow.GengoEnabled = false;
            this.LabeledDateNow.Holidays = null;
            this.LabeledDateNow.ImeMode = ImeMode.Disable;
            this.LabeledDateNow.LabelText = "現在の予算日付";
            this.LabeledDateNow.Location = new System.Drawing.Point(0, 0);
            this.LabeledDateNow.MessageCaption = "";
            this.LabeledDateNow.Name = "LabeledDateNow";
            this.LabeledDateNow.ProgramName = "";
            this.LabeledDateNow.Size = new System.Drawing.Size(238, 20);
            this.LabeledDateNow.TabIndex = 0;
            // 
            // LabeledDateNew
            // 
            this.LabeledDateNew.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.LabeledDateNew.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.LabeledDateNew.ClientProcess = null;
            this.FlowLayoutPanelMain.SetFlowBreak(this.LabeledDateNew, true);
            this.LabeledDateNew.GengoEnabled = false;
            this.LabeledDateNew.Holidays = null;
            this.LabeledDateNew.LabelText = "新しい予算日付(&D)";
            this.LabeledDateNew.Location = new System.Drawing.Point(0, 19);
            this.LabeledDateNew.MessageCaption = "";
            this.LabeledDateNew.Name = "LabeledDateNew";
            this.LabeledDateNew.ProgramName = "";
            this.LabeledDateNew.Size = new System.Drawing.Size(238, 20);
            this.LabeledDateNew.TabIndex = 1;
            // 
            // ChangeBudgetDateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 111);
            this.Controls.Add(this.FlowLayoutPanelMain);
            this.HelpVisible = false;
            this.Name = "ChangeBudgetDateDialog";
            this.OkText = "変更";
            this.StatusBarVisible = false;
            this.Text = "予算日付変更";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelMain, 0);
            this.FlowLayoutPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 予算日付のプロパティ
        /// </summary>
        public IntDate BudgetDate
        {
            get { return this.LabeledDateNow.IntDate; }
            set
            {
                // Both fields start from the same value, so NewBudgetDate equals BudgetDate until
                // the user edits the new field.
                this.LabeledDateNow.IntDate = value;
                this.LabeledDateNew.IntDate = value;
            }
        }

        /// <summary>
        /// 予算日付の開始を取得、設定します
        /// </summary>
        public DateTime BudgetDateFrom
        {
            // Only the new-date field's range is exposed; the current-date field keeps the range
            // set in InitializeComponent.
            get { return this.LabeledDateNew.AccTermFrom; }
            set { this.LabeledDateNew.AccTermFrom = value; }
        }

        /// <summary>
        /// 予算日付の終了日を取得、設定します
        /// </summary>
        public DateTime BudgetDateTo
        {
            get { return this.LabeledDateNew.AccTermTo; }
            set { this.LabeledDateNew.AccTermTo = value; }
        }

        /// <summary>
        /// カレンダースタイル
        /// </summary>
        public CalendarStyle BudgetDateCalendarStyle
        {
            get { return this.LabeledDateNow.CalendarStyle; }
            set
            {
                // Set on both fields so the current and new dates display in the same calendar.
                this.LabeledDateNow.CalendarStyle = value;
                this.LabeledDateNew.CalendarStyle = value;
            }
        }

        /// <summary>
        /// 編集後の予算日付のプロパティ
        /// </summary>
        public IntDate NewBudgetDate
        {
            // Reflects the user's edit, so read it after the dialog returns.
            get { return this.LabeledDateNew.IntDate; }
        }

        /// <summary>
        /// 予算入力かどうかを示すフラグ
        /// </summary>
        public bool IsBudgetEntry
        {
            // When true, OK asks the user to confirm before the date is changed.
            get;
            set;
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeBudgetDateDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region オーバーライドしたメソッド

        /// <summary>
        /// OKボタン押下時処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // 未確定の場合は確定
            this.LabeledDateNew.Complete();

            // 日付変更チェック
            if (this.NewBudgetDate.Equals(this.BudgetDate))
            {
                // 同一日付の場合
                TormetoMessageBox.ShowExclamation(this, MessageChangeBudgetDate.EqualsBudgetDate, this.Text);
                // Resetting to None cancels the close, so the user can correct the date.
                this.DialogResult = DialogResult.None;
                return;
            }

            // 予測付けした仕訳がある場合
            if (this.IsBudgetEntry && TormetoMessageBox.ShowQuestion(this, MessageChangeBudgetDate.ChangeBudgetDateStart, this.Text, false) == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // Reached only when the date changed and, for budget entry, the user confirmed.
            base.ClickOkButton();
        }
        #endregion
    }
}
