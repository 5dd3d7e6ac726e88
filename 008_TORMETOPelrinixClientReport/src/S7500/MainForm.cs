/*
 * Gathers the conditions for the payables and unpaid-expenses detail report: which of the two
 * reports, the balance closing date, how many top balances to print and whether to print
 * addresses. The values are copied between the controls and ReportController.CurrentCondition.
 * InitializeFormItemValues loads the controls from the condition, and RetrieveFormItemValues
 * writes them back after committing the date box. Switching reports first validates and saves the
 * current values, then changes the report kind and TitleNo before reloading the controls.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class MainForm : PelrinixReportOutputConditionForm
    {
        #region プロパティ
        /// <summary>
        /// レポートコントローラ
        /// </summary>
        private ReportController ReportController
        {
            // The base class holds the controller under its own type, so this property casts it to
            // this screen's ReportController.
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
            // components stays null when the designer registered nothing that needs a container,
            // so one is created here for the controller to use.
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
            // The radio selection is set to match TitleNo, so if this raises SelectedValueChanged
            // the handler sees equal values and returns at once.
            this.MultiRadioButtonChohyo.SelectedIndex = ReportController.TitleNo;
            this.LabeledDate.CalendarStyle = ReportController.SysInfo.Nengo;
            this.LabeledDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            this.InitializeFormItemValues();
            //明細名は無しを表示
            KomokuNameVisible = false;

            //「出力件数合計行」は出力さないため「非表示」にする
            OutputTotalRowVisible = false;
        }
        /// <summary>
        /// フォームコントロールの値を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            // 締日
            if (ReportController.CurrentCondition.CalcDate == IntDate.Empty
                || ReportController.CurrentCondition.CalcDate < ReportController.SysInfo.DelYMD)
            {
                // An empty date, or one before the data deletion date, is replaced by the day
                // before YMDFrom. For a period starting on the 1st, this gives the last day of the
                // previous month.
                LabeledDate.Date = (DateTime)ReportController.SysInfo.YMDFrom.AddDays(-1);
            }
            else
            {
                LabeledDate.Date = (DateTime)ReportController.CurrentCondition.CalcDate;
            }
            // 残高順位
            LabeledNumberBoxJuni.NumberText = ReportController.CurrentCondition.ZandakaJuni.ToString();
            // 出力項目
            this.MultiCheckBoxJyusyo.SetSelected(0, ReportController.CurrentCondition.IsJyusyo);
        }
        /// <summary>
        /// フォームコントロールの値を抽出条件に設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            // 締日
            this.LabeledDate.Complete();
            // Complete() is called first so that text still being typed is committed before Date
            // is read.
            this.ReportController.CurrentCondition.CalcDate = (IntDate)this.LabeledDate.Date;
            // 残高順位
            int wkZanWork = Convert.ToInt32(LabeledNumberBoxJuni.NumberText);
            //「残高順位」が「ゼロ」のデータが入力された場合には、「１」で印刷
            if (wkZanWork == 0)
            {
                // A rank of zero is printed as 1, and the box is updated so it shows the value
                // actually used.
                wkZanWork = 1;
                LabeledNumberBoxJuni.NumberText = "1";
            }
            ReportController.CurrentCondition.ZandakaJuni = wkZanWork;
            // 出力項目
            ReportController.CurrentCondition.IsJyusyo = MultiCheckBoxJyusyo.GetSelected(0);
        }
        #endregion
        #region イベント
        /// <summary>
        /// 帳票選択ボタン変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiRadioButtonChohyo_SelectedValueChanged(object sender, EventArgs e)
        {
            // コードの変更がなければ処理を中止
            if (this.MultiRadioButtonChohyo.SelectedIndex == this.ReportController.TitleNo
                || this.MultiRadioButtonChohyo.SelectedIndex == -1)
            {
                // Nothing is done when the report kind is unchanged or no radio item is selected
                // (-1).
                return;
            }
            // 変更前の条件チェック
            if (!this.ValidateFormItemValues())
            {
                // The selection goes back to the old report. The event this raises returns at the
                // first check, because the index now equals TitleNo.
                this.MultiRadioButtonChohyo.SelectedIndex = this.ReportController.TitleNo;
                return;
            }
            // 変更前の条件を保存
            this.RetrieveFormItemValues();
            // 帳票区分反映
            this.ReportController.ConditionCollection[0].Kamoku = (FlId)this.MultiRadioButtonChohyo.SelectedIndex;
            // The radio index (0 or 1) becomes Kamoku and then TitleNo, keeping the selection and
            // TitleNo in step for the next change.
            this.ReportController.TitleNo = (short)this.ReportController.ConditionCollection[0].Kamoku;
            // 変更後の条件反映
            this.InitializeFormItemValues();
        }
        /// <summary>
        /// フォームコントロールの値を検証します。
        /// </summary>
        /// <returns>フォームコントロールの値が条件を満たしていればTrue</returns>
        protected override bool ValidateFormItemValues()
        {
            this.LabeledDate.Complete();
            // データ削除日
            if (this.LabeledDate.IntDate < this.ReportController.SysInfo.DelYMD)
            {
                // A date before the deletion date is rejected, focus moves to the date box, and
                // false is returned to the caller.
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」より前の日付は指示できません。", this.ReportController.Caption);
                this.LabeledDate.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 「残高順位」フォーカス受取りイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledNumberBoxJuni_Enter(object sender, EventArgs e)
        {
            // Shown only while the rank box has focus; the limit matches MaxLimit 9999 on the box.
            StatusMessage = "残高上位を何位まで出力するかを入力します。最大9999です。";
        }
        /// <summary>
        /// 「残高順位」フォーカス解放イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledNumberBoxJuni_Leave(object sender, EventArgs e)
        {
            // Cleared on leaving so the hint does not stay on screen for other controls.
            StatusMessage = string.Empty;
        }
        #endregion
    }
}
