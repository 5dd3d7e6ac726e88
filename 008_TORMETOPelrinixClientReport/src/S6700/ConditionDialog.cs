/*
 * Drives the condition screen for a bank transfer report, where RadioOutputType picks one of three
 * output kinds: on-screen display, file output in one of two styles, or transfer data creation.
 * InitializeFormItemValues fills the controls from the controller's CurrentCondition and its Local
 * account fields, SelectObject enables and shows controls to suit the chosen kind and style, and
 * RetrieveFormItemValues writes the controls back. Each company account code typed or picked in
 * the single field or the range fields goes through ValidateKozaCode. That method looks the code
 * up through the controller and keeps the controller's accepted codes, names and m_KozaId in step
 * with both fields. The IsValidate flag, set by key handling and by each validating handler,
 * decides whether a failed lookup shows a message and cancels the event. On OK, ClickOkButton
 * checks the input, saves it, and hands off to the output dialog or the transfer data dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using CalendarItems = TORMETO.Controls.DateItemType;
using BES6700 = TORMETO.Pelrinix.BusinessEntity.BES6700;
using YoshiType = TORMETO.Pelrinix.BusinessEntity.BES6700.YoshiType;

using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.UIParts.CheckBox;
using static TORMETO.Pelrinix.BusinessEntity.BES6700;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// 入力条件画面
    /// </summary>
    class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 選択された会社口座のID
        /// </summary>
        private int m_KozaId;

        /// <summary>
        /// コントロールを保持するコンテナ
        /// </summary>
        private IContainer components;

        protected TormetoFlowLayoutPanel BasePanel;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        /// <summary>
        /// Its SelectedIndex is cast to and from OutputYoshikiType, so item order must follow that
        /// enum's values.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonYoshiki;
        private TormetoGroupBox GroupBoxCondition;
        private TormetoFlowLayoutPanel FlowLayoutPanelCondition;
        /// <summary>
        /// Single account field, shown for the 総合振込依頼書 file style and for transfer data creation;
        /// it mirrors the range From side.
        /// </summary>
        private TormetoCodeSet CodeSetKoza;
        /// <summary>
        /// Account range field, shown for display output and the 振込一覧表 file style; only its From
        /// and To codes are saved to CurrentCondition.
        /// </summary>
        private PelrinixRangeCodeSet RangeCodeSetKoza;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel4;
        private TormetoMultiRadioButton MultiRadioButtonYoto;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoMultiRadioButton MultiRadioButtonJun;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel5;
        /// <summary>
        /// Enabled only for file output in the 総合振込依頼書 style.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonYoshi;
        private TormetoLabeledDate LabeledDateFurikomibi;
        private TormetoCheckBox CheckBoxMasterSansyo;
        private TormetoGuideLabel LabelSetsumei;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel6;
        /// <summary>
        /// Its three items are addressed by the positions held in MultiCheckBoxOutputItemIndex.
        /// </summary>
        private PelrinixMultiCheckBox MultiCheckBoxOutputItem;

        /// <summary>
        /// チェックボックスアイテムのインデックスを保持するクラス
        /// </summary>
        class MultiCheckBoxOutputItemIndex
        {
            /// <summary>
            /// These positions must match the order of the items added to MultiCheckBoxOutputItem
            /// in InitializeComponent: 振込手数料, 取組指定日, 法人番号.
            /// </summary>
            public const int FurikomiTesuryo = 0;
            public const int TorikumiShiteibi = 1;
            public const int HojinBango = 2;
        }

        /// <summary>
        /// コントローラー
        /// </summary>
        private ReportController ReportController
        {
            // The cast holds as long as the base keeps the ReportController passed to this
            // dialog's constructor.
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// 条件画面で入力したデータがチェックを実施して問題ねいかどうかを確認する。
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            // Builds the controls and wires every event handler; OnCreateControl later overrides
            // some of the designer's account code settings.
            this.InitializeComponent();
        }

        /// <summary>
        /// 出力区分が選択された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiRadioButtonYoshiki_SelectedValueChanged(object sender, EventArgs e)
        {
            // The style is written into CurrentCondition at once, before OK. SelectObject then
            // runs again because the set of file-output controls depends on this style.
            this.ReportController.CurrentCondition.OutputYoshiki = (OutputYoshikiType)this.MultiRadioButtonYoshiki.SelectedIndex;
            this.SelectObject();
        }

        /// <summary>
        /// ステータスメッセージの設定を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ＯＫボタンをクリックしたときの処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // File output requires the AutoJournalization permission; without it the method stops
            // before any check or save.
            if (this.OutputCategoryType == OutputCategoryType.File
                && !this.ReportController.HasPermission(PelrinixPermTypes.AutoJournalization))
            {
                this.CheckValue = false;
                return;
            }
            // Validation runs before RetrieveFormItemValues, so a failed check leaves
            // CurrentCondition as it was.
            if (!this.CheckErr())
            {
                this.CheckValue = false;
                return;
            }
            // The range field's From and To are what get saved as the account codes. The single
            // field stays usable for this because each accepted single-field code is copied to
            // both range sides.
            this.RetrieveFormItemValues();

            m_IsOkButtonClicked = true;

            // 条件設定が変わったのでクリアする
            if (this.ReportController.IsConditionChanged())
            {
                // Clearing happens after the new values are saved, so the comparison sees the
                // values just taken from the form.
                this.ReportController.ClearForm();
            }
            // ファイル出力
            if (this.OutputCategoryType == OutputCategoryType.File)
            {
                // Output properties are prepared before the output dialog opens. The file and
                // transfer branches both end with CheckValue false; the display path leaves
                // CheckValue untouched in this method.
                this.ReportController.SetOutputConditionProp();
                this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.File);
                this.CheckValue = false;
            }
            // 振込データ作成
            else if (this.OutputCategoryType == OutputCategoryType.ATJournalization)
            {
                // Only the ID of the account last accepted on the single-account field or the
                // range From field is passed. The From field's empty path resets it to 0. When no
                // ID is held, as after a saved code is loaded, the shown code is looked up first.
                if (m_KozaId == 0 && !this.ValidateKozaCode(this.CodeSetKoza.CodeText, false, true))
                {
                    this.CheckValue = false;
                    return;
                }
                // m_KozaId is the Id of the account last accepted on the From side or the single
                // field.
                this.ReportController.ShowCreateTransferDlg(m_KozaId);
                this.CheckValue = false;
            }
        }

        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            // The transfer date is completed first, whatever the output kind, before the account
            // checks and the base checks.
            this.LabeledDateFurikomibi.Complete();

            if (this.OutputCategoryType == OutputCategoryType.ATJournalization)
            {
                // The code text is completed before the emptiness test, so the test sees the text
                // the control will keep.
                this.CodeSetKoza.CompleteCodeText();
                // 口座指定が必須
                if (String.IsNullOrEmpty(this.CodeSetKoza.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "会社口座コード"), this.ReportController.Caption);
                    this.CodeSetKoza.Focus();
                    return false;
                }

            }
            else
            {
                // 出力様式が「総合振込依頼書」の場合はチェック対象
                if (this.MultiRadioButtonYoshiki.SelectedIndex == (int)TORMETO.Pelrinix.BusinessEntity.BES6700.OutputYoshikiType.KouzaBetsuShiharaiIrai && this.OutputCategoryType == OutputCategoryType.File)
                {
                    // The account is required here only for file output in the 総合振込依頼書 style;
                    // display output and the 振込一覧表 style skip it.
                    this.CodeSetKoza.CompleteCodeText();
                    // 口座指定が必須
                    if (String.IsNullOrEmpty(this.CodeSetKoza.CodeText))
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "会社口座コード"), this.ReportController.Caption);
                        this.CodeSetKoza.Focus();
                        return false;
                    }
                }
            }
            // Base checks run only after the account checks pass, so an empty account stops the
            // check before them.
            if (!base.CheckErr())
            {
                return false;
            }



            return true;
        }

        /// <summary>
        /// キーイベントを処理する
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // keyData carries the key code and the modifier flags together; they are split so each
            // can be tested on its own.
            Keys key = (keyData & Keys.KeyCode);
            Keys mod = (keyData & Keys.Modifiers);

            // Forward moves set IsValidate true: Tab or Enter with any modifier set other than
            // Shift alone, or Right or Down with any modifiers. For example, Ctrl+Shift+Tab counts
            // as forward because its modifiers are not exactly Shift.
            if ((mod != Keys.Shift && (key == Keys.Tab || key == Keys.Enter))
                || (key == Keys.Right || key == Keys.Down))
            {
                this.IsValidate = true;
            }
            else if ((mod == Keys.Shift && (key == Keys.Tab || key == Keys.Enter))
                || (key == Keys.Left || key == Keys.Up))
            {
                // Backward moves set IsValidate false, so a field left this way does not show
                // lookup messages.
                this.IsValidate = false;
            }
            else if (keyData == Keys.F5)
            {
                // F5が押下されたら実行する
                this.ButtonOK.PerformClick();
                // Only a bare F5 matches, because keyData is compared whole; Shift+F5 falls
                // through to the base. Returning true marks the key as handled.
                return true;

            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 出力処理を変えた時の処理
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            // The ellipsis is appended after the base handling, for transfer data creation only.
            base.OnOutputCategoryChanged();
            if (this.OutputCategoryType == OutputCategoryType.ATJournalization)
            {
                this.ButtonOK.Text += "...";
            }
        }

        /// <summary>
        /// 入力画面をロードしたときの処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // In the designer no controller exists, so the controller-based setup below is
            // skipped.
            if (this.DesignMode)
            {
                return;
            }

            // 口座コードのための初期化
            this.CodeSetKoza.LimitLength = 3;
            // With the LimitLength line above, these replace the designer's values of 2 and 5,
            // giving the single and range account fields the same settings.
            this.CodeSetKoza.MaxCodeLength = 4;
            this.RangeCodeSetKoza.LimitLength = 3;
            this.RangeCodeSetKoza.MaxCodeLength = 4;

            // 出力先は表示・ファイル（印刷）・振込データ作成の３つ（S6800 と同じく、出力先の選択を出します）
            this.FdVisible = true;
            // Turns on the third output kind, transfer data, next to display and file.
            this.FdText = "振込データ(&" + PelrinixCaptions.MNEMONIC_FD + ")";
            this.LabeledDateFurikomibi.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.LabeledDateFurikomibi.FirstFocusItem = (CalendarItems)this.ReportController.InputDateSetting.FirstFocusCondition;
            // 振込日に初期値を入力する
            if (this.ReportController.CurrentCondition.Furikomibi == 0)
            {
                // A stored date of 0 means none was set, so today's date is used instead.
                this.ReportController.CurrentCondition.Furikomibi = IntDate.Today;
            }
            // The lengths, the date style and the default date are all set before the base call
            // runs.
            base.OnCreateControl();
        }

        /// <summary>
        /// コントロールが破棄された場合の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Clears the flag so no validation state is left over once the dialog closes.
            this.IsValidate = false;
            base.OnClosed(e);
        }

        /// <summary>
        /// フォーム内の項目を画面表示要の値にクレンジングする
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //共通入力画面の初期化
            base.InitializeFormItemValues();
            //保存された出力条件の取得、表示
            this.MultiRadioButtonYoshiki.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputYoshiki;
            // Each radio index below relies on the stored enum value equalling the item's position
            // in the control.
            this.LabeledDateFurikomibi.IntDate = this.ReportController.CurrentCondition.Furikomibi;
            this.CheckBoxMasterSansyo.Checked = this.ReportController.CurrentCondition.IsMasterSansyo;

            // Both account fields are loaded from the controller's Local values, not from
            // CurrentCondition's codes, so they show the codes last accepted by the lookup.
            this.RangeCodeSetKoza.FromCodeText = this.ReportController.LocalKozaCodeFrom;
            this.RangeCodeSetKoza.ToCodeText = this.ReportController.LocalKozaCodeTo;
            this.RangeCodeSetKoza.FromNameText = this.ReportController.LocalKozaMeiFrom;
            this.RangeCodeSetKoza.ToNameText = this.ReportController.LocalKozaMeiTo;

            // The single field shows the range From values, matching how ValidateKozaCode writes a
            // From lookup to both fields.
            this.CodeSetKoza.CodeText = this.ReportController.LocalKozaCodeFrom;
            this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;

            this.MultiRadioButtonJun.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputSort;
            this.MultiRadioButtonYoshi.SelectedIndex = (int)this.ReportController.CurrentCondition.Yoshi;
            this.MultiRadioButtonYoto.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputYoto;

            // Each flag goes to the item at its fixed index in MultiCheckBoxOutputItemIndex.
            this.MultiCheckBoxOutputItem.SetSelected(MultiCheckBoxOutputItemIndex.FurikomiTesuryo, this.ReportController.CurrentCondition.IsFurikomiTesuryo);
            this.MultiCheckBoxOutputItem.SetSelected(MultiCheckBoxOutputItemIndex.TorikumiShiteibi, this.ReportController.CurrentCondition.IsTorikumiShiteibi);
            this.MultiCheckBoxOutputItem.SetSelected(MultiCheckBoxOutputItemIndex.HojinBango, this.ReportController.CurrentCondition.IsHojinBango);
        }

        /// <summary>
        /// フォーム内の項目を保存用にクレンジングする
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            //共通入力画面の値の取得
            base.RetrieveFormItemValues();
            //出力条件の取得
            this.ReportController.CurrentCondition.OutputCategoryType = this.OutputCategoryType;
            // Each cast below turns a radio position back into its enum, the reverse of
            // InitializeFormItemValues.
            this.ReportController.CurrentCondition.OutputYoshiki = (OutputYoshikiType)this.MultiRadioButtonYoshiki.SelectedIndex;
            this.ReportController.CurrentCondition.Furikomibi = this.LabeledDateFurikomibi.IntDate;
            this.ReportController.CurrentCondition.IsMasterSansyo = this.CheckBoxMasterSansyo.Checked;

            // Only the range codes are saved. A code accepted in the single field reaches both
            // sides through its validating and reference handlers.
            this.ReportController.CurrentCondition.KaisyaKozaCodeFrom = this.RangeCodeSetKoza.FromCodeText;
            this.ReportController.CurrentCondition.KaisyaKozaCodeTo = this.RangeCodeSetKoza.ToCodeText;

            this.ReportController.CurrentCondition.OutputSort = (OutputSortType)this.MultiRadioButtonJun.SelectedIndex;
            this.ReportController.CurrentCondition.Yoshi = (YoshiType)this.MultiRadioButtonYoshi.SelectedIndex;
            this.ReportController.CurrentCondition.OutputYoto = (OutputYotoType)this.MultiRadioButtonYoto.SelectedIndex;

            this.ReportController.CurrentCondition.IsFurikomiTesuryo = this.MultiCheckBoxOutputItem.GetSelected(MultiCheckBoxOutputItemIndex.FurikomiTesuryo);
            this.ReportController.CurrentCondition.IsTorikumiShiteibi = this.MultiCheckBoxOutputItem.GetSelected(MultiCheckBoxOutputItemIndex.TorikumiShiteibi);
            this.ReportController.CurrentCondition.IsHojinBango = this.MultiCheckBoxOutputItem.GetSelected(MultiCheckBoxOutputItemIndex.HojinBango);
        }


        /// <summary>
        /// 入力画面の操作対象を選択する。
        /// </summary>
        private void SelectObject()
        {
            // The Display output type never calls SetEnabled on single items. Moving from Display
            // to File turns the control-wide Enabled flag back on, then uses SetEnabled for each item.
            switch (this.OutputCategoryType)
            {
                // Any other output kind leaves every control as it is.
                default:
                    break;
                case OutputCategoryType.Display:// 表示
                    // Display needs neither a file style nor a paper type, and only the range
                    // account field is shown.
                    this.MultiRadioButtonYoshiki.Enabled = false;
                    this.MultiRadioButtonYoshi.Enabled = false;
                    this.MultiRadioButtonJun.Enabled = true;
                    this.MultiRadioButtonYoto.Enabled = true;
                    this.RangeCodeSetKoza.Enabled = true;
                    this.RangeCodeSetKoza.Visible = true;
                    this.CodeSetKoza.Enabled = false;
                    this.CodeSetKoza.Visible = false;
                    this.MultiCheckBoxOutputItem.Enabled = false;
                    break;
                case OutputCategoryType.File:// ファイル
                    // For file output the style radio and output items are turned on here, and the
                    // style picks the rest below.
                    this.MultiRadioButtonYoshiki.Enabled = true;
                    this.MultiCheckBoxOutputItem.Enabled = true;
                    switch (this.MultiRadioButtonYoshiki.SelectedIndex)
                    {
                        // For 振込一覧表, only the 法人番号 item is selectable, and accounts are given as a
                        // range.
                        case (int)OutputYoshikiType.Ichiranhyou: // 出力様式が「振込一覧表」の場合
                            this.MultiRadioButtonYoshi.Enabled = false;
                            this.MultiRadioButtonJun.Enabled = true;
                            this.MultiRadioButtonYoto.Enabled = true;
                            this.CodeSetKoza.Visible = false;
                            this.CodeSetKoza.Enabled = false;
                            this.RangeCodeSetKoza.Visible = true;
                            this.RangeCodeSetKoza.Enabled = true; 
                            this.MultiCheckBoxOutputItem.SetEnabled(MultiCheckBoxOutputItemIndex.FurikomiTesuryo, false); ;
                            this.MultiCheckBoxOutputItem.SetEnabled(MultiCheckBoxOutputItemIndex.TorikumiShiteibi, false); 
                            this.MultiCheckBoxOutputItem.SetEnabled(MultiCheckBoxOutputItemIndex.HojinBango, true);
                            break;
                        // For 総合振込依頼書, a single account and a paper type apply; sort order and use
                        // do not, and 法人番号 is turned off.
                        case (int)OutputYoshikiType.KouzaBetsuShiharaiIrai: // 出力様式が「総合振込依頼書」　の場合
                            this.MultiRadioButtonYoshi.Enabled = true;
                            this.MultiRadioButtonJun.Enabled = false;
                            this.MultiRadioButtonYoto.Enabled = false;
                            this.CodeSetKoza.Visible = true;
                            this.CodeSetKoza.Enabled = true;
                            this.RangeCodeSetKoza.Visible = false;
                            this.RangeCodeSetKoza.Enabled = false;
                            this.MultiCheckBoxOutputItem.SetEnabled(MultiCheckBoxOutputItemIndex.FurikomiTesuryo, true);
                            this.MultiCheckBoxOutputItem.SetEnabled(MultiCheckBoxOutputItemIndex.TorikumiShiteibi, true);
                            this.MultiCheckBoxOutputItem.SetEnabled(MultiCheckBoxOutputItemIndex.HojinBango, false);
                            break;
                        default: 
                            break;
                    }
                    break;
                case OutputCategoryType.ATJournalization:// 振込データ作成
                    // Transfer data creation needs only the single account field; every other
                    // option is disabled.
                    this.MultiRadioButtonYoshiki.Enabled = false;
                    this.CodeSetKoza.Visible = true;
                    this.CodeSetKoza.Enabled = true;
                    this.RangeCodeSetKoza.Visible = false;
                    this.RangeCodeSetKoza.Enabled = false;
                    this.MultiRadioButtonJun.Enabled = false;
                    this.MultiRadioButtonYoto.Enabled = false;
                    this.MultiRadioButtonYoshi.Enabled = false;
                    this.MultiCheckBoxOutputItem.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// 会社口座コードチェック処理
        /// </summary>
        /// <param name="newValue"></param>
        /// <param name="isSakuin"></param>
        /// <param name="isFrom"></param>
        /// <returns></returns>
        private bool ValidateKozaCode(string newValue, bool isSakuin, bool isFrom)
        {
            // A null result means the code was not found. isFrom also goes to the controller's
            // lookup, and the leading 0 is passed as given.
            BEBankAccount target = ReportController.GetKaisyaKoza(0, newValue, ReportController.Caption, isFrom);

            // 未取得
            if (target == null)
            {
                if (isFrom)
                {
                    // On a failed From lookup both fields go back to the last accepted From code,
                    // so neither field keeps an unknown code.
                    this.CodeSetKoza.CodeText= this.ReportController.LocalKozaCodeFrom;
                    this.RangeCodeSetKoza.FromCodeText = this.ReportController.LocalKozaCodeFrom;
                }
                else
                {
                    // A failed To lookup only resets the range To field.
                    this.RangeCodeSetKoza.ToCodeText = this.ReportController.LocalKozaCodeTo;
                }

                // The message shows only when IsValidate is true, which the validating handlers
                // set only for an Enter-key trigger.
                if (this.IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this
                            , string.Format("{0}が未登録です。", "会社口座コード")
                            , this.ReportController.Caption);

                }
                return false;
            }
             //妥当と思われた場合
            else
            {
                if (isFrom)
                {
                    // A From result is written to the single field and the range From field alike,
                    // so both show the same account.
                    this.CodeSetKoza.CodeText = target.Code;
                    // The name is cut with StringTool.GetSubString using the single field's
                    // MaxNameLength minus one; the range fields use the same limit.
                    this.CodeSetKoza.NameText = StringTool.GetSubString(target.Name, 0, this.CodeSetKoza.MaxNameLength - 1);


                    this.RangeCodeSetKoza.FromCodeText = target.Code;
                    this.RangeCodeSetKoza.FromNameText = StringTool.GetSubString(target.Name, 0, this.CodeSetKoza.MaxNameLength - 1);
                    this.ReportController.LocalKozaCodeFrom = target.Code;
                    // m_KozaId changes only here, on a successful From lookup, or in the From
                    // handler's empty-text path.
                    m_KozaId = target.Id;
                    // The saved name is read back from the single field after it was cut, so the
                    // controller keeps the shortened form.
                    this.ReportController.LocalKozaMeiFrom = this.CodeSetKoza.NameText;

                }
                else
                {
                    this.RangeCodeSetKoza.ToCodeText = target.Code;
                    this.RangeCodeSetKoza.ToNameText = StringTool.GetSubString(target.Name, 0, this.CodeSetKoza.MaxNameLength - 1);
                    this.ReportController.LocalKozaCodeTo = target.Code;
                    // Like the From path, the saved To name is the shortened text from the
                    // control.
                    this.ReportController.LocalKozaMeiTo = this.RangeCodeSetKoza.ToNameText;
                }
            }
            return true;
        }

        /// <summary>
        /// 出力区分が選択された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioOutputType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Switching output kind re-applies which controls are shown and enabled.
            this.SelectObject();
        }

        /// <summary>
        /// 会社口座コードの参照ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetKoza_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opens the bank reference dialog anchored to the single field's reference button.
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, this.CodeSetKoza.ReferButton);

            // DialogResult == Cancelの場合はフォーカスが移らない
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the account already accepted changes nothing, and the event is left
                // uncancelled.
                if (this.ReportController.LocalKozaCodeFrom == result.Target.KozaCode)
                {
                    return;
                }

                // The picked code goes through the same From lookup as typed input, so both fields
                // and m_KozaId are updated.
                if (!this.ValidateKozaCode(result.Target.KozaCode, true, true))
                {
                    e.Cancel = true;
                    return;
                }

                // A single account equals a one-account range, so the To side is set to the From
                // side in the control and in the controller.
                this.RangeCodeSetKoza.ToCodeText = this.RangeCodeSetKoza.FromCodeText;
                this.RangeCodeSetKoza.ToNameText = this.RangeCodeSetKoza.FromNameText;
                this.ReportController.LocalKozaCodeTo = this.ReportController.LocalKozaCodeFrom;
                this.ReportController.LocalKozaMeiTo = this.ReportController.LocalKozaMeiFrom;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 会社口座コードの検証時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetKoza_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Only trailing spaces are trimmed before the code is compared and looked up.
            string text=CodeSetKoza.CodeText.TrimEnd();// 空白をトリム

            // Re-entering the accepted code skips the lookup and just restores its name.
            if (this.ReportController.LocalKozaCodeFrom == text && !string.IsNullOrEmpty(text))
            {
                IsValidate = false;
                this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                return;

            }

            // Only an Enter-key trigger makes a failure show a message and cancel; other triggers
            // revert quietly.
            if (e.Trigger == ValidatingTrigger.OnKeyEnter)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            // Empty input is refused on Enter with a message and focus kept; in every case the
            // code goes back to the last accepted one.
            if (string.IsNullOrEmpty(text))
            {
                if (this.IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "会社口座コード"), this.ReportController.Caption);
                    e.Cancel = true;
                    this.CodeSetKoza.Focus();
                    this.CodeSetKoza.NameText = "";
                }
                else
                {
                    this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                }
                this.CodeSetKoza.CodeText = this.ReportController.LocalKozaCodeFrom;
                IsValidate = false;
                return;
            }

            // For example, a code with no match entered with Enter: ValidateKozaCode restores the
            // old code and shows the not-registered message, then the event is cancelled and the
            // name is blanked.
            if (!this.ValidateKozaCode(text, false, true))
            {
                if (this.IsValidate)
                {
                    e.Cancel = true;
                    this.CodeSetKoza.NameText = "";
                }
                else
                {
                    this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                }
            }
            else// 妥当な場合はToに代入して、下の会社口座の値に合わせる
            {

                // After a successful lookup the From side holds the new account, and it is copied
                // to To so the saved range covers just this account.
                this.RangeCodeSetKoza.ToCodeText = this.RangeCodeSetKoza.FromCodeText;
                this.RangeCodeSetKoza.ToNameText = this.RangeCodeSetKoza.FromNameText;
                this.ReportController.LocalKozaCodeTo = this.ReportController.LocalKozaCodeFrom;
                this.ReportController.LocalKozaMeiTo = this.ReportController.LocalKozaMeiFrom;

            }
            // The flag is reset so a later lookup without key input starts from false.
            IsValidate = false;
        }

        /// <summary>
        /// 会社口座FROMの参照ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKoza_ClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same as the single field's reference, but tied to the range From button; the To side
            // is not copied here.
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, this.RangeCodeSetKoza.FromReferButton);

            // DialogResult == Cancelの場合はフォーカスが移らない
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the accepted From account again is a no-op.
                if (this.ReportController.LocalKozaCodeFrom == result.Target.KozaCode)
                {
                    return;
                }

                if (!ValidateKozaCode(result.Target.KozaCode, true, true))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 会社口座FROMの検証時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKoza_FromCodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            string text = this.RangeCodeSetKoza.FromCodeText.TrimEnd();// 空白をトリム

            // The From handler uses the same Enter-key rule for IsValidate as the single field.
            if (e.Trigger == ValidatingTrigger.OnKeyEnter)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }
            // An empty From clears the From code, both names, the single field and m_KozaId, so
            // transfer creation must look the code up again.
            if (text == "")
            {
                this.ReportController.LocalKozaCodeFrom = "";
                this.RangeCodeSetKoza.FromNameText = "";
                this.CodeSetKoza.CodeText = "";
                this.CodeSetKoza.NameText = "";
                this.ReportController.LocalKozaMeiFrom = "";
                m_KozaId = 0;

                IsValidate = false;
                return;
            }
            // An unchanged From code skips the lookup, restores the name cut to the shared limit,
            // and mirrors it into the single field.
            if (this.ReportController.LocalKozaCodeFrom == text)
            {
                this.RangeCodeSetKoza.FromNameText = StringTool.GetSubString(this.ReportController.LocalKozaMeiFrom, 0, this.CodeSetKoza.MaxNameLength - 1);
                this.CodeSetKoza.CodeText = this.ReportController.LocalKozaCodeFrom;
                this.CodeSetKoza.NameText = this.ReportController.LocalKozaMeiFrom;
                IsValidate = false;
                return;
            }

            // The lookup always runs here; the event is cancelled only if it fails and the trigger
            // was Enter.
            if (!ValidateKozaCode(text, false, true) && this.IsValidate)
            {
                e.Cancel = true;
            }

            IsValidate = false;
        }

        /// <summary>
        /// 会社口座RANGEの参照ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKoza_ClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Tied to the range To button; the picked code is checked with isFrom false, so only
            // the To side and its controller values change.
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, this.RangeCodeSetKoza.ToReferButton);

            // DialogResult == Cancelの場合はフォーカスが移らない
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the accepted To account again is a no-op.
                if (this.ReportController.LocalKozaCodeTo == result.Target.KozaCode)
                {
                    return;
                }

                if (!ValidateKozaCode(result.Target.KozaCode, true, false))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 会社口座RANGEの検証時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKoza_ToCodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            string text=this.RangeCodeSetKoza.ToCodeText.TrimEnd();// 空白をトリム

            if (e.Trigger == ValidatingTrigger.OnKeyEnter)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }
            // An empty To clears only the To code and name; the From side and m_KozaId are
            // untouched.
            if (text == "")
            {
                this.ReportController.LocalKozaCodeTo = "";
                this.RangeCodeSetKoza.ToNameText = "";
                this.ReportController.LocalKozaMeiTo = "";
                IsValidate = false;
                return;
            }
            // An unchanged To code skips the lookup and restores its saved name.
            if (this.ReportController.LocalKozaCodeTo == text)
            {
                this.RangeCodeSetKoza.ToNameText = this.ReportController.LocalKozaMeiTo;
                IsValidate = false;
                return;
            }

            // As with From, a failed To lookup cancels only when triggered by Enter.
            if (!ValidateKozaCode(text, false, false)&& this.IsValidate)
            {
                e.Cancel = true;
            }
            this.IsValidate = false;
        }

        #region  Windows フォーム デザイナで生成されたコード

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, before the base
            // releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Item order in each radio list and in the output item list is what the
        /// casts and MultiCheckBoxOutputItemIndex rely on, and the handlers wired here are the only
        /// way the account fields reach ValidateKozaCode. The dialog starts on display output.
        /// </summary>
        private void InitializeComponent()
        {
            this.BasePanel = new TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonYoshiki = new TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel5 = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonYoshi = new TormetoMultiRadioButton();
            this.GroupBoxCondition = new TormetoGroupBox();
            this.FlowLayoutPanelCondition = new TormetoFlowLayoutPanel();
            this.LabeledDateFurikomibi = new TormetoLabeledDate();
            this.CodeSetKoza = new TormetoCodeSet();
            this.RangeCodeSetKoza = new PelrinixRangeCodeSet();
            this.CheckBoxMasterSansyo = new TormetoCheckBox();
            this.LabelSetsumei = new TormetoGuideLabel();
            this.tormetoFlowLayoutPanel3 = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonJun = new TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel4 = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonYoto = new TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel6 = new TormetoFlowLayoutPanel();
            this.MultiCheckBoxOutputItem = new PelrinixMultiCheckBox();
            this.BasePanel.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel5.SuspendLayout();
            this.GroupBoxCondition.SuspendLayout();
            this.FlowLayoutPanelCondition.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoFlowLayoutPanel4.SuspendLayout();
            this.tormetoFlowLayoutPanel6.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 132);
            this.BaseMultiOutputRange.Margin = new Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(498, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.SelectedIndex = 0;
            this.RadioOutputType.Size = new System.Drawing.Size(602, 39);
            this.RadioOutputType.SelectedValueChanged += new System.EventHandler(this.RadioOutputType_SelectedValueChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(365, 412);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(461, 412);
            this.ButtonCancel.Text = "閉じる";
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(539, 412);
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.BasePanel.Controls.Add(this.tormetoFlowLayoutPanel5);
            this.BasePanel.Controls.Add(this.GroupBoxCondition);
            this.BasePanel.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.BasePanel.Controls.Add(this.tormetoFlowLayoutPanel4);
            this.BasePanel.Controls.Add(this.tormetoFlowLayoutPanel6);
            this.BasePanel.Location = new System.Drawing.Point(0, 53);
            this.BasePanel.Margin = new Padding(2);
            this.BasePanel.Name = "BasePanel";
            this.BasePanel.Padding = new Padding(9, 10, 9, 10);
            this.BasePanel.Size = new System.Drawing.Size(623, 345);
            this.BasePanel.TabIndex = 0;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonYoshiki);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(9, 10);
            this.tormetoFlowLayoutPanel1.Margin = new Padding(0, 0, 0, 9);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(290, 40);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // MultiRadioButtonYoshiki
            // 
            this.MultiRadioButtonYoshiki.AutoTextSize = false;
            this.MultiRadioButtonYoshiki.AutoTopMargin = false;
            this.MultiRadioButtonYoshiki.BindingEntity = null;
            this.MultiRadioButtonYoshiki.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButtonYoshiki, true);
            this.MultiRadioButtonYoshiki.ItemList.Add(new TormetoMultiRadioButton.Item("0", "振込一覧表", 15, ""));
            this.MultiRadioButtonYoshiki.ItemList.Add(new TormetoMultiRadioButton.Item("0", "総合振込依頼書", 19, ""));
            this.MultiRadioButtonYoshiki.LabeledLineVisible = true;
            this.MultiRadioButtonYoshiki.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonYoshiki.Name = "MultiRadioButtonYoshiki";
            this.MultiRadioButtonYoshiki.Size = new System.Drawing.Size(289, 40);
            this.MultiRadioButtonYoshiki.TabIndex = 1;
            this.MultiRadioButtonYoshiki.TargetProperty = null;
            this.MultiRadioButtonYoshiki.Text = "出力様式(&A)";
            this.MultiRadioButtonYoshiki.XMargin = 6;
            this.MultiRadioButtonYoshiki.XOffset = 30;
            this.MultiRadioButtonYoshiki.YMargin = 6;
            this.MultiRadioButtonYoshiki.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonYoshiki_SelectedValueChanged);
            // 
            // tormetoFlowLayoutPanel5
            // 
            this.tormetoFlowLayoutPanel5.Controls.Add(this.MultiRadioButtonYoshi);
            this.BasePanel.SetFlowBreak(this.tormetoFlowLayoutPanel5, true);
            this.tormetoFlowLayoutPanel5.Location = new System.Drawing.Point(307, 10);
            this.tormetoFlowLayoutPanel5.Margin = new Padding(9, 0, 0, 9);
            this.tormetoFlowLayoutPanel5.Name = "tormetoFlowLayoutPanel5";
            this.tormetoFlowLayoutPanel5.Size = new System.Drawing.Size(307, 40);
            this.tormetoFlowLayoutPanel5.TabIndex = 2;
            // 
            // MultiRadioButtonYoshi
            // 
            this.MultiRadioButtonYoshi.AutoTextSize = false;
            this.MultiRadioButtonYoshi.AutoTopMargin = false;
            this.MultiRadioButtonYoshi.BindingEntity = null;
            this.MultiRadioButtonYoshi.ClientProcess = null;
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.MultiRadioButtonYoshi, true);
            this.MultiRadioButtonYoshi.ItemList.Add(new TormetoMultiRadioButton.Item("0", "連続紙", 11, ""));
            this.MultiRadioButtonYoshi.ItemList.Add(new TormetoMultiRadioButton.Item("0", "単票", 9, ""));
            this.MultiRadioButtonYoshi.LabeledLineVisible = true;
            this.MultiRadioButtonYoshi.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonYoshi.Name = "MultiRadioButtonYoshi";
            this.MultiRadioButtonYoshi.Size = new System.Drawing.Size(307, 40);
            this.MultiRadioButtonYoshi.TabIndex = 2;
            this.MultiRadioButtonYoshi.TargetProperty = null;
            this.MultiRadioButtonYoshi.Text = "用紙(&B)";
            this.MultiRadioButtonYoshi.XMargin = 6;
            this.MultiRadioButtonYoshi.XOffset = 30;
            this.MultiRadioButtonYoshi.YMargin = 6;
            // 
            // GroupBoxCondition
            // 
            this.GroupBoxCondition.AutoTopMargin = false;
            this.GroupBoxCondition.BottomControl = null;
            this.GroupBoxCondition.Controls.Add(this.FlowLayoutPanelCondition);
            this.BasePanel.SetFlowBreak(this.GroupBoxCondition, true);
            this.GroupBoxCondition.LabeledLineVisible = true;
            this.GroupBoxCondition.Location = new System.Drawing.Point(9, 58);
            this.GroupBoxCondition.Margin = new Padding(0, 0, 0, 9);
            this.GroupBoxCondition.Name = "GroupBoxCondition";
            this.GroupBoxCondition.Padding = new Padding(0, 9, 12, 12);
            this.GroupBoxCondition.Size = new System.Drawing.Size(605, 123);
            this.GroupBoxCondition.TabIndex = 3;
            this.GroupBoxCondition.TabStop = false;
            this.GroupBoxCondition.Text = "作成条件(&C)";
            // 
            // FlowLayoutPanelCondition
            // 
            this.FlowLayoutPanelCondition.AutoSize = true;
            this.FlowLayoutPanelCondition.Controls.Add(this.LabeledDateFurikomibi);
            this.FlowLayoutPanelCondition.Controls.Add(this.CodeSetKoza);
            this.FlowLayoutPanelCondition.Controls.Add(this.RangeCodeSetKoza);
            this.FlowLayoutPanelCondition.Controls.Add(this.CheckBoxMasterSansyo);
            this.FlowLayoutPanelCondition.Controls.Add(this.LabelSetsumei);
            this.FlowLayoutPanelCondition.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelCondition.Name = "FlowLayoutPanelCondition";
            this.FlowLayoutPanelCondition.Padding = new Padding(0, 0, 6, 6);
            this.FlowLayoutPanelCondition.Size = new System.Drawing.Size(606, 123);
            this.FlowLayoutPanelCondition.TabIndex = 4;
            // 
            // LabeledDateFurikomibi
            // 
            this.LabeledDateFurikomibi.ClientProcess = null;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.LabeledDateFurikomibi, true);
            this.LabeledDateFurikomibi.Holidays = null;
            this.LabeledDateFurikomibi.LabelText = "振込日";
            this.LabeledDateFurikomibi.Location = new System.Drawing.Point(6, 0);
            this.LabeledDateFurikomibi.Margin = new Padding(6, 0, 0, 0);
            this.LabeledDateFurikomibi.MaxLabelLength = 12;
            this.LabeledDateFurikomibi.Name = "LabeledDateFurikomibi";
            this.LabeledDateFurikomibi.Size = new System.Drawing.Size(190, 20);
            this.LabeledDateFurikomibi.TabIndex = 5;
            // 
            // CodeSetKoza
            // 
            this.CodeSetKoza.AllowCodeTextFlags = AllowTextFlags.Numeric;
            this.CodeSetKoza.AutoTopMargin = false;
            this.CodeSetKoza.ClientProcess = null;
            this.CodeSetKoza.FillZeroFlag = true;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.CodeSetKoza, true);
            this.CodeSetKoza.GroupBoxVisible = false;
            this.CodeSetKoza.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetKoza.LimitLength = 2;
            this.CodeSetKoza.Location = new System.Drawing.Point(6, 25);
            this.CodeSetKoza.Margin = new Padding(6, 6, 0, 0);
            this.CodeSetKoza.MaxCodeLength = 5;
            this.CodeSetKoza.MaxLabelLength = 12;
            this.CodeSetKoza.MaxNameLength = 33;
            this.CodeSetKoza.Name = "CodeSetKoza";
            this.CodeSetKoza.Size = new System.Drawing.Size(318, 20);
            this.CodeSetKoza.TabIndex = 6;
            this.CodeSetKoza.Text = "会社口座";
            this.CodeSetKoza.TrimStartMode = true;
            this.CodeSetKoza.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetKoza_ClickReferButton2);
            this.CodeSetKoza.CodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.CodeSetKoza_CodeTextValidating2);
            // 
            // RangeCodeSetKoza
            // 
            this.RangeCodeSetKoza.AllowCodeTextFlags = AllowTextFlags.Numeric;
            this.RangeCodeSetKoza.AutoTopMargin = false;
            this.RangeCodeSetKoza.ClientProcess = null;
            this.RangeCodeSetKoza.FillZeroFlag = true;
            this.FlowLayoutPanelCondition.SetFlowBreak(this.RangeCodeSetKoza, true);
            this.RangeCodeSetKoza.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeCodeSetKoza.LimitLength = 2;
            this.RangeCodeSetKoza.Location = new System.Drawing.Point(6, 50);
            this.RangeCodeSetKoza.Margin = new Padding(6, 6, 0, 0);
            this.RangeCodeSetKoza.MaxCodeLength = 5;
            this.RangeCodeSetKoza.MaxLabelLength = 12;
            this.RangeCodeSetKoza.MaxNameLength = 33;
            this.RangeCodeSetKoza.Name = "RangeCodeSetKoza";
            this.RangeCodeSetKoza.RangeGroupBoxText = "会社口座";
            this.RangeCodeSetKoza.RangeGroupBoxVisible = false;
            this.RangeCodeSetKoza.Size = new System.Drawing.Size(594, 20);
            this.RangeCodeSetKoza.TabIndex = 7;
            this.RangeCodeSetKoza.TrimEndMode = true;
            this.RangeCodeSetKoza.TrimStartMode = true;
            this.RangeCodeSetKoza.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKoza_ClickFromReferButton2);
            this.RangeCodeSetKoza.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKoza_ClickToReferButton2);
            this.RangeCodeSetKoza.FromCodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.RangeCodeSetKoza_FromCodeTextValidating2);
            this.RangeCodeSetKoza.ToCodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.RangeCodeSetKoza_ToCodeTextValidating2);
            // 
            // CheckBoxMasterSansyo
            // 
            this.FlowLayoutPanelCondition.SetFlowBreak(this.CheckBoxMasterSansyo, true);
            this.CheckBoxMasterSansyo.Location = new System.Drawing.Point(6, 75);
            this.CheckBoxMasterSansyo.Margin = new Padding(6, 6, 0, 0);
            this.CheckBoxMasterSansyo.MaxTextLength = 60;
            this.CheckBoxMasterSansyo.Name = "CheckBoxMasterSansyo";
            this.CheckBoxMasterSansyo.Size = new System.Drawing.Size(360, 20);
            this.CheckBoxMasterSansyo.TabIndex = 8;
            this.CheckBoxMasterSansyo.Text = "マスターの会社口座も参照する";
            this.CheckBoxMasterSansyo.UseVisualStyleBackColor = true;
            // 
            // LabelSetsumei
            // 
            this.LabelSetsumei.AutoSize = true;
            this.LabelSetsumei.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabelSetsumei.BackColor = System.Drawing.SystemColors.Control;
            this.LabelSetsumei.ForeColor = System.Drawing.Color.Black;
            this.LabelSetsumei.Location = new System.Drawing.Point(12, 97);
            this.LabelSetsumei.Margin = new Padding(12, 3, 0, 0);
            this.LabelSetsumei.MaxTextLength = 80;
            this.LabelSetsumei.Name = "LabelSetsumei";
            this.LabelSetsumei.Size = new System.Drawing.Size(505, 20);
            this.LabelSetsumei.TabIndex = 9;
            this.LabelSetsumei.Text = "会社口座未入力の支払伝票は仕入先マスターも参照して会社口座を判定します。";
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiRadioButtonJun);
            this.BasePanel.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(9, 189);
            this.tormetoFlowLayoutPanel3.Margin = new Padding(0, 0, 0, 9);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(605, 46);
            this.tormetoFlowLayoutPanel3.TabIndex = 10;
            // 
            // MultiRadioButtonJun
            // 
            this.MultiRadioButtonJun.AutoTextSize = false;
            this.MultiRadioButtonJun.AutoTopMargin = false;
            this.MultiRadioButtonJun.BindingEntity = null;
            this.MultiRadioButtonJun.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.MultiRadioButtonJun, true);
            this.MultiRadioButtonJun.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonJun.ItemList.Add(new TormetoMultiRadioButton.Item("0", "会社口座別・振込金融機関順", 31, ""));
            this.MultiRadioButtonJun.ItemList.Add(new TormetoMultiRadioButton.Item("0", "会社口座別・支払先コード順", 31, ""));
            this.MultiRadioButtonJun.LabeledLineVisible = true;
            this.MultiRadioButtonJun.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonJun.Margin = new Padding(0, 0, 0, 6);
            this.MultiRadioButtonJun.MaxTextLength = 44;
            this.MultiRadioButtonJun.Name = "MultiRadioButtonJun";
            this.MultiRadioButtonJun.Size = new System.Drawing.Size(605, 40);
            this.MultiRadioButtonJun.TabIndex = 10;
            this.MultiRadioButtonJun.TargetProperty = null;
            this.MultiRadioButtonJun.Text = "出力順(&D)";
            this.MultiRadioButtonJun.XMargin = 6;
            this.MultiRadioButtonJun.XOffset = 30;
            this.MultiRadioButtonJun.YMargin = 6;
            // 
            // tormetoFlowLayoutPanel4
            // 
            this.tormetoFlowLayoutPanel4.AutoSize = true;
            this.tormetoFlowLayoutPanel4.Controls.Add(this.MultiRadioButtonYoto);
            this.BasePanel.SetFlowBreak(this.tormetoFlowLayoutPanel4, true);
            this.tormetoFlowLayoutPanel4.Location = new System.Drawing.Point(9, 243);
            this.tormetoFlowLayoutPanel4.Margin = new Padding(0, 0, 0, 9);
            this.tormetoFlowLayoutPanel4.Name = "tormetoFlowLayoutPanel4";
            this.tormetoFlowLayoutPanel4.Size = new System.Drawing.Size(605, 49);
            this.tormetoFlowLayoutPanel4.TabIndex = 11;
            // 
            // MultiRadioButtonYoto
            // 
            this.MultiRadioButtonYoto.AutoTextSize = false;
            this.MultiRadioButtonYoto.AutoTopMargin = false;
            this.MultiRadioButtonYoto.BindingEntity = null;
            this.MultiRadioButtonYoto.ClientProcess = null;
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.MultiRadioButtonYoto, true);
            this.MultiRadioButtonYoto.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonYoto.ItemList.Add(new TormetoMultiRadioButton.Item("0", "総合振込依頼書チェック用", 29, ""));
            this.MultiRadioButtonYoto.ItemList.Add(new TormetoMultiRadioButton.Item("0", "総合振込データチェック用", 29, ""));
            this.MultiRadioButtonYoto.ItemList.Add(new TormetoMultiRadioButton.Item("0", "振込一覧表(チェックなし)", 29, ""));
            this.MultiRadioButtonYoto.LabeledLineVisible = true;
            this.MultiRadioButtonYoto.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonYoto.Margin = new Padding(0, 0, 0, 9);
            this.MultiRadioButtonYoto.MaxTextLength = 44;
            this.MultiRadioButtonYoto.Name = "MultiRadioButtonYoto";
            this.MultiRadioButtonYoto.Size = new System.Drawing.Size(605, 40);
            this.MultiRadioButtonYoto.TabIndex = 11;
            this.MultiRadioButtonYoto.TargetProperty = null;
            this.MultiRadioButtonYoto.Text = "出力用途(&E)";
            this.MultiRadioButtonYoto.XMargin = 6;
            this.MultiRadioButtonYoto.XOffset = 30;
            this.MultiRadioButtonYoto.YMargin = 6;
            // 
            // tormetoFlowLayoutPanel6
            // 
            this.tormetoFlowLayoutPanel6.AutoSize = true;
            this.tormetoFlowLayoutPanel6.Controls.Add(this.MultiCheckBoxOutputItem);
            this.BasePanel.SetFlowBreak(this.tormetoFlowLayoutPanel6, true);
            this.tormetoFlowLayoutPanel6.Location = new System.Drawing.Point(9, 300);
            this.tormetoFlowLayoutPanel6.Margin = new Padding(0, 0, 0, 9);
            this.tormetoFlowLayoutPanel6.Name = "tormetoFlowLayoutPanel6";
            this.tormetoFlowLayoutPanel6.Size = new System.Drawing.Size(606, 40);
            this.tormetoFlowLayoutPanel6.TabIndex = 12;
            // 
            // MultiCheckBoxOutputItem
            // 
            this.MultiCheckBoxOutputItem.AutoLayout = false;
            this.MultiCheckBoxOutputItem.AutoTextSize = false;
            this.MultiCheckBoxOutputItem.ClientProcess = null;
            this.MultiCheckBoxOutputItem.GroupBoxVisible = false;
            this.MultiCheckBoxOutputItem.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxOutputItem.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込手数料", 20, "振込手数料"));
            this.MultiCheckBoxOutputItem.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("1", "取組指定日", 20, "取組指定日"));
            this.MultiCheckBoxOutputItem.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("2", "法人番号", 20, "法人番号"));
            this.MultiCheckBoxOutputItem.LabeledLineVisible = true;
            this.MultiCheckBoxOutputItem.Location = new System.Drawing.Point(0, 0);
            this.MultiCheckBoxOutputItem.Name = "MultiCheckBoxOutputItem";
            this.MultiCheckBoxOutputItem.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputItem.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputItem.Size = new System.Drawing.Size(606, 40);
            this.MultiCheckBoxOutputItem.TabIndex = 13;
            this.MultiCheckBoxOutputItem.Text = "出力項目(&G)";
            this.MultiCheckBoxOutputItem.XMargin = 6;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelText = "閉じる";
            this.ClientSize = new System.Drawing.Size(623, 468);
            this.Controls.Add(this.BasePanel);
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "ConditionDialog";
            this.OkText = "実行";
            this.OutputCategoryType = TORMETO.BaseFramework.OutputCategoryType.Display;
            this.OutputRangeVisible = false;
            this.Text = "振込一覧表";
            this.Controls.SetChildIndex(this.BasePanel, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.BasePanel.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel5.ResumeLayout(false);
            this.GroupBoxCondition.ResumeLayout(false);
            this.FlowLayoutPanelCondition.ResumeLayout(false);
            this.FlowLayoutPanelCondition.PerformLayout();
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoFlowLayoutPanel4.ResumeLayout(false);
            this.tormetoFlowLayoutPanel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
