/*
 * Builds the condition dialog for one report and moves values between its controls and the
 * controller's CurrentCondition. InitializeFormItemValues fills the controls from the condition,
 * and RetrieveFormItemValues writes them back. CheckErr and ClickOkButton check the values before
 * the base class goes on. The department-group code box is checked by a lookup when it is
 * validated, when a group is picked from the reference dialog, and again when Run is clicked. The
 * last group confirmed by a lookup is held in two fields, so the box can be restored after an
 * empty or failed entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.UITools;
using System.Drawing;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;


namespace TORMETO.Pelrinix.Client.Report.H2500
{
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Hides the base property and casts it to this report's controller type. The cast fails if
        /// the dialog was built with any other controller type.
        /// </summary>
        protected new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Code and name of the last department group confirmed by a lookup. The validating and
        /// reference-button handlers restore the code box from these two fields instead of querying
        /// again.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        /// <summary>
        /// InitializeComponent sets the inner flow panel's AutoSize to false, so the constructor
        /// turns it back on after that call.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
            tormetoFlowLayoutPanel2.AutoSize = true;
        }

        /// <summary>
        /// 税処理の設定
        /// </summary>
        /// <param name="taxs"></param>
        public void Initialize(IEnumerable<BETAX> taxs)
        {
            // 出力範囲エリアの税処理コンボボックスを初期化する
            BaseMultiOutputRange.InitializeTaxComboBox(taxs, this.ReportController.SysInfo);
        }

        /// <summary>
        /// True only while a validation raised by the user or a pre-check is running.
        /// ValidateCodeSetBumonGroup passes it to GetBumonGroup. Each path of the validating
        /// handler sets it back to false before returning.
        /// </summary>
        private bool IsValidate { get; set; }

        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            ClickTitleButton(this.PelrinixLabeledListBox);
        }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// Cancels the event when the reference dialog is cancelled, returns no target, or returns
        /// a group that fails the lookup.
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            PelrinixRefController dialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);

            PelrinixRefResult<BESakuinBmg> result = dialog.ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);

            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // If the same group is picked again, the held values are restored and no new
                // lookup is made.
                if (this.m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                if (!ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // キャンセルボタンクリックで閉じた場合
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Any change to the code text turns the aggregation combo box on or off again.
        /// </summary>
        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// Only a user or pre-check trigger shows a message or cancels. Other triggers still
        /// restore or update the box but never block focus.
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            string newValue = CodeSetBumonGroup.CodeText.TrimEnd();

            if (e.Trigger == ValidatingTrigger.PreOrUser)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            // When the group is the per-item key and the box is empty, the held code and name are
            // put back. For example, with a held code of 000010, clearing the box and tabbing out
            // shows the message and leaves 000010 in the box.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup && string.IsNullOrEmpty(newValue))
            {
                if (this.IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    e.Cancel = true;
                }

                CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                CodeSetBumonGroup.NameText = m_BumonGroupMei;

                SetBumonGroupCalcEnabled();

                this.IsValidate = false;

                return;
            }
            else if (this.ReportController.CurrentCondition.BumonGroup == newValue)
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;

                SetBumonGroupCalcEnabled();

                this.IsValidate = false;

                return;
            }

            // If the lookup fails on a non-user trigger, the code box is still reverted inside
            // ValidateCodeSetBumonGroup, but focus is not blocked.
            if (!ValidateCodeSetBumonGroup(newValue) && this.IsValidate)
            {
                e.Cancel = true;
            }

            SetBumonGroupCalcEnabled();

            this.IsValidate = false;
        }


        protected override void OnCreateControl()
        {
            // 範囲・コード指定エリアの初期化
            CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
        
            // 範囲・コード指定エリアのIME制御
            CodeSetBumonGroup.ImeMode = base.ReportController.KomokuItemImeMode.BumonGroupCode;

            // 分類項目エリアの初期化
            PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            // Fills the two classification lists from the controller's key ID lists. The Goto list
            // has to be filled before the dialog selects a Goto item, such as BumonGroup.
            PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            // 項目名リストボックスの初期化
            this.PelrinixLabeledListBox.ListBoxItems.Clear();
            // Fills the title list box with one entry per condition in ConditionCollection, in the
            // same order, then selects the entry at TitleNo.
            ListBox.ObjectCollection coll = this.PelrinixLabeledListBox.ListBoxItems;
            var array = this.ReportController.ConditionCollection.Select(entity => entity.Title).ToArray();
            coll.AddRange(array);
            this.PelrinixLabeledListBox.SelectedIndex = this.ReportController.TitleNo;

            this.RangeDate.CalendarStyle = base.ReportController.SysInfo.Nengo;
            // 先頭フォーカスを設定
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            //認識番号フォーマット
            int min = 0;
            int max = 0;
            // The digit count becomes MaxLength and the largest allowed number becomes MaxLimit.
            // Keta6 gives 6 digits with a limit of 999999, and any other setting gives 8 digits
            // with a limit of 99999999.
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Keta6)
            {
                max = 6;
                min = 999999;
            }
            else
            {
                max = 8;
                min = 99999999;
            }
            this.RangeNumberBoxMitNo.MaxLength = max;
            this.RangeNumberBoxMitNo.MaxLimit = min;

            base.OnCreateControl();
        }

        /// <summary>
        /// Handles the reference button for four kinds of range items: product code, customer code,
        /// and the two kinds of classification codes. Each case copies the dialog status to
        /// e.DialogResult and writes the picked code into the control that was clicked. Any other
        /// item ID is handled by the base class.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinSms> smsResult;
            PelrinixRefResult<BESakuinTms> tmsResult;

            PelrinixRefResult<BEEMSB> emsbResult;
            PelrinixRefResult<BEEMST> emstResult;

            switch (e.KomokuID)
            {
                case KomokuID.TanookiSyohinCode:
                    smsResult = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton,
                                                     SakuinSystemType.Hanbai, SakuinMasterTypeSms.Syohin,
                                                     OnOffType.Off, "", e.InitializeCode);
                    e.DialogResult = smsResult.DialogStatus;
                    if (smsResult.Target != null)
                    {
                        //コード
                        SetCodeText(e.ClickControl, smsResult.Target.SyohinCode);
                    }
                    break;

                case KomokuID.TanookiTokuisakiCode:
                    tmsResult = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton,
                                                       SakuinMasterTypeTms.Tokuisaki, 0,
                                                       OnOffType.Off, e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = tmsResult.DialogStatus;
                    if (tmsResult.Target != null)
                    {
                        //コード
                        SetCodeText(e.ClickControl, tmsResult.Target.TokuisakiCode);
                    }
                    break;

                case KomokuID.TanookiEmsbKbn1:
                case KomokuID.TanookiEmsbKbn2:
                    emsbResult = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton,
                                                       e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = emsbResult.DialogStatus;
                    if (emsbResult.Target != null)
                    {
                        //コード
                        this.SetCodeText(e.ClickControl, emsbResult.Target.emsb_kbn);
                    }
                    break;

                case KomokuID.TanookiEmstKbn1:
                case KomokuID.TanookiEmstKbn2:
                    emstResult = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton,
                                                       e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = emstResult.DialogStatus;
                    if (emstResult.Target != null)
                    {
                        //コード
                        this.SetCodeText(e.ClickControl, emstResult.Target.emst_kbn);
                    }
                    break;

                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// 項目初期値設定
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are set first, and the values below then overwrite what this dialog
            // shows.
            base.InitializeFormItemValues();

            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            // A stored number of 0 means no bound, so it is shown as an empty box.
            // RetrieveFormItemValues turns an empty box back into 0.
            this.RangeNumberBoxMitNo.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoFrom.ToString();
            this.RangeNumberBoxMitNo.TextTo = this.ReportController.CurrentCondition.CalcNoTo == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoTo.ToString();

            this.IsValidate = false;

            // Looks up the stored group by its ID with an empty code. If no group is found, the
            // condition, the box and the held fields are all cleared, so no stale group ID stays
            // in the condition.
            BEBMG b = this.ReportController.GetBumonGroup(string.Empty, this.ReportController.CurrentCondition.BumonGroupId, false);
            if (b == null)
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;

                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                CodeSetBumonGroup.CodeText = b.bmg_code;
                CodeSetBumonGroup.NameText = b.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = b.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = b.bmg_code;

                m_BumonGroupCode = b.bmg_code;
                m_BumonGroupMei = b.bmg_name;
            }

            // The combo box index is the numeric value of BumonGroupCalc. Index 0 and index 1
            // match the two combo items added in InitializeComponent, in that order.
            this.LabeledComboBoxBumonGroup.SelectedIndex = (int)this.ReportController.CurrentCondition.BumonGroupCalc;
            SetBumonGroupCalcEnabled();

            //毎項目・別明細項目
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;

            // Check boxes 0, 1 and 2 map to IsUnpledge, IsPledge and IsCancel. This follows the
            // order in which InitializeComponent adds the items.
            this.MultiCheckBoxOutputTarget.SetSelected(0, this.ReportController.CurrentCondition.IsUnpledge);
            this.MultiCheckBoxOutputTarget.SetSelected(1, this.ReportController.CurrentCondition.IsPledge);
            this.MultiCheckBoxOutputTarget.SetSelected(2, this.ReportController.CurrentCondition.IsCancel);

            //集計条件項目
            BaseMultiOutputRange.StatusMsgCmb = "";
        }

        /// <summary>
        /// 項目初期値取得
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // The date control's entry is completed and its Exchange call is made before the from
            // and to dates are read. This way the values written to the condition are those left
            // in the control afterwards.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            string fromNoText = this.RangeNumberBoxMitNo.TextFrom;
            // An empty box is stored as 0. Any other text goes through int.Parse, which throws if
            // the text is not a number within int range.
            this.ReportController.CurrentCondition.CalcNoFrom = string.IsNullOrEmpty(fromNoText) ? 0 : int.Parse(fromNoText);
            string toNoText = this.RangeNumberBoxMitNo.TextTo;
            this.ReportController.CurrentCondition.CalcNoTo = string.IsNullOrEmpty(toNoText) ? 0 : int.Parse(toNoText);
            // The reverse of the cast in InitializeFormItemValues. If nothing is selected, the
            // index is -1 and that value is cast into the enum.
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            //毎項目・別明細項目
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;

            this.ReportController.CurrentCondition.IsUnpledge = this.MultiCheckBoxOutputTarget.GetSelected(0);
            this.ReportController.CurrentCondition.IsPledge = this.MultiCheckBoxOutputTarget.GetSelected(1);
            this.ReportController.CurrentCondition.IsCancel = this.MultiCheckBoxOutputTarget.GetSelected(2);
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            // At least one of the three output targets must be checked. Otherwise the message is
            // shown, focus moves to the check boxes, and the base checks are skipped.
            if (!this.MultiCheckBoxOutputTarget.GetSelected(0)
                && !this.MultiCheckBoxOutputTarget.GetSelected(1)
                && !this.MultiCheckBoxOutputTarget.GetSelected(2))
            {
                TormetoMessageBox.ShowExclamation(this, "出力対象の指定が正しくありません。", base.ReportController.Caption);
                this.MultiCheckBoxOutputTarget.Focus();
                return false;
            }
            return base.CheckErr();
        }

        /// <summary>
        /// ステータスバーメッセージ設定
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base class sets its message first, and this dialog then clears StatusMessage.
            base.SetStatusMessage(sender, e);

            StatusMessage = string.Empty;

        }

        /// <summary>
        /// 出力桁数定義ボタンのClickイベント
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog is seeded from the first condition only. First throws if
            // ConditionCollection is empty.
            BEH2500Condition firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK leaves every condition unchanged.
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
            }
            // After OK, the six digit settings from the dialog's condition are copied into every
            // condition in the collection, so all titles share them.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;

                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = controller.Condition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
            });
        }

        /// <summary>
        /// 実行ボタンクリック処理
        /// </summary>
        protected override void ClickOkButton()
        {
            string newValue = this.CodeSetBumonGroup.CodeText;

            // 分類項目が部門グループのとき、指定してなければエラー
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup && string.IsNullOrEmpty(newValue))
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                this.CodeSetBumonGroup.Focus();

                this.CheckValue = false;
                return;
            }

            //後フォーカスから移らず、すぐにクリックした場合Validatingが発生しない
            if (!string.IsNullOrEmpty(newValue))
            {
                // Clicking Run straight from the code box may not raise Validating, so the group
                // is looked up again here by the typed code. If it is not
                // found, CheckValue is cleared and the dialog stays open.
                BEBMG bEBMG = this.ReportController.GetBumonGroup(newValue.TrimEnd(), 0, true);
                // The error message is left to the GetBumonGroup call, which is given true as its
                // third argument. This path only moves focus and stops.
                if (bEBMG == null)
                {
                    this.CodeSetBumonGroup.Focus();

                    this.CheckValue = false;
                    return;
                }
                // A found group overwrites the condition's ID and code. The held code and name
                // fields are not updated here.
                this.ReportController.CurrentCondition.BumonGroupId = bEBMG.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bEBMG.bmg_code;
            }

            base.ClickOkButton();
        }

        private void SetBumonGroupCalcEnabled()
        {
            // The aggregation combo box is usable only while a group code is entered. An empty or
            // null code disables it.
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                LabeledComboBoxBumonGroup.Enabled = true;
            }
        }

        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Whether the lookup runs in interactive mode follows IsValidate, which is true only
            // during a user-triggered validation.
            BEBMG bmg = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            if (bmg == null)
            {
                // On a failed lookup, only the code text is reverted to the condition's group
                // code. The name box and the held fields are left as they were.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    // セットしていた値に元に戻す
                    CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }

                return false;
            }
            else
            {
                // A successful lookup updates the condition, both boxes and the held fields
                // together. Later restores then return to this group.
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

                this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.m_BumonGroupCode = bmg.bmg_code;

                this.m_BumonGroupMei = bmg.bmg_name;
                this.CodeSetBumonGroup.NameText = bmg.bmg_name;
            }

            return true;
        }


        #region デザイナで作成したコード

        /// <summary>
        /// 使用されているすべてのリソースに後処理を実行します。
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

        /// <summary>
        /// Sets the layout, the fixed item lists and the event wiring for the dialog's own
        /// controls. It also resizes and repositions the output-range area, output-type radio
        /// buttons and buttons that come from the base class.
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxMitNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new Point(12, 306);
            this.BaseMultiOutputRange.Size = new Size(631, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new Size(631, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);

            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(397, 410);

            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(493, 410);

            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(571, 410);

            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 17;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 208;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 228);
            this.PelrinixLabeledListBox.TabIndex = 0;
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
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 123);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(439, 63);
            this.PelrinixBunruiItems.TabIndex = 5;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiCheckBoxOutputTarget
            // 
            this.MultiCheckBoxOutputTarget.AutoTextSize = false;
            this.MultiCheckBoxOutputTarget.ClientProcess = null;
            this.MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            this.MultiCheckBoxOutputTarget.ImeMode = ImeMode.Disable;
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item("0", "見積残", 12, "見積残"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item("0", "成約済", 12, "成約済"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item("0", "ｷｬﾝｾﾙ", 12, "ｷｬﾝｾﾙ"));
            this.MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            this.MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(0, 194);
            this.MultiCheckBoxOutputTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            this.MultiCheckBoxOutputTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputTarget.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(332, 40);
            this.MultiCheckBoxOutputTarget.TabIndex = 6;
            this.MultiCheckBoxOutputTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxOutputTarget.XMargin = 6;
            this.MultiCheckBoxOutputTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(0, 0);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(0, 28);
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
            this.tormetoFlowLayoutPanel2.AutoSize = false;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeNumberBoxMitNo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiCheckBoxOutputTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(439, 244);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(439, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = CalendarStyle.GengouOnly;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "年月日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeNumberBoxMitNo
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeNumberBoxMitNo, true);
            this.RangeNumberBoxMitNo.LabelText = "見積No";
            this.RangeNumberBoxMitNo.Location = new System.Drawing.Point(6, 45);
            this.RangeNumberBoxMitNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxMitNo.MaxLabelLength = 14;
            this.RangeNumberBoxMitNo.MaxLength = 8;
            this.RangeNumberBoxMitNo.MaxLimit = 99999999;
            this.RangeNumberBoxMitNo.MaxTextLength = 10;
            this.RangeNumberBoxMitNo.Name = "RangeNumberBoxMitNo";
            this.RangeNumberBoxMitNo.ShowCalculator = false;
            this.RangeNumberBoxMitNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxMitNo.StatusMsg = null;
            this.RangeNumberBoxMitNo.TabIndex = 2;
            this.RangeNumberBoxMitNo.TextAlign = HorizontalAlignment.Right;
            this.RangeNumberBoxMitNo.TextFrom = "1";
            this.RangeNumberBoxMitNo.TextTo = "99999999";
            this.RangeNumberBoxMitNo.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = AllowTextFlags.Num;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 70);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // LabeledComboBoxBumonGroup
            // 
            this.LabeledComboBoxBumonGroup.ClientProcess = null;
            this.LabeledComboBoxBumonGroup.DropDownWidth = 138;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
            this.LabeledComboBoxBumonGroup.Items.AddRange(new object[] {
            "主担当部門",
            "担当部門"});
            this.LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 95);
            this.LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 4;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(343, 194);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(12, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(96, 50);
            this.tormetoPanel1.TabIndex = 5;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(13, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(630, 244);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(655, 466);
            this.Controls.Add(tormetoFlowLayoutPanel1);
            this.ImeMode = ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxMitNo;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        /// <summary>
        /// The code box whose ClickReferButton2, CodeTextChanged and CodeTextValidating2 events are
        /// wired to the department-group handlers above.
        /// </summary>
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;
        #endregion
    }
}
