/*
 * Moves report conditions between the controller's CurrentCondition and the dialog's controls.
 * InitializeFormItemValues fills the controls from the condition and RetrieveFormItemValues writes
 * them back. Switching the report radio button runs CheckErr, RetrieveFormItemValues, updates
 * TitleNo, then runs InitializeFormItemValues again. The department-group code box is checked
 * through ValidateCodeSetBumonGroup from both its validating handler and its reference button, and
 * the last accepted code and name are kept in two fields so an empty or rejected entry can be
 * restored. IsValidate is true only while a validation raised by the OK button is running, and
 * decides whether a failed check cancels the event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.ClientTemplates.OutputClients.UIParts;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Casts the base class's controller to this report's ReportController; the constructor
        /// hands that type to the base, so the cast holds for dialogs built through it.
        /// </summary>
        private ReportController ReportController => (ReportController)base.ReportController;

        /// <summary>
        /// 変更前の部門グループコード
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// 変更前の部門グループ名
        /// </summary>
        private string m_BumonGroupMei = "";

        /// <summary>
        /// The controller goes to the base constructor, and the ReportController property reads it
        /// back from there.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        /// <summary>
        /// バリデートフラグ
        /// </summary>
        public bool IsValidate { get; set; } = false;

        #region 各コンストラクラス及びコントロールのイベント
        /// <summary>
        /// 出力項目ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        /// <summary>
        /// 参照ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the department-group reference dialog, seeded with the code currently in the
            // box.
            var refController = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            var refResult = refController.ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);
            // Only a confirmed pick with a target goes on; a cancel or a null target falls through
            // to the final e.Cancel = true.
            if (refResult.DialogStatus != DialogResult.Cancel && refResult.Target != null)
            {
                // The comparison is against the last accepted code, so re-picking it only restores
                // code and name and leaves e.Cancel unset.
                if (m_BumonGroupCode == refResult.Target.BumonGroupCode)
                {
                    //更新前と同じだったら、バリデート処理は不要
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }


                // A new code goes through the same lookup as typed input: on success
                // CurrentCondition and the remembered fields are updated, on failure the text
                // reverts and the event is cancelled. IsValidate is normally false here because
                // the validating handler resets it on every exit.
                if (!ValidateCodeSetBumonGroup(refResult.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
                return;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// 入力時チェック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {

            // Trailing spaces are dropped, so "12  " compares equal to a stored "12" below.
            var text = CodeSetBumonGroup.CodeText.TrimEnd();

            // True only for the OK-button trigger; every exit path below sets it back to false, so
            // it never outlives this call.
            IsValidate = e.Trigger == ValidatingTrigger.OkButton ? true : false;

            //文字列が全く入力されてない場合、エラーにする
            //対象の毎別が部門グループの場合
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                // When grouping by department group, an empty code is never kept: the previous
                // code and name are put back, and only under the OK trigger is a message shown and
                // the event cancelled.
                if (String.IsNullOrEmpty(text))
                {
                    if (IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, String.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    IsValidate = false;
                    return;
                }
            }

            // The match is against CurrentCondition.BumonGroup, not m_BumonGroupCode. An empty
            // text also matches an empty stored code, so an unset field that is not required ends
            // here without a lookup.
            if (ReportController.CurrentCondition.BumonGroup == text)
            {
                //入力された部門グループが、前回値と同じだったら、バリデート処理は不要
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                IsValidate = false;
                return;
            }

            // A failed lookup has already reverted the code text inside ValidateCodeSetBumonGroup;
            // only the OK trigger cancels the event, other triggers leave e.Cancel unset.
            if (!ValidateCodeSetBumonGroup(text))
            {
                if (IsValidate)
                {
                    e.Cancel = true;
                }
            }
            IsValidate = false;

        }
        #endregion


        /// <summary>
        /// フォーム作成時
        /// </summary>
        protected override void OnCreateControl()
        {
            // Calendar style and first focus come from system settings, and the code length limit
            // comes from the system's department-digit setting, replacing the designer's value of
            // 6.
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;


            //毎別順列のItem設定。
            PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            // Each of the three grouping lists is filled from the controller's matching key id
            // list; their selections later map to Key1, Key2 and OutputOrder.
            PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBunrui3(ReportController.Key3IDList, ReportController.SysInfo);

            // The grouping control is given the program id and the report caption.
            PelrinixBunruiItems.ProgramID = ReportController.ClientInfo.ProgramId;
            PelrinixBunruiItems.ProgramName = ReportController.Caption;

            // Base handling runs only after all the controls above are configured.
            base.OnCreateControl();
        }

        /// <summary>
        /// 入力エラー判定
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            // 日付範囲コントロールの変更値をセットし
            RangeDate.CompleteCurrent();
            // Pending date edits are committed before the bounds are read, so the checks below see
            // the values the user entered.
            RangeDate.Exchange();

            // The comparison is <=, so a date equal to DelYMD is also rejected: with DelYMD 500, a
            // from date of 500 fails and 501 passes. Each failure focuses the offending end and
            // returns false before the base checks run.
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

            // Base checks run only after both date ends have passed.
            return base.CheckErr();
        }

        /// <summary>
        /// 元のフォーム状態に戻す
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The report radio index is set from TitleNo before base initialization runs.
            MultiRadioButtonChohyo.SelectedIndex = (int)ReportController.TitleNo;

            base.InitializeFormItemValues();

            //個別の項目
            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            // バリデートフラグ
            IsValidate = false;

            // Looks up the group by the stored id with an empty code and false as the third
            // argument.
            var bmg = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
            // When no group is found, the control, the condition (id 0, empty code) and the
            // remembered fields are all cleared together; otherwise all three take the found code
            // and name, so they stay in agreement.
            if (bmg == null)
            {
                // 部門グループの参照設定
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;

                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;

                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                // 部門グループの参照設定
                CodeSetBumonGroup.CodeText = bmg.bmg_code;
                CodeSetBumonGroup.NameText = bmg.bmg_name;

                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

                m_BumonGroupCode = bmg.bmg_code;
                m_BumonGroupMei = bmg.bmg_name;
            }

            //毎別順列の項目設定
            PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            // Restores the three grouping selections; RetrieveFormItemValues writes them back with
            // the same mapping.
            PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
            PelrinixBunruiItems.SelectIDBunrui3 = ReportController.CurrentCondition.OutputOrder;

            //出力条件
            CheckBoxJyoken.Checked = ReportController.CurrentCondition.IsZandakaShiharaisaki;
        }

        /// <summary>
        /// オブジェクトの値 --> フォームの値
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are retrieved first, then this report's own fields; the department group
            // is not written here because its validators update CurrentCondition directly.
            base.RetrieveFormItemValues();

            // 個別の項目
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
            ReportController.CurrentCondition.OutputOrder = PelrinixBunruiItems.SelectIDBunrui3;

            //出力条件
            ReportController.CurrentCondition.IsZandakaShiharaisaki = CheckBoxJyoken.Checked;
        }
        /// <summary>
        /// 範囲指定のクリックボタンボタン押下時処理
        /// </summary>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {

            // Four item kinds open a report-specific reference dialog; any other id is handled by
            // the base class.
            switch (e.KomokuID)
            {
                case KomokuID.ShiresakiCode:
                    {
                        var refShiresaki = pelrinixRefDialog.ShowRms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.Shiresaki
                            , 0
                            , OnOffType.None
                            , e.InitializeCode
                            , BumonOutputType.BumonAndKamoku);
                        // Each case copies the dialog status to e.DialogResult even on cancel, and
                        // writes a code into the clicked control only when a target was chosen.
                        e.DialogResult = refShiresaki.DialogStatus;
                        if (refShiresaki.Target != null)
                        {
                            SetCodeText(e.ClickControl, refShiresaki.Target.ShiresakiCode);
                        }
                        break;
                    }
                case KomokuID.SeikyusakiKbn:
                    {
                        var refSeikyusaki = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonAndKamoku);
                        e.DialogResult = refSeikyusaki.DialogStatus;
                        if (refSeikyusaki.Target != null)
                        {
                            SetCodeText(e.ClickControl, refSeikyusaki.Target.emsb_kbn);
                        }
                        break;
                    }
                case KomokuID.TekiyoKbn:
                    {
                        var refTekiyo = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonAndKamoku);
                        e.DialogResult = refTekiyo.DialogStatus;
                        if (refTekiyo.Target != null)
                        {
                            SetCodeText(e.ClickControl, refTekiyo.Target.emst_kbn);
                        }
                        break;
                    }
                case KomokuID.KanTypeShiraiKanjoKamoku:
                    {
                        // 支払勘定科目
                        var refData = pelrinixRefDialog.ShowSmb(BaseMultiOutputRange, e.ReferButton,PelrinixKanApplicationType.TypeUriageSiire, BumonOutputType.BumonAndKamoku);
                        e.DialogResult = refData.DialogStatus;
                        if (refData.Target != null)
                        {
                            // The account code is converted with ToString before being written as
                            // text.
                            SetCodeText(e.ClickControl, refData.Target.smb_smb.ToString());
                        }
                        break;
                    }
                default:
                    {
                        base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                        break;
                    }
            }
        }

        /// <summary>
        /// IME変更等発生時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Only forwards to the base; the designer wires it to RadioOutputType.Enter.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 出力桁数設定画面のクリックボタン押下時処理
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {

            // The digits dialog works on a controller built from the current condition, and its
            // results are read from that controller after the dialog is disposed.
            var controller = new OutputDigitsDialogController(ReportController.CurrentCondition, ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Anything other than OK leaves both digit settings unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            // Only the two supplier digit settings are copied back into the condition.
            ReportController.CurrentCondition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
            ReportController.CurrentCondition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
        }

        /// <summary>
        /// 帳票選択ラジオボタン変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiRadioButtonCyoho_SelectedValueChanged(object sender, EventArgs e)
        {
            // 現在選択されている帳票、または、選択帳票が無しならば何もしない
            if (MultiRadioButtonChohyo.SelectedIndex == ReportController.TitleNo || MultiRadioButtonChohyo.SelectedIndex == -1)
            {
                // Index -1 means nothing is selected. Below, the old report's entries are
                // validated and saved before ConditionCollection[0].Kamoku and TitleNo switch, and
                // the form is then reloaded for the new report.
                return;
            }

            // 現在ウィンドウに入力されている値に対してエラーかどうかチェック
            if (!CheckErr())
            {
                // エラーの場合は帳票選択を元に戻して、処理を中断
                MultiRadioButtonChohyo.SelectedIndex = (int)ReportController.TitleNo;
                // If resetting the index raises this event again, the early return for an index
                // equal to TitleNo ends it.
                return;
            }

            // エラーでなければ、帳票選択を反映させた処理へ
            RetrieveFormItemValues();

            // 現在の帳票情報にコピー
            ReportController.ConditionCollection[0].Kamoku = (FlId)MultiRadioButtonChohyo.SelectedIndex;

            // 帳票情報を現在の指示に更新
            ReportController.TitleNo = (short)ReportController.ConditionCollection[0].Kamoku;

            // 画面初期化
            InitializeFormItemValues();
        }

        #region 印刷及びｐｄｆ作成時witheｄｉｔ
        /// <summary>
        /// Before the base OK handling, the department group is checked again: grouping by it
        /// requires a code, and any entered code must still resolve through its stored id. A
        /// failure sets CheckValue false, focuses the code box and returns without calling the
        /// base.
        /// </summary>
        protected override void ClickOkButton()
        {
            //文字列が全く入力されてない場合、エラーにする
            //対象の毎別が部門グループの場合
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                if (String.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, String.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            //文字列が入力されている場合
            if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // The lookup uses CurrentCondition.BumonGroupId, which the validators keep in step
                // with the accepted code, rather than the text, and passes true as the third
                // argument.
                var bmg = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, true);
                if (bmg == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            }
            base.ClickOkButton();
        }
        #endregion

        #region その他メソッド
        /// <summary>
        /// 部門グループコードを入力チェック。参照ボタン押下後チェックボタン押下後双方を兼用する。
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            //部門グループチェック
            var bmg = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            // IsValidate is passed as the lookup's third argument. A failed lookup puts the code
            // stored in CurrentCondition back into the box and leaves the name text and remembered
            // fields untouched.
            if (bmg == null)
            {
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            else
            {
                // On success the condition, the code box and the remembered fields all take the
                // found code, so later comparisons in both handlers treat it as unchanged.
                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

                CodeSetBumonGroup.CodeText = bmg.bmg_code;
                m_BumonGroupCode = bmg.bmg_code;
                m_BumonGroupMei = bmg.bmg_name;

                CodeSetBumonGroup.NameText = bmg.bmg_name;
            }
            return true;
        }


        #endregion

    }
}
