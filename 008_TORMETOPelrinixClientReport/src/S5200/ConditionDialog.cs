/*
 * Edits the conditions for one report and reads them back: which payments to list (a settlement
 * period picked through a two-digit closing-day code, or a freely typed settlement-date range),
 * two balance check boxes, an optional department-group code, a tax-inclusive purchase amount
 * range and two classification keys. InitializeFormItemValues copies
 * ReportController.CurrentCondition into the controls, and RetrieveFormItemValues copies them
 * back. The closing-day code and its period are carried in ReportController.RMSJyoken and shown
 * through CodeSetSmb and RangeDate. The last accepted department group is cached in
 * m_BumonGroupCode and m_BumonGroupMei, which are restored whenever an entry is blank or rejected.
 * CheckErr and ClickOkButton block the OK path until both codes resolve.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// Condition dialog on top of the shared report dialog base, bound to one ReportController
    /// whose CurrentCondition it edits.
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoCodeSet CodeSetSmb;
        private TormetoRangeDate RangeDate;
        private TormetoButton ButtonRangeSelect;
        private PelrinixBunruiItems BunruiItems;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoFlowLayoutPanel FlowLayoutPanelRadioButton;
        private TormetoRadioButton RadioButtonRMS;
        private TormetoRadioButton RadioButtonSeisanbi;
        private TormetoFlowLayoutPanel FlowLayoutPanelContents;
        private TormetoButton ButtonOutputItem;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoCheckBox CheckBoxShiharaiZandaka;
        private TormetoCheckBox CheckBoxKikanShire;
        private TormetoLabeledLine tormetoLabeledLine2;
        private TormetoCodeSet CodeSetBumonGroup;
        private PelrinixRangeNumberBox RangeZeikomiShiredaka;

        /// <summary>
        /// Re-exposes the base controller as the concrete ReportController so members such as
        /// RMSJyoken and CurrentCondition are reachable; the constructor only accepts that type, so
        /// the cast matches what it was given.
        /// </summary>
        new protected ReportController ReportController
        {
            get
            {
                return (ReportController)base.ReportController;
            }
        }

        /// <summary>
        /// Code and name of the last department group that passed a lookup; the validating and
        /// reference handlers put these back into CodeSetBumonGroup when input is blank or
        /// unchanged.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only while a ValidateSetting-triggered check of the department-group code is
        /// running; it decides whether a failed lookup cancels validation, and every exit of that
        /// handler resets it to false.
        /// </summary>
        public bool IsValidate { get; set; }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        /// <summary>
        /// Shared by both radio buttons, so a switch raises it once per button; it reads only
        /// RadioButtonRMS.Checked, so the last call leaves the right mode. Period mode makes
        /// RangeDate display-only and shows the closing-day code; date mode allows typed dates and
        /// loads the stored settlement dates.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FlowLayoutPanelContents.SuspendLayout();

            if (RadioButtonRMS.Checked)
            {
                RangeDate.Enabled = false;
                RangeDate.DirectInput = false;
                RangeDate.ShowCalendar = false;
                RangeDate.RangeGroupBoxText = "精算期間";
                // The range button is only shown here; it is enabled later by UpdateSeisanKikan or
                // RestoreRMSJyoken once a closing day is set.
                ButtonRangeSelect.Visible = true;

                CodeSetSmb.Visible = true;
                CodeSetSmb.Enabled = true;
            }
            else
            {
                RangeDate.RangeGroupBoxText = "精算日";
                RangeDate.Enabled = true;
                RangeDate.DirectInput = true;
                RangeDate.ShowCalendar = true;

                ButtonRangeSelect.Visible = false;
                ButtonRangeSelect.Enabled = false;

                CodeSetSmb.Visible = false;
                CodeSetSmb.Enabled = false;
                // Blanking the code means a later switch back to period mode starts with no
                // closing day chosen.
                CodeSetSmb.CodeText = string.Empty;
                CodeSetSmb.NameText = string.Empty;
                UpdateSeisanbiRange();
            }

            FlowLayoutPanelContents.ResumeLayout();
            UpdateLayout();
        }

        private void ButtonRangeSelect_Click(object sender, EventArgs e)
        {
            ShowRangeSelectDialog(ButtonRangeSelect);
        }

        /// <summary>
        /// The selection dialog stores its choice in RMSJyoken, so all four values are read back
        /// from there after OK; any other result leaves the controls untouched.
        /// </summary>
        private void CodeSetSmb_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ReportController.ShowShimebiSelectDialog(this, CodeSetSmb.ReferButton) != DialogResult.OK)
            {
                return;
            }

            int seisanShimebiCode = ReportController.RMSJyoken.SeisanShimebi;
            string seisanShimebiMei = ReportController.RMSJyoken.SeisanShimebiMei;
            IntDate seisanShimebiFrom = ReportController.RMSJyoken.SeisanKikanFrom;
            IntDate seisanShimebiTo = ReportController.RMSJyoken.SeisanKikanTo;
            this.UpdateSeisanShimebi(seisanShimebiCode, seisanShimebiMei, seisanShimebiFrom, seisanShimebiTo);
        }

        /// <summary>
        /// Only a ValidateSetting trigger runs the full check; on failure AutoRestore is turned on
        /// before cancelling so the control reverts. Other triggers merely clear the display when
        /// the code is empty.
        /// </summary>
        private void CodeSetSmb_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            if (e.Trigger == ValidatingTrigger.ValidateSetting)
            {
                if (!ValidateCodeSetSmb())
                {
                    CodeSetSmb.AutoRestore = true;
                    e.Cancel = true;
                    return;
                }
            }
            else if (PelrinixStringTool.IsNullOrEmpty(CodeSetSmb.CodeText))
            {
                this.ClearRMSJyoken();
            }
        }

        /// <summary>
        /// Worked cases: "00" parses to 0 and is rejected with a message; "15" when
        /// RMSJyoken.SeisanShimebi is 15 restores the stored name and period without a lookup;
        /// blank or unparsable text shows the not-entered message and clears the display. Any other
        /// number goes through SetShimebi, and on success the name and period now in RMSJyoken are
        /// shown.
        /// </summary>
        private bool ValidateCodeSetSmb()
        {
            short value = -1;

            if (short.TryParse(CodeSetSmb.CodeText.Trim(), out value))
            {
                if (value == 0)
                {
                    TormetoMessageBox.ShowExclamation(this,
                        string.Format("{0}締日00コードは入力できません。", "支払"),
                        ReportController.Caption);

                    return false;
                }
                else if (value == ReportController.RMSJyoken.SeisanShimebi)
                {
                    this.RestoreRMSJyoken();
                    return true;
                }
            }
            else
            {
                TormetoMessageBox.ShowExclamation(this,
                    string.Format("{0}締日が未入力です。", "支払"),
                    ReportController.Caption);

                this.ClearRMSJyoken();

                // 呼出元の照会アプリがクリアボタンをおすとAutoRestoreがOnになり、戻る値が前回の値になるのを防ぐ
                CodeSetSmb.BackupCodeText();
                CodeSetSmb.NameTextWithEmptyCode = string.Empty;
                CodeSetSmb.AutoRestore = false;
                return false;
            }

            // Returns false without touching the controls when SetShimebi rejects the code.
            if (!ReportController.SetShimebi(this, CodeSetSmb.CodeText))
            {
                return false;
            }

            this.CodeSetSmb.NameText = ReportController.RMSJyoken.SeisanShimebiMei;
            IntDate seisanShimebiFrom = this.ReportController.RMSJyoken.SeisanKikanFrom;
            IntDate seisanShimebiTo = this.ReportController.RMSJyoken.SeisanKikanTo;
            this.UpdateSeisanKikan(seisanShimebiFrom, seisanShimebiTo);
            return true;
        }

        /// <summary>
        /// Rebuilds the display from RMSJyoken, padding the code to two digits (5 becomes "05") to
        /// match the control's zero fill.
        /// </summary>
        private void RestoreRMSJyoken()
        {
            this.CodeSetSmb.CodeText = string.Format("{0:00}", ReportController.RMSJyoken.SeisanShimebi);
            this.CodeSetSmb.NameText = ReportController.RMSJyoken.SeisanShimebiMei;
            this.RangeDate.Enabled = true;
            this.RangeDate.FromDate = ReportController.RMSJyoken.SeisanKikanFrom;
            this.RangeDate.ToDate = ReportController.RMSJyoken.SeisanKikanTo;
            this.ButtonRangeSelect.Enabled = true;
        }

        /// <summary>
        /// Clears only the controls and disables the date range and range button; RMSJyoken itself
        /// keeps its values.
        /// </summary>
        private void ClearRMSJyoken()
        {
            this.CodeSetSmb.CodeText = string.Empty;
            this.CodeSetSmb.NameText = string.Empty;
            this.RangeDate.Enabled = false;
            this.ButtonRangeSelect.Enabled = false;
        }

        /// <summary>
        /// Routes the three payment-related range items to their own reference dialogs and all
        /// others to the base. Each case copies the dialog status into e and writes a code back
        /// only when a record was chosen.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            switch (e.KomokuID)
            {
                case KomokuID.ShiharaiKubunCode:
                    {
                        PelrinixRefResult<BEEMSB> result = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.UsedBumon);
                        e.DialogResult = result.DialogStatus;

                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                    }
                    break;

                case KomokuID.ShiharaiSaikinKubunCode:
                    {

                        PelrinixRefResult<BEEMST> result = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.UsedBumon);
                        e.DialogResult = result.DialogStatus;

                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                    }
                    break;

                case KomokuID.ShiharaisakiCode:
                    {

                        PelrinixRefResult<BESakuinRms> result = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.Shihalai, (short)0, OnOffType.Off, e.InitializeCode, BumonOutputType.UsedBumon);

                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.ShiharaisakiCode);
                        }
                    }
                    break;

                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// Opens the department-group picker through a new reference controller; cancelling or
        /// choosing nothing cancels the event.
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PelrinixRefResult<BESakuinBmg> result = new PelrinixRefController(ReportController.SysInfo, (TORMETO.BaseFramework.IClientProcess)ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            if (result.DialogStatus != DialogResult.Cancel
                && result.Target != null)
            {
                // 変更がなかったらValidated処理は行われないのでここでチェック処理を行っておく。
                if (this.m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }

                // A rejected pick cancels the event; ValidateCodeSetBumonGroup has already put the
                // previous code back.
                if (!this.ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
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
        /// Example: with key 1 set to the department group, a user clears the field and leaves it;
        /// that trigger is not ValidateSetting, so no message appears and the cached code and name
        /// come back. The same blank under ValidateSetting shows the message and cancels.
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing blanks are dropped so the comparisons below are not defeated by padding.
            string value = this.CodeSetBumonGroup.CodeText.TrimEnd();
            if (e.Trigger == ValidatingTrigger.ValidateSetting)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            if (this.BunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || this.BunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this,
                           string.Format("{0}を入力してください。", "部門グループ"),
                           ReportController.Caption);

                        e.Cancel = true;
                    }

                    CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    this.IsValidate = false;

                    return;
                }
            }

            // CurrentCondition.BumonGroup and the cache are updated together by
            // ValidateCodeSetBumonGroup and InitializeFormItemValues, so an equal value only needs
            // its name restored.
            if (ReportController.CurrentCondition.BumonGroup == value)
            {
                CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // Outside ValidateSetting a failed lookup still reverts the code text but does not
            // block leaving the field.
            if (!this.ValidateCodeSetBumonGroup(value) && this.IsValidate)
            {
                e.Cancel = true;
            }
            this.IsValidate = false;
        }

        /// <summary>
        /// In period mode the closing-day code must validate before the base checks run; the code
        /// control is completed first so the check sees its finished text, and focus goes back to
        /// it on failure.
        /// </summary>
        protected override bool CheckErr()
        {
            if (RadioButtonRMS.Checked)
            {
                CodeSetSmb.CompleteCodeText();

                if (!this.ValidateCodeSetSmb())
                {
                    CodeSetSmb.Focus();
                    return false;
                }
            }

            return base.CheckErr();
        }

        /// <summary>
        /// Sets limits that depend on SysInfo and fills the classification keys from Key1IDList and
        /// Key2IDList before the base runs; LimitLength here replaces the designer value of 6.
        /// </summary>
        protected override void OnCreateControl()
        {
            //入力最大文字数
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;
            // 分類設定項目を設定します

            this.BunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            this.BunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);

            this.BunruiItems.ProgramName = ReportController.Caption;
            this.BunruiItems.ProgramID = ReportController.ProgramId;

            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            base.OnCreateControl();
        }

        /// <summary>
        /// Runs the base handler and then blanks the status text, so entering any control wired to
        /// this handler leaves the status line empty.
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            base.SetStatusMessage(sender, e);
            this.StatusMessage = string.Empty;
        }

        /// <summary>
        /// The digits dialog edits the first condition through its controller; on OK the two digit
        /// settings are copied to every condition in ConditionCollection. First() throws when the
        /// collection is empty.
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            BES5200Condition firstCondition = ReportController.ConditionCollection.First();

            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.TorihikisakiDisplayDigits
                    = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits
                    = controller.Condition.TorihikisakiWidthDigits;
            });
        }

        /// <summary>
        /// A department group is required when either classification key is the department group. A
        /// filled code is reloaded by the stored id; if that fails, focus returns, CheckValue is
        /// set to false and the base OK handling is skipped.
        /// </summary>
        protected override void ClickOkButton()
        {
            if (BunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || BunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this,
                       string.Format("{0}を入力してください。", "部門グループ"),
                       ReportController.Caption);

                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                BEBMG bumonGroup = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId,true);

                if (bumonGroup == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// Setting the radio buttons first fires RadioButton_CheckedChanged, which configures the
        /// mode before the mode-specific values are filled in below.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            RadioButtonRMS.Checked = ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.SeisanKikan;
            RadioButtonSeisanbi.Checked = ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.Seisanbi;

            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            if (ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.SeisanKikan)
            {
                int seisanShimebiCode = ReportController.CurrentCondition.SeisanShimebi;
                string seisanShimebiMei = ReportController.CurrentCondition.SeisanShimebiMei;
                IntDate seisanShimebiFrom = ReportController.CurrentCondition.SeisanKikanFrom;
                IntDate seisanShimebiTo = ReportController.CurrentCondition.SeisanKikanTo;
                this.UpdateSeisanShimebi(seisanShimebiCode, seisanShimebiMei, seisanShimebiFrom, seisanShimebiTo);
            }
            else
            {
                this.UpdateSeisanbiRange();
            }


            CheckBoxShiharaiZandaka.Checked = this.ReportController.CurrentCondition.IsZandakaNashiShiharaisaki;
            CheckBoxKikanShire.Checked = this.ReportController.CurrentCondition.IsZandakaAriShiharaisaki;

            this.IsValidate = false;

            // If the stored id no longer resolves, the condition is reset to id 0 and an empty
            // code so a stale group is not carried forward.
            BEBMG bumonGroup = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, false);

            if (bumonGroup == null)
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                this.m_BumonGroupCode = string.Empty;
                this.m_BumonGroupMei = string.Empty;
            }
            else
            {
                CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
                this.m_BumonGroupCode = bumonGroup.bmg_code;
                this.m_BumonGroupMei = bumonGroup.bmg_name;
            }

            // Amounts are shown as plain decimal text, so a stored 0 appears as "0".
            RangeZeikomiShiredaka.TextFrom = ReportController.CurrentCondition.ZeikomiShiredakaFrom.ToString();
            RangeZeikomiShiredaka.TextTo = ReportController.CurrentCondition.ZeikomiShiredakaTo.ToString();

            BunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            BunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
        }

        /// <summary>
        /// Mirror of InitializeFormItemValues. OutputTarget becomes Seisanbi only when that radio
        /// is checked; the date range is completed and exchanged before its dates are read, and the
        /// dates go to the period or date fields depending on the target.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            ReportController.CurrentCondition.OutputTarget = RadioButtonSeisanbi.Checked ? OutputTargetRMSJ.Seisanbi : OutputTargetRMSJ.SeisanKikan;

            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            if (ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.SeisanKikan)
            {
                ReportController.CurrentCondition.SeisanKikanFrom = RangeDate.FromIntDate;
                ReportController.CurrentCondition.SeisanKikanTo = RangeDate.ToIntDate;

                string value = CodeSetSmb.CodeText.Trim();
                // An empty code stores 0; "07" parses to 7. The control accepts only digits.
                ReportController.CurrentCondition.SeisanShimebi = string.IsNullOrEmpty(value) ? 0 : int.Parse(value);
                ReportController.CurrentCondition.SeisanShimebiMei = CodeSetSmb.NameText;
            }
            else
            {
                ReportController.CurrentCondition.SeisanbiFrom = RangeDate.FromIntDate;
                ReportController.CurrentCondition.SeisanbiTo = RangeDate.ToIntDate;
            }

            ReportController.CurrentCondition.IsZandakaNashiShiharaisaki = CheckBoxShiharaiZandaka.Checked;
            ReportController.CurrentCondition.IsZandakaAriShiharaisaki = CheckBoxKikanShire.Checked;

            // Blank amount text becomes 0; unparsable text makes GetDecimalValue throw
            // ArgumentException.
            ReportController.CurrentCondition.ZeikomiShiredakaFrom = this.GetDecimalValue(RangeZeikomiShiredaka.TextFrom);
            ReportController.CurrentCondition.ZeikomiShiredakaTo = this.GetDecimalValue(RangeZeikomiShiredaka.TextTo);

            this.ReportController.CurrentCondition.Key1 = this.BunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.BunruiItems.SelectIDBetu;
        }

        /// <summary>
        /// After OK the period chosen in the dialog is read back from RMSJyoken; any other result
        /// leaves the range as it was.
        /// </summary>
        private void ShowRangeSelectDialog(Control referButton)
        {
            if (ReportController.ShowRangeSelectDialog(this, referButton) != DialogResult.OK)
            {
                return;
            }

            IntDate seisanShimebiFrom = ReportController.RMSJyoken.SeisanKikanFrom;
            IntDate seisanShimebiTo = ReportController.RMSJyoken.SeisanKikanTo;
            this.UpdateSeisanKikan(seisanShimebiFrom, seisanShimebiTo);
        }

        /// <summary>
        /// An empty name means no closing day: the range is disabled and skipped in tab order, and
        /// the code is cleared. Otherwise the code is shown with two digits (3 becomes "03") before
        /// the period is applied, which UpdateSeisanKikan needs.
        /// </summary>
        private void UpdateSeisanShimebi(int seisanShimebiCode, string seisanShimebiMei, IntDate seisanShimebiFrom, IntDate seisanShimebiTo)
        {
            if (string.IsNullOrEmpty(seisanShimebiMei))
            {
                this.RangeDate.TabStop = false;
                this.RangeDate.Enabled = false;
                this.CodeSetSmb.CodeText = string.Empty;
                this.CodeSetSmb.NameText = string.Empty;
                return;
            }
            this.CodeSetSmb.CodeText = string.Format("{0:00}", seisanShimebiCode);
            this.CodeSetSmb.NameText = seisanShimebiMei;
            this.UpdateSeisanKikan(seisanShimebiFrom, seisanShimebiTo);
        }

        /// <summary>
        /// Empty stored dates fall back to today, so a fresh condition opens with today's date at
        /// both ends.
        /// </summary>
        private void UpdateSeisanbiRange()
        {
            RangeDate.TabStop = true;
            RangeDate.Enabled = true;
            RangeDate.FromIntDate = ReportController.CurrentCondition.SeisanbiFrom == IntDate.Empty ? IntDate.Today : ReportController.CurrentCondition.SeisanbiFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.SeisanbiTo == IntDate.Empty ? IntDate.Today : ReportController.CurrentCondition.SeisanbiTo;
        }

        /// <summary>
        /// Does nothing while the closing-day code is blank, so callers must set CodeText first.
        /// The range stays enabled for display but out of the tab order, and the range button is
        /// enabled.
        /// </summary>
        private void UpdateSeisanKikan(IntDate seisanKikanFrom, IntDate seisanKikanTo)
        {
            if (string.IsNullOrEmpty(this.CodeSetSmb.CodeText))
            {
                return;
            }

            this.RangeDate.TabStop = false;
            this.RangeDate.Enabled = true;
            this.RangeDate.FromIntDate = seisanKikanFrom;
            this.RangeDate.ToIntDate = seisanKikanTo;
            this.ButtonRangeSelect.Enabled = true;
        }

        /// <summary>
        /// Looks the group up by code with id 0. On failure the code text falls back to
        /// CurrentCondition.BumonGroup when that is not null, and the name is left as it was. On
        /// success the condition, the cache and both texts are updated together.
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            BEBMG bumonGroup = ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            if (bumonGroup == null)
            {
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
            this.CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            this.m_BumonGroupCode = bumonGroup.bmg_code;
            this.m_BumonGroupMei = bumonGroup.bmg_name;
            this.CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
            return true;
        }

        /// <summary>
        /// Example: "" gives 0 and "1234" gives 1234. decimal.TryParse uses the current culture, so
        /// "1,234" also gives 1234 where the group separator is a comma, and text such as "abc"
        /// throws.
        /// </summary>
        private decimal GetDecimalValue(string value)
        {
            decimal result = 0;

            if (!string.IsNullOrEmpty(value) && !decimal.TryParse(value, out result))
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base release
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires the handlers above. CodeSetSmb takes two
        /// zero-filled digits; RadioButtonRMS starts checked; RangeDate starts with the period
        /// caption and no typing or calendar; ButtonRangeSelect starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.FlowLayoutPanelRadioButton = new TormetoFlowLayoutPanel();
            this.RadioButtonRMS = new TormetoRadioButton();
            this.RadioButtonSeisanbi = new TormetoRadioButton();
            this.FlowLayoutPanelContents = new TormetoFlowLayoutPanel();
            this.CodeSetSmb = new TormetoCodeSet();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.RangeDate = new TormetoRangeDate();
            this.ButtonRangeSelect = new TormetoButton();
            this.CheckBoxShiharaiZandaka = new TormetoCheckBox();
            this.CheckBoxKikanShire = new TormetoCheckBox();
            this.tormetoLabeledLine2 = new TormetoLabeledLine();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.RangeZeikomiShiredaka = new PelrinixRangeNumberBox();
            this.BunruiItems = new PelrinixBunruiItems();
            this.ButtonOutputItem = new TormetoButton();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanelRadioButton.SuspendLayout();
            this.FlowLayoutPanelContents.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(9, 354);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(546, 92);
            this.BaseMultiOutputRange.TabIndex = 4;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(546, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(312, 458);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(408, 458);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(486, 458);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanelRadioButton);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanelContents);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxShiharaiZandaka);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxKikanShire);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeZeikomiShiredaka);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(546, 218);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "発行対象(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanelRadioButton
            // 
            this.FlowLayoutPanelRadioButton.AutoSize = true;
            this.FlowLayoutPanelRadioButton.Controls.Add(this.RadioButtonRMS);
            this.FlowLayoutPanelRadioButton.Controls.Add(this.RadioButtonSeisanbi);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanelRadioButton, true);
            this.FlowLayoutPanelRadioButton.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelRadioButton.Name = "FlowLayoutPanelRadioButton";
            this.FlowLayoutPanelRadioButton.Size = new System.Drawing.Size(368, 20);
            this.FlowLayoutPanelRadioButton.TabIndex = 1;
            // 
            // RadioButtonRMS
            // 
            this.RadioButtonRMS.AutoSize = true;
            this.RadioButtonRMS.Checked = true;
            this.RadioButtonRMS.Location = new System.Drawing.Point(6, 0);
            this.RadioButtonRMS.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RadioButtonRMS.MaxTextLength = 30;
            this.RadioButtonRMS.Name = "RadioButtonRMS";
            this.RadioButtonRMS.Size = new System.Drawing.Size(180, 20);
            this.RadioButtonRMS.TabIndex = 0;
            this.RadioButtonRMS.TabStop = true;
            this.RadioButtonRMS.Text = "精算期間の支払先一覧";
            this.RadioButtonRMS.UseVisualStyleBackColor = true;
            this.RadioButtonRMS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.RadioButtonRMS.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RadioButtonSeisanbi
            // 
            this.RadioButtonSeisanbi.AutoSize = true;
            this.RadioButtonSeisanbi.Location = new System.Drawing.Point(188, 0);
            this.RadioButtonSeisanbi.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.RadioButtonSeisanbi.MaxTextLength = 30;
            this.RadioButtonSeisanbi.Name = "RadioButtonSeisanbi";
            this.RadioButtonSeisanbi.Size = new System.Drawing.Size(180, 20);
            this.RadioButtonSeisanbi.TabIndex = 1;
            this.RadioButtonSeisanbi.Text = "支払先の精算日一覧";
            this.RadioButtonSeisanbi.UseVisualStyleBackColor = true;
            this.RadioButtonSeisanbi.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.RadioButtonSeisanbi.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // FlowLayoutPanelContents
            // 
            this.FlowLayoutPanelContents.AutoSize = true;
            this.FlowLayoutPanelContents.Controls.Add(this.CodeSetSmb);
            this.FlowLayoutPanelContents.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanelContents, true);
            this.FlowLayoutPanelContents.Location = new System.Drawing.Point(0, 48);
            this.FlowLayoutPanelContents.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelContents.Name = "FlowLayoutPanelContents";
            this.FlowLayoutPanelContents.Size = new System.Drawing.Size(449, 47);
            this.FlowLayoutPanelContents.TabIndex = 2;
            // 
            // CodeSetSmb
            // 
            this.CodeSetSmb.AllowCodeTextFlags = AllowTextFlags.Number;
            this.CodeSetSmb.AutoRestore = true;
            this.CodeSetSmb.AutoTopMargin = false;
            this.CodeSetSmb.ClientProcess = null;
            this.CodeSetSmb.FillZeroFlag = true;
            this.CodeSetSmb.FillZeroLength = 2;
            this.FlowLayoutPanelContents.SetFlowBreak(this.CodeSetSmb, true);
            this.CodeSetSmb.GroupBoxVisible = false;
            this.CodeSetSmb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetSmb.LimitLength = 2;
            this.CodeSetSmb.Location = new System.Drawing.Point(6, 0);
            this.CodeSetSmb.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.CodeSetSmb.MaxNameLength = 33;
            this.CodeSetSmb.Name = "CodeSetSmb";
            this.CodeSetSmb.Size = new System.Drawing.Size(360, 20);
            this.CodeSetSmb.TabIndex = 0;
            this.CodeSetSmb.Text = "支払締日";
            this.CodeSetSmb.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSmb_ClickReferButton2);
            this.CodeSetSmb.CodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.CodeSetSmb_CodeTextValidating2);
            this.CodeSetSmb.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ButtonRangeSelect);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 25);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(449, 22);
            this.tormetoFlowLayoutPanel2.TabIndex = 3;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.DirectInput = false;
            this.RangeDate.EmptyIfDisabled = true;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 1);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "精算期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.ShowCalendar = false;
            this.RangeDate.Size = new System.Drawing.Size(348, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonRangeSelect
            // 
            this.ButtonRangeSelect.Enabled = false;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ButtonRangeSelect, true);
            this.ButtonRangeSelect.Location = new System.Drawing.Point(365, 0);
            this.ButtonRangeSelect.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonRangeSelect.MaxTextLength = 14;
            this.ButtonRangeSelect.Name = "ButtonRangeSelect";
            this.ButtonRangeSelect.Size = new System.Drawing.Size(84, 22);
            this.ButtonRangeSelect.TabIndex = 2;
            this.ButtonRangeSelect.Text = "期間選択(&Q)...";
            this.ButtonRangeSelect.UseVisualStyleBackColor = true;
            this.ButtonRangeSelect.Click += new System.EventHandler(this.ButtonRangeSelect_Click);
            // 
            // CheckBoxShiharaiZandaka
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxShiharaiZandaka, true);
            this.CheckBoxShiharaiZandaka.Location = new System.Drawing.Point(6, 100);
            this.CheckBoxShiharaiZandaka.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CheckBoxShiharaiZandaka.MaxTextLength = 60;
            this.CheckBoxShiharaiZandaka.Name = "CheckBoxShiharaiZandaka";
            this.CheckBoxShiharaiZandaka.Size = new System.Drawing.Size(360, 20);
            this.CheckBoxShiharaiZandaka.TabIndex = 21;
            this.CheckBoxShiharaiZandaka.Text = "支払残高が無い支払先の出力";
            this.CheckBoxShiharaiZandaka.UseVisualStyleBackColor = true;
            // 
            // CheckBoxKikanShire
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxKikanShire, true);
            this.CheckBoxKikanShire.Location = new System.Drawing.Point(6, 125);
            this.CheckBoxKikanShire.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CheckBoxKikanShire.MaxTextLength = 60;
            this.CheckBoxKikanShire.Name = "CheckBoxKikanShire";
            this.CheckBoxKikanShire.Size = new System.Drawing.Size(360, 20);
            this.CheckBoxKikanShire.TabIndex = 22;
            this.CheckBoxKikanShire.Text = "期間仕入が無くて、支払残高が有る支払先の出力";
            this.CheckBoxKikanShire.UseVisualStyleBackColor = true;
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 153);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 1);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine2.TabIndex = 23;
            this.tormetoLabeledLine2.Text = "集計条件(&B)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = AllowTextFlags.Symbol;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 173);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 24;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // RangeZeikomiShiredaka
            // 
            this.RangeZeikomiShiredaka.AllowMinus = true;
            this.RangeZeikomiShiredaka.FormatComma = true;
            this.RangeZeikomiShiredaka.FormatDecimal = false;
            this.RangeZeikomiShiredaka.IntegerDigit = ((short)(12));
            this.RangeZeikomiShiredaka.LabelText = "税込仕入高";
            this.RangeZeikomiShiredaka.Location = new System.Drawing.Point(6, 198);
            this.RangeZeikomiShiredaka.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeZeikomiShiredaka.MaxLength = 16;
            this.RangeZeikomiShiredaka.MaxLimit = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.RangeZeikomiShiredaka.MinLimit = new decimal(new int[] {
            -727379969,
            232,
            0,
            -2147483648});
            this.RangeZeikomiShiredaka.MinusIntegerDigit = ((short)(12));
            this.RangeZeikomiShiredaka.Name = "RangeZeikomiShiredaka";
            this.RangeZeikomiShiredaka.ShowCalculator = true;
            this.RangeZeikomiShiredaka.Size = new System.Drawing.Size(366, 20);
            this.RangeZeikomiShiredaka.StatusMsg = null;
            this.RangeZeikomiShiredaka.TabIndex = 25;
            this.RangeZeikomiShiredaka.TextFrom = "";
            this.RangeZeikomiShiredaka.TextTo = "";
            // 
            // BunruiItems
            // 
            this.BunruiItems.ControlProp.TitleText1 = "毎";
            this.BunruiItems.ControlProp.TitleText2 = "別";
            this.BunruiItems.ControlProp.TitleText3 = "";
            this.BunruiItems.ControlProp.TitleText4 = "";
            this.BunruiItems.ControlText = "分類項目(&E)";
            this.BunruiItems.Location = new System.Drawing.Point(12, 285);
            this.BunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.BunruiItems.Name = "BunruiItems";
            this.BunruiItems.ProgramID = null;
            this.BunruiItems.ProgramName = null;
            this.BunruiItems.Size = new System.Drawing.Size(438, 67);
            this.BunruiItems.TabIndex = 2;
            this.BunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(462, 326);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 3;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 514);
            this.Controls.Add(this.ButtonOutputItem);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.Controls.Add(this.BunruiItems);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Text = "条件指示";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.BunruiItems, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOutputItem, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanelRadioButton.ResumeLayout(false);
            this.FlowLayoutPanelRadioButton.PerformLayout();
            this.FlowLayoutPanelContents.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
