/*
 * Binds a report's current output condition to this dialog's controls. InitializeFormItemValues
 * copies the controller's CurrentCondition into two date ranges, a department-group code set with
 * its aggregation combo box, three classification selectors, an output-target radio group and four
 * slip-type check boxes, and RetrieveFormItemValues copies them back. The group code is resolved
 * through ReportController.GetBumonGroup. The last accepted code and name are kept in
 * m_BumonGroupCode and m_BumonGroupMei, so an emptied or unchanged entry can be restored. CheckErr
 * and ClickOutputItemButton first complete both date ranges, and ClickOkButton re-checks the group
 * before handing over to the base dialog. Reference buttons on the range rows open a master lookup
 * chosen by item kind, and the digit dialog's result is copied to every condition in the
 * controller's collection.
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
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S3300
{
    /// <summary>
    /// Specializes the shared report condition dialog: the base supplies BaseMultiOutputRange,
    /// RadioOutputType, the OK, Cancel and Help buttons, and the check and retrieve hooks
    /// overridden here.
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region コントロール

        private IContainer components;
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoFlowLayoutPanel FlowLayoutPanelAggregate;
        private TormetoLabeledLine LineAggregate;
        /// <summary>
        /// Date range whose from and to values map to CalcDateFrom and CalcDateTo of the current
        /// condition.
        /// </summary>
        private TormetoRangeDate RangeDateHachubi;
        /// <summary>
        /// Three classification selectors (SelectIDGoto, SelectIDBetu, SelectIDBunrui3) stored as
        /// Key1, Key2 and Key3; choosing KomokuID.BumonGroup in any of them makes the group code
        /// mandatory.
        /// </summary>
        private PelrinixBunruiItems PelrinixBunruiItems;
        /// <summary>
        /// Slip-type check boxes; indexes 0 to 3 map to IsDataKobetuHachu, IsDataIkatsuHachu,
        /// IsDataHikiateHachu and IsDataZaikoHojyu in that order.
        /// </summary>
        private PelrinixMultiCheckBox PelrinixMultiCheckBox;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        /// <summary>
        /// Output-target choice whose SelectedIndex is cast to and from AcceptOrderType, so the
        /// item order must match that enum.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonCustomer;
        /// <summary>
        /// Date range mapped to NokiDateFrom and NokiDateTo of the current condition.
        /// </summary>
        private TormetoRangeDate RangeDateNouki;
        private TormetoPanel tormetoPanel1;
        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        /// <summary>
        /// Code and name pair for the group looked up by GetBumonGroup; its code text also decides
        /// whether LabeledComboBoxBumonGroup is enabled.
        /// </summary>
        private TormetoCodeSet CodeSetBumonGroup;
        /// <summary>
        /// Aggregation mode combo whose SelectedIndex is cast to and from BumonGroupCalcType; its
        /// two items are added in InitializeComponent.
        /// </summary>
        private TormetoLabeledComboBox LabeledComboBoxBumonGroup;

        #endregion

        #region プロパティ

        /// <summary>
        /// レポートコントローラ
        /// </summary>
        private ReportController ReportController { get { return (ReportController)base.ReportController; } }

        /// <summary>
        /// 部門グループコード退避
        /// </summary>
        private string m_BumonGroupCode = "";

        /// <summary>
        /// 部門グループ名称退避
        /// </summary>
        private string m_BumonGroupMei = "";

        #endregion

        /// <summary>
        /// ConditionDialogクラスのコンストラクタ。
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Only lays out the controls; setup that depends on the controller (classification
            // lists, code length, title names) happens in OnCreateControl.
            InitializeComponent();
        }

        /// <summary>
        /// 指定したコレクションに伴って画面の表示を初期化します。
        /// </summary>
        /// <param name="taxs">初期化する消費税のコレクション。</param>
        public void Initialize(IEnumerable<BETAX> taxs)
        { BaseMultiOutputRange.InitializeTaxComboBox(taxs, ReportController.SysInfo); }

        /// <summary>
        /// 部門グループコードのバリデート実施有無
        /// </summary>
        public bool IsValidate { set; get; }

        /// <summary>
        /// タイトル名称ボタン押下
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void ButtonTitle_Click(object sender, System.EventArgs e)
        {
            // Passes this dialog's title list box to the shared title-name handling.
            this.ClickTitleButton(PelrinixLabeledListBox);
        }

        /// <summary>
        /// 出力項目ボタン押下
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void ButtonOutputItem_Click(object sender, System.EventArgs e)
        {
            // Runs the override below, which checks and saves the form before opening the item
            // selection dialog.
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// 発注書タイトル名称リスト値変更
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Lets the shared handling react to a new selection in the title list box.
            this.SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }

        /// <summary>
        /// 部門グループコードセット部門グループ参照ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the department-group lookup anchored at the code set's refer button, passing
            // the current code text.
            PelrinixRefResult<BESakuinBmg> refResult = new PelrinixRefController(
                ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(
                    CodeSetBumonGroup,
                    CodeSetBumonGroup.ReferButton,
                    CodeSetBumonGroup.CodeText);

            // A cancelled lookup, or one that returns no row, sets e.Cancel for the code set to
            // act on.
            if (refResult.DialogStatus != DialogResult.Cancel && refResult.Target != null)
            {
                // Picking the group already accepted restores the saved code and name and returns
                // without a second lookup.
                if (m_BumonGroupCode == refResult.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }
                // A different group is looked up again. On success ValidateCodeSetBumonGroup
                // stores its id, code and name; otherwise the event is cancelled. IsValidate is
                // passed on as it stands, and every exit of the validating handler leaves it
                // false.
                if (ValidateCodeSetBumonGroup(refResult.Target.BumonGroupCode) == false)
                { e.Cancel = true; }
            }
            else
            { e.Cancel = true; }
        }

        /// <summary>
        /// 部門グループコードセットコードテキスト変更
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void CodeSetBumonGroup_CodeTextChanged(object sender, System.EventArgs e)
        {
            // Keeps the aggregation combo enabled only while a code is entered.
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// 部門グループコードセットバリデート
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // TrimEnd with an empty character array trims trailing white space.
            string newValue = CodeSetBumonGroup.CodeText.TrimEnd(new char[] { });
            // Only the Validating trigger sets IsValidate. That turns on the warning and
            // cancellation below and is passed to GetBumonGroup; other triggers run the same
            // checks without warning or cancelling.
            if (e.Trigger == ValidatingTrigger.Validating)
            { this.IsValidate = true; }
            else
            { this.IsValidate = false; }

            // The group code is mandatory only when one of the three classification selectors is
            // set to KomokuID.BumonGroup.
            if ((int)this.PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.BumonGroup ||
                (int)this.PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.BumonGroup ||
                (int)this.PelrinixBunruiItems.SelectIDBunrui3 == (int)KomokuID.BumonGroup)
            {
                // An empty mandatory code is never kept: the saved code and name are put back, and
                // only the Validating trigger also warns and cancels.
                if (string.IsNullOrEmpty(newValue))
                {
                    if (IsValidate)
                    {
                        // [$] を入力してください。
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }
                    // Restoring m_BumonGroupCode makes an emptied entry the last accepted group
                    // again, or leaves it empty if none has been accepted yet.
                    CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    SetBumonGroupCalcEnabled();
                    IsValidate = false;
                    return;
                }
            }

            // An entry equal to the group already in CurrentCondition needs no lookup, and only
            // the saved name is redisplayed. Example: a condition group of 001 and a typed "001  "
            // trim to the same value, so GetBumonGroup is skipped.
            if (this.ReportController.CurrentCondition.BumonGroup == newValue)
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                SetBumonGroupCalcEnabled();
                IsValidate = false;
                return;
            }

            // Any other entry is looked up. A failed lookup cancels only when IsValidate is set,
            // but either way ValidateCodeSetBumonGroup has already put the condition's stored code
            // back into the field.
            if (ValidateCodeSetBumonGroup(newValue) == false && IsValidate == true)
            { e.Cancel = true; }
            // Evaluated after the lookup because ValidateCodeSetBumonGroup may have rewritten the
            // code text.
            SetBumonGroupCalcEnabled();

            // Reset so that later reference-button lookups start with IsValidate false.
            IsValidate = false;
        }

        /// <summary>
        /// <see cref="M:System.Windows.Forms.Control.CreateControl"/>メソッドを呼び出します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // Fills the 毎, 別 and 別集計 selectors with the IDs the controller lists for Key1, Key2
            // and Key3.
            PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, ReportController.SysInfo);
            PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;

            // Replaces the designer limit of 6 with the system's BumonKeta length, and takes the
            // IME mode from the controller's item settings.
            CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // Loads the title names into the list box; base.OnCreateControl is called last, after
            // these controls are configured.
            TitleNameSet(this.PelrinixLabeledListBox);

            base.OnCreateControl();
        }

        /// <summary>
        /// コントロールの初期値を決めます。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are set first; the rest copies CurrentCondition into this dialog's own
            // controls.
            base.InitializeFormItemValues();

            // Both date ranges use the system Nengo style and the configured first-focus item, and
            // show the stored integer dates.
            this.RangeDateHachubi.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateHachubi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateHachubi.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDateHachubi.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            this.RangeDateNouki.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateNouki.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateNouki.FromIntDate = this.ReportController.CurrentCondition.NokiDateFrom;
            this.RangeDateNouki.ToIntDate = this.ReportController.CurrentCondition.NokiDateTo;

            // Starts each initialization with IsValidate false, so handlers fired by setting the
            // code text do not warn or cancel.
            IsValidate = false;
            // Resolves the saved group by id, with an empty code. If no row is found, the texts,
            // the condition's id and code, and the saved copies are all cleared. Otherwise all six
            // are set from the returned row, so the condition's code is replaced by the row's
            // bmg_code.
            BEBMG bmgmei = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
            if (bmgmei == null)
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                this.m_BumonGroupCode = string.Empty;
                this.m_BumonGroupMei = string.Empty;
            }
            else
            {
                CodeSetBumonGroup.CodeText = bmgmei.bmg_code;
                CodeSetBumonGroup.NameText = bmgmei.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bmgmei.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmgmei.bmg_code;
                this.m_BumonGroupCode = bmgmei.bmg_code;
                this.m_BumonGroupMei = bmgmei.bmg_name;
            }

            // SelectedIndex is the BumonGroupCalcType value, so values 0 and 1 select the two
            // combo items in the order they were added.
            LabeledComboBoxBumonGroup.SelectedIndex = (int)this.ReportController.CurrentCondition.BumonGroupCalc;

            // Disables the combo when the group resolved above is empty.
            SetBumonGroupCalcEnabled();

            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;

            // The radio index is the AcceptOrderType value; RetrieveFormItemValues casts it back.
            this.MultiRadioButtonCustomer.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputOrderType;

            // Indexes 0 to 3 are the fixed positions of the four items added in
            // InitializeComponent; RetrieveFormItemValues reads the same indexes.
            this.PelrinixMultiCheckBox.SetSelected(0, this.ReportController.CurrentCondition.IsDataKobetuHachu);
            this.PelrinixMultiCheckBox.SetSelected(1, this.ReportController.CurrentCondition.IsDataIkatsuHachu);
            this.PelrinixMultiCheckBox.SetSelected(2, this.ReportController.CurrentCondition.IsDataHikiateHachu);
            this.PelrinixMultiCheckBox.SetSelected(3, this.ReportController.CurrentCondition.IsDataZaikoHojyu);
        }

        /// <summary>
        /// コントロールの値を保存
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are retrieved first, then this dialog's own controls are written into
            // CurrentCondition.
            base.RetrieveFormItemValues();

            // CompleteCurrent and Exchange run on both ranges before FromIntDate and ToIntDate are
            // read; CheckErr and ClickOutputItemButton run the same pair.
            this.RangeDateHachubi.CompleteCurrent();
            this.RangeDateHachubi.Exchange();
            this.RangeDateNouki.CompleteCurrent();
            this.RangeDateNouki.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDateHachubi.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDateHachubi.ToIntDate;
            this.ReportController.CurrentCondition.NokiDateFrom = this.RangeDateNouki.FromIntDate;
            this.ReportController.CurrentCondition.NokiDateTo = this.RangeDateNouki.ToIntDate;

            // The group code itself is not copied here: it reaches CurrentCondition only through
            // ValidateCodeSetBumonGroup, and its id also through ClickOkButton.
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)LabeledComboBoxBumonGroup.SelectedIndex;

            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

            this.ReportController.CurrentCondition.OutputOrderType = (AcceptOrderType)this.MultiRadioButtonCustomer.SelectedIndex;

            this.ReportController.CurrentCondition.IsDataKobetuHachu = this.PelrinixMultiCheckBox.GetSelected(0);
            this.ReportController.CurrentCondition.IsDataIkatsuHachu = this.PelrinixMultiCheckBox.GetSelected(1);
            this.ReportController.CurrentCondition.IsDataHikiateHachu = this.PelrinixMultiCheckBox.GetSelected(2);
            this.ReportController.CurrentCondition.IsDataZaikoHojyu = this.PelrinixMultiCheckBox.GetSelected(3);
        }

        /// <summary>
        /// エラーチェックを行います。
        /// </summary>
        /// <returns>エラーがない場合はtrue、エラーがある場合はfalse</returns>
        protected override bool CheckErr()
        {
            // Completes both date ranges first, so the base checks see the same range values that
            // RetrieveFormItemValues later reads.
            this.RangeDateHachubi.CompleteCurrent();
            this.RangeDateHachubi.Exchange();
            this.RangeDateNouki.CompleteCurrent();
            this.RangeDateNouki.Exchange();

            // Checks run in order and stop at the first failure: base checks, then the slip-type
            // check boxes through ErrCheckItem, then CheckKomoku.
            if (base.CheckErr() == false)
            { return false; }

            if (PelrinixMultiCheckBox.ErrCheckItem(true, "出力伝票の指定が正しくありません。") == false)
            { return false; }

            // CheckKomoku reads the classification selectors directly, so unsaved selector changes
            // are checked.
            if (CheckKomoku() == false)
            { return false; }
            
            return true;
        }

        /// <summary>
        /// 「出力項目」ボタンをクリックしたときのイベント
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            // Only the date ranges and the base checks run here, not the slip-type or CheckKomoku
            // checks. Then the form is saved into CurrentCondition and the item dialog opens.
            this.RangeDateHachubi.CompleteCurrent();
            this.RangeDateHachubi.Exchange();
            this.RangeDateNouki.CompleteCurrent();
            this.RangeDateNouki.Exchange();

            if (base.CheckErr() == false)
            { return; }

            // Saving first lets ShowItemSelectDialog work with the values currently on screen.
            RetrieveFormItemValues();

            ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>
        /// 範囲指定クラス参照ボタンクリック時のイベント
        /// </summary>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Chooses the master lookup by the item kind of the clicked range row. Each case
            // copies the dialog status to e.DialogResult and, when a row was picked, writes its
            // code into the clicked control.
            switch (e.KomokuID)
            {
                case KomokuID.SyohinCode:
                    // Product lookup with the GroupKaikei system, the SyohinBeforeAfter2 master
                    // type and the flag off; the picked SyohinCode is written back.
                    var refResult2 = pelrinixRefDialog.ShowSms(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        SakuinSystemType.GroupKaikei,
                        SakuinMasterTypeSms.SyohinBeforeAfter2,
                        OnOffType.Off,
                        "",
                        e.InitializeCode);
                    e.DialogResult = refResult2.DialogStatus;
                    if (refResult2.Target != null)
                    {
                        SetCodeText(e.ClickControl, refResult2.Target.SyohinCode);
                    }
                    break;
                case KomokuID.TantoshaCode:
                // Both item kinds share one ShowEmsb lookup over all departments and write back
                // emsb_kbn.
                case KomokuID.TantoshaCodeNyu:
                    var refResult = pelrinixRefDialog.ShowEmsb(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        e.InitializeCode,
                        BumonOutputType.All);
                    e.DialogResult = refResult.DialogStatus;
                    if (refResult.Target != null)
                    {
                        SetCodeText(e.ClickControl, refResult.Target.emsb_kbn);
                    }
                    break;
                case KomokuID.DenpyoKbCodeUri:
                // Both item kinds share one ShowEmst lookup over all departments and write back
                // emst_kbn.
                case KomokuID.DenpyoKbCodeSir:
                    var refResult3 = pelrinixRefDialog.ShowEmst(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        e.InitializeCode,
                        BumonOutputType.All);
                    e.DialogResult = refResult3.DialogStatus;
                    if (refResult3.Target != null)
                    {
                        SetCodeText(e.ClickControl, refResult3.Target.emst_kbn);
                    }
                    break;
                case KomokuID.TorihikisakiCode:
                    // Uses the Shiresaki master type with a zero short argument and the flag off;
                    // ShiresakiCode is written back.
                    var refResult4 = pelrinixRefDialog.ShowRms(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        SakuinMasterTypeRms.Shiresaki,
                        (short)0,
                        OnOffType.Off,
                        e.InitializeCode,
                        BumonOutputType.All);
                    e.DialogResult = refResult4.DialogStatus;
                    if (refResult4.Target != null)
                    {
                        SetCodeText(e.ClickControl, refResult4.Target.ShiresakiCode);
                    }
                    break;

                // Other item kinds use the base lookup.
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog,e);
                    break;
            }
        }

        /// <summary>
        /// ステータスメッセージ設定
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        protected override void SetStatusMessage(object sender, System.EventArgs e)
        {
            base.SetStatusMessage(sender, e);

            // このメソッドで扱うコントロール
            if (sender.Equals(this.PelrinixLabeledListBox) ||
                sender.Equals(this.RangeDateHachubi) ||
                sender.Equals(this.RangeDateNouki) ||
                sender.Equals(this.PelrinixBunruiItems))
            { return; }
        }

        /// <summary>
        /// 「桁数指定」ボタンをクリックしたときのイベント
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digit dialog edits a controller built from the first condition; LINQ First
            // throws InvalidOperationException if ConditionCollection is empty.
            BES3300Condition firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);

            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK leaves all conditions unchanged; the using block
                // disposes the dialog before any values are copied.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 画面に表示的に操作する出力条件情報への桁数指定情報設定
            this.ReportController.ConditionCollection.ForEach(
                delegate (BES3300Condition condition)
                {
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

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // When any classification selector is set to the group item, an empty code blocks OK:
            // a warning is shown, the field gets focus and CheckValue is cleared.
            if ((int)this.PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.BumonGroup ||
                (int)this.PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.BumonGroup ||
                (int)this.PelrinixBunruiItems.SelectIDBunrui3 == (int)KomokuID.BumonGroup)
            {
                if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    // [$] を入力してください。
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
            }
            
            // A non-empty code is resolved again by the id stored in CurrentCondition, with true
            // as the third argument. A failure keeps the dialog open with focus on the code;
            // success stores the id before the base OK handling.
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText) == false)
            {
                BEBMG bmgmei = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, true);
                if (bmgmei == null)
                { CodeSetBumonGroup.Focus(); this.CheckValue = false; return; }
                this.ReportController.CurrentCondition.BumonGroupId = bmgmei.bmg_id;
            }
            // Reached only when the group checks pass.
            base.ClickOkButton();
        }

        /// <summary>
        /// 合計チェック
        /// </summary>
        /// <remarks>項目集計,項目毎に合計のいずれもなしの場合はエラーとします</remarks>
        /// <returns>チェック結果</returns>
        private bool CheckKomoku()
        {
            // Works on a clone of CurrentCondition, so applying the on-screen keys does not change
            // the live condition.
            BES3300Condition condition = new BES3300Condition();
            condition = this.ReportController.CurrentCondition.Clone();

            var rtn = false;

            // 分類項目を反映
            condition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            condition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            condition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

            // 自社商品（毎項目）
            var isOnSyohinKomoku = condition.InjiTypeSyohin;

            // 毎
            if (isOnSyohinKomoku && condition.IsHacSu)
            { return true; }
            // Returns true as soon as one item qualifies. IsHacSu, IsNyukaSu and IsHacZansu count
            // only when InjiTypeSyohin is set, while IsHacKingaku, IsZei and IsHacZandaka count on
            // their own.
            if (condition.IsHacKingaku)
            { return true; }
            if (condition.IsZei)
            { return true; }
            if (isOnSyohinKomoku && condition.IsNyukaSu)
            { return true; }
            if (isOnSyohinKomoku && condition.IsHacZansu)
            { return true; }
            if (condition.IsHacZandaka)
            { return true; }

            // 別&集計
            if (condition.SysInfo.SyohinKomoku1Gokei == OnOffType.On && condition.IsSKomoku1)
            { return true; }
            // Like the check above, each of the six Komoku flags counts only when its matching
            // Gokei switch in SysInfo is On.
            if (condition.SysInfo.SyohinKomoku2Gokei == OnOffType.On && condition.IsSKomoku2)
            { return true; }
            if (condition.SysInfo.SyohinKomoku3Gokei == OnOffType.On && condition.IsSKomoku3)
            { return true; }
            if (condition.SysInfo.ShireKomoku1Gokei == OnOffType.On && condition.IsRKomoku1)
            { return true; }
            if (condition.SysInfo.ShireKomoku2Gokei == OnOffType.On && condition.IsRKomoku2)
            { return true; }
            if (condition.SysInfo.ShireKomoku3Gokei == OnOffType.On && condition.IsRKomoku3)
            { return true; }

            // Reached when no item qualifies, so rtn is still false and a warning with the report
            // title is shown. Example: InjiTypeSyohin true with only IsHacSu set returns true at
            // the first check, while InjiTypeSyohin false with only IsHacSu set ends here with
            // false.
            if (rtn == false)
            {
                // 出力項目の指定が正しくありません。
                TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", ReportController.Title);
            }

            return rtn;
        }

        /// <summary>
        /// 部門グループコードセットバリデート
        /// </summary>
        /// <returns>バリデート結果</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks the group up by code, with id 0, and passes IsValidate as the third argument.
            BEBMG bmgmei = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bmgmei == null)
            {
                // On failure the code text reverts to the condition's stored code when that is not
                // null; the name text and the saved copies keep their values.
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success the condition, both texts and the saved copies are all set from the same
            // row, which keeps them in step for later restores.
            ReportController.CurrentCondition.BumonGroupId = bmgmei.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bmgmei.bmg_code;
            CodeSetBumonGroup.CodeText = bmgmei.bmg_code;
            m_BumonGroupCode = bmgmei.bmg_code;
            m_BumonGroupMei = bmgmei.bmg_name;
            CodeSetBumonGroup.NameText = bmgmei.bmg_name;

            return true;
        }

        /// <summary>
        /// 部門グループ集計の使用可否を判定し、設定する
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // Example: code text 001 enables the combo; an empty or null code disables it.
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            { LabeledComboBoxBumonGroup.Enabled = false; }
            else
            { LabeledComboBoxBumonGroup.Enabled = true; }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when disposing is true, then lets the base release its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールを生成し、レイアウトを設定します。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.FlowLayoutPanelAggregate = new TormetoFlowLayoutPanel();
            this.LineAggregate = new TormetoLabeledLine();
            this.RangeDateHachubi = new TormetoRangeDate();
            this.RangeDateNouki = new TormetoRangeDate();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.LabeledComboBoxBumonGroup = new TormetoLabeledComboBox();
            this.PelrinixBunruiItems = new PelrinixBunruiItems();
            this.MultiRadioButtonCustomer = new TormetoMultiRadioButton();
            this.tormetoPanel1 = new TormetoPanel();
            this.ButtonOutputItem = new TormetoButton();
            this.ButtonTitle = new TormetoButton();
            this.PelrinixMultiCheckBox = new PelrinixMultiCheckBox();
            this.tormetoFlowLayoutPanel3 = new TormetoFlowLayoutPanel();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(9, 387);
            this.BaseMultiOutputRange.Margin = new Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(647, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(641, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(407, 491);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(503, 491);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(581, 491);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixMultiCheckBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new Padding(12, 9, 12, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(644, 304);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 19;
            this.PelrinixLabeledListBox.LabelBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 232;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 252);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.FlowLayoutPanelAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonCustomer);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(453, 256);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // FlowLayoutPanelAggregate
            // 
            this.FlowLayoutPanelAggregate.AutoSize = true;
            this.FlowLayoutPanelAggregate.Controls.Add(this.LineAggregate);
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeDateHachubi);
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeDateNouki);
            this.FlowLayoutPanelAggregate.Controls.Add(this.CodeSetBumonGroup);
            this.FlowLayoutPanelAggregate.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.FlowLayoutPanelAggregate, true);
            this.FlowLayoutPanelAggregate.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelAggregate.Name = "FlowLayoutPanelAggregate";
            this.FlowLayoutPanelAggregate.Size = new System.Drawing.Size(453, 117);
            this.FlowLayoutPanelAggregate.TabIndex = 0;
            // 
            // LineAggregate
            // 
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.LineAggregate, true);
            this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LineAggregate.Location = new System.Drawing.Point(0, 0);
            this.LineAggregate.Margin = new Padding(0, 0, 3, 1);
            this.LineAggregate.Name = "LineAggregate";
            this.LineAggregate.Size = new System.Drawing.Size(450, 20);
            this.LineAggregate.TabIndex = 0;
            this.LineAggregate.Text = "集計条件(&A)";
            this.LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateHachubi
            // 
            this.RangeDateHachubi.AllowEmpty = true;
            this.RangeDateHachubi.AutoTopMargin = false;
            this.RangeDateHachubi.CalendarStyle = CalendarStyle.Japanese;
            this.RangeDateHachubi.ClientProcess = null;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeDateHachubi, true);
            this.RangeDateHachubi.Holidays = null;
            this.RangeDateHachubi.ImeMode = ImeMode.Disable;
            this.RangeDateHachubi.Location = new System.Drawing.Point(6, 21);
            this.RangeDateHachubi.Margin = new Padding(6, 1, 0, 6);
            this.RangeDateHachubi.MaxLabelLength = 14;
            this.RangeDateHachubi.Name = "RangeDateHachubi";
            this.RangeDateHachubi.RangeGroupBoxText = "発注日";
            this.RangeDateHachubi.RangeGroupBoxVisible = false;
            this.RangeDateHachubi.Size = new System.Drawing.Size(422, 20);
            this.RangeDateHachubi.TabIndex = 1;
            this.RangeDateHachubi.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDateHachubi.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeDateNouki
            // 
            this.RangeDateNouki.AllowEmpty = true;
            this.RangeDateNouki.AutoTopMargin = false;
            this.RangeDateNouki.ClientProcess = null;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeDateNouki, true);
            this.RangeDateNouki.Holidays = null;
            this.RangeDateNouki.ImeMode = ImeMode.Disable;
            this.RangeDateNouki.Location = new System.Drawing.Point(6, 47);
            this.RangeDateNouki.Margin = new Padding(6, 1, 0, 0);
            this.RangeDateNouki.MaxLabelLength = 14;
            this.RangeDateNouki.Name = "RangeDateNouki";
            this.RangeDateNouki.RangeGroupBoxText = "納期";
            this.RangeDateNouki.RangeGroupBoxVisible = false;
            this.RangeDateNouki.Size = new System.Drawing.Size(390, 20);
            this.RangeDateNouki.TabIndex = 2;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = AllowTextFlags.AlphaNumeric;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 72);
            this.CodeSetBumonGroup.Margin = new Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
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
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 97);
            this.LabeledComboBoxBumonGroup.Margin = new Padding(90, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 4;
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 125);
            this.PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = "発注集計表";
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(450, 71);
            this.PelrinixBunruiItems.TabIndex = 0;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonCustomer
            // 
            this.MultiRadioButtonCustomer.AutoTextSize = false;
            this.MultiRadioButtonCustomer.BindingEntity = null;
            this.MultiRadioButtonCustomer.ClientProcess = null;
            this.MultiRadioButtonCustomer.ItemList.Add(new TormetoMultiRadioButton.Item("0", "全発注", 11, ""));
            this.MultiRadioButtonCustomer.ItemList.Add(new TormetoMultiRadioButton.Item("0", "発注残のみ", 15, ""));
            this.MultiRadioButtonCustomer.LabeledLineVisible = true;
            this.MultiRadioButtonCustomer.Location = new System.Drawing.Point(0, 204);
            this.MultiRadioButtonCustomer.Margin = new Padding(0, 9, 0, 0);
            this.MultiRadioButtonCustomer.Name = "MultiRadioButtonCustomer";
            this.MultiRadioButtonCustomer.Size = new System.Drawing.Size(343, 40);
            this.MultiRadioButtonCustomer.TabIndex = 1;
            this.MultiRadioButtonCustomer.TargetProperty = null;
            this.MultiRadioButtonCustomer.Text = "出力対象(&F)";
            this.MultiRadioButtonCustomer.XMargin = 6;
            this.MultiRadioButtonCustomer.YMargin = 6;
            this.MultiRadioButtonCustomer.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(342, 204);
            this.tormetoPanel1.Margin = new Padding(0, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(110, 52);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ButtonOutputItem.Location = new System.Drawing.Point(12, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonTitle.Location = new System.Drawing.Point(12, 30);
            this.ButtonTitle.Margin = new Padding(0, 6, 0, 1);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // PelrinixMultiCheckBox
            // 
            this.PelrinixMultiCheckBox.AutoTextSize = false;
            this.PelrinixMultiCheckBox.ClientProcess = null;
            this.PelrinixMultiCheckBox.FixColumnCount = 22;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.PelrinixMultiCheckBox, true);
            this.PelrinixMultiCheckBox.GroupBoxVisible = false;
            this.PelrinixMultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item("0", "個別発注", 13, "個別発注"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item("0", "一括発注", 13, "一括発注"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item("0", "引当発注", 13, "引当発注"));
            this.PelrinixMultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item("0", "在庫補充", 13, "在庫補充"));
            this.PelrinixMultiCheckBox.LabeledLineVisible = true;
            this.PelrinixMultiCheckBox.Location = new System.Drawing.Point(3, 264);
            this.PelrinixMultiCheckBox.Margin = new Padding(3, 9, 0, 0);
            this.PelrinixMultiCheckBox.Name = "PelrinixMultiCheckBox";
            this.PelrinixMultiCheckBox.ProgramName = "発注集計表";
            this.PelrinixMultiCheckBox.SelectedIndices = new int[0];
            this.PelrinixMultiCheckBox.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.PelrinixMultiCheckBox.Size = new System.Drawing.Size(602, 40);
            this.PelrinixMultiCheckBox.TabIndex = 2;
            this.PelrinixMultiCheckBox.Text = "出力伝票(&K)";
            this.PelrinixMultiCheckBox.XMargin = 6;
            this.PelrinixMultiCheckBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 303);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(0, 0);
            this.tormetoFlowLayoutPanel3.TabIndex = 3;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 547);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Margin = new Padding(9, 8, 9, 8);
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.FlowLayoutPanelAggregate.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
