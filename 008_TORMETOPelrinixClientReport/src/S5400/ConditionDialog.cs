/*
 * Shows and edits the output conditions of a payment report, keeping them in the report
 * controller's CurrentCondition. InitializeFormItemValues loads that condition into the controls,
 * and RetrieveFormItemValues writes the controls back. ClickOkButton, CheckErr and
 * OnClickButtonOutputDigit run their own checks or edits before or instead of the base dialog's
 * handling. The department group code box is kept in step by two event handlers and
 * ValidateCodeSetBumonGroup, which share the held code and name fields,
 * CurrentCondition.BumonGroup and BumonGroupId, and the IsValidate flag. The payment type check
 * boxes use indices 0 to 5, and the load and save methods map those indices to the six Is* flags
 * in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// 支払予定一覧表の出力条件ダイアログを表示します。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 帳票コントローラを取得します。
        /// </summary>
        private ReportController ReportController { get { return (ReportController)base.ReportController; } }

        /// <summary>
        /// Last accepted department group code and name. When an input is cleared, repeated or
        /// rejected, the box is put back to these values. Only InitializeFormItemValues and a
        /// successful ValidateCodeSetBumonGroup set them.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        /// <summary>
        /// 画面表示を行うインスタンスを初期化します。
        /// </summary>
        /// <param name="controller"></param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 検証時にエラーとして扱うかどうかを取得・設定します
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// 部門配下グループ範囲指定ボタン クリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // The reference dialog opens with the box's current code as its starting value. The
            // result carries the dialog status and the picked group, which can be null.
            PelrinixRefResult<BESakuinBmg> bumongroup = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);

            //グループが選択された場合、
            if (DialogResult.Cancel != bumongroup.DialogStatus && bumongroup.Target != null)
            {
                // The group already held was picked again, so no lookup is done; the box is reset
                // to the held code and name, and navigation is not cancelled.
                if (m_BumonGroupCode == bumongroup.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                //部門配下グループコードの有効性を確認する
                if (!ValidateCodeSetBumonGroup(bumongroup.Target.BumonGroupCode))
                {
                    // 不正な値のため、遷移不可
                    e.Cancel = true;
                }
            }
            else
            {
                //未選択の場合は遷移を阻止する
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門配下グループ範囲指定コード入力後 検証イベントハンドラです。
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            //文字列の後方にある空白を除去する
            string txtCode = this.CodeSetBumonGroup.CodeText.TrimEnd();

            //ChangingTriggerがFocus移動の場合は、例外発⽣を発生させない
            //Focus 移動以外の場合は、例外発⽣を発生させる
            if (e.Trigger == ValidatingTrigger.DefaultButton)
            {
                // The DefaultButton trigger makes an empty or unknown code block the move
                // (e.Cancel). Any other trigger leaves IsValidate false, so the box is quietly
                // reverted instead.
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            // A code is required only when the 毎 or 別 classification is set to the department
            // group.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode
                || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                // An empty code never reaches the lookup here. Whether or not a message is shown,
                // the box is restored to the held code and name.
                if (String.IsNullOrEmpty(txtCode))
                {
                    if (IsValidate)
                    {
                        // The message and the cancel happen only for the DefaultButton trigger.
                        TormetoMessageBox.ShowExclamation(this, String.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }
                    this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    // IsValidate is reset before each return, so a ValidateCodeSetBumonGroup call
                    // made later from the reference button passes false to GetBumonGroup.
                    IsValidate = false;
                    return;
                }
            }
            // 前回の入力と違うかどうか
            if (this.ReportController.CurrentCondition.BumonGroup == txtCode)
            {
                // The trimmed code equals the condition's stored code, so no lookup is done and
                // only the name is refreshed. For example, an empty box with an empty stored code
                // ends here when neither classification is the department group.
                this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                IsValidate = false;
                return;
            }

            // 入力コードの有効性を確認する
            if (!ValidateCodeSetBumonGroup(txtCode))
            {
                // ValidateCodeSetBumonGroup has already put the stored code back in the box. The
                // move is blocked only when IsValidate is true.
                if (IsValidate)
                {
                    // 不正な値のため、遷移不可
                    e.Cancel = true;
                }
            }
            // Cleared on this path too, so IsValidate is true only while this handler runs.
            IsValidate = false;
        }

        /// <summary>
        /// フォームが作成された場合の処理を行います
        /// </summary>
        protected override void OnCreateControl()
        {
            // Runs before base.OnCreateControl, so these SysInfo-driven settings are in place when
            // the base handling runs.
            this.RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            // 最大文字数を部門コード桁数にします。
            this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            // The IME mode comes from the controller's per-item settings instead of the designer
            // value.
            this.CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // The available classification items are added for 毎 and 別 from the controller's Key1
            // and Key2 ID lists. InitializeFormItemValues later selects among them.
            this.PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramID = ReportController.ClientInfo.ProgramId;
            this.PelrinixBunruiItems.ProgramName = ReportController.Caption;

            // The designer's six placeholder items are replaced with PaymentType values and names
            // taken from SysInfo. Their order (cash, check, transfer, bill, setoff, electronic
            // claim) must stay aligned with the index switch in RetrieveFormItemValues and the
            // index list in InitializeFormItemValues.
            this.MultiCheckBoxOutputTarget.ItemList.Clear();
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Cash, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuGenkinMei), 10));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Check, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuKogiteMei), 10));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Transfer, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuFurikomiMei), 10));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Bill, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuTegataMei), 10));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Setoff, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuSosaiMei), 10));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Saiken, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuDensaiMei), 10));
            base.OnCreateControl();
        }

        /// <summary>
        /// ダイアログ入力値のエラーチェックを行います。
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            // The date range control is brought up to date before any checks run.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            // At least one payment type must be checked. If none is, a message is shown and false
            // is returned without running the base checks.
            if (this.MultiCheckBoxOutputTarget.SelectedIndices.Length == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "出力対象種別の指定が正しくありません。", ReportController.Caption);
                return false;
            }
            return base.CheckErr();
        }

        /// <summary>
        /// ダイアログ入力項目初期化。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            // An empty stored date falls back to today on each side on its own terms. For example,
            // an empty From with a set To shows today through the stored To.
            this.RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom == IntDate.Empty ? IntDate.Today : ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo == IntDate.Empty ? IntDate.Today : ReportController.CurrentCondition.CalcDateTo;
            // IsValidate starts false, so edits made in the box before a DefaultButton trigger
            // revert silently instead of showing errors.
            IsValidate = false;
            // 該当する部門配下グループエンティティを取得する
            BEBMG bumonGroup
                = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, false);

            // The group is looked up by its stored id with an empty code and false as the last
            // argument. If it is not found, the box, the condition's id and code, and the held
            // fields are all cleared together. Otherwise all of them are set from the found
            // entity, so the four stay consistent.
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

            //分類項目の「毎」
            this.PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            //分類項目の「別」
            this.PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;

            //支払額の表示
            this.MultiRadioButtonPayment.SelectedIndex = Convert.ToInt32(ReportController.CurrentCondition.KingakuDisplayType);

            //出力対象種別
            var targetList = new List<int>();
            // Each true flag adds its fixed item index. For example, IsGenkin and IsTegata give
            // {0, 3}, and no flags give an empty array, which CheckErr would reject.
            if (ReportController.CurrentCondition.IsGenkin) targetList.Add(0);
            if (ReportController.CurrentCondition.IsKogite) targetList.Add(1);
            if (ReportController.CurrentCondition.IsFurikomi) targetList.Add(2);
            if (ReportController.CurrentCondition.IsTegata) targetList.Add(3);
            if (ReportController.CurrentCondition.IsSosai) targetList.Add(4);
            if (ReportController.CurrentCondition.IsDensai) targetList.Add(5);
            this.MultiCheckBoxOutputTarget.SelectedIndices = targetList.ToArray();

            //出力項目
            this.CheckBoxOutputUchiwake.Checked = this.ReportController.CurrentCondition.IsZeiritsuUchiwake;
        }

        /// <summary>
        /// ダイアログ入力値を抽出条件に渡します
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base values are retrieved first, then this dialog's own items.
            base.RetrieveFormItemValues();

            // CompleteCurrent is called before the From and To dates are read, as in CheckErr.
            this.RangeDate.CompleteCurrent();
            ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;

            //支払額の表示
            ReportController.CurrentCondition.KingakuDisplayType = this.MultiRadioButtonPayment.SelectedIndex == 0 ? PaymentsDisplayType.KindDisplay : PaymentsDisplayType.ListDisplay;

            //出力対象種別
            this.ReportController.CurrentCondition.IsGenkin = false;
            // All six flags are cleared first so that unchecked types end up false. The loop below
            // then sets only the checked indices, and any index outside 0 to 5 is ignored.
            this.ReportController.CurrentCondition.IsKogite = false;
            this.ReportController.CurrentCondition.IsFurikomi = false;
            this.ReportController.CurrentCondition.IsTegata = false;
            this.ReportController.CurrentCondition.IsSosai = false;
            this.ReportController.CurrentCondition.IsDensai = false;
            this.MultiCheckBoxOutputTarget.SelectedIndices.ToList().ForEach(index =>
            {
                switch (index)
                {
                    case 0:
                        this.ReportController.CurrentCondition.IsGenkin = true;
                        break;
                    case 1:
                        this.ReportController.CurrentCondition.IsKogite = true;
                        break;
                    case 2:
                        this.ReportController.CurrentCondition.IsFurikomi = true;
                        break;
                    case 3:
                        this.ReportController.CurrentCondition.IsTegata = true;
                        break;
                    case 4:
                        this.ReportController.CurrentCondition.IsSosai = true;
                        break;
                    case 5:
                        this.ReportController.CurrentCondition.IsDensai = true;
                        break;
                }
            });

            //出力項目
            this.ReportController.CurrentCondition.IsZeiritsuUchiwake = CheckBoxOutputUchiwake.Checked;
        }

        /// <summary>
        /// 選択範囲項目のダイアログを表示します。
        /// </summary>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Three item kinds get their own reference dialogs here, and every other kind goes to
            // the base handler. The dialog status is always passed back, but the code text is
            // written only when a target was picked.
            switch (e.KomokuID)
            {
                case KomokuID.EmsbKubun:
                    {
                        var result = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Include);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                        break;
                    }
                case KomokuID.EmstKubun:
                    {
                        var result = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Include);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                        break;
                    }
                case KomokuID.ShiharaiCode:
                    {
                        // The payee reference lists Shiharai-type entries, and the picked entry's
                        // payee code goes into the clicked range box.
                        PelrinixRefResult<BESakuinRms> result = pelrinixRefDialog.ShowRms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.Shiharai, 0, OnOffType.On, e.InitializeCode, BumonOutputType.Include);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.ShiharaisakiCode);
                        }
                        break;
                    }
                default:
                    {
                        // Item kinds not handled above, including the standard ranges, are left to
                        // the base dialog.
                        base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                        break;
                    }
            }
        }

        /// <summary>
        /// ステータスバーのメッセージを設定します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Adds nothing to the base behaviour.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 出力桁ボタンクリック時の処理
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog is seeded from the first condition only. Enumerable.First throws
            // if ConditionCollection is empty.
            var firstCondition = ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
            using (var outputDigitsDialog = new PelrinixOutputDigitsDialog(controller))
            {
                // If the dialog does not return OK, the method returns at once, the dialog is
                // disposed, and every condition keeps its digits.
                if (outputDigitsDialog.ShowDialog(this) != DialogResult.OK) return;
            }

            // On OK the two display digit values are copied into every condition in the
            // collection, not only the first.
            ReportController.ConditionCollection.ForEach((BES5400Condition condition) =>
            {
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
        }

        /// <summary>
        /// OKボタンが押下された場合の処理を行います
        /// </summary>
        protected override void ClickOkButton()
        {
            // Grouping by department group with an empty code stops OK. The focus goes to the box
            // and CheckValue is set to false, so the base OK handling is skipped.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode
                || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
            {
                if (String.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, String.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            // A non-empty code is looked up again by the stored BumonGroupId, with true as the
            // last argument. If nothing is found, OK stops the same way.
            if (!String.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // Enter押下の為、Validate処理を行う
                BEBMG entity = this.ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, true);
                if (entity == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }

                // The stored id is refreshed from the found entity before the base OK handling
                // checks the range codes.
                this.ReportController.CurrentCondition.BumonGroupId = entity.bmg_id;
            }

            // 範囲項目コードの存在チェックを行います
            base.ClickOkButton();
        }


        #region Validate

        /// <summary>
        /// 部門配下グループのコードの有効性を確認する。
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // The lookup is by code with id 0, and the third argument is IsValidate, which is true
            // only when called from a DefaultButton validation.
            BEBMG entity = this.ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (entity == null)
            {
                // When the code is not found, the box is reverted to the condition's stored code.
                // The held fields and the condition stay unchanged.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            // When the code is found, the condition's id and code, the box's code and name, and
            // the held fields are all updated from the same entity.
            this.ReportController.CurrentCondition.BumonGroupId = entity.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = entity.bmg_code;
            CodeSetBumonGroup.CodeText = entity.bmg_code;
            m_BumonGroupCode = entity.bmg_code;
            m_BumonGroupMei = entity.bmg_name;
            CodeSetBumonGroup.NameText = entity.bmg_name;
            return true;
        }

        #endregion
    }
}
