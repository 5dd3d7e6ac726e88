/*
 * A report condition dialog that moves settings between ReportController.CurrentCondition and its
 * controls: InitializeFormItemValues fills the controls, RetrieveFormItemValues writes the date
 * range, breakdown keys and output flag back, and CheckErr and ClickOkButton block confirmation on
 * bad input. The department group code set is checked by lookups through
 * ReportController.GetBumonGroup. Its last accepted code and name are kept in m_BumonGroupCode and
 * m_BumonGroupMei, and the typed text is restored from them when input is cleared or the same
 * group is picked again. IsValidate is shared by the validating handler and
 * ValidateCodeSetBumonGroup. It is true only during a selection-triggered validation, and it
 * decides whether a failed lookup cancels the event. The output digit settings chosen in their
 * dialog are copied to every condition in ConditionCollection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 得意先元帳指定画面の実装です
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Designer-created controls; InitializeComponent builds them and lays them out in the two
        /// flow panels.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoButton ButtonOutputItem;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDate;
        private TormetoGroupBox GroupBoxJyoken;
        private TormetoCheckBox CheckBoxJyoken;
        private TormetoCodeSet CodeSetBumonGroup;

        /// <summary>
        /// 得意先元帳帳票コントローラ
        /// </summary>
        private ReportController ReportController
        {
            get
            {
                // The constructor hands a ReportController to the base class, and this cast
                // depends on that.
                return (ReportController)base.ReportController;
            }
        }

        /// <summary>
        /// Last department group code and name that passed a lookup. InitializeFormItemValues and
        /// ValidateCodeSetBumonGroup set them, and both event handlers restore the control from
        /// them.
        /// </summary>
        private String m_BumonGroupCode = "";
        private String m_BumonGroupMei = "";

        /// <summary>
        /// 得意先元帳指定画面を初期化します
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            InitializeComponent();

        }

        /// <summary>
        /// True only while a validation triggered by selection is running. It is passed as the
        /// third argument of GetBumonGroup and reset to false at the end of every validating pass.
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// 出力項目ボタンをクリックします
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントのデータを格納しているクラス</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// 参照画面からのボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opens the department group reference dialog anchored on the code set, using the
            // controller's SysInfo and ClientInfo.
            PelrinixRefController dialog = new PelrinixRefController(this.ReportController.SysInfo, ReportController.ClientInfo);
            var result = dialog.ShowBumonGroupDialog(
                                            CodeSetBumonGroup,
                                            CodeSetBumonGroup.ReferButton,
                                            CodeSetBumonGroup.CodeText);
            // A cancelled dialog or one that returns no target cancels the click event.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the group that is already accepted just puts the stored code and name
                // back, with no new lookup.
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }

                // Any other pick goes through the lookup; if it fails, the event is cancelled.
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
        /// 部門グループが入力されていない場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are removed, so a code of only spaces counts as empty below.
            String newValue = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // Only a BySelected trigger turns on strict handling; every other trigger validates
            // quietly.
            if (e.Trigger == ValidatingTrigger.BySelected)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            // The group is required when it is chosen as the first or second breakdown key. For an
            // empty entry the message and cancel happen only under BySelected. In every case the
            // last accepted code and name are put back. Example: Key1 is BumonGroupCode and the
            // user clears the field and leaves it by another trigger; the old code reappears with
            // no message.
            if ((this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode)
                || (this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode))
            {
                if (string.IsNullOrEmpty(newValue))
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }

                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    this.IsValidate = false;
                    return;
                }
            }
            // A code equal to the condition's current group needs no lookup; only the displayed
            // name is refreshed.
            if (this.ReportController.CurrentCondition.BumonGroup == newValue)
            {
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // A failed lookup cancels only under BySelected. For other triggers
            // ValidateCodeSetBumonGroup still reverts the code text, but focus can leave.
            if (!this.ValidateCodeSetBumonGroup(newValue) && this.IsValidate)
            {
                e.Cancel = true;
            }

            //Validateのみ状態を戻す
            this.IsValidate = false;
        }

        /// <summary>
        /// 画面をロードする直前に発生します
        /// </summary>
        protected override void OnCreateControl()
        {
            // ダイアログの初期化
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            // These control settings come from the controller and are applied before
            // base.OnCreateControl runs.
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // 部門グループ
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            // The code length limit follows SysInfo.BumonKeta and replaces the designer value of
            // 6.
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            //区分項目初期値
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ClientInfo.ProgramId;
            this.PelrinixBunruiItems.ProgramName = ReportController.Caption;

            base.OnCreateControl();
        }

        /// <summary>
        /// エラーチェックをします
        /// </summary>
        /// <returns>エラーが発生した場合はFalse。それ以外はTrueを返します</returns>
        protected override Boolean CheckErr()
        {
            // CompleteCurrent and Exchange run first, so the checks below read the range's final
            // From and To values.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            // Each end must be strictly after SysInfo.DelYMD; a date equal to it is rejected too.
            // From is checked first, and focus moves to whichever end failed.
            if (RangeDate.FromIntDate <= ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", ReportController.Caption);
                RangeDate.FocusFrom();
                return false;
            }
            if (RangeDate.ToIntDate <= ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", ReportController.Caption);
                RangeDate.FocusTo();
                return false;
            }

            // The base checks run only when both dates pass.
            return base.CheckErr();
        }

        /// <summary>
        /// フォームの各コントロールに、プロパティの値を反映します
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are applied first; then the date range is loaded and the validation
            // flag is cleared.
            base.InitializeFormItemValues();

            //期間
            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;
            this.IsValidate = false;

            // 部門グループ
            BEBMG bmg = this.ReportController.GetBumonGroup(string.Empty, this.ReportController.CurrentCondition.BumonGroupId, false);
            if (bmg == null)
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
                this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.CodeSetBumonGroup.NameText = bmg.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                this.m_BumonGroupCode = bmg.bmg_code;
                this.m_BumonGroupMei = bmg.bmg_name;
            }

            //区分項目
            this.PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = ReportController.CurrentCondition.OutputOrder;

            // 出力条件
            CheckBoxJyoken.Checked = ReportController.CurrentCondition.IsZandakaTokuisaki;
        }

        /// <summary>
        /// プロパティに、フォームの各コントロールの値を反映します
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The department group is not written here; ValidateCodeSetBumonGroup and
            // ClickOkButton keep it in CurrentCondition.
            base.RetrieveFormItemValues();

            //期間
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            //区分項目
            ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            ReportController.CurrentCondition.OutputOrder = this.PelrinixBunruiItems.SelectIDBunrui3;

            // 出力条件
            ReportController.CurrentCondition.IsZandakaTokuisaki = CheckBoxJyoken.Checked;
        }

        /// <summary>
        /// 範囲指示コントロールの参照ボタンクリック時の処理
        /// </summary>
        /// <param name="pelrinixRefDialog">参照ダイアログ</param>
        /// <param name="e">イベント引数</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Each known item opens its own reference dialog anchored on BaseMultiOutputRange and
            // copies the dialog status into the event. The chosen code is written into the clicked
            // control only when a target was returned. Any other item is handled by the base
            // class.
            switch (e.KomokuID)
            {
                case KomokuID.TokuisakiCode:
                    PelrinixRefResult<BESakuinTms> tmsRes = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, 
                                                                                        e.ReferButton, 
                                                                                        SakuinMasterTypeTms.TmsOutput, 
                                                                                        0,
                                                                                        OnOffType.Off, 
                                                                                        e.InitializeCode, 
                                                                                        BumonOutputType.Bumon);
                    e.DialogResult = tmsRes.DialogStatus;
                    if (tmsRes.Target != null)
                    {
                        SetCodeText(e.ClickControl, tmsRes.Target.TokuisakiCode);
                    }
                    break;

                case KomokuID.EmsbCode:
                    PelrinixRefResult<BEEMSB> emsbRes = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Bumon);
                    e.DialogResult = emsbRes.DialogStatus;
                    if (emsbRes.Target != null)
                    {
                        SetCodeText(e.ClickControl, emsbRes.Target.emsb_kbn);
                    }
                    break;

                case KomokuID.EmstCode:
                    PelrinixRefResult<BEEMST> emstRes = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Bumon);
                    e.DialogResult = emstRes.DialogStatus;
                    if (emstRes.Target != null)
                    {
                        SetCodeText(e.ClickControl, emstRes.Target.emst_kbn);
                    }
                    break;

                case KomokuID.SmbCode:
                    // Unlike the other cases, ShowSmb gets no InitializeCode. Its numeric smb_smb
                    // is turned into text for the code control.
                    PelrinixRefResult<BESMB> smbRes = pelrinixRefDialog.ShowSmb(this.BaseMultiOutputRange, e.ReferButton, PelrinixKanApplicationType.None, BumonOutputType.Bumon);
                    e.DialogResult = smbRes.DialogStatus;
                    if (smbRes.Target != null)
                    {
                        SetCodeText(e.ClickControl, smbRes.Target.smb_smb.ToString());
                    }
                    break;

                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// 各項目ごとにステータスバーにメッセージを表示させます
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントのデータを格納しているクラス</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Nothing is added to the base behaviour; the Enter events of RadioOutputType and
            // PelrinixBunruiItems are wired here.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 出力桁数ボタンをクリックしたときに発生するイベントを処理します。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            //前回出力桁数の取得。
            var prevCondition = this.ReportController.ConditionCollection.First();
            var dialogController = new OutputDigitsDialogController(prevCondition, this.ReportController.SysInfo);
            //ダイアログ表示
            using (PelrinixOutputDigitsDialog dlg = new PelrinixOutputDigitsDialog(dialogController))
            {
                // Any result other than OK leaves every condition unchanged. The values are read
                // from dialogController after the dialog has been disposed.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            //出力桁数の保存。
            this.ReportController.ConditionCollection.
                ForEach(
                    (BEH7400Condition condition) =>
                    {
                        // Both digit settings are copied to every condition in the collection, not
                        // only the current one.
                        condition.TorihikisakiDisplayDigits = dialogController.Condition.TorihikisakiDisplayDigits;
                        condition.TorihikisakiWidthDigits = dialogController.Condition.TorihikisakiWidthDigits;
                    });
        }

        /// <summary>
        /// OKボタンクリック時の実装
        /// </summary>
        protected override void ClickOkButton()
        {
            // When the group is a breakdown key, an empty code stops OK with a message. Focus
            // moves to the field and CheckValue is set to false.
            if ((this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode)
                || (this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode))
            {
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
            }

            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // Any entered code is checked again by the stored group ID, with the third
                // argument true. A null result blocks OK and shows no message here.
                BEBMG bmg = this.ReportController.GetBumonGroup(string.Empty, this.ReportController.CurrentCondition.BumonGroupId, true);
                if (bmg == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }

                // The ID is refreshed from the lookup before the base OK handling runs.
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// 入力せずに確定押下時にもチェック実行
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool ValidateCodeSetBumonGroup(String newValue)
        {
            // The lookup is by code with ID 0, and the current IsValidate is passed on.
            BEBMG bmg = ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            if (bmg == null)
            {
                // On failure only the code text goes back to the condition's code; the name and
                // the stored fields keep their earlier values.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }

                return false;
            }

            // On success the condition, the control and the stored code and name all take the
            // found group's values.
            this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

            this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
            this.m_BumonGroupCode = bmg.bmg_code;
            this.m_BumonGroupMei = bmg.bmg_name;

            CodeSetBumonGroup.NameText = bmg.bmg_name;

            return true;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only during explicit disposal and only when it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面のコントロールを初期化します
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonOutputItem = new TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.RangeDate = new TormetoRangeDate();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.GroupBoxJyoken = new TormetoGroupBox();
            this.CheckBoxJyoken = new TormetoCheckBox();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.GroupBoxJyoken.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 254);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(546, 92);
            this.BaseMultiOutputRange.TabIndex = 1;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(546, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(312, 358);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(408, 358);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(486, 358);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(451, 161);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 5;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.tormetoFlowLayoutPanel2.SetTopBlank(this.ButtonOutputItem, 1);
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.GroupBoxJyoken);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ButtonOutputItem);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(549, 183);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(543, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&C)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "集計期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(350, 20);
            this.RangeDate.TabIndex = 1;
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "順";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 73);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(546, 63);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // GroupBoxJyoken
            // 
            this.GroupBoxJyoken.BottomControl = null;
            this.GroupBoxJyoken.Controls.Add(this.CheckBoxJyoken);
            this.GroupBoxJyoken.LabeledLineVisible = true;
            this.GroupBoxJyoken.Location = new System.Drawing.Point(0, 144);
            this.GroupBoxJyoken.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxJyoken.Name = "GroupBoxJyoken";
            this.GroupBoxJyoken.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.GroupBoxJyoken.Size = new System.Drawing.Size(446, 36);
            this.GroupBoxJyoken.TabIndex = 4;
            this.GroupBoxJyoken.TabStop = false;
            this.GroupBoxJyoken.Text = "出力条件(&F)";
            // 
            // CheckBoxJyoken
            // 
            this.CheckBoxJyoken.Location = new System.Drawing.Point(5, 20);
            this.CheckBoxJyoken.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxJyoken.MaxTextLength = 30;
            this.CheckBoxJyoken.Name = "CheckBoxJyoken";
            this.CheckBoxJyoken.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxJyoken.TabIndex = 0;
            this.CheckBoxJyoken.Text = "差引残高が無い得意先の出力";
            this.CheckBoxJyoken.UseVisualStyleBackColor = true;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 57);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(549, 183);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = (AllowTextFlags)64;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 45);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(342, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 414);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.GroupBoxJyoken.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
