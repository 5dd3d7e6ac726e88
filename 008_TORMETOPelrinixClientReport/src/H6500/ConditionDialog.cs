/*
 * Collects the output conditions for one report and keeps them in the controller's
 * CurrentCondition. InitializeComponent builds the layout, OnCreateControl fills the lists from
 * the controller and SysInfo, InitializeFormItemValues copies CurrentCondition into the controls,
 * and RetrieveFormItemValues copies the control values back. The department group code is the one
 * field checked as it is typed: the validating handler, the refer button handler and ClickOkButton
 * each look it up through ReportController.GetBumonGroup. After a successful lookup, the code and
 * name are cached in m_BumonGroupCode/m_BumonGroupMei and the id and code are written to
 * CurrentCondition. The output-digits button applies its result to every condition in
 * ConditionCollection.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        private IContainer components;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDateKijitsu;
        private TormetoRangeDate RangeDate;
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoMultiRadioButton MultiRadioButtonSyubetsu;
        private TormetoPanel tormetoPanel1;
        private TormetoButton ButtonTitle;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private PelrinixMultiCheckBox MultiCheckBoxOutputKamoku;
        private TormetoCheckBox CheckBoxIsCalculateFurikaeDenpyo;
        private TormetoCodeSet CodeSetBumonGroup;

        /// <summary>
        /// Hides the base property with a cast to this report's controller type; the constructor
        /// only accepts a ReportController, so the cast matches what was passed to the base.
        /// </summary>
        protected ReportController ReportController => (ReportController)base.ReportController;

        /// <summary>
        /// Set true only while CodeSetBumonGroup is being validated on lost focus, and reset to
        /// false on every exit of that handler. ValidateCodeSetBumonGroup passes it as the third
        /// argument of GetBumonGroup, and it decides whether a failed check cancels the focus
        /// change.
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// Last accepted department group code and name; they are written back into
        /// CodeSetBumonGroup when a required code is cleared or when the refer dialog returns the
        /// same code again.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            this.InitializeComponent();
            // InitializeComponent sets this panel's AutoSize to false, so it is switched on here,
            // after the designer code has run.
            tormetoFlowLayoutPanel3.AutoSize = true;
        }

        #region フォームイベント
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            this.ClickTitleButton(PelrinixLabeledListBox);
        }
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }
        #endregion

        protected override void OnCreateControl()
        {
            // Replaces the designer's LimitLength of 6 with the digit count from SysInfo.
            CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            this.MultiCheckBoxOutputKamoku.ProgramName = this.ReportController.Caption;
            // Clears the designer's three placeholder items before adding the real ones. Their
            // order matters because the selection is stored by index: index 0 is the Tegata item,
            // 1 the Densai item, 2 "両方". Picking "両方" gives SelectedIndex 2, which is saved as
            // (OutputSaikenSaimuType)2.
            this.MultiRadioButtonSyubetsu.ItemList.Clear();
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item(PaymentType.Tegata, ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuTegataMei), 10));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item(PaymentType.Dendai, ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuDensaiMei), 10));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item(0, "両方", 10));

            this.TitleNameSet(PelrinixLabeledListBox);
            base.OnCreateControl();
        }

        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            this.RangeDateKijitsu.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateKijitsu.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateKijitsu.FromIntDate = this.ReportController.CurrentCondition.KijitsuFrom;
            this.RangeDateKijitsu.ToIntDate = this.ReportController.CurrentCondition.KijitsuTo;
            this.IsValidate = false;

            // Looks the group up by the stored id with an empty code. If nothing is found, the
            // control, the condition (id 0, empty code) and the cache are all cleared, so no stale
            // group survives into the dialog.
            var bmgEntity = ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            if (bmgEntity == null)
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
                this.CodeSetBumonGroup.CodeText = bmgEntity.bmg_code;
                this.CodeSetBumonGroup.NameText = bmgEntity.bmg_name;

                this.ReportController.CurrentCondition.BumonGroupId = bmgEntity.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmgEntity.bmg_code;
                this.m_BumonGroupCode = bmgEntity.bmg_code;
                this.m_BumonGroupMei = bmgEntity.bmg_name;
            }

            PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;

            // The enum value is used directly as the radio index, the inverse of the cast in
            // RetrieveFormItemValues.
            this.MultiRadioButtonSyubetsu.SelectedIndex = (int)this.ReportController.CurrentCondition.Syubetsu;
            // Indices 0, 1 and 2 follow the order of the check box items added in
            // InitializeComponent.
            this.MultiCheckBoxOutputKamoku.SetSelected(0, this.ReportController.CurrentCondition.IsOutputUrikake);
            this.MultiCheckBoxOutputKamoku.SetSelected(1, this.ReportController.CurrentCondition.IsOutputKariuke);
            this.MultiCheckBoxOutputKamoku.SetSelected(2, this.ReportController.CurrentCondition.IsOutputMaeuke);
            this.CheckBoxIsCalculateFurikaeDenpyo.Checked = this.ReportController.CurrentCondition.IsCalculateFurikaeDenpyo;
        }

        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            // Each date range is completed and exchanged before its From/To values are read, so
            // the condition gets the control's finished values rather than half-typed text.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.RangeDateKijitsu.CompleteCurrent();
            this.RangeDateKijitsu.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            this.ReportController.CurrentCondition.KijitsuFrom = this.RangeDateKijitsu.FromIntDate;
            this.ReportController.CurrentCondition.KijitsuTo = this.RangeDateKijitsu.ToIntDate;
            this.ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = PelrinixBunruiItems.SelectIDBunrui3;
            // The index is cast to the enum, which relies on the item order set in
            // OnCreateControl.
            this.ReportController.CurrentCondition.Syubetsu = (OutputSaikenSaimuType)this.MultiRadioButtonSyubetsu.SelectedIndex;
            this.ReportController.CurrentCondition.IsOutputUrikake = this.MultiCheckBoxOutputKamoku.GetSelected(0);
            this.ReportController.CurrentCondition.IsOutputKariuke = this.MultiCheckBoxOutputKamoku.GetSelected(1);
            this.ReportController.CurrentCondition.IsOutputMaeuke = this.MultiCheckBoxOutputKamoku.GetSelected(2);
            this.ReportController.CurrentCondition.IsCalculateFurikaeDenpyo = this.CheckBoxIsCalculateFurikaeDenpyo.Checked;
        }

        /// <summary>
        /// 範囲条件のコードセット訪ボタンクリック
        /// </summary>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Three item kinds get their own reference dialog and every other kind goes to the
            // base. In each case the dialog status is passed back through e, and the picked code
            // is written into the clicked control only when the dialog returned a target.
            switch (e.KomokuID)
            {
                case KomokuID.Tokuisaki:
                    {
                        var result = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.No);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.TokuisakiCode);
                        }
                        break;
                    };
                case KomokuID.Emsb:
                    {
                        var result = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.No);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                        break;
                    };
                case KomokuID.Emst:
                    {
                        var result = pelrinixRefDialog.ShowEmst((IWin32Window) this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.No);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                        break;
                    };
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// ステータスバーにメッセージを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            base.SetStatusMessage(sender, e);
            // Several controls call this on Enter. The message the base sets is blanked right
            // afterwards, so entering those controls leaves the status text empty.
            this.StatusMessage = string.Empty;
        }

        /// <summary>
        /// 出力桁を指定するボタンでの処理
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First() throws on an empty collection. The digits dialog is seeded only from the
            // first condition, but its result is copied to all of them.
            BEH6500Condition currentCondition = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(currentCondition, this.ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // On anything but OK, no condition is changed.
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }

            // The dialog has already been disposed here; the values are read from the controller,
            // which outlives it.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
        }

        /// <summary>
        /// パラメータの検証処理
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            // A failed check of the subject check boxes ends validation here, without running the
            // base checks.
            if (this.MultiCheckBoxOutputKamoku.ErrCheckItem(true, "出力対象科目の指定が正しくありません。") == false)
            {
                return false;
            }
            return base.CheckErr();
        }

        protected override void ClickOkButton()
        {
            // When the first or second classification key is set to the department group code, an
            // empty group code blocks OK with a message and moves focus to the field.
            if ((PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode)
                    || (PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode))
            {
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
            }

            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // Looks the group up again by the id held in the condition, with true as the third
                // argument. A miss keeps the dialog open without calling the base OK handling; a
                // hit refreshes the stored id.
                var bmgEntity = ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (bmgEntity == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
                else
                {
                    this.ReportController.CurrentCondition.BumonGroupId = bmgEntity.bmg_id;
                }
            }

            base.ClickOkButton();
        }

        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the department group reference dialog seeded with the current text. Cancel or
            // an empty result cancels the event.
            var state = new PelrinixRefController(this.ReportController.SysInfo, (IClientProcess)this.ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
            if (state.DialogStatus == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            if (state.Target == null)
            {
                e.Cancel = true;
                return;
            }

            // Picking the code already accepted only restores the cached code and name, with no
            // new lookup.
            if (this.m_BumonGroupCode == state.Target.BumonGroupCode)
            {
                this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                return;
            }

            // A different code goes through the same lookup as typed input; if it fails, the event
            // is cancelled.
            if (!this.ValidateCodeSetBumonGroup(state.Target.BumonGroupCode))
            {
                e.Cancel = true;
                return;
            }
        }

        private void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // Trailing blanks are ignored when comparing and looking up the typed code.
            string codeText = this.CodeSetBumonGroup.CodeText.TrimEnd();
            if (e.Trigger == ValidatingTrigger.OnLostFocus)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            // 必須入力
            if ((PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode)
                    || (PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode))
            {
                // An empty code while a classification key needs it shows the message and cancels
                // only on lost focus; either way the last accepted code and name are put back. For
                // example, clearing the field and tabbing out shows the message, keeps focus and
                // restores the old code.
                if (string.IsNullOrEmpty(codeText))
                {
                    if (IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    IsValidate = false;
                    return;
                }
            }

            // An unchanged code (equal to the condition's stored code) only refreshes the name and
            // skips the lookup.
            if (this.ReportController.CurrentCondition.BumonGroup == codeText)
            {
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                IsValidate = false;
                return;
            }

            // A failed lookup cancels only on lost focus; for other triggers,
            // ValidateCodeSetBumonGroup has already reverted the text and focus is free to move.
            if (!this.ValidateCodeSetBumonGroup(codeText)
                && IsValidate == true)
            {
                e.Cancel = true;
            }

            IsValidate = false;

        }

        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up by code with id 0. On a miss, the text reverts to the condition's code when
            // that is not null, but the name text is left as it was.
            var bmgEntity = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bmgEntity == null)
            {
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On a hit, the condition, the control and the cache are all updated together, which
            // keeps the "unchanged" and "same code" shortcuts consistent.
            this.ReportController.CurrentCondition.BumonGroupId = bmgEntity.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bmgEntity.bmg_code;
            this.CodeSetBumonGroup.CodeText = bmgEntity.bmg_code;
            m_BumonGroupCode = bmgEntity.bmg_code;
            m_BumonGroupMei = bmgEntity.bmg_name;
            this.CodeSetBumonGroup.NameText = bmgEntity.bmg_name;

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base
            // release the inherited controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Several values set here are replaced at runtime: the placeholder radio
        /// items and CodeSetBumonGroup.LimitLength in OnCreateControl, and
        /// tormetoFlowLayoutPanel3.AutoSize in the constructor. The handlers for the group code
        /// field, the list box, the title button and the status message are all wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.RangeDate = new TormetoRangeDate();
            this.RangeDateKijitsu = new TormetoRangeDate();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.PelrinixBunruiItems = new PelrinixBunruiItems();
            this.tormetoFlowLayoutPanel3 = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonSyubetsu = new TormetoMultiRadioButton();
            this.tormetoPanel1 = new TormetoPanel();
            this.ButtonTitle = new TormetoButton();
            this.MultiCheckBoxOutputKamoku = new PelrinixMultiCheckBox();
            this.CheckBoxIsCalculateFurikaeDenpyo = new TormetoCheckBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new Point(12, 343);
            this.BaseMultiOutputRange.Size = new Size(635, 92);
            this.BaseMultiOutputRange.TabIndex = 3;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new Point(12, 9);
            this.RadioOutputType.Size = new Size(635, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(401, 447);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(497, 447);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(575, 447);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new Point(12, 56);
            this.tormetoFlowLayoutPanel1.Margin = new Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new Size(635, 162);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 11;
            this.PelrinixLabeledListBox.LabelBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 136;
            this.PelrinixLabeledListBox.Location = new Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new Padding(0, 0, 12, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new Size(180, 156);
            this.PelrinixLabeledListBox.TabIndex = 4;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateKijitsu);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new Point(191, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new Size(444, 162);
            this.tormetoFlowLayoutPanel2.TabIndex = 5;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = Color.Blue;
            this.tormetoLabeledLine1.Location = new Point(0, 1);
            this.tormetoLabeledLine1.Margin = new Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new Size(444, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new Point(6, 21);
            this.RangeDate.Margin = new Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "入金日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new Size(422, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // RangeDateKijitsu
            // 
            this.RangeDateKijitsu.AllowEmpty = true;
            this.RangeDateKijitsu.AutoTopMargin = false;
            this.RangeDateKijitsu.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateKijitsu, true);
            this.RangeDateKijitsu.Holidays = null;
            this.RangeDateKijitsu.Location = new Point(6, 46);
            this.RangeDateKijitsu.Margin = new Padding(6, 6, 0, 0);
            this.RangeDateKijitsu.MaxLabelLength = 14;
            this.RangeDateKijitsu.Name = "RangeDateKijitsu";
            this.RangeDateKijitsu.RangeGroupBoxText = "期日";
            this.RangeDateKijitsu.RangeGroupBoxVisible = false;
            this.RangeDateKijitsu.Size = new Size(390, 20);
            this.RangeDateKijitsu.TabIndex = 2;
            this.RangeDateKijitsu.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = AllowTextFlags.Code;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new Point(6, 71);
            this.CodeSetBumonGroup.Margin = new Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.Size = new Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new EventHandler<CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new Point(0, 99);
            this.PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new Size(444, 63);
            this.PelrinixBunruiItems.TabIndex = 4;
            this.PelrinixBunruiItems.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = false;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiRadioButtonSyubetsu);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiCheckBoxOutputKamoku);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.CheckBoxIsCalculateFurikaeDenpyo);
            this.tormetoFlowLayoutPanel3.Location = new Point(12, 220);
            this.tormetoFlowLayoutPanel3.Margin = new Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new Size(635, 114);
            this.tormetoFlowLayoutPanel3.TabIndex = 2;
            // 
            // MultiRadioButtonSyubetsu
            // 
            this.MultiRadioButtonSyubetsu.AutoTextSize = false;
            this.MultiRadioButtonSyubetsu.BindingEntity = null;
            this.MultiRadioButtonSyubetsu.ClientProcess = null;
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item("0", "手形", 8, ""));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item("0", "電債", 8, ""));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item("0", "両方", 8, ""));
            this.MultiRadioButtonSyubetsu.LabeledLineVisible = true;
            this.MultiRadioButtonSyubetsu.Location = new Point(0, 0);
            this.MultiRadioButtonSyubetsu.MaxTextLength = 45;
            this.MultiRadioButtonSyubetsu.Name = "MultiRadioButtonSyubetsu";
            this.MultiRadioButtonSyubetsu.Size = new Size(518, 40);
            this.MultiRadioButtonSyubetsu.TabIndex = 0;
            this.MultiRadioButtonSyubetsu.TargetProperty = null;
            this.MultiRadioButtonSyubetsu.Text = "出力対象種別(&F)";
            this.MultiRadioButtonSyubetsu.XMargin = 6;
            this.MultiRadioButtonSyubetsu.XOffset = 5;
            this.MultiRadioButtonSyubetsu.YMargin = 6;
            this.MultiRadioButtonSyubetsu.YOffset = 5;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = DockStyle.Fill;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new Point(520, 0);
            this.tormetoPanel1.Margin = new Padding(3, 0, 3, 3);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new Padding(0);
            this.tormetoPanel1.Size = new Size(116, 36);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new Point(20, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new Size(96, 22);
            this.ButtonTitle.TabIndex = 0;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new EventHandler(this.ButtonTitle_Click);
            // 
            // MultiCheckBoxOutputKamoku
            // 
            this.MultiCheckBoxOutputKamoku.AutoLayout = false;
            this.MultiCheckBoxOutputKamoku.AutoTextSize = false;
            this.MultiCheckBoxOutputKamoku.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.MultiCheckBoxOutputKamoku, true);
            this.MultiCheckBoxOutputKamoku.GroupBoxVisible = false;
            this.MultiCheckBoxOutputKamoku.ImeMode = ImeMode.Disable;
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "売掛", 8, "売掛"));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "仮受", 8, "仮受"));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "前受", 8, "前受"));
            this.MultiCheckBoxOutputKamoku.LabeledLineVisible = true;
            this.MultiCheckBoxOutputKamoku.Location = new Point(0, 48);
            this.MultiCheckBoxOutputKamoku.Margin = new Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputKamoku.MaxTextLength = 45;
            this.MultiCheckBoxOutputKamoku.Name = "MultiCheckBoxOutputKamoku";
            this.MultiCheckBoxOutputKamoku.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputKamoku.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputKamoku.Size = new Size(635, 40);
            this.MultiCheckBoxOutputKamoku.TabIndex = 1;
            this.MultiCheckBoxOutputKamoku.Text = "出力対象科目(&G)";
            this.MultiCheckBoxOutputKamoku.XMargin = 6;
            this.MultiCheckBoxOutputKamoku.XOffset = 5;
            // 
            // CheckBoxIsCalculateFurikaeDenpyo
            // 
            this.CheckBoxIsCalculateFurikaeDenpyo.Location = new Point(5, 93);
            this.CheckBoxIsCalculateFurikaeDenpyo.Margin = new Padding(5, 6, 0, 0);
            this.CheckBoxIsCalculateFurikaeDenpyo.MaxTextLength = 48;
            this.CheckBoxIsCalculateFurikaeDenpyo.Name = "CheckBoxIsCalculateFurikaeDenpyo";
            this.CheckBoxIsCalculateFurikaeDenpyo.Size = new Size(288, 20);
            this.CheckBoxIsCalculateFurikaeDenpyo.TabIndex = 2;
            this.CheckBoxIsCalculateFurikaeDenpyo.Text = "仮受金・前受金から振り替えた伝票を集計する";
            this.CheckBoxIsCalculateFurikaeDenpyo.UseVisualStyleBackColor = true;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(659, 503);
            this.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel3, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
