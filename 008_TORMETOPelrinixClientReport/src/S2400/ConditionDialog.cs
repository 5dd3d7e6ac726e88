/*
 * Fills and reads back the report's condition dialog, moving values between the on-screen controls
 * and the controller's condition collection. Values are loaded into the date range and
 * classification item controls, and written back to the collection entry selected by TitleNo, so
 * each title in the list box keeps its own dates and keys. Before the item-select dialog opens,
 * the screen values are saved first. Title and list-box events are passed to base-class helpers.
 * Digit settings chosen in the output-digit dialog are copied to every condition.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// フォーム(出力条件パラメータを取得するためのプレゼンテーション層)
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {

        #region "プロパティ"
        /// <summary>
        /// Casts the base class's controller to this report's ReportController so that
        /// report-specific members such as Key1IDList and ConditionCollection can be reached; a
        /// controller of another type would make the cast throw.
        /// </summary>
        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        #endregion

        /// <summary>
        /// The controller goes to the base constructor before InitializeComponent creates the child
        /// controls this class later fills.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            ClickTitleButton(this.PelrinixLabeledListBox);
        }

        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        #region Form処理
        /// <summary>
        /// 分類項目の選択肢とタイトル名を設定する
        /// </summary>
        protected override void OnCreateControl()
        {
            // 分類項目の選択肢を設定
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            // The three classification lists are filled from the controller's Key1, Key2 and Key3
            // ID lists, each with SysInfo, matching the three selections later set and read as
            // SelectIDGoto, SelectIDBetu and SelectIDBunrui3.
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);

            // 代表プログラムID
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;

            // Title names are applied to the list box after the choice lists and program ID are
            // set and before base.OnCreateControl runs.
            base.TitleNameSet(PelrinixLabeledListBox);

            base.OnCreateControl();


        }

        /// <summary>
        /// 抽象メソッド
        /// ダイアログ初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            // Replaces the designer's WarekiOrSeireki calendar style with the era setting held in
            // SysInfo.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // The dates come from the collection entry at TitleNo, while the three keys below come
            // from CurrentCondition; RetrieveFormItemValues writes both back to the TitleNo entry.
            this.RangeDate.FromIntDate = this.ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateTo;

            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;

        }

        /// <summary>
        /// 抽象メソッド
        /// フォーム状態の確定
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            // Pending edits in the date control are completed and Exchange is called before
            // FromIntDate and ToIntDate are read, so the stored dates match the control's final
            // state.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            // Writes go to the entry at TitleNo, so switching titles does not overwrite another
            // title's dates or keys.
            this.ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateTo = this.RangeDate.ToIntDate;

            this.ReportController.ConditionCollection[(int)ReportController.TitleNo].Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.ConditionCollection[(int)ReportController.TitleNo].Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.ConditionCollection[(int)ReportController.TitleNo].Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

        }

        /// <summary>
        /// 抽象メソッド
        /// 出力項目情報ダイアログ呼び出し
        /// </summary>
        protected override void ClickOutputItemButton()
        {

            // Saving the screen state into the collection before ShowItemSelectDialog means the
            // item dialog sees the dates and keys currently on screen rather than those last
            // loaded.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            // ダイアログ状態の取得
            RetrieveFormItemValues();

            // ダイアログの表示
            ReportController.ShowItemSelectDialog(this);
        }

        #endregion


        #region 抽象処理

        /// <summary>
        /// 範囲の参照ボタンクリック時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PelrinixMultiOutputRange_RangeCodeSetClickReferButton(object sender, RefDataEventArgs e)
        {
            // Without client info the method returns before any reference dialog opens, leaving
            // e.DialogResult unset.
            if (this.ReportController.ClientInfo == null)
            {
                return;
            }
            PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);

            // 商品
            if (e.KomokuID == KomokuID.複合商品コード)
            {
                // For the composite product code, the product index lookup opens with
                // BaseMultiOutputRange as owner and e.InitializeCode as the start code; its dialog
                // status is always passed back through e.
                PelrinixRefResult<BESakuinSms> result = refController.ShowSms(this.BaseMultiOutputRange, e.ReferButton, SakuinSystemType.ZMSTSMS, SakuinMasterTypeSms.ZMST57_SAKUIN, OnOffType.Zero, "", e.InitializeCode);
                e.DialogResult = result.DialogStatus;

                // The product code is written only when a row was chosen; for example, a cancelled
                // lookup returns no Target and leaves the existing code text as it was.
                if (result.Target != null)
                {
                    SetCodeText(e.ClickControl, result.Target.SyohinCode);
                }
            }
            else
            {
                // 基本ロジックを継続
                base.OnRangeCodeSetClickReferButton(refController, e);
            }
        }

        /// <summary>
        /// 抽象メソッド
        /// ステータスバー制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(Object sender, EventArgs e)
        {
            // 出力先
            if (sender.Equals(this.RadioOutputType))
            {
                // The output-type radio and the title list box both clear the status bar; the date
                // range sets its own prompt, and any other sender, such as the classification
                // items wired to this handler, leaves the current message unchanged.
                this.StatusMessage = "";
                return;
            }
            // ﾀｲﾄﾙ表題
            if (sender.Equals(this.PelrinixLabeledListBox))
            {
                this.StatusMessage = "";
                return;
            }
            // 表示範囲
            else
            {
                if (sender.Equals(this.RangeDate))
                {
                    this.StatusMessage = "対象期間を決定年月日で入力";
                }
            }
        }

        #endregion

        #region "OnClickButtonOutputDigit"

        protected override void OnClickButtonOutputDigit()
        {
            // Only the first condition seeds the digits dialog, so its current settings are the
            // ones shown.
            var firstCondition = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);

            // The dialog is disposed on leaving the using block, but the controller stays alive so
            // its Condition can still be read afterwards.
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                //   OK以外で終了した場合は何もしない
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // Any result other than OK leaves every condition unchanged.
                    return;
                }
            }

            // Each condition, including the first, receives the same display and width digits, so
            // all titles share one digit setup after OK.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = controller.Condition.BumonDisplayDigits;
                condition.TantosyaDisplayDigits = controller.Condition.TantosyaDisplayDigits;
                condition.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
                condition.SokoDisplayDigits = controller.Condition.SokoDisplayDigits;
                condition.ProjectDisplayDigits = controller.Condition.ProjectDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                condition.BumonWidthDigits = controller.Condition.BumonWidthDigits;
                condition.TantosyaWidthDigits = controller.Condition.TantosyaWidthDigits;
                condition.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
                condition.SokoWidthDigits = controller.Condition.SokoWidthDigits;
                condition.ProjectWidthDigits = controller.Condition.ProjectWidthDigits;
                condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
            });

        }

        #endregion

    }
}
