using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 仕入帳・購買帳 メイン画面（印刷条件：帳票の種類、期間、集計キー、出力項目・桁数）
    /// </summary>
    public partial class MainForm : PelrinixReportOutputConditionForm
    {
        #region プロパティ
        /// <summary>
        /// レポートコントローラ
        /// </summary>
        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            if (components == null)
            {
                components = new Container();
            }
            ReportController = new ReportController(this, components);
        }
        #endregion

        #region 初期化
        /// <summary>
        /// フォームコントロールを初期化します。
        /// </summary>
        protected override void InitializeControls()
        {
            base.InitializeControls();
            this.LabeledDateFrom.CalendarStyle = ReportController.SysInfo.Nengo;
            this.LabeledDateTo.CalendarStyle = ReportController.SysInfo.Nengo;
            // 集計キー
            this.LabeledComboBoxKey1.Items.Clear();
            ReportController.GetKey1NameList().ForEach(name => this.LabeledComboBoxKey1.Items.Add(name));
            this.InitializeFormItemValues();
            KomokuNameVisible = false;
            OutputTotalRowVisible = false;
        }

        /// <summary>
        /// フォームコントロールの値を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            BES7600Condition condition = ReportController.CurrentCondition;
            // 帳票の種類
            this.MultiRadioButtonChohyo.SelectedIndex = (int)condition.DetailType;
            // 期間：保存された期間がなければ処理の開始日からの１か月
            this.LabeledDateFrom.Date = (DateTime)(condition.CalcDateFrom.IsEmpty() ? ReportController.SysInfo.YMDFrom : condition.CalcDateFrom);
            this.LabeledDateTo.Date = condition.CalcDateTo.IsEmpty() ? this.LabeledDateFrom.Date.AddMonths(1).AddDays(-1) : (DateTime)condition.CalcDateTo;
            // 集計キー
            this.LabeledComboBoxKey1.SelectedIndex = Math.Max(0, ReportController.Key1IDList.IndexOf(condition.Key1));
        }

        /// <summary>
        /// フォームコントロールの値を抽出条件に設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            BES7600Condition condition = ReportController.CurrentCondition;
            condition.DetailType = (DetailType)this.MultiRadioButtonChohyo.SelectedIndex;
            this.LabeledDateFrom.Complete();
            this.LabeledDateTo.Complete();
            condition.CalcDateFrom = this.LabeledDateFrom.IntDate;
            condition.CalcDateTo = this.LabeledDateTo.IntDate;
            if (this.LabeledComboBoxKey1.SelectedIndex >= 0)
            {
                condition.Key1 = ReportController.Key1IDList[this.LabeledComboBoxKey1.SelectedIndex];
            }
        }

        /// <summary>
        /// フォームコントロールの値を検証します。
        /// </summary>
        /// <returns>フォームコントロールの値が条件を満たしていればTrue</returns>
        protected override bool ValidateFormItemValues()
        {
            this.LabeledDateFrom.Complete();
            this.LabeledDateTo.Complete();
            if (this.LabeledDateFrom.IntDate < this.ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」より前の日付は指示できません。", this.ReportController.Caption);
                this.LabeledDateFrom.Focus();
                return false;
            }
            if (this.LabeledDateTo.IntDate < this.LabeledDateFrom.IntDate)
            {
                TormetoMessageBox.ShowExclamation(this, "期間の終了は開始より後の日付を指示してください。", this.ReportController.Caption);
                this.LabeledDateTo.Focus();
                return false;
            }
            return base.ValidateFormItemValues();
        }
        #endregion

        #region イベント
        /// <summary>
        /// 「項目選択」：出力する項目を選ばせます（帳票の種類は画面で選んでいるものです）。
        /// </summary>
        private void ButtonItemSelect_Click(object sender, EventArgs e)
        {
            ReportController.CurrentCondition.DetailType = (DetailType)this.MultiRadioButtonChohyo.SelectedIndex;
            using (var dialog = new OutputItemSelectDialog(ReportController.CurrentCondition, ReportController.SysInfo))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 「桁数設定」：取引先名・商品名の桁数を設定させます。
        /// </summary>
        private void ButtonDigits_Click(object sender, EventArgs e)
        {
            var controller = new OutputDigitsDialogController(ReportController.CurrentCondition, ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                dialog.ShowDialog(this);
            }
        }
        #endregion
    }
}
