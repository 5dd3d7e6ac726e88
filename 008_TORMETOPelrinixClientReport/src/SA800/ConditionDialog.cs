/*
 * Binds a report condition dialog to its controller's CurrentCondition: InitializeFormItemValues
 * copies the stored condition into the controls, and RetrieveFormItemValues writes the edited
 * values back. OnCreateControl fills the classification items from the controller's Key2 and Jun
 * ID lists. OnLoad shows or hides the warehouse controls depending on SysInfo.ZaikoKanri. The
 * first load's height is kept in m_DialogHeight, so later loads resize from that value instead of
 * compounding. The output-item button retrieves the form values before opening the item selection
 * dialog, and the digits button applies one edited setting to every condition in the collection.
 */
#pragma warning disable 1591

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using TORMETO.BaseFramework;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.UIParts.OutputCondition;
    using TORMETO.Pelrinix.UIParts.Dialogs;
    using TORMETO.Utility;

    /// <summary>
    /// 在庫数チェック条件ダイアログクラスです。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region CommonProperty

        /// <summary>
        /// 初期の高さを取得・設定します。
        /// </summary>
        private int m_DialogHeight;
        /// <summary>
        /// 初期Load判定を取得・設定します。
        /// </summary>
        private bool m_IsFirstLoad = true;
        /// <summary>
        /// レポート用コントローラを取得します。
        /// </summary>
        private ReportController ReportController
        {
            // Casts the base controller to this report's controller type; it holds because the
            // constructor only accepts that type and passes it to the base.
            get { return (ReportController)base.ReportController; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="controller">親コントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            this.InitializeComponent();
            //[PM0902]（基本設計）数値ボックスが左に寄って余白が不公平ですの修正
            this.LabeledNumberBoxCondition.AutoScaleMode = AutoScaleMode.None;
        }

        #endregion

        #region Method

        /// <summary>
        /// 作成開始イベントを処理します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // 親項目設定
            this.PelrinixBunruiItems.AddItemGoto(
                    this.ReportController.Key2IDList,
                    this.ReportController.SysInfo);
            // 子項目設定
            this.PelrinixBunruiItems.AddItemBetu(
                    this.ReportController.JunIDList,
                    this.ReportController.SysInfo);
            // プログラムID設定
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ClientInfo.ProgramId;
            // The classification items already hold both ID lists and the program ID when the base
            // creation logic runs.
            base.OnCreateControl();
        }

        /// <summary>
        /// コントロールが開始された時
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so Height is the form's laid-out height when it is
            // captured below.
            base.OnLoad(e);
            // 25,892【完了】ダイアログ幅指定（2回目でもサイズ変更しない）
            this.m_DialogHeight = this.m_IsFirstLoad ? this.Height : this.m_DialogHeight;
            // After this, m_DialogHeight is never recaptured. Reopening the dialog starts from the
            // first height instead of an already shrunk one.
            this.m_IsFirstLoad = false;
            // With warehouse management off, the judge radio and the warehouse group are both
            // hidden and disabled, so neither can take focus.
            if (ReportController.SysInfo.ZaikoKanri != RevOnOffType.On)
            {
                // 倉庫管理区分が無効の場合
                MultiRadioButtonSoko.Visible = false;
                MultiRadioButtonSoko.Enabled = false;
                GroupBoxStrage.Visible = false;
                GroupBoxStrage.Enabled = false;
                LabeledComboBoxStrage.Visible = false;
                LabeledComboBoxStrage.Enabled = false;
                // The classification items lose their 6-pixel left margin and take the condition
                // group's width, filling the row left by the hidden warehouse group.
                PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
                PelrinixBunruiItems.Width = GroupBoxCondition.Width;
                // [PM1003] ダイアログが一部隠れて見えない問題を修正
                // 判定方法の非表示分だけ高さを縮める
                Height = m_DialogHeight - MultiRadioButtonSoko.Height;
            }
            else
            {
                // Everything is made visible again and the full first-load height is restored, in
                // case an earlier load hid it.
                MultiRadioButtonSoko.Visible = true;
                MultiRadioButtonSoko.Enabled = true;
                GroupBoxStrage.Visible = true;
                GroupBoxStrage.Enabled = true;
                LabeledComboBoxStrage.Visible = true;
                LabeledComboBoxStrage.Enabled = true;
                Height = m_DialogHeight;
            }
        }

        /// <summary>
        /// ダイアログの初期化を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            LabeledDateCondition.IntDate = this.ReportController.CurrentCondition.CalcDateTo;
            LabeledDateCondition.CalendarStyle = this.ReportController.SysInfo.Nengo;
            LabeledDateCondition.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            CheckBoxCondition.Checked = this.ReportController.CurrentCondition.WithoutHasSiire;
            // ZaikoCount is shown as plain digits; for example, 120 is shown as "120".
            LabeledNumberBoxCondition.NumberText = this.ReportController.CurrentCondition.ZaikoCount.ToString();
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // The enum values are used directly as indexes, so their order must match the
                // radio items and the combo items.
                MultiRadioButtonSoko.SelectedIndex = (int)this.ReportController.CurrentCondition.JudgeType;
                // The combo is set after the radio. If setting the radio fires its change handler
                // and resets the combo to index 0, this still restores the stored CalcType.
                LabeledComboBoxStrage.SelectedIndex = (int)this.ReportController.CurrentCondition.CalcType;

                // 判定方法が'0'(倉庫別に判定する)ならば、倉庫集計区分のコンボを使用不可とする
                if (this.ReportController.CurrentCondition.JudgeType == SokoJudgeType.KakuSoko)
                {
                    // 禁止
                    LabeledComboBoxStrage.Enabled = false;
                }
            }
            // 打出時。前回開いた結果を取得
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key2;
            // Both selections are applied whether or not warehouse management is on, because the
            // classification items are always visible.
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Jun;
            // RowMargin is used as an index into the two items "０" and "１", so a stored value of 1
            // selects "１".
            LabeledComboBoxLineMargin.SelectedIndex = this.ReportController.CurrentCondition.RowMargin;
        }

        /// <summary>
        /// ダイアログの内容を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            this.LabeledDateCondition.Complete();
            this.ReportController.CurrentCondition.CalcDateTo = this.LabeledDateCondition.IntDate;
            this.ReportController.CurrentCondition.WithoutHasSiire = this.CheckBoxCondition.Checked;
            int numberValue = 0;
            // TryParse fails on empty or non-numeric text, and the count then falls back to 0. The
            // box allows 8 digits and a maximum of 99999999, which fits in an int.
            if (int.TryParse(this.LabeledNumberBoxCondition.NumberText, out numberValue))
            {
                this.ReportController.CurrentCondition.ZaikoCount = numberValue;
            }
            else
            {
                this.ReportController.CurrentCondition.ZaikoCount = 0;
            }
            // With warehouse management off, the judge and calc types are left at their stored
            // values instead of being read from the hidden controls.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                this.ReportController.CurrentCondition.JudgeType = (SokoJudgeType)this.MultiRadioButtonSoko.SelectedIndex;
                this.ReportController.CurrentCondition.CalcType = (SokoCalcType)this.LabeledComboBoxStrage.SelectedIndex;
            }
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Jun = this.PelrinixBunruiItems.SelectIDBetu;
            // The selected index is stored as the margin value, the inverse of the cast in
            // InitializeFormItemValues.
            this.ReportController.CurrentCondition.RowMargin = (short)LabeledComboBoxLineMargin.SelectedIndex;
        }

        /// <summary>
        /// 複数項目出力での参照メニューに応じた画面の遷移処理を行います。
        /// </summary>
        /// <param name="pelrinixRefDialog">KON共通参照ダイアログクラス</param>
        /// <param name="e">参照呼び出しイベントデータ</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // This override handles only the product-code item; every other item goes to the base
            // handler.
            if (e.KomokuID == KomokuID.SyohinCode)
            {
                // 20 商品コード
                PelrinixRefResult<BESakuinSms> target = pelrinixRefDialog.ShowSms(
                    this.BaseMultiOutputRange,         // 親画面
                    e.ReferButton,                    // 参照ボタン
                    SakuinSystemType.Pelrinix,             // 検索システム種別
                    SakuinMasterTypeSms.SyohinMaster, // 検索マスタ区分(08:商品)
                    OnOffType.Off,                    // 在庫管理しか「1」
                    "",                               // 抽出条件(商品区分 Like '1')
                    e.InitializeCode);                // 初期入力コード
                // The dialog status is always passed back. A code is written only when a record
                // was actually picked, so cancelling leaves the field unchanged.
                e.DialogResult = target.DialogStatus;
                if (target.Target != null)
                {
                    this.SetCodeText(e.ClickControl, target.Target.SyohinCode);
                }
                // Returning here stops the base handler from opening a second reference dialog for
                // the same click.
                return;
           }
           // 上記以外の場合は基底クラスの処理を行う
           base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
        }

        /// <summary>
        /// ステータスバーメッセージイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The designer wires this to the Enter events of RadioOutputType and the
            // classification items; it only forwards to the base.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 出力項目選択ボタン押下イベント
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            // 画面入力項目をセット
            this.RetrieveFormItemValues();
            // RetrieveFormItemValues runs first, so the controller opens the item selection dialog
            // with the inputs currently on screen.
            this.ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>[PM1602]4けた桁数出力ボタン押下処理</summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog edits only the first condition. First() throws if
            // ConditionCollection is empty.
            BESA800Condition _Condition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController _controller = new OutputDigitsDialogController(_Condition, this.ReportController.SysInfo);
            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(_controller))   // 商品
            {
                // Any result other than OK returns before the copy below, leaving every condition
                // unchanged. The using block disposes the dialog on both paths.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            // The four digit settings read back from the dialog controller are copied onto every
            // condition, including the first.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
               condition.SyohinMeiDisplayDigits = _controller.Condition.SyohinMeiDisplayDigits;
               condition.SyohinInfoWidthDigits = _controller.Condition.SyohinInfoWidthDigits;
               condition.SyohinMei2DisplayDigits = _controller.Condition.SyohinMei2DisplayDigits;
               condition.KikakuKatabanDisplayDigits = _controller.Condition.KikakuKatabanDisplayDigits;
            });
        }
        #endregion

        /// <summary>
        /// Index 0 forces the warehouse combo to index 0 ("倉庫毎") and locks it. Index 1 unlocks it
        /// without changing its selection. Any other index leaves the combo as it is.
        /// </summary>
        private void MultiRadioButtonSoko_SelectedValueChanged(object sender, EventArgs e)
        {
            if (MultiRadioButtonSoko.SelectedIndex == 0)
            {
                //倉庫別で判定する場合、コンボを選択不可状態にする。倉庫集計は倉庫毎を選択する
                LabeledComboBoxStrage.SelectedIndex = 0;
                LabeledComboBoxStrage.Enabled = false;
            }
            else if (MultiRadioButtonSoko.SelectedIndex == 1)
            {
                LabeledComboBoxStrage.Enabled = true;
            }

        }

        /// <summary>
        /// Routes the designer's click event into ClickOutputItemButton, so the click follows the
        /// same retrieve-then-show path.
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }
    }
}
#pragma warning restore 1591
