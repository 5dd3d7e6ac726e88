/*
 * Presents a report condition dialog whose controls are copied from
 * ReportController.CurrentCondition by InitializeFormItemValues and written back by
 * RetrieveFormItemValues. CheckErr and ClickOkButton must pass before the base OK handling runs.
 * The department-group code box gets special handling: m_BumonGroupCode and m_BumonGroupMei hold
 * the last accepted code and name, and they are restored whenever input is emptied or rejected.
 * New codes are checked through ReportController.GetBumonGroup in ValidateCodeSetBumonGroup. The
 * aggregation combo next to the code box is enabled only while the code text is non-empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// Cooperates with the base dialog through overrides, so the base decides when each override
    /// runs.
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAggregate;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxMitNo;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineJyoken;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;

        /// <summary>
        /// Last code and name that passed a lookup; the validating and refer-button handlers write
        /// these back into the code set to undo rejected input.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        #region プロパティ
        /// <summary>
        /// Explicit cast of the base controller, so it throws if the base holds a controller of
        /// another type.
        /// </summary>
        private ReportController ReportController
        {
            get
            {
                return (ReportController) base.ReportController;
            }
        }
        #endregion

        #region コンストラクタ
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            this.InitializeComponent();
        }
        #endregion

        #region IsValidate
        /// <summary>
        /// True only inside CodeTextValidating2 when its trigger is Validated, and reset to false
        /// on every exit from that handler. While true, ValidateCodeSetBumonGroup passes true to
        /// GetBumonGroup and a failed lookup cancels the event.
        /// </summary>
        public bool IsValidate
        {
            get;
            set;
        }
        #endregion

        #region タイトルボタンクリック
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            ClickTitleButton(PelrinixLabeledListBox);
        }
        #endregion

        #region 見出し名切替
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }
        #endregion

        #region 部門グループの制御
        /// <summary>
        /// A cancelled dialog or a null Target cancels the event. Picking the code already cached
        /// just restores the cached code and name without a lookup. Any other pick goes through
        /// ValidateCodeSetBumonGroup, and the event is cancelled if that fails.
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var pelrinixRefController = new PelrinixRefController(ReportController.SysInfo,
                                                        (IClientProcess)ReportController.ClientInfo);

            var ret = pelrinixRefController.ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);
            if (ret.DialogStatus != DialogResult.Cancel && ret.Target != null)
            {
                if (m_BumonGroupCode == ret.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                if (!ValidateCodeSetBumonGroup(ret.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// Only trailing blanks are trimmed before comparison, because the code set also trims at
        /// the start.
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            var code = CodeSetBumonGroup.CodeText.TrimEnd();
            // Only a Validated trigger may show messages or cancel; other triggers silently
            // restore or accept.
            if (e.Trigger == ValidatingTrigger.Validated)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }
            
            // The group code is required when the Goto or Betu selection is the department-group
            // item. An empty code then reverts to the cached code and name, and on a Validated
            // trigger it also warns and cancels.
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode ||
                PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                if (string.IsNullOrEmpty(code))
                {
                    if (IsValidate)
                    {
                        string msg = string.Format("{0}を入力してください。", "部門グループ");
                        TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, msg, ReportController.Caption);

                        e.Cancel = true;
                    }

                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;

                    SetBumonGroupCalcEnabled();
                    IsValidate = false;
                    return;
                }
            }
            
            // The code is unchanged from the condition, so there is no lookup; only the cached
            // name is put back.
            if (ReportController.CurrentCondition.BumonGroup == code)
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                SetBumonGroupCalcEnabled();
                IsValidate = false;
                return;
            }

            // A failed lookup has already reverted the code text inside ValidateCodeSetBumonGroup;
            // here it only cancels when the trigger was Validated.
            if (!ValidateCodeSetBumonGroup(code))
            {
                if (IsValidate) e.Cancel = true;
            }
		    SetBumonGroupCalcEnabled();
            IsValidate = false;
        }
        #endregion

        #region コントロールの作成
        /// <summary>
        /// Fills the three selection lists, the limits and the calendar settings before
        /// base.OnCreateControl, so these are in place before the base creates and loads the form.
        /// </summary>
        protected override void OnCreateControl()
        {
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, ReportController.SysInfo);
            PelrinixBunruiItems.ProgramName = ReportController.Caption;

            // 部門では無く、部門グループとして使用するため
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;
            
            TitleNameSet(PelrinixLabeledListBox);

            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // 伝票番号桁数によって表示文字列桁数を変える
            int maxLimit = 0;
            int maxLength = 0;
            if (ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.N6Ketsu)
            {
                maxLength = 6;
                maxLimit = 999999;
            }
            else
            {
                maxLength = 8;
                maxLimit = 99999999;
            }
            RangeNumberBoxMitNo.MaxLength = maxLength;
            RangeNumberBoxMitNo.MaxLimit = maxLimit;
            
            base.OnCreateControl();
        }
        #endregion

        #region エラーチェック
        /// <summary>
        /// Finishes the date range entry first so pending input is committed, then rejects the
        /// dialog when none of the three output targets is checked, before deferring to the base
        /// checks.
        /// </summary>
        protected override bool CheckErr()
        {
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            if (this.MultiCheckBoxOutputTarget.SelectedIndices.Length == 0)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "出力対象の指定が正しくありません。", 
                    this.ReportController.Caption);
                return false;
            }

            return base.CheckErr();
        }
        #endregion

        #region 初期値設定
        /// <summary>
        /// The base values are set first, then this dialog's controls are filled from the current
        /// condition.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            BEH2400Condition condition = ReportController.CurrentCondition;

            this.RangeDate.FromIntDate = condition.CalcDateFrom;
            this.RangeDate.ToIntDate = condition.CalcDateTo;

            // A stored 0 shows as an empty box; RetrieveFormItemValues maps an empty box back to
            // 0, so 0 and empty round-trip.
            this.RangeNumberBoxMitNo.TextFrom = (condition.CalcNoFrom == 0) ? string.Empty : condition.CalcNoFrom.ToString();
            this.RangeNumberBoxMitNo.TextTo = (condition.CalcNoTo == 0) ? string.Empty : condition.CalcNoTo.ToString();

            IsValidate = false;
            // Looks up the group by the stored id with an empty code and false as the third
            // argument. If nothing is found, the condition's id and code, the controls and the
            // cache are all cleared, so the dialog never opens with a dangling id.
            var bumonGroup = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
            if (bumonGroup == null)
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
                CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
                m_BumonGroupCode = bumonGroup.bmg_code;
                m_BumonGroupMei = bumonGroup.bmg_name;
            }
            // The combo index is the BumonGroupCalc value cast to int, and RetrieveFormItemValues
            // casts it back. The combo item order therefore has to match the enum order.
            LabeledComboBoxBumonGroup.SelectedIndex = (int)ReportController.CurrentCondition.BumonGroupCalc;
            // Runs after the code text is set so the combo's enabled state matches the loaded
            // code.
            SetBumonGroupCalcEnabled();
            
            this.PelrinixBunruiItems.SelectIDGoto = condition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = condition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = condition.Key3;

            // Check indices 0, 1 and 2 map to IsUnpledge, IsPledge and IsCancel. This must match
            // the ItemList order in InitializeComponent and the reads in RetrieveFormItemValues.
            this.MultiCheckBoxOutputTarget.SetSelected(0, condition.IsUnpledge);
            this.MultiCheckBoxOutputTarget.SetSelected(1, condition.IsPledge);
            this.MultiCheckBoxOutputTarget.SetSelected(2, condition.IsCancel);
        }
        #endregion

        #region 値の取得
        /// <summary>
        /// The date range is committed again here because RetrieveFormItemValues may run without
        /// CheckErr.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            BEH2400Condition condition = ReportController.CurrentCondition;

            // 値をフォーマットする
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            
            condition.CalcDateFrom = this.RangeDate.FromIntDate;
            condition.CalcDateTo = this.RangeDate.ToIntDate;

            // An empty box becomes 0; any other text goes through int.Parse.
            condition.CalcNoFrom = (string.IsNullOrEmpty(this.RangeNumberBoxMitNo.TextFrom)) ? 0 : int.Parse(this.RangeNumberBoxMitNo.TextFrom);
            condition.CalcNoTo = (string.IsNullOrEmpty(this.RangeNumberBoxMitNo.TextTo)) ? 0 : int.Parse(this.RangeNumberBoxMitNo.TextTo);

            // The department-group code and id are not copied here; the validating handlers and
            // ClickOkButton have already written them into the condition.
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            condition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            condition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            condition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

            condition.IsUnpledge = this.MultiCheckBoxOutputTarget.GetSelected(0);
            condition.IsPledge = this.MultiCheckBoxOutputTarget.GetSelected(1);
            condition.IsCancel = this.MultiCheckBoxOutputTarget.GetSelected(2);
        }
        #endregion

        #region 表示桁数ボタンクリック
        /// <summary>
        /// Edits only the first condition in ConditionCollection, and First throws if the
        /// collection is empty. On OK, the two supplier digit settings from the controller are
        /// copied to every condition. Cancel leaves them all unchanged.
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            var condition = ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(condition, ReportController.SysInfo);

            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // The dialog is disposed by now, but the controller it edited still holds the chosen
            // values.
            ReportController.ConditionCollection.ForEach(condition2 =>
            {
                condition2.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition2.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
        }
        #endregion

        #region 範囲指定の項目の参照ボタンのクリックイベント
        /// <summary>
        /// Handles the customer, office-category and staff-category items itself. DialogResult is
        /// always passed back, but the range code text changes only when a Target came back. Every
        /// other item falls to the base handler.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            switch (e.KomokuID)
            {
                // 得意先マスター
                case KomokuID.TorihikisakiCode:
                    var refResultTms = pelrinixRefDialog.ShowTms(BaseMultiOutputRange, e.ReferButton,
                        SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Use);
                    e.DialogResult = refResultTms.DialogStatus;
                    if (refResultTms.Target != null)
                    {
                        // TargetにNULLが入って来る可能性が在るので、NULLならGridの値は変更させない
                        this.SetCodeText(e.ClickControl, refResultTms.Target.TokuisakiCode);
                    }
                    break;
                // 営業所区分
                case KomokuID.EigyoshoKubun1:
                case KomokuID.EigyoshoKubun2:
                    var refResultEmsb = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode,
                        BumonOutputType.Use);
                    e.DialogResult = refResultEmsb.DialogStatus;
                    if (refResultEmsb.Target != null)
                    {
                        // TargetにNULLが入って来る可能性が在るので、NULLならGridの値は変更させない
                        this.SetCodeText(e.ClickControl, refResultEmsb.Target.emsb_kbn);
                    }
                    break;
                // 担当者区分
                case KomokuID.TantoshaKubun1:
                case KomokuID.TantoshaKubun2:
                    var refResultEmst = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode,
                        BumonOutputType.Use);
                    e.DialogResult = refResultEmst.DialogStatus;
                    if (refResultEmst.Target != null)
                    {
                        // TargetにNULLが入って来る可能性が在るので、NULLならGridの値は変更させない
                        this.SetCodeText(e.ClickControl, refResultEmst.Target.emst_kbn);
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }
        #endregion

        #region OKボタン押下
        /// <summary>
        /// Blocks OK with CheckValue false when a required group code is empty, or when a non-empty
        /// code no longer resolves by its stored id with true as the third argument. Only when both
        /// pass is the id refreshed and base.ClickOkButton run.
        /// </summary>
        protected override void ClickOkButton()
        {
            // 部門グループが必須ならチェックして、部門グループIdをセットする
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode ||
                PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    string msg = string.Format("{0}を入力してください。", "部門グループ");
                    TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, msg, ReportController.Caption);
                    CodeSetBumonGroup.Focus();

                    this.CheckValue = false;
                    return;
                }
            }
            if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // Looks up by BumonGroupId, not by the typed text, so it relies on the validating
                // handlers having stored the id for the current code.
                var bumonGroup = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, true);
                if (bumonGroup == null)
                {
                    CodeSetBumonGroup.Focus();

                    this.CheckValue = false;
                    return;
                }

                ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            }

            base.ClickOkButton();
        }
        #endregion

        #region 部門グループの制御

        /// <summary>
        /// Looks up by code with id 0 and passes IsValidate as the third argument. On failure, the
        /// code text goes back to the condition's code when that is non-null, and the name box is
        /// left untouched. On success, the condition, both boxes and the cache all take the found
        /// code, id and name.
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            var bumonGroup = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bumonGroup == null)
            {
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
            CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            m_BumonGroupCode = bumonGroup.bmg_code;

            m_BumonGroupMei = bumonGroup.bmg_name;
            CodeSetBumonGroup.NameText = bumonGroup.bmg_name;

            return true;
        }

        /// <summary>
        /// The combo is enabled exactly when the code text is non-empty, since aggregation needs a
        /// chosen group.
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                LabeledComboBoxBumonGroup.Enabled = true;
            }

        }
        #endregion

        #region 破棄
        /// <summary>
        /// Disposes the designer container before the base releases the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region デザイナーで生成されたコード
        /// <summary>
        /// Builds the layout. The check-box item order, the two combo items and the group code's
        /// LimitLength are all relied on elsewhere: indices in the value methods, the enum cast,
        /// and the OnCreateControl override.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineJyoken = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanelAggregate = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxMitNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.FlowLayoutPanelAggregate.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 313);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(628, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.RadioOutputType.Size = new System.Drawing.Size(628, 39);
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(394, 417);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(490, 417);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(568, 417);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 12);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(628, 234);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 17;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 208;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 228);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledLineJyoken);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.FlowLayoutPanelAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiCheckBoxOutputTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(188, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(440, 234);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // LabeledLineJyoken
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledLineJyoken, true);
            this.LabeledLineJyoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineJyoken.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineJyoken.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.LabeledLineJyoken.Name = "LabeledLineJyoken";
            this.LabeledLineJyoken.Size = new System.Drawing.Size(440, 20);
            this.LabeledLineJyoken.TabIndex = 0;
            this.LabeledLineJyoken.Text = "集計条件(&A)";
            this.LabeledLineJyoken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanelAggregate
            // 
            this.FlowLayoutPanelAggregate.AutoSize = true;
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeDate);
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeNumberBoxMitNo);
            this.FlowLayoutPanelAggregate.Controls.Add(this.CodeSetBumonGroup);
            this.FlowLayoutPanelAggregate.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.FlowLayoutPanelAggregate, true);
            this.FlowLayoutPanelAggregate.Location = new System.Drawing.Point(6, 20);
            this.FlowLayoutPanelAggregate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.FlowLayoutPanelAggregate.Name = "FlowLayoutPanelAggregate";
            this.FlowLayoutPanelAggregate.Size = new System.Drawing.Size(422, 95);
            this.FlowLayoutPanelAggregate.TabIndex = 1;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoSize = true;
            this.RangeDate.AutoTextSize = false;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "年月日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // RangeNumberBoxMitNo
            // 
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeNumberBoxMitNo, true);
            this.RangeNumberBoxMitNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeNumberBoxMitNo.LabelText = "見積No";
            this.RangeNumberBoxMitNo.Location = new System.Drawing.Point(0, 25);
            this.RangeNumberBoxMitNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeNumberBoxMitNo.MaxLabelLength = 14;
            this.RangeNumberBoxMitNo.MaxTextLength = 12;
            this.RangeNumberBoxMitNo.Name = "RangeNumberBoxMitNo";
            this.RangeNumberBoxMitNo.ShowCalculator = false;
            this.RangeNumberBoxMitNo.Size = new System.Drawing.Size(258, 20);
            this.RangeNumberBoxMitNo.StatusMsg = null;
            this.RangeNumberBoxMitNo.TabIndex = 1;
            this.RangeNumberBoxMitNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxMitNo.TextFrom = "";
            this.RangeNumberBoxMitNo.TextTo = "";
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Code;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(0, 50);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別一覧";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 123);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(440, 63);
            this.PelrinixBunruiItems.TabIndex = 2;
            // 
            // MultiCheckBoxOutputTarget
            // 
            this.MultiCheckBoxOutputTarget.AutoLayout = false;
            this.MultiCheckBoxOutputTarget.AutoTextSize = false;
            this.MultiCheckBoxOutputTarget.ClientProcess = null;
            this.MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            this.MultiCheckBoxOutputTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "見積残", 12, "見積残"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "成約済", 12, "成約済"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ｷｬﾝｾﾙ", 12, "ｷｬﾝｾﾙ"));
            this.MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            this.MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(0, 194);
            this.MultiCheckBoxOutputTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            this.MultiCheckBoxOutputTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(330, 40);
            this.MultiCheckBoxOutputTarget.TabIndex = 3;
            this.MultiCheckBoxOutputTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxOutputTarget.XMargin = 6;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(329, 185);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(111, 49);
            this.tormetoPanel1.TabIndex = 4;
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(15, 27);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 0;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // LabeledComboBoxBumonGroup
            // 
            this.LabeledComboBoxBumonGroup.ClientProcess = null;
            this.LabeledComboBoxBumonGroup.DropDownWidth = 138;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
            this.LabeledComboBoxBumonGroup.Items.AddRange(new object[] {
            "主担当部門",
            "担当部門"});
            this.LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(84, 75);
            this.LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(84, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 3;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 473);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.FlowLayoutPanelAggregate.ResumeLayout(false);
            this.FlowLayoutPanelAggregate.PerformLayout();
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
