/*
 * Backs a report condition dialog with two modes, chosen by radio buttons. In RadioButtonTMS mode,
 * a CodeSetSmb code and the values held in ReportController.TMSJyoken fill a read-only date range.
 * In RadioButtonSeikyubi mode, the range is typed or picked directly. InitializeFormItemValues
 * copies ReportController.CurrentCondition into the controls, and RetrieveFormItemValues copies
 * them back. In between, validating and reference-button handlers keep CodeSetSmb and
 * CodeSetBumonGroup in step with the controller's lookups, and CheckErr and ClickOkButton can stop
 * the OK path. m_BumonGroupCode and m_BumonGroupMei remember the last accepted group so that a
 * rejected or unchanged entry can be put back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Hides the base property with this namespace's ReportController type. The cast throws
        /// InvalidCastException if the base holds a controller of any other type.
        /// </summary>
        protected ReportController ReportController { get { return (ReportController)base.ReportController; } }

        /// <summary>
        /// Last bumon group code accepted through InitializeFormItemValues or
        /// ValidateCodeSetBumonGroup. The handlers write it back into CodeSetBumonGroup when an
        /// entry is unchanged or must be undone.
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// Name paired with m_BumonGroupCode and restored into the name text together with it.
        /// </summary>
        private string m_BumonGroupMei = "";

        /// <summary>
        /// The controller goes to the base constructor, which runs before InitializeComponent
        /// creates the controls and wires their handlers.
        /// </summary>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            InitializeComponent();
        }

        // 部門グループ入力時バリデートフラグ
        public Boolean IsValidate { get; set; }

        /// <summary>
        /// Delegates entirely to the base class's ClickOutputItemButton.
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        /// <summary>
        /// Both radio buttons share this handler. The branch is chosen from RadioButtonTMS.Checked
        /// rather than from sender, so the same mode is applied whichever button raises the event.
        /// Setting Checked in InitializeFormItemValues also lands here when the value changes.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Layout of the panel is held until ResumeLayout below, so showing or hiding
            // CodeSetSmb reflows the panel once.
            FlowLayoutPanelContents.SuspendLayout();

            if (RadioButtonTMS.Checked)
            {
                // 請求締日有効化
                CodeSetSmb.Visible = true;
                // The range is disabled, with no direct input or calendar, so its dates come only
                // from the CodeSetSmb lookup or ButtonRangeSelect. ButtonRangeSelect is made
                // visible, but its Enabled state is left as is; UpdateSeikyuKikan enables it once
                // a code is present.
                CodeSetSmb.Enabled = true;

                RangeDate.RangeGroupBoxText = "請求期間";
                RangeDate.Enabled = false;
                RangeDate.DirectInput = false;
                RangeDate.ShowCalendar = false;
                ButtonRangeSelect.Visible = true;
            }
            else
            {
                // Leaving RadioButtonTMS mode empties the code and name. Switching back therefore
                // shows an empty CodeSetSmb, with ButtonRangeSelect disabled until a new code is
                // entered.
                CodeSetSmb.CodeText = string.Empty;
                CodeSetSmb.NameText = string.Empty;

                // 請求締日無効化
                CodeSetSmb.Visible = false;
                CodeSetSmb.Enabled = false;

                // The range becomes editable with a calendar. It is seeded from
                // CurrentCondition.SeikyubiFrom and SeikyubiTo, falling back to today for empty
                // dates.
                RangeDate.RangeGroupBoxText = "請求日";
                RangeDate.Enabled = true;
                RangeDate.DirectInput = true;
                RangeDate.ShowCalendar = true;
                ButtonRangeSelect.Visible = false;
                ButtonRangeSelect.Enabled = false;
                UpdateSeikyubiRange();
            }

            FlowLayoutPanelContents.ResumeLayout();
            // Runs after the panel resumes, so it sees the panel with CodeSetSmb already shown or
            // hidden.
            UpdateLayout();
        }

        private void ButtonRangeSelect_Click(object sender, EventArgs e)
        {
            // The button is handed on as the reference control for the range dialog.
            ShowRangeSelectDialog(ButtonRangeSelect);
        }

        /// <summary>
        /// Only an OK result is acted on: the values then held in ReportController.TMSJyoken are
        /// shown through UpdateSeikyuShimebi. Any other result sets e.Cancel.
        /// </summary>
        private void CodeSetSmb_ClickReferButton2(object sender, CancelEventArgs e)
        {
            if (ReportController.ShowShimebiSelectDialog(this, CodeSetSmb.ReferButton) == DialogResult.OK)
            {
                int seikyuShimebi = ReportController.TMSJyoken.SeikyuShimebi;
                string seikyuShimebimei = ReportController.TMSJyoken.SeikyuShimebiMei;

                IntDate seikyuKikanFrom = ReportController.TMSJyoken.SeikyuKikanFrom;
                IntDate seikyuKikanTo = ReportController.TMSJyoken.SeikyuKikanTo;

                UpdateSeikyuShimebi(seikyuShimebi, seikyuShimebimei, seikyuKikanFrom, seikyuKikanTo);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only a BySetText trigger runs the full check, and a failed check cancels the change with
        /// AutoRestore on. For any other trigger, an empty code just clears the controls through
        /// ClearTMSJyoken, and a non-empty one is left for CheckErr to validate.
        /// </summary>
        private void CodeSetSmb_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            if (e.Trigger == ValidatingTrigger.BySetText)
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
                ClearTMSJyoken();
            }
        }

        /// <summary>
        /// Parses the trimmed code as Int16. Returns true only when the number equals
        /// TMSJyoken.SeikyuShimebi or SetShimebi accepts it. For example, "5" with
        /// TMSJyoken.SeikyuShimebi at 5 takes the unchanged path, and RestoreTMSJyoken rewrites the
        /// box as "05" without calling SetShimebi.
        /// </summary>
        private bool ValidateCodeSetSmb()
        {
            short shimebi = -1;
            if (Int16.TryParse(CodeSetSmb.CodeText.Trim(), out shimebi) == true)
            {
                if (shimebi == 0)
                {
                    // Zero parses but is refused with a warning.
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}締日00コードは入力できません。", "請求"), ReportController.Caption);
                    return false;
                }
                else if (shimebi == ReportController.TMSJyoken.SeikyuShimebi)
                {
                    // 値が変更されなかったときは処理終了
                    RestoreTMSJyoken();
                    return true;
                }
            }
            else
            {
                // Text that does not parse, including an empty or blank code, is reported as not
                // entered. The controls are cleared, and the empty code is backed up with
                // AutoRestore turned off.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}締日が未入力です。", "請求"), ReportController.Caption);
                ClearTMSJyoken();

                CodeSetSmb.BackupCodeText();
                CodeSetSmb.NameTextWithEmptyCode = string.Empty;
                CodeSetSmb.AutoRestore = false;
                return false;
            }

            // Any other number, including a negative one such as "-1", is passed to SetShimebi as
            // the untrimmed text. A refusal there returns false with the name and range left
            // unchanged.
            if (!ReportController.SetShimebi(this, CodeSetSmb.CodeText))
            {
                return false;
            }

            // After SetShimebi succeeds, the name and range are read back from TMSJyoken.
            CodeSetSmb.NameText = ReportController.TMSJyoken.SeikyuShimebiMei;

            IntDate seikyuKikanFrom = ReportController.TMSJyoken.SeikyuKikanFrom;
            IntDate seikyuKikanTo = ReportController.TMSJyoken.SeikyuKikanTo;

            // CodeText is non-empty here, so UpdateSeikyuKikan does apply the range and enable
            // ButtonRangeSelect.
            UpdateSeikyuKikan(seikyuKikanFrom, seikyuKikanTo);
            return true;
        }

        private void RestoreTMSJyoken()
        {
            // Rebuilds the controls from TMSJyoken. The code is formatted to two digits, so 5
            // shows as "05".
            CodeSetSmb.CodeText = string.Format("{0:00}", ReportController.TMSJyoken.SeikyuShimebi);
            CodeSetSmb.NameText = ReportController.TMSJyoken.SeikyuShimebiMei;
            RangeDate.Enabled = true;
            RangeDate.FromDate = ReportController.TMSJyoken.SeikyuKikanFrom;
            RangeDate.ToDate = ReportController.TMSJyoken.SeikyuKikanTo;
            ButtonRangeSelect.Enabled = true;
        }

        private void ClearTMSJyoken()
        {
            // Only the controls are emptied; TMSJyoken keeps its values, so a later entry of the
            // same code still matches it in ValidateCodeSetSmb.
            CodeSetSmb.CodeText = string.Empty;
            CodeSetSmb.NameText = string.Empty;
            RangeDate.Enabled = false;
            ButtonRangeSelect.Enabled = false;
        }

        /// <summary>
        /// Three reference items get dedicated dialogs anchored on BaseMultiOutputRange, and every
        /// other KomokuID goes to the base. In each case the dialog status is copied to
        /// e.DialogResult. The selected code is written into the clicked control whenever a target
        /// comes back, without a separate check of the status.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            switch (e.KomokuID)
            {
                case KomokuID.TORIHIKISAKI_CODE:
                    {
                        // The event's initial code seeds the dialog; the other arguments are
                        // passed as they stand.
                        var result = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton,
                            SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off,
                            e.InitializeCode, BumonOutputType.Fushi);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.TokuisakiCode);
                        }
                        break;
                    }
                case KomokuID.EIGYO_CODE:
                    {
                        var result = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange,
                            e.ReferButton, e.InitializeCode, BumonOutputType.Fushi);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                        break;
                    }
                case KomokuID.TANTO_CODE_SEIKYU:
                    {
                        var result = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange,
                            e.ReferButton, e.InitializeCode, BumonOutputType.Fushi);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                        break;
                    }
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // A new reference controller is built from SysInfo and ClientInfo on every click, and
            // the dialog is seeded with the current code text.
            var bumonGroupController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            var resultBumonGroup = bumonGroupController.ShowBumonGroupDialog(this.CodeSetBumonGroup,
                CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);
            // A cancelled dialog or a missing target cancels the reference.
            if (resultBumonGroup.DialogStatus != DialogResult.Cancel && resultBumonGroup.Target != null)
            {
                // Picking the group already held in m_BumonGroupCode only restores its code and
                // name, skipping the lookup.
                if (m_BumonGroupCode == resultBumonGroup.Target.BumonGroupCode)
                {
                    // 値が変更されなかったときは処理終了
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }
                // A different group goes through ValidateCodeSetBumonGroup. IsValidate is passed
                // on as it stands, and the validating handler sets it to false before each of its
                // returns.
                if (!ValidateCodeSetBumonGroup(resultBumonGroup.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        // Validating時のフラグ設定
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing blanks are ignored in every comparison below.
            var code = CodeSetBumonGroup.CodeText.TrimEnd();

            // IsValidate records whether this validation came from BySetText. Only then are errors
            // shown and the change cancelled, and it is reset to false on every exit path.
            if (e.Trigger == ValidatingTrigger.BySetText)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }
            // 分類項目で部門グループが選択されていた場合エラー
            if ((BunruiItems.SelectIDGoto == KomokuID.BUMON_GROUP ||
                BunruiItems.SelectIDBetu == KomokuID.BUMON_GROUP) &&
                code == string.Empty)
            {
                // When a grouping key needs a bumon group and the box is empty, the warning and
                // cancel happen only under BySetText. The previous code and name are restored in
                // every case.
                if (IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    e.Cancel = true;
                }
                CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                IsValidate = false;
                return;
            }
            // 値が変更されなかったときは処理終了
            if (ReportController.CurrentCondition.BumonGroup == code)
            {
                // A code equal to CurrentCondition.BumonGroup only refreshes the name from
                // m_BumonGroupMei.
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                IsValidate = false;
                return;
            }
            // バリデート
            if (!ValidateCodeSetBumonGroup(code) && IsValidate)
            {
                // A failed lookup cancels only under BySetText. In either case,
                // ValidateCodeSetBumonGroup has already put CurrentCondition.BumonGroup back into
                // the box when it is not null.
                e.Cancel = true;
            }
            IsValidate = false;
        }

        protected override void OnCreateControl()
        {
            // Set before base.OnCreateControl runs. The designer's LimitLength of 6 is replaced by
            // SysInfo.BumonKeta.
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // 分類項目
            BunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            BunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            BunruiItems.ProgramName = ReportController.Caption;
            BunruiItems.ProgramID = ReportController.ProgramId;

            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            base.OnCreateControl();
        }       

        protected override bool CheckErr()
        {
            // Only RadioButtonTMS mode checks CodeSetSmb. CompleteCodeText runs first so
            // ValidateCodeSetSmb sees the completed text. A failure moves focus to the box and
            // stops before base.CheckErr.
            if (RadioButtonTMS.Checked)
            {
                CodeSetSmb.CompleteCodeText();
                if (!ValidateCodeSetSmb())
                {
                    CodeSetSmb.Focus();
                    return false;
                }
            }

            return base.CheckErr();
        }

        protected override void InitializeFormItemValues()
        {
            // Base values load first, then the radio buttons, whose CheckedChanged handler
            // reconfigures the controls for the loaded mode.
            base.InitializeFormItemValues();

            RadioButtonTMS.Checked = ReportController.CurrentCondition.OutputTarget == OutputTargetTMSJ.TMS;
            RadioButtonSeikyubi.Checked = ReportController.CurrentCondition.OutputTarget == OutputTargetTMSJ.Seikyubi;

            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // RadioButtonTMS mode shows the saved CurrentCondition code, name and range; an empty
            // saved name leaves CodeSetSmb empty and the range disabled. RadioButtonSeikyubi mode
            // reloads its saved dates.
            if (ReportController.CurrentCondition.OutputTarget == OutputTargetTMSJ.TMS)
            {
                int seikyuShimebi = ReportController.CurrentCondition.SeikyuShimebi;
                string seikyuShimebimei = ReportController.CurrentCondition.SeikyuShimebiMei;

                IntDate seikyuKikanFrom = ReportController.CurrentCondition.SeikyuKikanFrom;
                IntDate seikyuKikanTo = ReportController.CurrentCondition.SeikyuKikanTo;

                UpdateSeikyuShimebi(seikyuShimebi, seikyuShimebimei, seikyuKikanFrom, seikyuKikanTo);
            }
            else
            {
                UpdateSeikyubiRange();
            }

            CheckBoxSeikyuZandaka.Checked = ReportController.CurrentCondition.IsZandakaNashiTokuisaki;
            CheckBoxKikanUriage.Checked = ReportController.CurrentCondition.IsZandakaAriTokuisaki;

            // Cleared so later reference-button lookups start with false.
            IsValidate = false;

            // The group is looked up by the saved BumonGroupId, with an empty code and false as
            // the last argument. A miss resets the saved id to 0 and the code to empty. A hit
            // rewrites the saved code from the lookup so it matches the id.
            var bumonGroup = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, false);
            if (bumonGroup == null)
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
                m_BumonGroupCode = bumonGroup.bmg_code;
                m_BumonGroupMei = bumonGroup.bmg_name;
            }

            // Amounts are shown through decimal.ToString, so a zero amount shows as "0".
            RangeZeikomiUriagedaka.TextFrom = ReportController.CurrentCondition.ZeikomiUriagedakaFrom.ToString();
            RangeZeikomiUriagedaka.TextTo = ReportController.CurrentCondition.ZeikomiUriagedakaTo.ToString();

            BunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            BunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
        }

        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // Any state other than RadioButtonSeikyubi checked is saved as TMS.
            ReportController.CurrentCondition.OutputTarget = RadioButtonSeikyubi.Checked ?
                OutputTargetTMSJ.Seikyubi : OutputTargetTMSJ.TMS;

            // The range control finishes pending input and runs Exchange before its dates are
            // read.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            // Only the active mode's fields are written; the other mode's saved dates keep their
            // earlier values.
            if (ReportController.CurrentCondition.OutputTarget == OutputTargetTMSJ.TMS)
            {
                ReportController.CurrentCondition.SeikyuKikanFrom = RangeDate.FromIntDate;
                ReportController.CurrentCondition.SeikyuKikanTo = RangeDate.ToIntDate;

                string shimebi = CodeSetSmb.CodeText.Trim();
                // An empty code is saved as 0. Otherwise int.Parse converts the trimmed text, so
                // "05" becomes 5; non-numeric text would throw FormatException.
                ReportController.CurrentCondition.SeikyuShimebi = string.IsNullOrEmpty(shimebi) ? 0 : int.Parse(shimebi);
                ReportController.CurrentCondition.SeikyuShimebiMei = CodeSetSmb.NameText;
            }
            else
            {
                ReportController.CurrentCondition.SeikyubiFrom = RangeDate.FromIntDate;
                ReportController.CurrentCondition.SeikyubiTo = RangeDate.ToIntDate;
            }

            ReportController.CurrentCondition.IsZandakaNashiTokuisaki = CheckBoxSeikyuZandaka.Checked;
            ReportController.CurrentCondition.IsZandakaAriTokuisaki = CheckBoxKikanUriage.Checked;

            // Empty boxes become 0, while text that TryParse rejects raises ArgumentException from
            // GetDecimalValue.
            ReportController.CurrentCondition.ZeikomiUriagedakaFrom = GetDecimalValue(RangeZeikomiUriagedaka.TextFrom);
            ReportController.CurrentCondition.ZeikomiUriagedakaTo = GetDecimalValue(RangeZeikomiUriagedaka.TextTo);

            ReportController.CurrentCondition.Key1 = BunruiItems.SelectIDGoto;
            ReportController.CurrentCondition.Key2 = BunruiItems.SelectIDBetu;
        }

        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            base.SetStatusMessage(sender, e);
            // Every control wired to this handler ends with an empty StatusMessage after the base
            // has run.
            StatusMessage = string.Empty;
        }

        protected override void OnClickButtonOutputDigit()
        {
            // First throws InvalidOperationException when ConditionCollection is empty. Only the
            // first condition seeds the digits dialog.
            var currentCondition = ReportController.ConditionCollection.First();

            // システムマスタから部門出力最大渡し
            var controller = new OutputDigitsDialogController(currentCondition, ReportController.SysInfo);

            // The dialog is disposed on leaving the using block, and anything but OK returns with
            // no condition changed.
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 取引先名称の出力桁をリセット
            ReportController.ConditionCollection.ForEach(condition =>
            {
                // The two digit settings from the dialog's condition are copied to every condition
                // in the collection, not only the first.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
        }

        protected override void ClickOkButton()
        {
            // A grouping key of BUMON_GROUP with an empty box stops OK before base.ClickOkButton,
            // with a warning, focus on the box and CheckValue false.
            if ((BunruiItems.SelectIDGoto == KomokuID.BUMON_GROUP ||
                BunruiItems.SelectIDBetu == KomokuID.BUMON_GROUP) &&
                string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                CodeSetBumonGroup.Focus();
                CheckValue = false;
                return;
            }
            if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // A non-empty box is rechecked by the saved BumonGroupId, not by the typed text,
                // with true as the last argument. A miss shows no message here but refocuses the
                // box and stops OK.
                var bumonGroup = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, true);
                if (bumonGroup == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                else
                {
                    // A hit refreshes the saved id before the base OK runs.
                    ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                }
            }
            base.ClickOkButton();
        }

        private void ShowRangeSelectDialog(Control referButton)
        {
            // Only an OK result applies the TMSJyoken range, and UpdateSeikyuKikan then ignores it
            // if CodeSetSmb is empty.
            if (ReportController.ShowRangeSelectDialog(this, referButton) != DialogResult.OK)
            {
                return;
            }

            var seikyuKikanFrom = ReportController.TMSJyoken.SeikyuKikanFrom;
            var seikyuKikanTo = ReportController.TMSJyoken.SeikyuKikanTo;
            UpdateSeikyuKikan(seikyuKikanFrom, seikyuKikanTo);
        }

        private void UpdateSeikyuShimebi(int seikyuShimebi, string seikyuShimebimei,
            IntDate seikyuKikanFrom, IntDate seikyuKikanTo)
        {
            // An empty name is treated as no code: the range is disabled and out of the tab order
            // and the code box is cleared, while ButtonRangeSelect keeps its state.
            if (string.IsNullOrEmpty(seikyuShimebimei))
            {
                RangeDate.TabStop = false;
                RangeDate.Enabled = false;
                CodeSetSmb.CodeText = string.Empty;
                CodeSetSmb.NameText = string.Empty;
                return;
            }
            
            // Otherwise the code is shown as two digits, 1 as "01" and 31 as "31", before the
            // range is applied.
            CodeSetSmb.CodeText = string.Format("{0:00}", seikyuShimebi);
            CodeSetSmb.NameText = seikyuShimebimei;
            UpdateSeikyuKikan(seikyuKikanFrom, seikyuKikanTo);
        }

        private void UpdateSeikyubiRange()
        {
            RangeDate.TabStop = true;
            RangeDate.Enabled = true;
            // IntDate.Empty on either end falls back to IntDate.Today, so an empty condition opens
            // with today as both ends.
            RangeDate.FromIntDate = ReportController.CurrentCondition.SeikyubiFrom == IntDate.Empty ?
                IntDate.Today : ReportController.CurrentCondition.SeikyubiFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.SeikyubiTo == IntDate.Empty ?
                IntDate.Today : ReportController.CurrentCondition.SeikyubiTo;
        }

        private void UpdateSeikyuKikan(IntDate seikyuKikanFrom, IntDate seikyuKikanTo)
        {
            // Without a code there is nothing to apply, so the range and ButtonRangeSelect keep
            // their current state.
            if (string.IsNullOrEmpty(CodeSetSmb.CodeText))
            {
                return;
            }

            // The range is enabled to show its dates but kept out of the tab order;
            // ButtonRangeSelect is the way to change them.
            RangeDate.TabStop = false;
            RangeDate.Enabled = true;
            RangeDate.FromIntDate = seikyuKikanFrom;
            RangeDate.ToIntDate = seikyuKikanTo;
            ButtonRangeSelect.Enabled = true;
        }

        // 部門グループバリデート
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // The lookup is by code with id 0, passing IsValidate as the last argument.
            var bumonGroup = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bumonGroup == null)
            {
                // On a miss, the box gets back the saved CurrentCondition.BumonGroup when it is
                // not null. The name and the m_ fields are untouched.
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            
            // On a hit, the saved condition, the box and both m_ fields take the looked-up id,
            // code and name.
            ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
            CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            m_BumonGroupCode = bumonGroup.bmg_code;
            m_BumonGroupMei = bumonGroup.bmg_name;
            CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
            return true;
        }

        /// <summary>
        /// 数量（仕様を見ると金額くらいまで可）
        /// </summary>
        private decimal GetDecimalValue(string value)
        {
            // Null or empty text returns 0 without parsing.
            decimal result = 0;

            // Decimal.TryParse uses its default number style, which allows a sign, a decimal point
            // and group separators. So "1,234" parses to 1234 under a culture whose group
            // separator is a comma.
            if (!string.IsNullOrEmpty(value) &&
                !Decimal.TryParse(value, out result))
            {
                // Unparseable text throws ArgumentException with no message.
                throw new ArgumentException();
            }
            
            return result;
        }
    }
}
