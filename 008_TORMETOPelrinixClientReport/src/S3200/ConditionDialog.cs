/*
 * Loads the purchase-order detail report's extraction condition from
 * ReportController.CurrentCondition into the dialog's controls in InitializeFormItemValues, and
 * writes the values back in RetrieveFormItemValues. CheckErr and ClickOkButton decide whether
 * those values may be accepted. The department-group code box has its own flow: the refer button,
 * CodeTextValidating2 and ValidateCodeSetBumonGroup all look the code up, write the confirmed ID
 * and code into CurrentCondition, and keep the last confirmed code and name in m_BumonGroupCode
 * and m_BumonGroupMei for restoring. IsValidate is shared between these methods and decides
 * whether a failed check shows errors and cancels. The aggregation combo is enabled only while a
 * department-group code is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Utility;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Controls;
using TORMETO.UITools;
using System.ComponentModel;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 発注明細表 条件設定ダイアログ クラスです。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 帳票コントローラオブジェクト
        /// </summary>
        private ReportController ReportController
        {
            // Downcasts the base-class controller so that the S3200-specific members
            // (CurrentCondition, ConditionCollection, GetBumonGroup, Key1IDList) can be reached;
            // the constructor passes this type to the base.
            get { return (ReportController)base.ReportController; }
        }

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // The generated layout code sets properties on inherited controls such as
            // BaseMultiOutputRange, RadioOutputType and the OK/Cancel/Help buttons, so it runs
            // after the base constructor.
            InitializeComponent();
        }

        /// <summary>
        /// コンボボックスの項目を初期化
        /// </summary>
        public void Initialize(IEnumerable<BETAX> taxs)
        {
            // Fills the tax combo box of the inherited multi-range control from the given tax
            // list, using the controller's system settings.
            BaseMultiOutputRange.InitializeTaxComboBox(taxs, ReportController.SysInfo);
        }

        #region イベント処理
        /// <summary>
        /// [タイトル名]ボタン[クリック]イベントハンドラです。
        /// </summary>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Passes the title list box so that the base-class title handling works on this
            // dialog's list.
            ClickTitleButton(PelrinixLabeledListBox);
        }

        /// <summary>
        /// [部門グループ]参照ボタン[クリック]イベントハンドラです。
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // The reference-dialog controller needs both the system info and the client info, cast
            // to IClientProcess.
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, (IClientProcess)ReportController.ClientInfo);
            // Opens the department-group picker next to the code box's refer button, seeded with
            // the code currently typed.
            PelrinixRefResult<BESakuinBmg> result = pelrinixRefDialog.ShowBumonGroupDialog(CodeSetBumonGroup,
                CodeSetBumonGroup.ReferButton,
                CodeSetBumonGroup.CodeText);
            // A cancelled picker or one with no selection cancels the event. Picking the code
            // already held in m_BumonGroupCode changes nothing and does not cancel. Any other code
            // goes through ValidateCodeSetBumonGroup, and the event is cancelled only if that
            // fails.
            if(result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                if(m_BumonGroupCode != result.Target.BumonGroupCode)
                {
                    // This runs with whatever IsValidate holds; the validating handler leaves it
                    // false, so the lookup here normally runs in non-reporting mode.
                    if(!ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // Covers both a cancelled dialog and an OK result that carries no target.
                e.Cancel = true;
            }
        }

        //==============================================================================
        /// <summary>
        /// [部門グループ]コード入力欄[コード変更発生後]イベントハンドラです。
        /// </summary>
        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Keeps the aggregation combo's Enabled state in step with every code change,
            // including the ones this class writes itself.
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// [部門グループ]コード入力欄[検証中に発生するイベント]イベント ハンドラです。
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // Trailing spaces are trimmed before any comparison, so "01  " is checked as "01".
            string inputValue = CodeSetBumonGroup.CodeText.TrimEnd();
            // Only Trigger 0 turns on error reporting for this pass. Any other trigger value runs
            // the same checks and restorations but never shows the message here and never cancels.
            if(e.Trigger == 0)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            // Applies when the first classification key is the department group but the box is
            // empty, since the report cannot be grouped without a code.
            if(PelrinixBunruiItems.SelectIDGoto == TORMETO.Pelrinix.BusinessEntity.KomokuID.BumonGroup && inputValue.Length == 0)
            {
                // 「部門グループ」が指定されていて部門グループコードが未入力の場合
                if(IsValidate == true)
                {
                    // With reporting on, the message is shown and focus is held by cancelling. The
                    // restore below runs in both modes.
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    e.Cancel = true;
                }

                // 前回値に戻し、部門演算使用不可とし、IsValidateフラグをOFFにして抜け出す
                CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                // Restores the last confirmed code and name, e.g. a confirmed "001" comes back
                // after the user clears the box.
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                SetBumonGroupCalcEnabled();
                // Every branch ends by clearing IsValidate, so it is true only during a trigger-0
                // validation pass.
                IsValidate = false;
            }
            else if(ReportController.CurrentCondition.BumonGroup == inputValue)
            {
                // 入力が変わっていない場合
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                // The input matches the confirmed code in CurrentCondition.BumonGroup, so no
                // lookup is made and only the name is put back.
                SetBumonGroupCalcEnabled();
                IsValidate = false;
            }
            else
            {
                // 妥当性チェック
                if(!ValidateCodeSetBumonGroup(inputValue))
                {
                    // 妥当性チェック中にエラー
                    if(IsValidate == true)
                    {
                        // On failure ValidateCodeSetBumonGroup has already put the confirmed code
                        // back; cancelling here keeps focus only when reporting is on.
                        e.Cancel = true;
                    }
                }
                // Runs whether the check passed or failed, because either outcome may have
                // rewritten the code text.
                SetBumonGroupCalcEnabled();
                IsValidate = false;
            }
        }

        //==============================================================================
        /// <summary>
        /// [出力項目]ボタン[クリック]イベントハンドラです。
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        /// <summary>
        /// [タイトル]リストボックス[項目選択が変更]イベントハンドラです。
        /// </summary>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }
        #endregion

        /// <summary>
        /// 範囲コードセット [参照ボタンクリック]イベントハンドラです。
        /// </summary>
        /// <remarks>
        /// パラメータを一つ受け取るオーバーライドメソッドにて、
        /// 個別処理をします。
        /// </remarks>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Each listed item ID opens its own picker, copies the picker's DialogStatus into
            // e.DialogResult, and writes the chosen code into the clicked control only when a
            // target was returned. All other IDs fall through to the base handling.
            switch(e.KomokuID)
            {
                case BusinessEntity.KomokuID.HachuTantoBumon:
                    {
                        // Opens the department picker filtered by Bumon and
                        // BumonOutputType.Shiire; the code written back is the result's
                        // ShiresakiCode property.
                        PelrinixRefResult<BESakuinRms> emrb = pelrinixRefDialog.ShowRms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.Bumon, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Shiire);
                        e.DialogResult = emrb.DialogStatus;
                        if(emrb.Target != null)
                        {
                            SetCodeText(e.ClickControl, emrb.Target.ShiresakiCode);
                        }
                    }
                    break;

                case BusinessEntity.KomokuID.Szk:
                    {
                        // Opens the Sms picker with Kyuyo and the given master type and an empty
                        // filter string; the code written back is SyohinCode.
                        PelrinixRefResult<BESakuinSms> target = pelrinixRefDialog.ShowSms(BaseMultiOutputRange, e.ReferButton, SakuinSystemType.Kyuyo, SakuinMasterTypeSms.KyuyoMeisaiKoumokuMaster, OnOffType.Off, "", e.InitializeCode);
                        e.DialogResult = target.DialogStatus;
                        if(target.Target != null)
                        {
                            SetCodeText(e.ClickControl, target.Target.SyohinCode);
                        }
                    }
                    break;

                case BusinessEntity.KomokuID.EMSB:
                // Both IDs of each pair share one picker and write back the same field.
                case BusinessEntity.KomokuID.EMSB2:
                    {
                        PelrinixRefResult<BEEMSB> targetResult = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Shiire);
                        e.DialogResult = targetResult.DialogStatus;
                        if(targetResult.Target != null)
                        {
                            SetCodeText(e.ClickControl, targetResult.Target.emsb_kbn);
                        }
                    }
                    break;

                case BusinessEntity.KomokuID.EMST:
                case BusinessEntity.KomokuID.EMST2:
                    {
                        PelrinixRefResult<BEEMST> targetResult = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Shiire);
                        e.DialogResult = targetResult.DialogStatus;
                        if(targetResult.Target != null)
                        {
                            SetCodeText(e.ClickControl, targetResult.Target.emst_kbn);
                        }
                    }
                    break;

                default:
                    // 見つからない場合、基底メソッドへ流す。
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// コントロールが作成後に、初期化します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // The code box's length follows the system's department digit count (BumonKeta) and
            // overrides the designer value of 6.
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;         // 部門桁数
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;
            // Fills the "per" and "by" classification choices from the controller's key lists;
            // InitializeFormItemValues later selects from these through Key1 and Key2.
            PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, this.ReportController.SysInfo);
            TitleNameSet(PelrinixLabeledListBox);
            base.OnCreateControl();
        }

        //==============================================================================
        /// <summary>
        /// 基底クラスのイベントハンドラをオーバーライドします。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First() throws if ConditionCollection is empty, so at least one condition must
            // exist. The digits dialog edits a controller built from that first condition only.
            BES3200Condition firstCondition = ReportController.ConditionCollection.First();
            OutputDigitsDialogController digitsDialogController = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
            using(PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(digitsDialogController))
            {
                DialogResult dr = dialog.ShowDialog(this);
                // Any result other than OK returns before the copy below, so no condition is
                // changed.
                if(dr != DialogResult.OK)                                                   // OKボタンが押されなかった場合は中断
                {
                    return;
                }
            }
            // The six digit settings chosen in the dialog are copied onto every condition in the
            // collection, so all of them end up with the same widths.
            this.ReportController.ConditionCollection.ForEach(delegate(BES3200Condition condition)
            {
                condition.TorihikisakiDisplayDigits = digitsDialogController.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = digitsDialogController.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = digitsDialogController.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = digitsDialogController.Condition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = digitsDialogController.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = digitsDialogController.Condition.KikakuKatabanDisplayDigits;
            });
        }

        /// <summary>
        /// 各入力コントロールの初期化。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base fills the shared controls first; the report-specific fields follow.
            base.InitializeFormItemValues();

            int limitNumber = 0;
            int tempMaxLength = 0;

            //-----------------
            // 発注日     
            RangeDateHachubi.CalendarStyle = ReportController.SysInfo.Nengo;
            // Both date ranges use the system era calendar style and the same first-focus setting,
            // and take integer-form dates from the condition.
            RangeDateHachubi.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDateHachubi.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDateHachubi.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            //-----------------
            // 発注No
            if(ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Keta6)          // 伝票No桁数が６桁の場合
            {
                // Example: DenpyoNoKetaType.Keta6 gives a length of 6 and a limit of 999,999. Any
                // other setting gives 8 and 99,999,999, both of which still fit in an int when
                // parsed back.
                tempMaxLength = 6;
                limitNumber = 999999;
            }
            else    // ８桁の場合
            {
                tempMaxLength = 8;
                limitNumber = 99999999;
            }
            RangeNumberBoxChuNo.MaxLength = tempMaxLength;
            RangeNumberBoxChuNo.MaxLimit = limitNumber;
            // A stored 0 is shown as "0", and an emptied box is read back as 0, so empty and 0
            // mean the same stored value.
            RangeNumberBoxChuNo.TextFrom = ReportController.CurrentCondition.CalcNoFrom.ToString();
            RangeNumberBoxChuNo.TextTo = ReportController.CurrentCondition.CalcNoTo.ToString();

            //-----------------
            // 納期
            RangeDateNouki.CalendarStyle = ReportController.SysInfo.Nengo;         // カレンダースタイル
            RangeDateNouki.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDateNouki.FromIntDate = ReportController.CurrentCondition.NokiDateFrom;
            RangeDateNouki.ToIntDate = ReportController.CurrentCondition.NokiDateTo;

            //-----------------
            // 部門グループ
            IsValidate = false;

            int bumonGroupId = ReportController.CurrentCondition.BumonGroupId;
            // Looks the group up by its stored ID with an empty code and the flag false.
            BEBMG bumonGroup = ReportController.GetBumonGroup("", bumonGroupId, false);
            if(bumonGroup == null)      // ネットワークエラーの場合や、関連するテーブルがない場合
            {
                // A failed lookup clears the box, the condition's ID and code, and both
                // previous-value fields together, so ID 0 always pairs with an empty code.
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                // The ID and code are taken again from the lookup result, so the condition matches
                // the master record.
                CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;

                // 前回値として保持
                m_BumonGroupCode = bumonGroup.bmg_code;
                m_BumonGroupMei = bumonGroup.bmg_name;
            }

            // The combo index is the enum's numeric value, so the enum order must match the two
            // design-time items. Enablement is set after the code box is filled.
            LabeledComboBoxBumonGroup.SelectedIndex = (int)ReportController.CurrentCondition.BumonGroupCalc;
            SetBumonGroupCalcEnabled();

            //-----------------
            // 分類
            PelrinixBunruiItems.SelectIDGoto = (BusinessEntity.KomokuID)ReportController.CurrentCondition.Key1;
            PelrinixBunruiItems.SelectIDBetu = (BusinessEntity.KomokuID)ReportController.CurrentCondition.Key2;

            //-----------------
            // 出力対象            
            MultiRadioButtonCustomer.SelectedIndex = (int)ReportController.CurrentCondition.OutputOrderType;

            //-----------------
            // 出力伝票
            PelrinixMultiCheckBox.SetSelected(0, ReportController.CurrentCondition.IsDataKobetuHachu);
            // Indexes 0 to 3 follow the order in which the four ItemList entries were added at
            // design time; RetrieveFormItemValues reads them back with the same indexes.
            PelrinixMultiCheckBox.SetSelected(1, ReportController.CurrentCondition.IsDataIkatsuHachu);
            PelrinixMultiCheckBox.SetSelected(2, ReportController.CurrentCondition.IsDataHikiateHachu);
            PelrinixMultiCheckBox.SetSelected(3, ReportController.CurrentCondition.IsDataZaikoHojyu);
        }
        
        /// <summary>
        /// 各入力コントロールの値を帳票抽出条件エンティティへ反映します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // 抽出条件を設定する
            base.RetrieveFormItemValues();

            // Each range date control gets CompleteCurrent and then Exchange before its integer
            // dates are read; CheckErr runs the same pair.
            RangeDateHachubi.CompleteCurrent();
            RangeDateHachubi.Exchange();

            RangeDateNouki.CompleteCurrent();
            RangeDateNouki.Exchange();

            //----------------
            //発注日
            ReportController.CurrentCondition.CalcDateFrom = RangeDateHachubi.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDateHachubi.ToIntDate;

            //----------------
            //発注No
            if(RangeNumberBoxChuNo.TextFrom == "")
            {
                // An empty box is stored as 0. Otherwise int.Parse turns e.g. "00123" into 123,
                // and it throws on text that is not a plain integer.
                ReportController.CurrentCondition.CalcNoFrom = 0;
            }
            else
            {
                ReportController.CurrentCondition.CalcNoFrom = int.Parse(RangeNumberBoxChuNo.TextFrom);
            }

            if(RangeNumberBoxChuNo.TextTo == "")
            {
                ReportController.CurrentCondition.CalcNoTo = 0;
            }
            else
            {
                ReportController.CurrentCondition.CalcNoTo = int.Parse(RangeNumberBoxChuNo.TextTo);
            }

            //----------------
            //納期
            ReportController.CurrentCondition.NokiDateFrom = RangeDateNouki.FromIntDate;
            ReportController.CurrentCondition.NokiDateTo = RangeDateNouki.ToIntDate;

            //-----------------
            // 部門グループ
            //既に確定済み

            ReportController.CurrentCondition.BumonGroupCalc = (BusinessEntity.BumonGroupCalcType)LabeledComboBoxBumonGroup.SelectedIndex;

            //-----------------
            // 分類
            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            // The classification keys are stored as the selected KomokuID values, the same values
            // InitializeFormItemValues reads back.
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;

            //-----------------
            // 出力対象
            ReportController.CurrentCondition.OutputOrderType = (BusinessEntity.AcceptOrderType)MultiRadioButtonCustomer.SelectedIndex;

            //-----------------
            // 出力伝票
            ReportController.CurrentCondition.IsDataKobetuHachu = PelrinixMultiCheckBox.GetSelected(0);
            ReportController.CurrentCondition.IsDataIkatsuHachu = PelrinixMultiCheckBox.GetSelected(1);
            ReportController.CurrentCondition.IsDataHikiateHachu = PelrinixMultiCheckBox.GetSelected(2);
            ReportController.CurrentCondition.IsDataZaikoHojyu = PelrinixMultiCheckBox.GetSelected(3);
        }
        
        /// <summary>
        /// 抽出条件が正しいか エラーチエックします。有効性チェックを行います。
        /// </summary>
        protected override bool CheckErr()
        {
            //----------------
            //発注日
            RangeDateHachubi.CompleteCurrent();
            // The date controls are completed before base.CheckErr, so the base checks see the
            // finished ranges.
            RangeDateHachubi.Exchange();

            //----------------
            //納期
            RangeDateNouki.CompleteCurrent();
            RangeDateNouki.Exchange();

            // A failure in the base checks returns before the slip-type check runs.
            if(base.CheckErr() == false)
            {
                return false;
            }

            //-----------------
            // 出力伝票
            var msg = "出力伝票の指定が正しくありません。";
            // Any failure reported by the check box's own item check, with this message, rejects
            // the whole condition.
            if(PelrinixMultiCheckBox.ErrCheckItem(true, msg) == false)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// ステータスバーにメッセージを表示させます。
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // This is wired to the Enter event of several controls at design time and only
            // forwards to the base implementation.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 基底のClickButtonOKイベントオーバーライドします。
        /// </summary>
        protected override void ClickOkButton()
        {
            // 「部門グループ」が指定されていて部門グループコードが未入力の場合
            if(PelrinixBunruiItems.SelectIDGoto == TORMETO.Pelrinix.BusinessEntity.KomokuID.BumonGroup && string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // OK is blocked when grouping by department group with no code: a message is
                // shown, focus goes back to the box, and CheckValue is false with no base call.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                CodeSetBumonGroup.Focus();
                CheckValue = false;
                return;
            }

            // 部門グループが入力されている場合、IDを取得する
            if(!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // Even though the check is triggered by the code text, the lookup uses the ID in
                // CurrentCondition, which is the ID the last confirmation stored, with the flag
                // true.
                BEBMG bumonGroup = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, true);
                if(bumonGroup == null)
                {
                    // 存在しない場合、再度フォーカスを設定する
                    CodeSetBumonGroup.Focus();
                    // When no group is found, focus returns to the box and CheckValue is set
                    // false.
                    CheckValue = false;
                    return;
                }
                else
                {
                    ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                }
            }

            // The base OK handling runs only after both department-group checks have passed.
            base.ClickOkButton();
        }

        #region 「部門グループ」関連

        //============================================================================
        /// <summary>
        /// 「部門グループ」の演算設定コンボボックスの使用可／使用不可を切り替えます。
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // Both null and empty text disable the combo; text that is only spaces leaves it
            // enabled.
            if(string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                LabeledComboBoxBumonGroup.Enabled = true;
            }
        }

        /// <summary>
        /// [部門グループ]コード部の妥当性チェック・前回値への反映処理
        /// </summary>
        /// <param name="newValue">入力チェック部の中身</param>
        /// <returns>妥当性OK(true)</returns>
        /// <remarks>前回値の取得、メッセージボックスの特殊処理、クリックした時のコード反映を行うため、基底クラスの汎用ValidateCodeSetを使用していない</remarks>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // The lookup is by code with ID 0, and IsValidate is passed as the third argument.
            BEBMG bumonGroup = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if(bumonGroup == null)
            {
                // 確定済みのコードに戻す
                if(ReportController.CurrentCondition.BumonGroup != null)
                {
                    // On failure the box is reset to the confirmed code when one exists; the name
                    // text and the previous-value fields are left untouched.
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // CurrenCondition 値の更新
            ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            // On success the condition's ID and code, the code box, both previous-value fields and
            // the name box are all updated from the same master record.
            ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;

            // Control 値の更新
            // (コード入力欄はここで直接コードを書き換えて更新)
            CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;

            // 前回値の更新
            m_BumonGroupCode = bumonGroup.bmg_code;
            m_BumonGroupMei = bumonGroup.bmg_name;

            CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
            // The caller cancels its event only when this returns false.
            return true;
        }
        #endregion

        /// <summary>
        /// 部門グループコード（フォーカスが離れる時点で前回値の保持用）
        /// </summary>
        private string m_BumonGroupCode = "";

        /// <summary>
        /// 部門グループ名（フォーカスが離れる時点で前回値の保持用）
        /// </summary>
        private string m_BumonGroupMei = "";

        /// <summary>
        /// 「部門グループ」コード入力欄の検証時にエラーを指摘するかどうか
        /// </summary>
        public bool IsValidate
        { get; set; } = false;
    }
}
