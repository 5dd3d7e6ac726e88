/*
 * Edits a report's output conditions and shuttles them between the form and
 * ReportController.CurrentCondition. InitializeFormItemValues copies the condition into the
 * controls (date range, department group code and its aggregation combo, classification keys,
 * seven output-target checkboxes), and RetrieveFormItemValues copies them back. The department
 * group code is checked from two places, the refer button and the code text validating event, and
 * both go through ValidateCodeSetBumonGroup. That method looks the group up through
 * ReportController.GetBumonGroup and, on success, writes id and code into CurrentCondition and
 * caches code and name in m_BumonGroupCode/m_BumonGroupMei, which later restore the display when
 * an entry is rejected or unchanged. ClickOkButton rechecks the group before handing over to the
 * base dialog.
 */
namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.EBTool;
    using TORMETO.EDocIntegration;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.UIParts;
    using TORMETO.Pelrinix.UIParts.CheckBox;
    using TORMETO.Pelrinix.UIParts.Dialogs;
    using TORMETO.Pelrinix.UIParts.ListBox;
    using TORMETO.Pelrinix.UIParts.Label;
    using TORMETO.Pelrinix.UIParts.OutputCondition;
    using TORMETO.UITools;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.OutputTools;

    /// <summary>
    /// 条件設定ダイアログ(カスタマイズ用)
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// コンポーネント デザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoPanel tormetoPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        /// <summary>
        /// Seven fixed items; indices 0 to 6 are mapped one-to-one onto CurrentCondition flags in
        /// InitializeFormItemValues and RetrieveFormItemValues.
        /// </summary>
        private PelrinixMultiCheckBox MultiCheckBoxTarget;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDate;
        private TormetoCodeSet CodeSetBumonGroup;
        private TormetoLabeledComboBox LabeledComboBoxBumonGroup;

        /// <summary>
        /// このダイアログが制御しているレポートコントローラです。
        /// </summary>
        private ReportController ReportController { get { return (ReportController)base.ReportController; } }

        /// <summary>
        /// Last accepted group code and name, set only by InitializeFormItemValues and a successful
        /// ValidateCodeSetBumonGroup; the validating and refer handlers put them back into the code
        /// set when an entry is rejected or unchanged.
        /// </summary>
        private string m_BumonGroupCode = ""; // 部門グループコード
        private string m_BumonGroupMei = ""; // 部門グループ名

        /// <summary>
        /// 新しい ConditionDialog インスタンスを初期化します。
        /// </summary>
        /// <param name="controller">このダイアログが制御するレポートコントローラです。</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Builds the controls with designer values; properties that need the controller are
            // applied later in OnCreateControl.
            this.InitializeComponent();
        }

        // 税計算対象
        public void Initialize(IEnumerable<BETAX> taxs)
        {
            // Fills the tax combo of the inherited multi-output range from the given tax list and
            // the controller's SysInfo.
            BaseMultiOutputRange.InitializeTaxComboBox(taxs, this.ReportController.SysInfo);
        }

        /// <summary>
        /// True only while the code text validating handler runs for a typed change (trigger
        /// ChangeText); it is passed to GetBumonGroup and decides whether a failed check cancels.
        /// Every exit of that handler resets it to false.
        /// </summary>
        public bool IsValidate { get; set; }


        /// <summary>
        /// ダイアログがロードされたときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void ConditionDialog_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// タイトルボタンを選択したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Delegates to the base dialog, which works on the title list box passed in.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }
        /// <summary>
        /// 出力項目ボタンを選択したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }
        /// <summary>
        /// タイトルの選択が変化したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lets the base dialog react to the newly selected title in the same list box.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }
        private void PelrinixMultiOutputRange_FocusEnter(object sender, GuideEventArgs e)
        {
            // Shows the guide message carried by the event in the status bar.
            this.StatusMessage = e.GetGuideMessage;
        }
        /// <summary>
        /// 行を移動したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void MultiCheckBoxTarget_EnterItem(object sender, MultiCheckItemEventArgs e)
        {
        }

        /// <summary>
        /// 部門グループを選択したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the department group lookup, seeded with the current code text; the result
            // carries the dialog status and the picked group, if any.
            var resultBMG = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBumonGroupDialog(
                this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
            // 照会画面のDialogResultがOKなら、前回と同じでないかを判定し、同じでなければ検証実行
            if (resultBMG.DialogStatus != DialogResult.Cancel && resultBMG.Target != null)
            {
                // Picking the group already accepted: the cached code and name are shown again and
                // the event is not cancelled, so no lookup or condition update happens.
                if (this.m_BumonGroupCode == resultBMG.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }
                else
                {
                    // 検証が失敗したならキャンセルとする（検証メソッド内でも条件に戻す処理あり）
                    if (!this.ValidateCodeSetBumonGroup(resultBMG.Target.BumonGroupCode))
                    {
                        // ValidateCodeSetBumonGroup has already reset the code text to
                        // CurrentCondition.BumonGroup; cancelling keeps the refer action from
                        // completing.
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // Lookup cancelled, or closed with nothing picked: the refer action is cancelled
                // and the code set is left as it was.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループコードの入力が行われたときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Each code change re-evaluates whether the aggregation combo is usable.
            this.SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// 部門グループコードを変更しようとするときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing blanks are trimmed so that, for example, "000010  " compares equal to a
            // stored "000010".
            var newValue = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // Trigger　[ 0= コードが変更された　／ 3=照会ボタンからの変更 ]
            if (e.Trigger == ValidatingTrigger.ChangeText)
            {
                // 0= コードが変更された

                // 画面の入力チェック
                this.IsValidate = true;
            }
            else
            {
                // 3=照会ボタンからの変更
                this.IsValidate = false;
            }

            // 入力不可時かつテキストが空の場合はエラー(2016.09.08 PC-985 追加)
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BUMONGROUP_CODE_148 && string.IsNullOrEmpty(newValue))
            {
                // 画面の入力チェック判定がtrue
                if (this.IsValidate)
                {
                    // Key1 set to BUMONGROUP_CODE_148 makes the group code required. An empty
                    // typed entry shows the message and cancels; an empty value arriving from the
                    // refer button gets no message and no cancel.
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    e.Cancel = true;
                }
                // 保持している値を表示する
                this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                // In both cases the last accepted code and name are put back, so an empty code is
                // not left in the box while it is required.
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.SetBumonGroupCalcEnabled();
                this.IsValidate = false;
                return;
            }
            else
            {
                // 入力なし、または変更されていない場合は、何もせずにリターン
                if (this.ReportController.CurrentCondition.BumonGroup == newValue)
                {
                    // Text equal to the code already in the condition, including both being empty,
                    // needs no lookup; only the cached name is redisplayed.
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    this.SetBumonGroupCalcEnabled();
                    this.IsValidate = false;
                    return;
                }

                // 検証
                if (!this.ValidateCodeSetBumonGroup(newValue) && this.IsValidate)
                {
                    // A failed lookup cancels only for typed changes; from the refer button the
                    // text has simply been reset to the condition's code by
                    // ValidateCodeSetBumonGroup.
                    e.Cancel = true;
                }
            }

            // Runs after a successful or failed check so the combo follows whatever code is now
            // shown.
            this.SetBumonGroupCalcEnabled();
            this.IsValidate = false;
        }


        /// <summary>
        /// 出力区分（実行ファイル／ＣＳＶ）が変換されたときに実行されるメソッド。
        /// </summary>
        /// <remarks>
        /// 出力条件コントロールが発火させます。
        /// </remarks>
        protected override void OnOutputCategoryChanged()
        {
            // No dialog-specific work on output category change; the base behaviour is kept.
            base.OnOutputCategoryChanged();
        }

        /// <summary>
        /// Applies controller-dependent settings before base.OnCreateControl. LimitLength here
        /// replaces the designer value 6 with SysInfo.BumonKeta, and the IME mode comes from the
        /// controller's item settings.
        /// </summary>
        protected override void OnCreateControl()
        {
            // 外部のコントロールのプロパティをセットします。
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;

            // 入力モードの設定
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            // 分類項目の情報設定
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, ReportController.SysInfo);
            // Key1IDList and Key2IDList supply the choices of the two classification parts whose
            // selections are read and written as SelectIDGoto and SelectIDBetu.
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            // The program caption is also handed to the target checkbox control; the title list
            // box is then filled from the controller.
            this.MultiCheckBoxTarget.ProgramName = this.ReportController.Caption;

            // タイトルに値を設定します。
            this.TitleNameSet(this.PelrinixLabeledListBox);

            // Base creation runs last, after every property above is in place.
            base.OnCreateControl();
        }

        /// <summary>
        /// Loadイベントを発生させます。
        /// </summary>
        /// <param name="e">イベント データを格納している System.EventArgs。</param>
        protected override void OnLoad(EventArgs e)
        {
            // No extra load work; base.OnLoad raises Load, which reaches ConditionDialog_Load.
            base.OnLoad(e);
        }

        /// <summary>
        /// フォームの項目に値をセットします。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are set first; the fields below then overwrite the dialog-specific
            // controls.
            base.InitializeFormItemValues();

            // 和暦はデフォルトで表示したいとの要件のため外では西暦で設定されている個所を和暦へ変更する。(2023.07.03)
            this.RangeDate.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;
            // CalendarStyle comes from SysInfo.Nengo instead of the designer setting; the range is
            // filled from the integer dates CalcDateFrom and CalcDateTo of the current condition.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // （部門）グループ
            this.IsValidate = false;
            // Looks the group up by the stored id with an empty code and false as the third
            // argument. When nothing is found, control, condition (id 0, empty code) and cache are
            // all cleared so no stale id survives.
            var beBMG = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            if (beBMG == null)
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                this.m_BumonGroupCode = string.Empty;
                this.m_BumonGroupMei = string.Empty;
            }
            else
            {
                // A found group sets the same code and name in control, condition and cache, so
                // later "unchanged" comparisons agree.
                this.CodeSetBumonGroup.CodeText = beBMG.bmg_code;
                this.CodeSetBumonGroup.NameText = beBMG.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = beBMG.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = beBMG.bmg_code;
                this.m_BumonGroupCode = beBMG.bmg_code;
                this.m_BumonGroupMei = beBMG.bmg_name;
            }

            // （部門）グループごとの集計
            this.LabeledComboBoxBumonGroup.SelectedIndex = (int)this.ReportController.CurrentCondition.BumonGroupCalc;
            // Combo enabled state follows the code just loaded, disabled when it is empty.
            this.SetBumonGroupCalcEnabled();


            // 分類項目
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;

            // 出力対象
            this.MultiCheckBoxTarget.SetSelected(0, this.ReportController.CurrentCondition.IsKakeUriage); /* 掛売上 */
            // Indices match the ItemList order in InitializeComponent; inserting an item means
            // renumbering here and in RetrieveFormItemValues.
            this.MultiCheckBoxTarget.SetSelected(1, this.ReportController.CurrentCondition.IsGensyu); /* 現収 */
            this.MultiCheckBoxTarget.SetSelected(2, this.ReportController.CurrentCondition.IsCard); /* カード */
            this.MultiCheckBoxTarget.SetSelected(3, this.ReportController.CurrentCondition.IsOther); /* その他 */
            this.MultiCheckBoxTarget.SetSelected(4, this.ReportController.CurrentCondition.IsKessai); /* クレジット */
            this.MultiCheckBoxTarget.SetSelected(5, this.ReportController.CurrentCondition.IsKariNohin); /* 仮納品 */
            this.MultiCheckBoxTarget.SetSelected(6, this.ReportController.CurrentCondition.IsKeiyaku); /* 契約 */
        }
        /// <summary>
        /// グループボックスの項目に設定されている内容をコントローラにセットします。実装しない場合はブランクです。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // 日付
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            // （部門）グループごとの集計
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            // 分類項目
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            // Group id and code are not copied here; validation and ClickOkButton already write
            // them into CurrentCondition.
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;

            // 出力対象
            this.ReportController.CurrentCondition.IsKakeUriage = this.MultiCheckBoxTarget.GetSelected(0); /* 掛売上 */
            // Same index-to-flag mapping as in InitializeFormItemValues.
            this.ReportController.CurrentCondition.IsGensyu = this.MultiCheckBoxTarget.GetSelected(1); /* 現収 */
            this.ReportController.CurrentCondition.IsCard = this.MultiCheckBoxTarget.GetSelected(2); /* カード */
            this.ReportController.CurrentCondition.IsOther = this.MultiCheckBoxTarget.GetSelected(3); /* その他 */
            this.ReportController.CurrentCondition.IsKessai = this.MultiCheckBoxTarget.GetSelected(4); /* クレジット */
            this.ReportController.CurrentCondition.IsKariNohin = this.MultiCheckBoxTarget.GetSelected(5); /* 仮納品 */
            this.ReportController.CurrentCondition.IsKeiyaku = this.MultiCheckBoxTarget.GetSelected(6); /* 契約 */
        }

        /// <summary>
        /// 画面データのチェックを行います。　
        /// </summary>
        /// <returns>画面データのチェックが成功したら true、失敗したら false を返します。</returns>
        protected override bool CheckErr()
        {
            // Pending date input is completed and exchanged before any check, so the checks see
            // the final range.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            // 出力対象が指定されていない場合、エラーとする。
            if (!this.MultiCheckBoxTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。"))
            {
                // Checks that an output target is selected; on failure the base check is skipped
                // and the dialog reports failure.
                return false;
            }

            // Only when the targets pass do the base checks decide the result.
            return base.CheckErr();

        }

        /// <summary>
        /// 選択したコントロールに対応するガイド メッセージをステータス バーに表示します。
        /// </summary>
        /// <param name="sender">イベントの発生元です。</param>
        /// <param name="e">イベントデータです。</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Base sets a message first; title, date range and group code then replace it with
            // GUIDE_NOTSET, while the classification items and any other sender keep the base
            // message.
            base.SetStatusMessage(sender, e);

            // 選択したコントロールに対応するガイドメッセージをステータスバーに表示します
            if (sender.Equals(this.PelrinixLabeledListBox)) // タイトル
            {
                this.StatusMessage = PelrinixMessages.GUIDE_NOTSET;
                return;
            }

            else if (sender.Equals(this.RangeDate)) // 日付
            {
                this.StatusMessage = PelrinixMessages.GUIDE_NOTSET;
                return;
            }
            else if (sender.Equals(this.CodeSetBumonGroup))
            {
                this.StatusMessage = PelrinixMessages.GUIDE_NOTSET;
                return;
            }
            else if (sender.Equals(this.PelrinixBunruiItems)) // 分類項目
            {
                // Returns with the message chosen by the base class untouched.
                return;
            }
        }
        /// <summary>
        /// OKボタン クリック
        /// </summary>
        protected override void ClickOkButton()
        {
            // 入力不可時かつテキストが空の場合はエラー(2016.09.08 PC-985 追加)
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BUMONGROUP_CODE_148 && string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // Required group missing: message, focus back to the code and CheckValue false,
                // and base.ClickOkButton is not reached.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                this.CodeSetBumonGroup.Focus();
                this.CheckValue = false;
                return;
            }

            // ダイアログクローズチェック
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // Re-reads the group by the id stored in the condition, not by the text, with true
                // as the third argument. A null result focuses the code, sets CheckValue false and
                // stops; otherwise the id is refreshed from the record.
                var beBMG = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (beBMG == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }

                this.ReportController.CurrentCondition.BumonGroupId = beBMG.bmg_id;
            }

            // All group checks passed; the base OK handling runs.
            base.ClickOkButton();
        }

        /// <summary>
        /// 出力桁数ボタンを押したときに発生する処理をオーバーライドします
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The first condition seeds the digits dialog; First() throws
            // InvalidOperationException on an empty collection.
            var condition  = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(condition, this.ReportController.SysInfo);

            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK discards the edit. The dialog is disposed before
                // copying, but the controller still holds the edited values.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            // Copies the six digit settings from the edited condition to every condition, so all
            // share the values chosen from the first.
            this.ReportController.ConditionCollection.ForEach(
                condition1 =>
                {
                    condition1.TorihikisakiDisplayDigits      = controller.Condition.TorihikisakiDisplayDigits;
                    condition1.TorihikisakiWidthDigits        = controller.Condition.TorihikisakiWidthDigits;
                    condition1.SyohinMeiDisplayDigits         = controller.Condition.SyohinMeiDisplayDigits;
                    condition1.SyohinMeiWidthDigits           = controller.Condition.SyohinMeiWidthDigits;
                    condition1.SyohinMei2DisplayDigits        = controller.Condition.SyohinMei2DisplayDigits;
                    condition1.KikakuKatabanDisplayDigits     = controller.Condition.KikakuKatabanDisplayDigits;
                });
        }
        /// <summary>
        /// 照会ボタンをクリックしたときに行われる機能を提供する際にオーバーライドします。
        /// </summary>
        /// <param name="pelrinixRefDialog">照会ダイアログ用クラス。</param>
        /// <param name="e">照会ボタンをクリックして渡されるイベントデータ。</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Each handled item opens its own lookup, returns the dialog status through
            // e.DialogResult and writes the picked code into the clicked control only when
            // something was chosen; other items fall to the base handler.
            switch (e.KomokuID)
            {
                case KomokuID.SYOHIN_CODE_20: // 商品コード
                    {
                        // Product lookup with the SMS index settings, seeded with the code already
                        // in the control.
                        PelrinixRefResult<BESakuinSms> result = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton, SakuinSystemType.SmsSakuin, SakuinMasterTypeSms.SyohinSakuin, OnOffType.Off, string.Empty, e.InitializeCode);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.SyohinCode);
                        }
                    }
                    break;
                case KomokuID.TOKUISAKI_CODE_10: // 得意先コード
                    {
                        // Customer lookup, seeded with e.InitializeCode and passing 0 and
                        // OnOffType.Off as fixed options.
                        PelrinixRefResult<BESakuinTms> result = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.TokuiSakuin, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Pelrinix);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.TokuisakiCode);
                        }
                    }
                    break;
                // Items 51 and 52 share one lookup and write emsb_kbn back.
                case KomokuID.EMPLOYEE_CODE_51: // 営業所１
                case KomokuID.EMPLOYEE_CODE_52: // 営業所２
                    {
                        PelrinixRefResult<BEEMSB> result = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Pelrinix);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                    } break;
                // Items 41 and 42 share one lookup and write emst_kbn back.
                case KomokuID.EMPLOYEE_CODE_41: // 営業員１
                case KomokuID.EMPLOYEE_CODE_42: // 営業員２
                    {
                        PelrinixRefResult<BEEMST> result = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Pelrinix);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                    } break;
                // Unlisted items keep the base lookup behaviour.
                default: base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e); break;
            }
        }

        #region 部門グループ制御

        /// <summary>
        /// 部門グループコードの入力内容によって、集計計算のコンボボックスの入力を制御します。
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // Enabled exactly when a code is entered; with no group the aggregation choice has no
            // meaning.
            if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                this.LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                this.LabeledComboBoxBumonGroup.Enabled = true;
            }
        }

        /// <summary>
        /// 引数で指定された新しい値に変更可能か判断する。
        /// 変更できる場合は、フィールドの値を変更する。
        /// </summary>
        /// <param name="newValue">新しい部門グループコード</param>
        /// <returns>検証した結果</returns>
        /// <remarks>
        /// 検証に失敗した場合は、プロパティをもとの値に戻す。
        /// </remarks>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            BEBMG beBMG;
            // 部門グループマスタを検索する
            beBMG = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            if (beBMG == null)
            {
                // On failure the text returns to the condition's code when it is not null; the
                // condition and cache stay unchanged.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // 検索した結果、値が変わっていればReportControllerやFormの各項目も設定を更新する。
            this.ReportController.CurrentCondition.BumonGroupId = beBMG.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = beBMG.bmg_code;
            this.CodeSetBumonGroup.CodeText = beBMG.bmg_code;
            this.m_BumonGroupCode = beBMG.bmg_code;
            this.m_BumonGroupMei = beBMG.bmg_name;
            this.CodeSetBumonGroup.NameText = beBMG.bmg_name;
            return true;
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer container; base.Dispose runs in both
            // cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.MultiCheckBoxTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 289);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(635, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(638, 39);
            this.RadioOutputType.TabIndex = 1;
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(401, 405);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(497, 405);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(575, 405);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = ((byte)(11));
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 136;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 156);
            this.PelrinixLabeledListBox.TabIndex = 1;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 98);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 2, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(444, 63);
            this.PelrinixBunruiItems.TabIndex = 5;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(61, 6);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(61, 34);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 160);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(0, 0);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(476, 159);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(158, 58);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxTarget);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 58);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(638, 220);
            this.tormetoFlowLayoutPanel1.TabIndex = 2;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(447, 161);
            this.tormetoFlowLayoutPanel3.TabIndex = 2;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(444, 20);
            this.tormetoLabeledLine1.TabIndex = 1;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Nengo;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 2;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 45);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxBumonGroup
            // 
            this.LabeledComboBoxBumonGroup.ClientProcess = null;
            this.LabeledComboBoxBumonGroup.DropDownWidth = 138;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
            this.LabeledComboBoxBumonGroup.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxBumonGroup.Items.AddRange(new object[] {
            "主担当部門",
            "担当部門"});
            this.LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 70);
            this.LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 4;
            this.LabeledComboBoxBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiCheckBoxTarget
            // 
            this.MultiCheckBoxTarget.ClientProcess = null;
            this.MultiCheckBoxTarget.GroupBoxVisible = false;
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "掛売上", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現収", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ｸﾚｼﾞｯﾄ", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仮納品", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "契約", 11, ""));
            this.MultiCheckBoxTarget.LabeledLineVisible = true;
            this.MultiCheckBoxTarget.Location = new System.Drawing.Point(0, 168);
            this.MultiCheckBoxTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxTarget.Name = "MultiCheckBoxTarget";
            this.MultiCheckBoxTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTarget.Size = new System.Drawing.Size(474, 40);
            this.MultiCheckBoxTarget.TabIndex = 3;
            this.MultiCheckBoxTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxTarget.XMargin = 6;
            this.MultiCheckBoxTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 461);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Load += new System.EventHandler(this.ConditionDialog_Load);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion コンポーネント デザイナで生成されたコード
    }
}
