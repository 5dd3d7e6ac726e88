/*
 * Edits the condition set of one report and syncs it with the controller's CurrentCondition:
 * InitializeFormItemValues copies the condition into the controls, and RetrieveFormItemValues
 * copies the controls back. The department group code box is the main stateful part. Its
 * validating and reference-button handlers look codes up through ValidateCodeSetBumonGroup, which
 * writes the id and code into CurrentCondition and keeps the last accepted code and name in two
 * fields, used to restore the box when input is empty or rejected. SetBumonGroupCalcEnabled is
 * re-run after each of these paths, so the group-aggregation combo is enabled only while a code is
 * present. The remaining handlers fill the status line, route reference buttons to the right
 * lookup dialog and push output-digit settings to every condition.
 */
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Narrows the base class's controller to this report's type with a cast, which throws
        /// InvalidCastException if the base holds a different controller type.
        /// </summary>
        private new ReportController ReportController => (ReportController)base.ReportController;
        /// <summary>
        /// Last department group code accepted by a lookup or loaded in InitializeFormItemValues;
        /// it and the name field below are written together and used to restore the code box on
        /// empty input or an unchanged reference pick.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        /// <summary>
        /// The base receives the controller before InitializeComponent creates the controls and
        /// wires their events.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        public void Initialize(IEnumerable<BETAX> taxs)
        {
            // Kept out of the constructor so the caller supplies the tax list; it only fills the
            // tax combo of the inherited range control.
            BaseMultiOutputRange.InitializeTaxComboBox(taxs, ReportController.SysInfo);
        }

        #region メンバ

        /// <summary>
        /// コードの前ゼロ追加がエラーの場合（コードのフォーカスアウトから全範囲入力アトに移行した場合）、
        /// 部門グループの入力を行うかどうか
        /// </summary>
        public bool IsValidate { get; set; } = false;

        #endregion

        #region イベントハンドラ

        #region  コンボボックス・ボタンイベント

        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Passes the list box so the base title logic works on the entry currently selected in
            // it.
            ClickTitleButton(this.LabeledListBox);
        }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards list box selection changes to the base with the same list box, which keeps
            // the title entries in step with the form.
            SelectedIndexChangedTitlesLabeledListBox(this.LabeledListBox);
        }

        /// <summary>
        /// 範囲指定フォーカスで呼ばれる
        /// </summary>
        private void PelrinixMultiOutputRange_FocusEnter(object? sender, GuideEventArgs e)
        {
            // Shows the guide text carried by the event as the status message.
            StatusMessage = e.GetGuideMessage;
        }
        #endregion

        #region SelectedIndexChanged

        private void MultiRadioButtonTMS_EnterItem(object sender, MultiRadioItemEventArgs e)
        {
            StatusMessage = "得意先別集計の場合、集計単位を指定";
        }

        /// <summary>
        /// 出力対象の内製欄を科目欄のラジオボタンで制御する
        /// </summary>
        private void MultiRadioButtonKamoku_SelectedValueChanged(object? sender, EventArgs e)
        {
            // Index 1 is the second radio item, and check box index 4 is the fifth output target;
            // it is disabled for index 1 and enabled for indices 0 and 2. The checked state is
            // left as it is.
            if (MultiRadioButtonKamoku.SelectedIndex == 1) 
            {
                //科目：仕入以外
                MultiCheckBoxOutputTarget.SetEnabled(4, false);

            }
            else 
            {
                //科目：仕入
                //科目：両方
                MultiCheckBoxOutputTarget.SetEnabled(4, true);
            }
        }

        #endregion

        #region 部門グループ

        /// <summary>
        /// 部門グループ参照ボタン押下時のイベントハンドラ
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object? sender, CancelEventArgs e)
        {
            // Opens the department group reference dialog anchored to the code set's refer button
            // and seeded with the code currently typed.
            PelrinixRefResult<BESakuinBmg> result = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);
            // A cancelled dialog or one returning no target cancels the event.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // 変更なしの場合は終了
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    // Picking the code already accepted skips a new lookup and only restores the
                    // stored code and name.
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                // 検索して画面にセットする
                if (!ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                {
                    // On a failed lookup, ValidateCodeSetBumonGroup has already put the previous
                    // condition code back into the box; cancelling stops the pick.
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループのコード変更時のイベントハンドラ
        /// </summary>
        private void CodeSetBumonGroup_CodeTextChanged(object? sender, EventArgs e)
        {
            // 部門グループの集計の活性非活性
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// 部門グループのコード検証時のイベントハンドラ
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object? sender, ValidatingEventArgs e)
        {
            // Only trailing spaces are removed, so "01  " is checked as "01" and an all-space
            // entry counts as empty below.
            string value = CodeSetBumonGroup.CodeText.TrimEnd();

            //コードのフォーカスアウト時全範囲入力移行の場合、必ず前ゼロ追加処理しない方法が求められたので
            //ControlBase側で判定しようと思…ったが変更箇所が多く、最後の FormatCodeBase(keta) でkntTrimしたら終わるだけだったので、
            //ここで判定させていただきました。
            if (e.Trigger == ValidatingTrigger.Click) //範囲指定右の → が対象（..は→を押すと前ゼロ追加の動作をするのだ
            {
                // IsValidate is true only for a click-triggered validation. It decides whether an
                // error message appears and the event is cancelled, and it is passed to
                // GetBumonGroup. Every exit path resets it to false.
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }
           
            // The code is required only when one of the first three classification selectors picks
            // the department group item; the fourth selector is not checked here.
            if (BunruiItems.SelectIDGoto == KomokuID.UQJBumonGroup ||
                BunruiItems.SelectIDBetu == KomokuID.UQJBumonGroup ||
                    BunruiItems.SelectIDBunrui3 == KomokuID.UQJBumonGroup)
            {
                //back値＝""で、入力指定されている場合はエラー
                if (string.IsNullOrEmpty(value))
                {
                    // For an empty entry, only a click trigger shows the message and cancels;
                    // other triggers silently fall through to restoring the previous values.
                    if (IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }

                    // 画面を値を元に戻す
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;

                    // 部門グループの集計の活性非活性
                    this.SetBumonGroupCalcEnabled();
                    // Reset before the early return so the next validation starts from false.
                    IsValidate = false;
                    return;
                }
            }

            // backと同じ値の場合は何もしない
            if (this.ReportController.CurrentCondition.BumonGroup == value)
            {
                // 関連項目をセットしなおす
                CodeSetBumonGroup.NameText = m_BumonGroupMei;

                // 部門グループの集計の活性非活性
                this.SetBumonGroupCalcEnabled();
                // A code equal to the one in CurrentCondition needs no lookup; only the name is
                // put back, since the name text may have been cleared while editing.
                IsValidate = false;
                return;
            }

            // 検索して画面にセットする
            if (!ValidateCodeSetBumonGroup(value))
            {
                // A failed lookup blocks focus only for a click trigger; otherwise focus may leave
                // with the previous code restored by ValidateCodeSetBumonGroup.
                if (IsValidate)
                {
                    e.Cancel = true;
                }
            }
            
           

            // 部門グループの集計の活性非活性
            this.SetBumonGroupCalcEnabled();
            // Cleared after every path so the flag never carries into a later validation.
            IsValidate = false;
        }
        #endregion
        #endregion

        #region メソッド
        /// <summary>
        /// Adds nothing to the base behaviour and only delegates to it.
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();
        }
        #endregion

        #region オーバーライドメソッド
        #region フォーム初期化
        /// <summary>
        /// Fills report-specific lists before base.OnCreateControl runs. InitializeFormItemValues
        /// relies on the order here: combo index 0 maps to IsDenkuGoto true and index 1 to false.
        /// </summary>
        protected override void OnCreateControl()
        {
            // 伝区集計
            this.ComboBoxDenku.Items.Clear();
            this.ComboBoxDenku.Items.Add("伝区毎");
            // Only two entries exist, so index 0 or 1 are the only valid selections.
            this.ComboBoxDenku.Items.Add("伝区計");

            // 部門グループ
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            // LimitLength here replaces the designer's value of 6 with the system's department
            // digit count.
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            // 分類項目
            this.BunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            // Each classification selector gets its own key list from the controller, so the
            // selectable items differ by position.
            this.BunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            this.BunruiItems.AddItemBunrui3(ReportController.Key3IDList, ReportController.SysInfo);
            // Key4 is filled like the others but takes no part in the department group required
            // checks.
            this.BunruiItems.AddItemBunrui4(this.ReportController.Key4IDList, this.ReportController.SysInfo);
            // 分類項目"別"のグループの部門グループのマウスオーバー用
            this.BunruiItems.ProgramID = this.ReportController.ProgramId;

            // マルチチェックボックスの名前設定
            this.MultiCheckBoxOutputTarget.ProgramName = ReportController.Caption;

            // 見出し名を詰める
            TitleNameSet(this.LabeledListBox);
            // Called after the lists above are filled, so they already hold their entries when the
            // base continues.
            base.OnCreateControl();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Adds nothing beyond the base load.
            base.OnLoad(e);
        }
        #endregion

        #region フォーム項目設定

        /// <summary>
        /// リストボックスとフォームの部品を連動させる
        /// 各レポートで個別に必要な処理は、このメソッドをオーバーライドして追加してください。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base fields are set first; the fields below are specific to this report.
            base.InitializeFormItemValues();

            // 期間
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Which end of the date range gets the first focus comes from the controller's input
            // date setting.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // Cleared so the code load below is not treated like a click-triggered validation.
            this.IsValidate = false;

            // 部門グループ
            BEBMG bmg = ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            // Lookup by the stored id with an empty code and false as the last argument. When
            // nothing is found, the control texts, both CurrentCondition fields and both stored
            // fields are cleared together so they stay consistent.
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
                // A found group sets the same six values from one record, so the code box,
                // condition and restore fields start in agreement.
                this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.CodeSetBumonGroup.NameText = bmg.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                this.m_BumonGroupCode = bmg.bmg_code;
                this.m_BumonGroupMei = bmg.bmg_name;
            }

            // 伝区集計
            this.ComboBoxDenku.SelectedIndex = this.ReportController.CurrentCondition.IsDenkuGoto ? 0 : 1;

            // 部門グループの集計
            this.LabeledComboBoxBumonGroup.SelectedIndex = (int)this.ReportController.CurrentCondition.BumonGroupCalc;

            // 部門グループの集計の活性非活性
            this.SetBumonGroupCalcEnabled();

            //分類項目
            this.BunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            // The four selector values come straight from Key1 to Key4 and are written back to the
            // same keys in RetrieveFormItemValues.
            this.BunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.BunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;
            this.BunruiItems.SelectIDBunrui4 = this.ReportController.CurrentCondition.Key4;

            //科目
            this.MultiRadioButtonKamoku.SelectedIndex = (int)this.ReportController.ConditionCollection[this.ReportController.TitleNo].KmkFlg;

            //仕入先の集計
            this.MultiRadioButtonShire.SelectedIndex = (int)this.ReportController.CurrentCondition.InShireFlg;

            //出力対象
            this.MultiCheckBoxOutputTarget.SetSelected(0, this.ReportController.CurrentCondition.IsKakeGai);
            // Check box indices 0 to 5 map in order to the six output target flags;
            // RetrieveFormItemValues reads them back with the same indices.
            this.MultiCheckBoxOutputTarget.SetSelected(1, this.ReportController.CurrentCondition.IsGenkin);
            this.MultiCheckBoxOutputTarget.SetSelected(2, this.ReportController.CurrentCondition.IsCard);
            this.MultiCheckBoxOutputTarget.SetSelected(3, this.ReportController.CurrentCondition.IsOther);
            this.MultiCheckBoxOutputTarget.SetSelected(4, this.ReportController.CurrentCondition.IsNaisei);
            this.MultiCheckBoxOutputTarget.SetSelected(5, this.ReportController.CurrentCondition.IsKeiyaku);

            //表示順位
            this.ComboBoxRankType.SelectedIndex = (int)this.ReportController.CurrentCondition.TargetRankType;
            // MaxRank is shown as plain text, for example 50 becomes "50", and is parsed back as a
            // short on retrieval.
            this.NumberBoxRank.Text = this.ReportController.CurrentCondition.MaxRank.ToString();
            // The check box mirrors IsExceptZeroOrUnderTarget both ways.
            this.CheckBoxExceptZeroOrUnderTarget.Checked = this.ReportController.CurrentCondition.IsExceptZeroOrUnderTarget;
        }

        /// <summary>
        /// フォームの部品とリストボックスを連動させる
        /// 各レポートで個別に必要な処理は、このメソッドをオーバーライドして追加してください。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Mirrors InitializeFormItemValues. The department group id and code are not read back
            // here, because the validation handlers have already written them into
            // CurrentCondition.
            base.RetrieveFormItemValues();

            // 期間
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            // FromIntDate and ToIntDate are copied unchanged into the calculation range.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            // 伝区集計
            this.ReportController.CurrentCondition.IsDenkuGoto = this.ComboBoxDenku.SelectedIndex == 0;

            //指定項目
            this.ReportController.CurrentCondition.Key1 = this.BunruiItems.SelectIDGoto;
            // The same four selectors checked for the department group requirement are saved here
            // as keys 1 to 4.
            this.ReportController.CurrentCondition.Key2 = this.BunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = this.BunruiItems.SelectIDBunrui3;
            this.ReportController.CurrentCondition.Key4 = this.BunruiItems.SelectIDBunrui4;

            //科目
            this.ReportController.ConditionCollection[this.ReportController.TitleNo].KmkFlg = (KmkFlg)this.MultiRadioButtonKamoku.SelectedIndex;

            //仕入れ先の集計
            this.ReportController.CurrentCondition.InShireFlg = (InShireFlg)this.MultiRadioButtonShire.SelectedIndex;

            // 部門グループの集計
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            //出力対象
            this.ReportController.CurrentCondition.IsKakeGai = this.MultiCheckBoxOutputTarget.GetSelected(0);
            // Uses the same index order as InitializeFormItemValues, so reordering the designer
            // items would swap flags.
            this.ReportController.CurrentCondition.IsGenkin = this.MultiCheckBoxOutputTarget.GetSelected(1);
            this.ReportController.CurrentCondition.IsCard = this.MultiCheckBoxOutputTarget.GetSelected(2);
            this.ReportController.CurrentCondition.IsOther = this.MultiCheckBoxOutputTarget.GetSelected(3);
            this.ReportController.CurrentCondition.IsNaisei = this.MultiCheckBoxOutputTarget.GetSelected(4);
            this.ReportController.CurrentCondition.IsKeiyaku = this.MultiCheckBoxOutputTarget.GetSelected(5);

            // 表示順位
            this.ReportController.CurrentCondition.TargetRankType = (BES4C00Condition.RankType)this.ComboBoxRankType.SelectedIndex;
            // The value is completed first so Text holds the final entry before parsing;
            // short.Parse throws on text that is not an integer or lies outside the short range,
            // and the box's designer limits are 1 to 9999.
            this.NumberBoxRank.CompleteValue();
            this.ReportController.CurrentCondition.MaxRank = short.Parse(this.NumberBoxRank.Text);
            // Stored as shown, without any link to the rank type.
            this.ReportController.CurrentCondition.IsExceptZeroOrUnderTarget = this.CheckBoxExceptZeroOrUnderTarget.Checked;
        }
        #endregion

        #region チェックボックスチェック処理

        /// <summary>
        /// 入力チェック処理
        /// 各レポートで個別に必要なチェック処理は、このメソッドをオーバーライドして追加してください。
        /// </summary>
        protected override bool CheckErr()
        {

            // Runs the date control's pending input handling before the checks, the same two calls
            // made before the output item dialog.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            // MultiCheckBoxで選択必須とするコントロール
            if (!this.MultiCheckBoxOutputTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。"))
                return false;

            // Base checks run only after the output target check has passed; a failure returns
            // false at once.
            return base.CheckErr();
        }
        #endregion

        #region EnterイベントではSetStatusMessageを呼ぶ
        protected override void SetStatusMessage(object? sender, EventArgs? e)
        {
            // Base runs first, but every branch below overwrites its message: the rank box gets a
            // limit hint and any other sender gets an empty string.
            base.SetStatusMessage(sender, e);
            if (sender != null && sender.Equals(this.NumberBoxRank))
            {
                this.StatusMessage = "最大9999位まで指定できます。";
            }
            else
            {
                StatusMessage = string.Empty;
            }
        }

        private void ClearStatusMessage(object? sender, EventArgs? e)
        {
            // Forwards to the base clearing method; wired only to the rank box's Leave event in
            // the designer.
            base.CleasrStatusMessage(sender, e);
        }
        #endregion

        #region 範囲コードセット表示ボタン押下

        /// <summary>
        /// 範囲コードセットの表示ボタン押下時イベントハンドラ
        /// 各レポートで個別に必要な処理は、このメソッドをオーバーライドして追加してください。
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Four item groups get report-specific dialogs, with start and end codes sharing one
            // dialog; any other KomokuID falls through to the base handling.
            switch (e.KomokuID)
            {
                //コードから仕入先情報を取る
                case KomokuID.ShireCode:
                    // The dialog result is copied to the event in every case, but the clicked
                    // control's code is set only when a target was returned.
                    PelrinixRefResult<BESakuinRms> rmsResult = pelrinixRefDialog.ShowRms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.Shiiresaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Ari);
                    e.DialogResult = rmsResult.DialogStatus;
                    if (rmsResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, rmsResult.Target.ShiresakiCode);
                    }
                    break;
                case KomokuID.ShohinCode:
                    // The product lookup passes an empty string for the argument between the
                    // on/off flag and the initial code.
                    PelrinixRefResult<BESakuinSms> smsResult = pelrinixRefDialog.ShowSms(BaseMultiOutputRange, e.ReferButton, SakuinSystemType.HanyoSaiyo, SakuinMasterTypeSms.Shohin, OnOffType.Off, "", e.InitializeCode);
                    e.DialogResult = smsResult.DialogStatus;
                    if (smsResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, smsResult.Target.SyohinCode);
                    }
                    break;

                case KomokuID.UnitCustomerCodeKaishi:
                case KomokuID.UnitCustomerCodeShuryo:
                    // Start and end codes use the same lookup; the picked code goes only to the
                    // control that was clicked.
                    PelrinixRefResult<BEEMSB> emsbResult = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Ari);
                    e.DialogResult = emsbResult.DialogStatus;
                    if (emsbResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, emsbResult.Target.emsb_kbn);
                    }
                    break;

                case KomokuID.AnpanKubunCodeKaishi:
                case KomokuID.AnpanKubunCodeShuryo:
                    // Same pattern as the previous group, with a different dialog and code field.
                    PelrinixRefResult<BEEMST> emstResult = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Ari);
                    e.DialogResult = emstResult.DialogStatus;
                    if (emstResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, emstResult.Target.emst_kbn);
                    }
                    break;
                default:
                    // Any other item keeps the base reference behaviour.
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }
        #endregion

        #region 出力桁数設定ボタン押下
        /// <summary>
        /// 出力桁数ボタンを実装したレポートのみこのメソッドをオーバーライドしてください。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The dialog is seeded only from the first condition of the collection.
            BES4C00Condition condition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new(condition, ReportController.SysInfo);
            // A result other than OK returns before anything is copied, leaving every condition
            // unchanged.
            using (PelrinixOutputDigitsDialog dialog = new(controller))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // ダイアログの条件設定を行う
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                // The edited digit values are copied into every condition in the collection, so
                // all titles end up sharing one digit setting.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = controller.Condition.BumonDisplayDigits;
                condition.BumonWidthDigits = controller.Condition.BumonWidthDigits;
                condition.TantosyaDisplayDigits = controller.Condition.TantosyaDisplayDigits;
                condition.TantosyaWidthDigits = controller.Condition.TantosyaWidthDigits;
                condition.TorihikisakiKubunDisplayDigits = controller.Condition.TorihikisakiKubunDisplayDigits;
                condition.TorihikisakiKubunWidthDigits = controller.Condition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
                condition.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
                condition.TekiyoDisplayDigits = controller.Condition.TekiyoDisplayDigits;
                condition.TekiyoWidthDigits = controller.Condition.TekiyoWidthDigits;
                condition.Key3KikakuKatabanDisplayDigits = controller.Condition.Key3KikakuKatabanDisplayDigits;
                condition.Key3KikakuKatabanWidthDigits = controller.Condition.Key3KikakuKatabanWidthDigits;
                condition.ProjectDisplayDigits = controller.Condition.ProjectDisplayDigits;
                condition.ProjectWidthDigits = controller.Condition.ProjectWidthDigits;
                condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
            });
        }
        #endregion

        /// <summary>
        /// 出力項目設定ボタンクリックイベントハンドラ
        /// 各レポートで個別に必要な処理は、このメソッドをオーバーライドして追加してください。
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            // 入力コントロールのフォーカスアウト検証を行わないためここで入力コントロールのアクティブアウト処理を行う
            RangeDate.CompleteCurrent();
            // Screen values are saved into CurrentCondition before the item dialog opens, so the
            // dialog works with what is currently entered.
            RangeDate.Exchange();

            // 画面上の指定条件値を一時保存
            this.RetrieveFormItemValues();

            // 出力項設定Formを表示する
            this.ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>
        /// OKボタンクリックイベントハンドラ
        /// 各レポートで個別に必要な処理は、このメソッドをオーバーライドして追加してください。
        /// </summary>
        protected override void ClickOkButton()
        {
            //部門別　≠　blank＆＆　部門グループ　＝＝blank　場合は　集計する部門グループが指定されていないため処理を終了
            if (BunruiItems.SelectIDGoto == KomokuID.UQJBumonGroup ||
                    BunruiItems.SelectIDBetu == KomokuID.UQJBumonGroup ||
                    BunruiItems.SelectIDBunrui3 == KomokuID.UQJBumonGroup)
            {
                // Same three-selector rule as the validating handler, but checked without any
                // trigger: an empty code sets CheckValue false, focuses the box and returns before
                // base.ClickOkButton.
                if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            // エラーなし
            if (!String.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // 画面を情報をセットする
                BEBMG bmg = ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                // Re-reads the group by the stored id with true as the last argument; if it is not
                // found, OK stops in the same way as an empty code.
                if (bmg == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                else
                {
                    // Writes back the id from the fresh lookup before the base OK handling runs.
                    this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                }
            }

            //以下、基底クラスが必要な処理をする
            base.ClickOkButton();
        }
        #endregion

        #region 各項目独自処理
        /// <summary>
        /// 部門グループのIDを取得してセットする
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up by code with id 0 and passes IsValidate, so only click-triggered
            // validations call with true. On failure the box is reset to
            // CurrentCondition.BumonGroup when that is not null, while the name and stored fields
            // are left unchanged.
            BEBMG bmg = ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            if (bmg == null)
            {
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            else
            {
                // On success, the id, condition code, box texts and stored restore fields are all
                // set from the same record.
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.m_BumonGroupCode = bmg.bmg_code;
                this.m_BumonGroupMei = bmg.bmg_name;
                CodeSetBumonGroup.NameText = bmg.bmg_name;
                return true;
            }
        }

        /// <summary>
        /// 部門グループの集計の活性非活性
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // Only null or empty text disables the combo; a code of spaces counts as present and
            // enables it.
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
    }
}
