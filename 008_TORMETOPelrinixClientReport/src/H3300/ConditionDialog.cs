/*
 * Gathers the conditions for the H3300 report: an order-date range, a delivery-date range, a
 * department group code with an aggregation-mode combo box, three classification keys and an
 * output target. It works by overriding hooks of the base report dialog. OnCreateControl fills the
 * classification lists. InitializeFormItemValues copies ReportController.CurrentCondition into the
 * controls, CheckErr and ClickOkButton validate, and RetrieveFormItemValues writes the values
 * back. The department group bypasses that round trip: ValidateCodeSetBumonGroup writes its id and
 * code straight into CurrentCondition. The last accepted code and name are kept in two fields so
 * the handlers can restore them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;
using System.Windows.Forms;
using System.Linq;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H3300
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Last department group code accepted, either loaded during initialization or confirmed by
        /// a lookup. The reference and validating handlers compare against it and restore it when
        /// the input is emptied while a classification key needs a group.
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// Name paired with m_BumonGroupCode and restored into NameText together with it. Only
        /// InitializeFormItemValues and ValidateCodeSetBumonGroup update the two fields, and they
        /// always set both.
        /// </summary>
        private string m_BumonGroupMei = "";
        /// <summary>
        /// Narrows the base controller to this report's ReportController so that CurrentCondition,
        /// SysInfo and GetBumonGroup can be reached. The cast throws InvalidCastException if the
        /// base holds any other controller type.
        /// </summary>
        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// 条件ダイアログのインスタンスを初期化する。
        /// </summary>
        /// <param name="controller">条件ダイアログ起動オブジェクト</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // The designer code also sets properties on controls the base dialog supplies
            // (BaseMultiOutputRange, RadioOutputType and the OK, Cancel and Help buttons). Those
            // controls already exist because the base constructor runs first.
            this.InitializeComponent();
        }

        /// <summary>
        /// 初期化用の値をセットする。
        /// </summary>
        /// <param name="taxs"></param>
        public void Initialize(IEnumerable<BETAX> taxs)
        {
            //税を追加する
            this.BaseMultiOutputRange.InitializeTaxComboBox(taxs, this.ReportController.SysInfo);
        }

        /// <summary>
        /// 入力チェックを行うかどうか
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// タイトルボタンをクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Hands the title list box to the base-class title handling.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 出力項目ボタンをクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // Goes to the ClickOutputItemButton override below, which commits both date ranges and
            // runs the base checks before the item dialog opens.
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// 選択が変更された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lets the base class react to a new selection in the title list box.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// ステータス行の設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Only forwards to the base. The designer binds the Enter events of the list box, date
            // ranges, classification items and radio groups to this method.
            base.SetStatusMessage(sender, e);
        }

        #region 部門グループ
        /// <summary>
		/// コード指定項目ボタンのクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Builds the lookup controller from the controller's system and client info.
            PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            // Opens the department group lookup, anchored to the code set and its refer button and
            // seeded with the current code text.
            var refResult = refController.ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
            // A cancelled dialog, or one closed without a selected group, reaches the else branch
            // and sets e.Cancel.
            if (refResult.DialogStatus != DialogResult.Cancel && refResult.Target != null)
            {
                // Picking the group that is already held restores its code and name from the
                // fields and returns with e.Cancel left false, without another lookup.
                if (m_BumonGroupCode == refResult.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }
                else if (!ValidateCodeSetBumonGroup(refResult.Target.BumonGroupCode))
                {
                    // A different group goes through ValidateCodeSetBumonGroup, which stores its
                    // id, code and name on success. Failure cancels the event.
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// コード指定項目のTextChanged時に呼び出す処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Keeps the aggregation combo box enabled only while code text is present.
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// コード指定項目の値が確定された時に呼び出されるイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクト</param>
        /// <param name="e">イベントのデータを格納しているオブジェクト</param>
        void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // Trailing spaces are dropped before any comparison, so "001  " is treated as "001".
            string newValue = this.CodeSetBumonGroup.CodeText.TrimEnd();
            // IsValidate is true only for the Validating trigger. Only that trigger shows a
            // message or sets e.Cancel. Other triggers still reach the lookup, but IsValidate
            // passes false to GetBumonGroup.
            if (e.Trigger == TORMETO.Controls.ValidatingTrigger.Validating)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }
            // The group code is required only when one of the three classification slots is set to
            // H3300_BumonGroupCode.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.H3300_BumonGroupCode ||
                this.PelrinixBunruiItems.SelectIDBetu == KomokuID.H3300_BumonGroupCode ||
                this.PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.H3300_BumonGroupCode)
            {
                // Required but empty: the Validating trigger warns and cancels, while other
                // triggers fall through silently to the restore below.
                if (string.IsNullOrEmpty(newValue))
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                        e.Cancel = true;
                    }
                    // Puts back the last accepted code and name whatever the trigger, so a
                    // required field is not left blank.
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    SetBumonGroupCalcEnabled();
                    // Every exit path resets IsValidate to false. A later lookup from the
                    // reference handler therefore passes false to GetBumonGroup.
                    this.IsValidate = false;
                    return;
                }
            }
            // Code unchanged from the condition: only the name is refreshed and no lookup runs.
            // For example, if the condition holds "" and the box is cleared while no key requires
            // a group, this branch returns.
            if (this.ReportController.CurrentCondition.BumonGroup == newValue)
            {
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                SetBumonGroupCalcEnabled();
                this.IsValidate = false;
                return;
            }
            // ValidateCodeSetBumonGroup is evaluated first, so the lookup and its side effects
            // happen for every trigger. Only the Validating trigger turns a failure into e.Cancel.
            if (!ValidateCodeSetBumonGroup(newValue) && this.IsValidate)
            {
                e.Cancel = true;
            }
            // Runs after the lookup so the combo state matches code text that
            // ValidateCodeSetBumonGroup may have rewritten.
            SetBumonGroupCalcEnabled();
            this.IsValidate = false;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void OnCreateControl()
        {
            // Fills the three classification slots from the controller's Key1, Key2 and Key3 ID
            // lists.
            this.PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(ReportController.Key3IDList, ReportController.SysInfo);
            // The classification control receives the program id from the controller.
            this.PelrinixBunruiItems.ProgramID = ReportController.ProgramId;

            // Replaces the designer's LimitLength of 6 with the system's department digit count.
            this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            // IME mode for the code box comes from the controller's per-item settings.
            this.CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            //タイトル文字の設定
            this.TitleNameSet(this.PelrinixLabeledListBox);
            //基本クラスのOnCreateControlを呼び出します
            base.OnCreateControl();
        }
        /// <summary>
        /// 各項目の入力値を初期化する。  
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base items are loaded first, then this report's own fields.
            base.InitializeFormItemValues();

            //RangeDateOrderの各値を受注日にセットする
            this.RangeDateOrder.CalendarStyle = ReportController.SysInfo.Nengo;
            // Both date ranges use the same first-focus setting from the controller.
            this.RangeDateOrder.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            // Dates are held as integer values in the condition.
            this.RangeDateOrder.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDateOrder.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            //RangeDateQuoteの各値を納期にセットする
            this.RangeDateQuote.CalendarStyle = ReportController.SysInfo.Nengo;
            this.RangeDateQuote.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateQuote.FromIntDate = ReportController.CurrentCondition.NokiDateFrom;
            this.RangeDateQuote.ToIntDate = ReportController.CurrentCondition.NokiDateTo;

            // Cleared before the lookup so no trigger state from an earlier validation is carried
            // over.
            this.IsValidate = false;
            // Looks the group up by its stored id with an empty code and false as the last
            // argument. Null means no usable group, and all four stores are cleared.
            BEBMG item = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
            if (item == null)
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;
                // Setting the id to 0 and the code to empty keeps the condition matched to the
                // empty box, so the comparison in the validating handler sees "" on both sides.
                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;
                this.m_BumonGroupCode = string.Empty;
                this.m_BumonGroupMei = string.Empty;
            }
            else
            {
                // When the group is found, the control, the condition and the two fields receive
                // the same code and name. This sets the baseline used for later restores.
                this.CodeSetBumonGroup.CodeText = item.bmg_code;
                this.CodeSetBumonGroup.NameText = item.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = item.bmg_id;
                ReportController.CurrentCondition.BumonGroup = item.bmg_code;
                this.m_BumonGroupCode = item.bmg_code;
                this.m_BumonGroupMei = item.bmg_name;
            }
            // The numeric value of BumonGroupCalcType is used as the combo index, and
            // RetrieveFormItemValues casts it back. The designer's item order (主担当部門, then 担当部門)
            // must therefore stay aligned with the enum.
            this.LabeledComboBoxBumonGroup.SelectedIndex = (int)ReportController.CurrentCondition.BumonGroupCalc;
            // The combo starts disabled when no group was loaded.
            SetBumonGroupCalcEnabled();

            //分類条件
            this.PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            // The three classification selections are restored from Key1 to Key3.
            this.PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = ReportController.CurrentCondition.Key3;

            // 出力対象
            this.MultiRadioButtonOutputTarget.SelectedIndex = (int)ReportController.CurrentCondition.OutputOrderType;
        }
        /// <summary>
        /// 各項目の入力を取得する。  
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base class collects its own items first.
            base.RetrieveFormItemValues();

            //受注日の入力を確定する
            this.RangeDateOrder.CompleteCurrent();
            // CompleteCurrent commits any edit in progress and Exchange runs before FromIntDate
            // and ToIntDate are read, so the condition gets the values the control has finalized.
            this.RangeDateOrder.Exchange();

            //納期の入力を確定する
            this.RangeDateQuote.CompleteCurrent();
            this.RangeDateQuote.Exchange();

            //RangeDateOrderを受注日にセットする
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDateOrder.FromIntDate;
            // The order-date range maps to CalcDateFrom and CalcDateTo.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDateOrder.ToIntDate;

            //RangeDateQuoteを納期にセットする
            this.ReportController.CurrentCondition.NokiDateFrom = this.RangeDateQuote.FromIntDate;
            // The delivery-date range maps to NokiDateFrom and NokiDateTo.
            this.ReportController.CurrentCondition.NokiDateTo = this.RangeDateQuote.ToIntDate;

            // Only the aggregation mode is written here. The department group id and code were
            // already put into the condition by ValidateCodeSetBumonGroup.
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)LabeledComboBoxBumonGroup.SelectedIndex;

            //分類条件
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            // Key1 to Key3 receive the three classification selections.
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

            // 出力対象
            this.ReportController.CurrentCondition.OutputOrderType = (AcceptOrderType)MultiRadioButtonOutputTarget.SelectedIndex;

        }
        /// <summary>
        /// 各項目のエラーチェック        
        /// </summary>
        /// <returns>エラーが存在する場合はfalse</returns>
        protected override bool CheckErr()
        {
            // Becomes false if the base check fails or no output item qualifies.
            bool checkvalue = true;

            //受注日の入力を確定する
            this.RangeDateOrder.CompleteCurrent();
            // Commits both date ranges the same way RetrieveFormItemValues does, so the base
            // checks see finalized dates.
            this.RangeDateOrder.Exchange();

            //納期の入力を確定する
            this.RangeDateQuote.CompleteCurrent();
            this.RangeDateQuote.Exchange();

            // The output-item check runs only after the base check passes.
            if (base.CheckErr())
            {
                checkvalue = this.CheckKomoku();
            }
            else
            {
                checkvalue = false;
            }
            return checkvalue;
        }
        /// <summary>
        /// 出力項目のチェック
        /// </summary>
        /// <returns>正しい場合はTrueを返す</returns>
        private bool CheckKomoku()
        {
            // The checks work on a clone of CurrentCondition, so writing the on-screen keys into
            // it leaves the live condition unchanged.
            BEH3300Condition condition = new BEH3300Condition();
            condition = this.ReportController.CurrentCondition.Clone();
            bool checkValue = false;
            //分類
            condition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            // The clone receives the keys currently selected on screen.
            condition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            condition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

            // System flag that lets cost, gross profit and rate items count.
            bool isAriariekiUser = condition.SysInfo.IsArariekiUser;
            // Flag that lets quantity items (order, shipped and remaining quantity) count.
            bool isInjiTypeSyohin = condition.InjiTypeSyohin;

            // Returns true as soon as one output item is both selected and allowed. For example,
            // IsJucKingaku alone passes, while IsJucSu passes only when InjiTypeSyohin is also
            // set.
            if (isInjiTypeSyohin && condition.IsJucSu)
            {
                return true;
            }
            if (condition.IsJucKingaku)
            {
                return true;
            }
            if (condition.IsZei)
            {
                return true;
            }
            if (isAriariekiUser && condition.IsGenka)
            {
                return true;
            }
            if (isAriariekiUser && condition.IsArari)
            {
                return true;
            }
            if (isAriariekiUser && condition.IsRitu)
            {
                return true;
            }
            if (isInjiTypeSyohin && condition.IsSyukkaSu)
            {
                return true;
            }
            if (isInjiTypeSyohin && condition.IsJucZansu)
            {
                return true;
            }
            if (condition.IsJucZandaka)
            {
                return true;
            }
            // Each of the six user-defined items counts only when the system switch for its total
            // is On.
            if (condition.SysInfo.SyohinKomoku1Gokei == OnOffType.On && condition.IsSKomoku1)
            {
                return true;
            }
            if (condition.SysInfo.SyohinKomoku2Gokei == OnOffType.On && condition.IsSKomoku2)
            {
                return true;
            }
            if (condition.SysInfo.SyohinKomoku3Gokei == OnOffType.On && condition.IsSKomoku3)
            {
                return true;
            }
            if (condition.SysInfo.UriageKomoku1Gokei == OnOffType.On && condition.IsUKomoku1)
            {
                return true;
            }
            if (condition.SysInfo.UriageKomoku2Gokei == OnOffType.On && condition.IsUKomoku2)
            {
                return true;
            }
            if (condition.SysInfo.UriageKomoku3Gokei == OnOffType.On && condition.IsUKomoku3)
            {
                return true;
            }
            // Reaching this point means no item qualified. checkValue is still false, so the
            // message is shown and false is returned.
            if (!checkValue)
            {
                TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", this.ReportController.Title);
            }
            return checkValue;
        }
        /// <summary>
        /// 出力項目ボタンのクリック
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            //受注日の入力を確定する
            this.RangeDateOrder.CompleteCurrent();
            // Commits both date ranges before the base check.
            this.RangeDateOrder.Exchange();

            //納期の入力を確定する
            this.RangeDateQuote.CompleteCurrent();
            this.RangeDateQuote.Exchange();

            // Only the base check runs here, not CheckKomoku. The item selection dialog can
            // therefore open even when no output item is chosen yet.
            if (base.CheckErr())
            {
                //画面の表示文言のための入力値を受け取る
                this.RetrieveFormItemValues();
                // フォームを渡して出力項目の選択ダイアログを表示する
                this.ReportController.ShowItemSelectDialog(this);
            }
        }

        /// <summary>
        /// Handles the refer button of range rows in BaseMultiOutputRange for the Key3 items listed
        /// and passes every other item to the base. In each case a lookup opens, its DialogStatus
        /// is copied into e.DialogResult, and the chosen code is written into the clicked control
        /// when a target comes back.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            switch (e.KomokuID)
            {
                case KomokuID.H3300_Key3_ShohinCode:
                    // Product lookup, seeded with the code already typed.
                    var item20Result = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton, SakuinSystemType.Konpo, SakuinMasterTypeSms.Syohin, OnOffType.Off, string.Empty, e.InitializeCode);
                    e.DialogResult = item20Result.DialogStatus;
                    // With no target, the code text is left untouched, but e.DialogResult is still
                    // set.
                    if (item20Result.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, item20Result.Target.SyohinCode);
                    }
                    break;
                case KomokuID.H3300_Key3_TorihikisakiCode:
                    // Customer lookup, seeded with the typed code.
                    var item10Result = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.Torihikisaki, (short)0, OnOffType.Off, e.InitializeCode, BumonOutputType.Shimebi);
                    e.DialogResult = item10Result.DialogStatus;
                    if (item10Result.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, item10Result.Target.TokuisakiCode);
                    }
                    break;
                // These two item IDs share the same lookup and the same kbn field.
                case KomokuID.H3300_Key3_EmsMasterShohinKbnCode:
                case KomokuID.H3300_Key3_EmsMasterShikakariKbnCode:
                    var item51Result = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Shimebi);
                    e.DialogResult = item51Result.DialogStatus;
                    if (item51Result.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, item51Result.Target.emsb_kbn);
                    }
                    break;
                // These two item IDs share the same lookup and the same kbn field.
                case KomokuID.H3300_Key3_EmsTorihikiKbnCode:
                case KomokuID.H3300_Key3_EmsShohinKbnCode:
                    var item41Result = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Shimebi);
                    e.DialogResult = item41Result.DialogStatus;
                    if (item41Result.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, item41Result.Target.emst_kbn);
                    }
                    break;

                // Any other item ID is passed on unchanged.
                default:
                    //指定したｺﾝﾄﾛｰﾙ以外は基底ｸﾗｽ
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog is seeded from the first condition. First() throws
            // InvalidOperationException if the collection is empty.
            BEH3300Condition firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (var form = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK returns with every condition unchanged. The controller
                // is declared outside the using block, so its Condition can still be read after
                // the form is disposed.
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // Copies the same display and width settings into every condition in the collection,
            // so they all end up with the values edited in the dialog.
            this.ReportController.ConditionCollection.ForEach(condition =>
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
                condition.ChokusosakiDisplayDigits = controller.Condition.ChokusosakiDisplayDigits;
                condition.ChokusosakiWidthDigits = controller.Condition.ChokusosakiWidthDigits;
                condition.ProjectDisplayDigits = controller.Condition.ProjectDisplayDigits;
                condition.ProjectWidthDigits = controller.Condition.ProjectWidthDigits;
                condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
            });
        }

        /// <summary>
        /// OKボタンクリック時のチェック処理
        /// </summary>		
        protected override void ClickOkButton()
        {
            // Same requirement as the validating handler: if any classification slot is set to the
            // group code, the code box must not be empty.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.H3300_BumonGroupCode ||
                this.PelrinixBunruiItems.SelectIDBetu == KomokuID.H3300_BumonGroupCode ||
                this.PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.H3300_BumonGroupCode)
            {
                // Unlike the validating handler, this check does not trim, so whitespace-only text
                // is not treated as empty here.
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    // Marks the check as failed and returns before base.ClickOkButton runs.
                    base.CheckValue = false;
                    return;
                }
            }
            // A non-empty code is confirmed again before OK completes.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // Looks the group up by the stored BumonGroupId with true as the last argument,
                // not by the text. It depends on validation having kept the id matched to the code
                // text.
                var hb = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (hb == null)
                {
                    // No group found: focus returns to the code box and OK stops.
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
                else
                {
                    // The condition keeps the id returned by the lookup.
                    this.ReportController.CurrentCondition.BumonGroupId = hb.bmg_id;
                }
            }

            // Reached when no group is required and the box is empty, or when the stored group was
            // confirmed.
            base.ClickOkButton();
        }

        /// <summary>
        /// Looks the group up by code with id 0 and passes IsValidate as the last argument.
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            BEBMG hb = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            //入力がなかった場合
            if (hb == null)
            {
                // On failure the code text is reset to the condition's code when that is not null.
                // The name and both fields stay as they were, and the method returns false.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success the condition, the control and the two fields are all updated together.
            // Later unchanged-value checks in both handlers then return early.
            this.ReportController.CurrentCondition.BumonGroupId = hb.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = hb.bmg_code;
            this.CodeSetBumonGroup.CodeText = hb.bmg_code;
            this.m_BumonGroupCode = hb.bmg_code;
            this.m_BumonGroupMei = hb.bmg_name;
            this.CodeSetBumonGroup.NameText = hb.bmg_name;

            return true;
        }

        /// <summary>
        /// Enabled exactly when the code text is not empty. Because nothing is trimmed here,
        /// whitespace-only text enables the combo box.
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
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
