/*
 * Lets the user edit this report's conditions and keeps a department group code in step with the
 * report's current condition. InitializeFormItemValues copies the condition into the controls, and
 * RetrieveFormItemValues copies them back. The department group can be set through its reference
 * dialog or by typing, and each path ends in ValidateCodeSetBumonGroup. m_BumonGroupCode and
 * m_BumonGroupMei hold the last accepted code and name, which are put back when input is empty or
 * unchanged. When any classification key equals 148, a group code is required, both while
 * validating and on OK; the aggregation combo box is enabled only while a code is present.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;
using TORMETO.Controls;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Casts the base controller to this report's controller type to reach CurrentCondition,
        /// the key lists and GetBumonGroup; the cast throws InvalidCastException if the base holds
        /// a different controller type.
        /// </summary>
        private ReportController ReportController => (ReportController)base.ReportController;

        /// <summary>部門グループCode</summary>
        private string m_BumonGroupCode = "";

        /// <summary>部門グループ名称</summary>
        private string m_BumonGroupMei = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">ReportController</param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            // Builds the designer controls; it must run before any handler or override touches
            // them.
            InitializeComponent();
        }


        /// <summary>バリデート状態</summary>
        public bool IsValidate { get; set; }
        /// <summary>
        /// 「タイトル名」ボタンをクリック時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Passes the saved-title list box to the base class, which performs the title-name
            // handling on it.
            ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 「出力項目」ボタンをクリック時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        /// <summary>
        /// 保存ファイル名ListBoxの現在選択行が変更されたときに発生するイベント。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lets the base class react to the new selection in the saved-title list box.
            SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }

        /// <summary>
        /// 部門グループ参照ボタンを押下後処理
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">CancelEventArgs</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Builds a reference controller from the system and client info of this report.
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            // Opens the department group picker at the code set's reference button, seeded with
            // the code currently typed.
            var result = pelrinixRefDialog.ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            // Continues only for a non-cancelled pick that returned a group; otherwise the click
            // is cancelled at the else branch.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                //変更がない場合は処理をしない
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    // The chosen group equals the last accepted one, so the stored code and name
                    // are restored and no lookup runs.
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                // Looks up the chosen code with the current IsValidate flag; on success the
                // condition, the control and the stored pair are all updated.
                if (ValidateCodeSetBumonGroup(result.Target.BumonGroupCode) == false)
                {
                    // Cancelling the event signals the code set that the pick was not accepted.
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループの値が変更された後に発生するイベント。
        /// 部門グループの値を変更した場合「部門グループの集計」の制御を行う。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Keeps the aggregation combo box enabled only while a code is shown, for every code
            // change including the ones made by this class.
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// 部門グループ値が確定前のイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">CancelEventArgs</param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            //部門グループ
            var bumonGroup = CodeSetBumonGroup.CodeText.TrimEnd();

            // Only a validation with trigger None may show a message and cancel; other triggers
            // still revert or look up, but silently. Every exit resets IsValidate to false.
            if (e.Trigger == ValidatingTrigger.None)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            // The value 148 in any of the three classification keys makes the department group
            // mandatory.
            if ((int)PelrinixBunruiItems.SelectIDGoto == 148 ||
                (int)PelrinixBunruiItems.SelectIDBetu == 148 ||
                (int)PelrinixBunruiItems.SelectIDBunrui3 == 148)
            {
                // Checked on the trimmed text, so a code of only trailing spaces counts as empty
                // here.
                if (string.IsNullOrEmpty(bumonGroup))
                {
                    //入力された場合は必須入力エラーを表示
                    if (IsValidate)
                    {
                        // Builds the required-input message for the department group.
                        var message = string.Format("{0}を入力してください。",
                            "部門グループ");
                        // Shows the required-input warning with the report caption as title.
                        TormetoMessageBox.ShowExclamation(this, message, base.ReportController.Caption);
                        // Blocks leaving the field, but only when the trigger was None.
                        e.Cancel = true;
                    }
                    //無条件に直前条件を設定
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    // With or without a message, the last accepted code and name are restored, so
                    // an empty code never stays while the key is selected.
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    // Re-evaluates the combo box state for the restored code.
                    SetBumonGroupCalcEnabled();
                    IsValidate = false;
                    return;
                }
            }
            
            // Example: text "001  " trims to "001"; if CurrentCondition.BumonGroup is "001", only
            // the name is refreshed and no lookup runs.
            if (this.ReportController.CurrentCondition.BumonGroup == bumonGroup)
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                //部門グループが入力されていない場合は「集計方法」を非活性にする
                SetBumonGroupCalcEnabled();
                // Reset so later lookups outside this handler do not see the validating state.
                IsValidate = false;
                return;
            }
            // The lookup runs for any trigger, and on failure it reverts the text to the
            // condition's code; the event is cancelled only when IsValidate is set.
            if (ValidateCodeSetBumonGroup(bumonGroup) == false && IsValidate)
            {
                e.Cancel = true;
            }
            //部門グループが入力されていない場合は「集計方法」を非活性にする
            SetBumonGroupCalcEnabled();
            // Reset at the end of the handler, the same as at the earlier exits.
            IsValidate = false;
        }


        /// <summary>
        /// コンストラクト処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // タイトルリスト名の初期処理
            base.TitleNameSet(this.PelrinixLabeledListBox);

            // The date range follows the system's calendar setting instead of the fiscal-year
            // style set in the designer.
            this.RangeDateOrder.CalendarStyle = ReportController.SysInfo.Nengo;
            // The first focused part of the date range comes from the input date setting.
            this.RangeDateOrder.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // Replaces the designer's limit of 6 with the configured department digit count.
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            // IME mode for the code comes from this report's per-item settings.
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // Fills the three classification pickers from the controller's key ID lists.
            this.PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(ReportController.Key3IDList, ReportController.SysInfo);

            // The classification control is given this program's ID and caption.
            PelrinixBunruiItems.ProgramID = ReportController.ClientInfo.ProgramId;
            PelrinixBunruiItems.ProgramName = ReportController.Caption;

            // The base runs only after the controls above have been configured.
            base.OnCreateControl();
        }

        /// <summary>
        /// チェックエラー発生時に続けて処理する内容を記述します。(抽象メソッド)
        /// </summary>
        /// <remarks>
        /// チェックエラー発生時に続けて処理する内容を記述します。
        /// </remarks>
        protected override bool CheckErr()
        {
            //表示順確定
            this.RangeDateOrder.CompleteCurrent();
            // Runs after CompleteCurrent, so it acts on committed date input before the base
            // checks.
            this.RangeDateOrder.Exchange();
            //ラージセット基幹のCheckErr
            return base.CheckErr();
        }

        /// <summary>
        /// 条件ダイアログのフォーム項目初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //基幹帳票項目初期化
            base.InitializeFormItemValues();

            //表示順
            RangeDateOrder.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            // Loads the stored aggregation date range into the date control.
            RangeDateOrder.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            IsValidate = false;
            // Resolves the stored group by ID only (empty code) with the flag false; the result
            // decides what the control shows.
            var bumonGroup = ReportController.GetBumonGroup(string.Empty, 
                ReportController.CurrentCondition.BumonGroupId, false);

            if (bumonGroup == null)
            {
                // No group found: control, condition ID (0), condition code and the stored pair
                // are all cleared so they agree.
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                // Found: the code and name shown come from the group record, and the condition is
                // refreshed to its ID and code.
                CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
                // This pair becomes the baseline restored on empty or unchanged input.
                m_BumonGroupCode = bumonGroup.bmg_code;
                m_BumonGroupMei = bumonGroup.bmg_name;
            }

            // The enum is used as the item index: value 0 selects the first designer item and 1
            // the second. RetrieveFormItemValues casts the index back, so enum values must follow
            // the item order.
            LabeledComboBoxBumonGroup.SelectedIndex = (int)ReportController.CurrentCondition.BumonGroupCalc;
            // Disables the combo box if no group was found.
            SetBumonGroupCalcEnabled();

            //分類項目
            PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            // The classification selections are restored from the condition's keys.
            PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
            PelrinixBunruiItems.SelectIDBunrui3 = ReportController.CurrentCondition.Key3;
        }

        /// <summary>
        /// 条件ダイアログのフォーム項目設定
        /// </summary>
        /// <remarks>
        /// 条件ダイアログのフォーム項目の設定を行います
        /// </remarks>
        protected override void RetrieveFormItemValues()
        {
            //基幹帳票項目設定
            base.RetrieveFormItemValues();

            //表示順
            RangeDateOrder.CompleteCurrent();
            // Reads the dates only after CompleteCurrent has committed any pending entry.
            ReportController.CurrentCondition.CalcDateFrom = RangeDateOrder.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDateOrder.ToIntDate;
            // The index is saved even while the combo box is disabled; the group code and ID are
            // not written here, because validation and ClickOkButton keep them.
            ReportController.CurrentCondition.BumonGroupCalc
                = (BumonGroupCalcType)LabeledComboBoxBumonGroup.SelectedIndex;

            //分類項目
            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            // The classification selections go back to keys 2 and 3 of the condition.
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
            ReportController.CurrentCondition.Key3 = PelrinixBunruiItems.SelectIDBunrui3;
        }

        /// <summary>
        /// 条件ダイアログの範囲指定コードセットの参照ボタンを
        /// クリックした時に、呼ばれます。
        /// </summary>
        /// <remarks>
        /// 范囲指定コードセットの部品種別による処理の違いをここで記述した
        /// オーバーライドハンドラを実装する。各種別での共通処理はプロパティの
        /// PelrinixRefDialog等を使用し、参照ボタンクリック後の処理を引数e（参照クリック
        /// 後状態クラス）を使用し、記述する。
        /// </remarks>
        /// <param name="pelrinixRefDialog">参照ダイアログクラス</param>
        /// <param name="e">参照クリック後状態クラス</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog,
            RefDataEventArgs e)
        {
            // Each case opens the master picker for that item, copies its status into
            // e.DialogResult and writes a code into the clicked control only when something was
            // picked; other items go to the base.
            switch (e.KomokuID)
            {
                // Product codes use the sales product master picker.
                case KomokuID.ShohinCode:
                    var resultShohin = pelrinixRefDialog.ShowSms(BaseMultiOutputRange, e.ReferButton,
                        SakuinSystemType.Hanbai, SakuinMasterTypeSms.ShohinJohoMaster, OnOffType.Off,
                        string.Empty, e.InitializeCode);
                    e.DialogResult = resultShohin.DialogStatus;
                    if (resultShohin.Target != null)
                    {
                        SetCodeText(e.ClickControl, resultShohin.Target.SyohinCode);
                    }
                    break;
                // Customer codes use the customer master picker.
                case KomokuID.TorihikisakiCode:
                    var resultTms = pelrinixRefDialog.ShowTms(BaseMultiOutputRange, e.ReferButton,
                        SakuinMasterTypeTms.TorihikisakiMaster, 0, OnOffType.Off, e.InitializeCode,
                        BumonOutputType.Output);
                    e.DialogResult = resultTms.DialogStatus;
                    if (resultTms.Target != null)
                    {
                        SetCodeText(e.ClickControl, resultTms.Target.TokuisakiCode);
                    }
                    break;
                // From and To share one picker.
                case KomokuID.TorihikisakiKubunFrom:
                case KomokuID.TorihikisakiKubunTo:
                    var resultEmsb = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton,
                        e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = resultEmsb.DialogStatus;
                    if (resultEmsb.Target != null)
                    {
                        SetCodeText(e.ClickControl, resultEmsb.Target.emsb_kbn);
                    }
                    break;
                // From and To share one picker.
                case KomokuID.SyohinKubunFrom:
                case KomokuID.SyohinKubunTo:
                    var resultEmst = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton,
                        e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = resultEmst.DialogStatus;
                    if (resultEmst.Target != null)
                    {
                        SetCodeText(e.ClickControl, resultEmst.Target.emst_kbn);
                    }
                    break;
                // Item IDs not handled above keep the base behaviour.
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// 出力桁数ボタンが押されたときの処理を行います。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First() throws InvalidOperationException if no condition is registered; the digit
            // dialog edits a controller built from the first condition.
            var firstCondition = ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Anything but OK leaves every condition unchanged; the dialog is disposed by the
                // using block either way.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            //登録された条件を置き換える
            ReportController.ConditionCollection.ForEach(condition =>
            {
                // Every registered condition receives the same display and width digits, so all
                // conditions share the first one's edited settings.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = controller.Condition.BumonDisplayDigits;
                condition.TantosyaDisplayDigits = controller.Condition.TantosyaDisplayDigits;
                condition.TorihikisakiKubunDisplayDigits = controller.Condition.TorihikisakiKubunDisplayDigits;
                condition.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
                condition.YokenDisplayDigits = controller.Condition.YokenDisplayDigits;
                condition.ProjectDisplayDigits = controller.Condition.ProjectDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                condition.BumonWidthDigits = controller.Condition.BumonWidthDigits;
                condition.TantosyaWidthDigits = controller.Condition.TantosyaWidthDigits;
                condition.TorihikisakiKubunWidthDigits = controller.Condition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
                condition.YokenWidthDigits = controller.Condition.YokenWidthDigits;
                condition.ProjectWidthDigits = controller.Condition.ProjectWidthDigits;
                condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
            });
        }

        /// <summary>
        /// サブクラスのOK押下時処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // Same mandatory rule as during validation, but this check uses the untrimmed text.
            if ((int)PelrinixBunruiItems.SelectIDGoto == 148 ||
                (int)PelrinixBunruiItems.SelectIDBetu == 148 ||
                (int)PelrinixBunruiItems.SelectIDBunrui3 == 148)
            {
                if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    var message = string.Format("{0}を入力してください。",
                        "部門グループ");
                    TormetoMessageBox.ShowExclamation(this, message, base.ReportController.Caption);
                    // Focus moves to the code so the user can enter it; CheckValue false stops the
                    // OK processing.
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            // A non-empty code is checked again against the group master before the OK processing
            // continues.
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText) == false)
            {
                // Looks up by the stored ID with the flag true; a null result keeps the dialog
                // open on the code field.
                var bumonGroup = ReportController.GetBumonGroup(string.Empty,
                  ReportController.CurrentCondition.BumonGroupId, true);
                if (bumonGroup == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                // The condition takes the ID from the current lookup result.
                ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            }

            // Reached only when both checks pass.
            base.ClickOkButton();
        }


        /// <summary>
        /// 部門グループ入力値の実存性チェックを行なう
        /// </summary>
        /// <param name="newValue">部門グループ入力値</param>
        /// <returns>true：存在する  false：存在しない</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up by code with ID 0; the IsValidate value is passed on as the lookup's flag.
            var bumonGroup = ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            if (bumonGroup == null)
            {
                // On failure the text reverts to the condition's code when one exists, and the
                // stored pair is left untouched.
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success the condition, the shown code, the stored pair and the name are set
            // together so they stay in agreement.
            ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
            CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            m_BumonGroupCode = bumonGroup.bmg_code;
            m_BumonGroupMei = bumonGroup.bmg_name;
            CodeSetBumonGroup.NameText = bumonGroup.bmg_name;

            return true;
        }

        /// <summary>
        /// 部門グループが入力されている場合は「集計方法」を活性にし、
        /// 部門グループが入力されていない場合は「集計方法」を非活性にする
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // Enabled exactly when the code text is non-empty; text that is only spaces still
            // counts as entered.
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                this.LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                this.LabeledComboBoxBumonGroup.Enabled = true;
            }
        }
    }
}
