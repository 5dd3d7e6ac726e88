/*
 * Loads the report's current condition into this dialog's controls and writes it back, and checks
 * the department group code the user types or picks. OnCreateControl sets limits and
 * classification lists from the controller, InitializeFormItemValues fills the controls, and
 * RetrieveFormItemValues copies them back into CurrentCondition. The group code is held in three
 * places that must stay in step: the code box, CurrentCondition.BumonGroup and BumonGroupId, and
 * the m_ fields holding the last accepted code and name, which are used to restore the box. The
 * reference button and the validating event both resolve codes through ValidateCodeSetBumonGroup,
 * and ClickOkButton checks the group again before handing over to the base class.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6400
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {

        #region Member

        /// <summary>
        /// Casts the base controller to this report's controller type; a direct cast throws
        /// InvalidCastException if the base holds any other type.
        /// </summary>
        protected ReportController ReportController { get { return (ReportController)base.ReportController; } }

        /// <summary>
        /// Set to true only while a Client-triggered validation is running, and cleared by every
        /// exit of the validating handler; it is passed on to GetBumonGroup and decides whether a
        /// failed check cancels the event.
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// Last accepted group code and name, used to put the box back after an empty or reselected
        /// entry.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        #endregion

        #region Constructor

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            this.InitializeComponent();
        }

        #endregion

        #region Extent Method

        protected override void OnCreateControl()
        {
            // Replaces the designer's fixed limit of 6 with the system's department digit count.
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;  

            // The classification lists are filled and the program ID and name assigned before
            // base.OnCreateControl runs.
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);

            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            base.OnCreateControl();
        }

        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.CheckBoxLatestOnly.Checked = this.ReportController.CurrentCondition.IsLatestResultOnly;

            // An empty stored date is not written, so that side of the range keeps the control's
            // own value.
            if (this.ReportController.CurrentCondition.CalcDateFrom != IntDate.Empty)
            {
                this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            }
            if (this.ReportController.CurrentCondition.CalcDateTo != IntDate.Empty)
            {
                this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            }

            this.IsValidate = false;
            // Resolves the stored group by ID with an empty code; if nothing is found, the box,
            // the condition and the m_ fields are all cleared and the ID reset to 0.
            BEBMG bumonGroup = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            if (bumonGroup == null)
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
                this.CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                this.CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
                this.m_BumonGroupCode = bumonGroup.bmg_code;
                this.m_BumonGroupMei = bumonGroup.bmg_name;
            }

            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;

            // The enum value is used directly as the radio index, so its order must match the
            // three designer items; for example, value 2 selects the third item.
            this.MultiRadioButtonKaisyuTarget.SelectedIndex = (int)this.ReportController.CurrentCondition.KaisyuTarget;
            // True selects the second formula item (index 1), false the first.
            this.MultiRadioButtonCalc.SelectedIndex = this.ReportController.CurrentCondition.IsContainUriage ? 1 : 0;

        }

        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            this.ReportController.CurrentCondition.IsLatestResultOnly = this.CheckBoxLatestOnly.Checked;
            // Completes pending input and runs the control's Exchange step before From and To are
            // read, so the stored dates are what those calls leave in the control.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;

            // Index 2 is stored as (KaisyuTarget)2.
            this.ReportController.CurrentCondition.KaisyuTarget = (KaisyuTarget)this.MultiRadioButtonKaisyuTarget.SelectedIndex;
            // Only index 1 means true; 0 or an unselected -1 gives false.
            this.ReportController.CurrentCondition.IsContainUriage = (this.MultiRadioButtonCalc.SelectedIndex == 1);
        }

        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Three item kinds open their own reference dialogs; any other kind goes to the base
            // handler.
            switch (e.KomokuID)
            {                
                case KomokuID.Tokuisaki:
                    PelrinixRefResult<BESakuinTms> tmsResult = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.On, e.InitializeCode, BumonOutputType.Parent);
                    e.DialogResult = tmsResult.DialogStatus;
                    // The dialog status is always returned, but the code text is written only when
                    // a record came back.
                    if (tmsResult.Target != null) 
                    {
                        this.SetCodeText(e.ClickControl, tmsResult.Target.TokuisakiCode);
                    }
                    break;

                case KomokuID.SkGyosyuType:
                    PelrinixRefResult<BEEMSB> emsbResult = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Parent);
                    e.DialogResult = emsbResult.DialogStatus;
                    if (emsbResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, emsbResult.Target.emsb_kbn);
                    }
                    break;
                case KomokuID.SkGyosyu:
                    PelrinixRefResult<BEEMST> emstResult = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Parent);
                    e.DialogResult = emstResult.DialogStatus;
                    if (emstResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, emstResult.Target.emst_kbn);
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        protected override void SetStatusMessage(object sender,EventArgs e)
        {
            base.SetStatusMessage(sender, e);
            // Whatever message the base sets is then cleared for every control wired to this
            // handler.
            this.StatusMessage = string.Empty;
        }

        #endregion

        
        /// <summary>
        /// 出力桁数オプション押下時の処理です。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First() throws InvalidOperationException if the collection is empty.
            var firstCondition = this.ReportController.ConditionCollection.First();

            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);

            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Leaves all conditions unchanged unless the user confirms with OK.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 帳票一括出力時は、先頭設定が配下にも適用される
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                // Copies both digit settings to each condition in the collection, the first
                // included.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
    
        }

        protected override void ClickOkButton()
        {
            // A group code is required when either classification key is the department group; a
            // blank code stops the OK with a message, focus and CheckValue false.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup ||
                this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
            }
            // A non-empty code is checked again by the stored BumonGroupId, not by the box text;
            // if the lookup fails, OK stops without a message.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                BEBMG bmgRegistered = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (bmgRegistered == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
                this.ReportController.CurrentCondition.BumonGroupId = bmgRegistered.bmg_id;
            }

            base.ClickOkButton();
        }

        #region "部門グループ"コードのイベント定義

        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A new reference controller is built on each click, seeded with the current code
            // text.
            PelrinixRefResult<BESakuinBmg> pelrinixResult = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
            // A cancelled dialog or an empty result cancels the event.
            if (pelrinixResult.DialogStatus != DialogResult.Cancel && pelrinixResult.Target != null)
            {
                // Re-picking the current group restores the box and skips validation.
                if (m_BumonGroupCode == pelrinixResult.Target.BumonGroupCode)
                {
                    // Re-picking the last accepted code restores the box without a lookup and
                    // leaves the event uncancelled.
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }
                //　検証
                if (!this.ValidateCodeSetBumonGroup(pelrinixResult.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // Only trailing spaces are removed: " 001 " becomes " 001".
            String codeTrimed = this.CodeSetBumonGroup.CodeText.TrimEnd();

            if (e.Trigger == ValidatingTrigger.Client)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup ||
                this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                // A blank required code warns and cancels only on a Client trigger, but the box is
                // restored to the last accepted code and name in both cases.
                if (string.IsNullOrEmpty(codeTrimed))
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                        e.Cancel = true;
                    }

                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    this.IsValidate = false;
                    return;
                }
            }

            // An unchanged code skips the lookup and restores only the name; with BumonGroup
            // "001", typing "001  " trims to "001" and matches.
            if (this.ReportController.CurrentCondition.BumonGroup == codeTrimed)
            {
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // On failure the helper has already reverted the code text; the event is cancelled
            // only for a Client trigger.
            if (!this.ValidateCodeSetBumonGroup(codeTrimed))
            {
                if (this.IsValidate) e.Cancel = true;
            }
            this.IsValidate = false;
        }

        #endregion

        private void CheckBoxLatestOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checked leaves only the From date editable; unchecked makes both ends editable.
            if(this.CheckBoxLatestOnly.Checked)
            {
                this.RangeDate.RangeEnabled = RangeInputTarget.FromOnly;   
            }
            else
            {
                this.RangeDate.RangeEnabled = RangeInputTarget.Both;
            }
        }

        /// <summary>
        /// 部門グループコードの検証
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            BEBMG bmgRegistered;
            // Looks up by code with ID 0, passing the current IsValidate flag.
            bmgRegistered = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            if (bmgRegistered == null)
            {
                // 入力された値が存在しなかった場合は、変更前の値に戻す。
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    // Only the code is reverted; the name box keeps whatever it showed.
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            //範囲条件を更新する。
            this.ReportController.CurrentCondition.BumonGroupId = bmgRegistered.bmg_id;
            // The condition, the box and the m_ fields all take the found group, so later restores
            // and the OK check use the new pair.
            this.ReportController.CurrentCondition.BumonGroup = bmgRegistered.bmg_code;
            this.CodeSetBumonGroup.CodeText = bmgRegistered.bmg_code;
            this.m_BumonGroupCode = bmgRegistered.bmg_code;
            this.m_BumonGroupMei = bmgRegistered.bmg_name;
            this.CodeSetBumonGroup.NameText = bmgRegistered.bmg_name;
            return true;
        }
    }
}
