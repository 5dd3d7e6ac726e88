/*
 * Shows the condition dialog for one report. The user picks sales or purchase slips, a date range,
 * a department-group code and two classification items, named by the control's titles 毎 and 別.
 * InitializeFormItemValues copies the controller's CurrentCondition into the controls, and
 * RetrieveFormItemValues copies the control values back. CheckErr and ClickOkButton reject bad
 * item combinations and missing or unknown department groups before the base class's OK handling
 * runs. The last accepted department-group code and name are kept in two private fields. The
 * validating handlers restore those values when input is blank or unchanged, and the IsValidate
 * flag marks a validation started by the OK trigger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.C4300
{
	/// <summary>
	/// 商品別月推移表の条件ダイアログクラスです。
	/// </summary>
	internal class ConditionDialog : PelrinixReportConditionDialogBase
	{
        #region フィールド //

        /// <summary>
        /// コンポーネントを格納するコレクションです。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region コンストラクタ //

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <remarks>ConditionDialogのインスタンスを初期化します。</remarks>
        /// <param name="controller">コントローラ</param>
        public ConditionDialog( ReportController controller)
            : base(controller)
        {
            // Builds the designer controls after the base constructor has stored the controller,
            // which the ReportController property later reads back.
            this.InitializeComponent();
        }       

        #endregion

        #region プロパティ //

        #region 対象伝票
        /// <summary>
        /// 対象伝票のデータセット対象を返します。
        /// </summary>
        /// <value>売上伝票の場合はDenpyoTarget.Uriage、仕入伝票の場合はDenpyoTarget.Shireです。</value>
        private DenpyoTarget DenpyoTarget
        {
            get
            {
                // Maps radio index 0 to sales and every other index, including -1 when nothing is
                // selected, to purchase. So any later change to the button order also changes this
                // mapping.
                return this.MultiRadioButtonTargetDenpyo.SelectedIndex == 0 ? DenpyoTarget.Uriage : DenpyoTarget.Shire;
            }
        }
        #endregion

        /// <summary>
        /// 詳細データ用の対象伝票日付ラベルの文字列を返します。
        /// </summary>
        /// <value>売上伝票の場合”売上日”を、仕入伝票の場合”仕入日”を返します</value>
        private string DateLabel
        {
            get
            {
                // Because the label follows DenpyoTarget, it is read again whenever the radio
                // selection changes, so the date caption always matches the chosen slip type.
                return this.DenpyoTarget == TORMETO.Pelrinix.BusinessEntity.DenpyoTarget.Uriage ? "売上日" : "仕入日";
            }
        }

        /// <summary>
        /// ReportControllerクラスのインスタンスを返します。
        /// </summary>
        /// <value>ReportControllerクラスのインスタンスを返します。</value>
        private ReportController ReportController
        {
            get
            {
                // Narrows the base class's controller to this report's controller type. That gives
                // access to members such as ConditionCollection, GetKey3 and GetBumonGroup.
                return (ReportController)base.ReportController;
            }
        }

        #endregion

        #region 部門グループ ////////////////////////////////////////

        /// <summary>
        /// Last department-group code and name accepted by a lookup. The reference and validating
        /// handlers put these back into CodeSetBumonGroup when the user clears the code or picks
        /// the same group again. ValidateCodeSetBumonGroup and InitializeFormItemValues are the
        /// only places that update them.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";
        #endregion
        #region 検証

        #region 検証フラグ

        /// <summary>
        /// Validate
        /// </summary>
        public bool IsValidate
        {
            // True only while CodeTextValidating2 runs with the OK trigger.
            // ValidateCodeSetBumonGroup passes it to GetBumonGroup, and that handler resets it to
            // false on each of its three exits.
            get;
            set;
        }

        #endregion

        #region CreateControl

        /// <summary>
        /// ダイアログ表示時や帳票設定変更時に発生するイベントです。
        /// </summary>
        protected override void OnCreateControl()
        {
            // Replaces the designer's fixed LimitLength of 6 with the department code length from
            // the system settings, and sets the IME mode from the controller's item settings.
            this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;


            // 毎分類項目・分類項目別リストボックスの作成
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, ReportController.SysInfo);
            // Fills both classification lists from the controller's key ID lists, with the system
            // settings, before base.OnCreateControl runs.
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;

            // タイトル欄に帳票名を設定する
            base.TitleNameSet(this.pelrinixLabeledListBox);

            // Called last, so the base class sees the department-group limits, classification
            // lists and title already set.
            base.OnCreateControl();
        }

        #endregion

        /// <summary>
        /// Formのロード通知を受信して、
        /// ダイアログのパラメータ初期化処理を行います。
        /// </summary>
        /// <param name="e">システムから渡されるイベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs the base load first, then enables the slip-target buttons according to the
            // setup state. Setup states not listed here leave both buttons as the base load left
            // them.
            base.OnLoad(e);

            // システムパラメータにより、対象伝票の初期値を決める
            switch (this.ReportController.SysInfo.SetupState)
            {
                // For these two setup states the sales button (index 0) is disabled and the
                // purchase button stays enabled.
                case TORMETO.Pelrinix.BusinessEntity.SetupState.SMALL: // 請求＋支払いプライス
                case TORMETO.Pelrinix.BusinessEntity.SetupState.STANDARD: // 商魂ＡＢＣ
                    this.MultiRadioButtonTargetDenpyo.RadioButtons[0].Enabled = false;
                    this.MultiRadioButtonTargetDenpyo.RadioButtons[1].Enabled = true;
                    break;
                // For these two states the reverse applies: sales stays enabled and purchase
                // (index 1) is disabled.
                case TORMETO.Pelrinix.BusinessEntity.SetupState.BC: // 商魂Ｂ・Ｃ
                case TORMETO.Pelrinix.BusinessEntity.SetupState.TKP: // 商魂単機能プライス
                    this.MultiRadioButtonTargetDenpyo.RadioButtons[0].Enabled = true;
                    this.MultiRadioButtonTargetDenpyo.RadioButtons[1].Enabled = false;
                    break;
            }
        }

        #region 初期化

        /// <summary>
        /// フォームの各項目に初期値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are set first; the report-specific controls below then overwrite or
            // add to them.
            base.InitializeFormItemValues();

            // 締日カレンダーのスタイル設定
            RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Date calendar style and first focused item come from system and input-date settings,
            // not from the saved condition.
            RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // 日付
            RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // The range is stored as integer dates in the condition and read back the same way by
            // RetrieveFormItemValues.
            RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            // Sets the caption from the slip target before the radio index is loaded from the
            // condition further down. The SelectedValueChanged handler then updates it again if
            // that index changes.
            RangeDate.RangeGroupBoxText = this.DateLabel;


            // Clears the flag so a validation that runs later does not start out looking as if OK
            // triggered it.
            this.IsValidate = false;


            // 部門
            // 部門グループコード
            BEBMG bebmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            // Looks the saved group up by ID only, with an empty code and the flag false. If it is
            // not found, the control, the condition (ID 0, empty code) and both private fields are
            // all cleared, so they agree.
            if (bebmg == null)
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                // If found, the same code and name go into the control, the condition and the
                // private fields. Later "unchanged" checks compare against these.
                this.CodeSetBumonGroup.CodeText = bebmg.bmg_code;
                this.CodeSetBumonGroup.NameText = bebmg.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bebmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bebmg.bmg_code;
                m_BumonGroupCode = bebmg.bmg_code;
                m_BumonGroupMei = bebmg.bmg_name;
            }

            // 分類項目
            this.PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            // The saved 別 item is restored alongside the 毎 item. ProgramID is then set from
            // ClientInfo.
            this.PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.ProgramID = ReportController.ClientInfo.ProgramId;

            // 対象伝票
            this.MultiRadioButtonTargetDenpyo.SelectedIndex = (int)this.ReportController.CurrentCondition.DenpyoTarget;
        }

        #endregion

        #region フォームから条件を取得
        /// <summary>
        /// フォームの入力インターフェース設定から、条件値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();


            // 売上日
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            // Copies the integer date range back into the condition, as InitializeFormItemValues
            // read it.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            // 分類項目
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            // Key3 is not chosen in the form; the controller derives it from the 別 item and the
            // current slip target. That is why DenpyoTarget must be resolved from the radio
            // buttons at this point.
            this.ReportController.CurrentCondition.Key3 = this.ReportController.GetKey3(this.PelrinixBunruiItems.SelectIDBetu, this.DenpyoTarget);

            //対象伝票
            this.ReportController.CurrentCondition.DenpyoTarget = this.DenpyoTarget;
        }
        #endregion

        #region 出力項目設定ボタンClick

        /// <summary>
        /// 「出力項目設定」ボタンのクリック処理を行います。
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            // 閉じる処理
            this.RangeDate.CompleteCurrent();
            // Both RangeDate calls run before RetrieveFormItemValues, so the condition given to
            // the output-item dialog reflects the date control after those calls.
            // ShowItemSelectDialog then receives this dialog as owner.
            this.RangeDate.Exchange();

            // フォームの値で、条件クラスを更新
            this.RetrieveFormItemValues();

            // 出力項目の参照ダイアログを呼び出す
            this.ReportController.ShowItemSelectDialog(this);
        }

        #endregion
        #region 決定時のエラーチェック

        /// <summary>
        /// 集計項目の入力チェックを行います。
        /// </summary>
        /// <returns>エラーがあるかどうか</returns>
        protected override bool CheckErr()
        {
            // The slip target picks which rule set applies. A true result means the combination is
            // not allowed.
            bool retVal = false;
            if (this.DenpyoTarget == TORMETO.Pelrinix.BusinessEntity.DenpyoTarget.Uriage)
            {
                // 対象伝票：売上の場合分類項目チェック
                retVal = this.CheckErrorUriage();
            }
            else
            {
                // 対象伝票：仕入の場合分類項目チェック
                retVal = this.CheckErrorShire();
            }

            // 集計対象と分類項目の組み合わせが不正のときのエラーメッセージ表示
            if (retVal == true)
            {
                // On a bad combination, shows the message and returns false without running
                // base.CheckErr.
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "集計対象と分類項目の組み合わせが正しくありません。", ReportController.ClientInfo.Caption);
                return false;
            }

            // Reached only when the classification combination passed, so the base checks run only
            // after this one.
            return base.CheckErr();
        }

        /// <summary>
        /// 対象伝票が売上の時の分類チェックです。
        /// </summary>
        /// <returns>
        /// 分類項目と対象伝票がありえない組み合わせだった場合【true】
        /// </returns>
        private bool CheckErrorUriage()
        {
            // 別は仕入先以外、毎は仕入先の属性項目以外
            TORMETO.Pelrinix.BusinessEntity.KomokuID komokuID = this.PelrinixBunruiItems.SelectIDGoto;
            // For sales slips, a 別 item equal to ShiresakiCode is rejected outright.
            if (this.PelrinixBunruiItems.SelectIDBetu == TORMETO.Pelrinix.BusinessEntity.KomokuID.ShiresakiCode)
            {
                return true;
            }
            // Rejects a 毎 item strictly above ShiresakiCode and up to ShiresakiCode + 5. For
            // example, ShiresakiCode + 1 through + 5 fail, while ShiresakiCode itself or + 6
            // passes this test.
            if (komokuID > TORMETO.Pelrinix.BusinessEntity.KomokuID.ShiresakiCode
                && komokuID <= TORMETO.Pelrinix.BusinessEntity.KomokuID.ShiresakiCode + 5)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 対象伝票が仕入れのチェックをします。
        /// </summary>
        /// <returns>
        /// 分類項目と対象伝票がありえない組み合わせだった場合【true】
        /// </returns>
        private bool CheckErrorShire()
        {
            // 別は得意先以外、毎は得意先の属性項目以外
            TORMETO.Pelrinix.BusinessEntity.KomokuID komokuID = this.PelrinixBunruiItems.SelectIDGoto;
            // For purchase slips the same rule applies with TokuisakiCode: a 別 item equal to it is
            // rejected.
            if (this.PelrinixBunruiItems.SelectIDBetu == TORMETO.Pelrinix.BusinessEntity.KomokuID.TokuisakiCode)
            {
                return true;
            }
            // Rejects 毎 items in TokuisakiCode + 1 through TokuisakiCode + 5; TokuisakiCode itself
            // passes this test.
            if (komokuID > TORMETO.Pelrinix.BusinessEntity.KomokuID.TokuisakiCode
                && komokuID <= TORMETO.Pelrinix.BusinessEntity.KomokuID.TokuisakiCode + 5)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region ステータスメッセージ

        /// <summary>
        /// ステータスメッセージを設定する処理を行います。
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">システムから渡されるイベント引数</param>
        protected override void SetStatusMessage(object sender, System.EventArgs e)
        {
            // The base message is set first. For the title list, the date range and the
            // department-group code set, it is then cleared to an empty string; other senders keep
            // the base message.
            base.SetStatusMessage(sender, e);

            if (sender.Equals(this.pelrinixLabeledListBox))
            {
                this.StatusMessage = "";
                return;
            }

            if (sender.Equals(this.RangeDate))
            {
                this.StatusMessage = "";
                return;
            }

            if (sender.Equals(this.CodeSetBumonGroup))
            {
                this.StatusMessage = "";
                return;
            }
        }
        #endregion

        #region OutputDigitsDialog
        /// <summary>
        /// 表示桁数設定ボタンをクリックした時の動作を行います。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // Only the first condition seeds the digits dialog. First() throws
            // InvalidOperationException if ConditionCollection is empty.
            TORMETO.Pelrinix.BusinessEntity.BEC4300Condition firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (PelrinixOutputDigitsDialog ofd = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK returns without touching the conditions. The dialog is
                // disposed when the using block ends, but the controller still holds the edited
                // values used below.
                if (ofd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // Copies the six digit settings from the dialog's condition into each condition in the
            // collection, including the first, so all of them share the same values.
            this.ReportController.ConditionCollection.ForEach(
                delegate(BEC4300Condition condition)
                {
                    condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                    condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                    condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                    condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                    condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                    condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                    
                });
        }


        #endregion

        #endregion

        #region コード入力

        #region 部門グループ

        /// <summary>
        /// 決定ボタンの処理をします。
        /// </summary>
        protected override void ClickOkButton()
        {
            // 毎が部門グループで部門グループ未入力の場合はエラー
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode
                && string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // 部門グループコードで値ダイアログ
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"),
                    ReportController.Caption);
                // Focus returns to the code set and CheckValue is set false. Returning here skips
                // base.ClickOkButton.
                this.CodeSetBumonGroup.Focus();
                CheckValue = false;
                return;
            }

            // When a code is present, the group is looked up again by the condition's stored
            // BumonGroupId, this time with the flag true.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // 部門グループ変更あり
                BEBMG bebmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);

                // A failed lookup also focuses the code set, sets CheckValue false and skips the
                // base OK handling.
                if (bebmg == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }

                // Only the ID is refreshed here; the code and name were already set by the
                // validating handlers.
                this.ReportController.CurrentCondition.BumonGroupId = bebmg.bmg_id;
            }

            // Reached only when the department-group checks passed, or when no code is entered and
            // 毎 is not the department group.
            base.ClickOkButton();
        }
        #endregion

        #region 参照ボタン

        /// <summary>
        /// 範囲指定コード設定UserControlで、「参照ボタン」がクリックされた時、実行される処理を行います。
        /// </summary>
        /// <param name="pelrinixRefDialog">部品専用の参照ダイアログのControllerのインスタンス</param>
        /// <param name="e">参照ダイアログの呼出し情報</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // The event's KomokuID is compared as a short. Four IDs open their own reference
            // dialogs here; every other ID goes to the base class.
            switch ((short)e.KomokuID)
            {
                case (short)TORMETO.Pelrinix.BusinessEntity.KomokuID.TokuisakiCode:
                    //得意先参照ダイアログ呼出し
                    PelrinixRefResult<BESakuinTms> tokuisakiResult = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton,
                        SakuinMasterTypeTms.TokuisakiCode, 0, OnOffType.ON, e.InitializeCode, BumonOutputType.ALL);
                    // The dialog status is always copied back to e. The clicked control's code is
                    // written only when a record was chosen.
                    e.DialogResult = tokuisakiResult.DialogStatus;
                    if (tokuisakiResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, tokuisakiResult.Target.TokuisakiCode);
                    }
                    break;

                case (short)TORMETO.Pelrinix.BusinessEntity.KomokuID.ShiresakiCode:
                    //仕入先参照ダイアログ呼出し
                    PelrinixRefResult<BESakuinRms> shiresakiResult = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange, e.ReferButton,
                        SakuinMasterTypeRms.ShiresakiCode, 0, OnOffType.ON, e.InitializeCode, BumonOutputType.ALL);
                    e.DialogResult = shiresakiResult.DialogStatus;
                    if (shiresakiResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, shiresakiResult.Target.ShiresakiCode);
                    }
                    break;

                // Same pattern with the ShowEmsb reference: the status is copied to e, and
                // emsb_kbn is written only when Target is not null.
                case (short)TORMETO.Pelrinix.BusinessEntity.KomokuID.NyukinKubun:
                    //入金先参照ダイアログ呼出し
                    PelrinixRefResult<BEEMSB> bankResult = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.ALL);
                    e.DialogResult = bankResult.DialogStatus;
                    if (bankResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, bankResult.Target.emsb_kbn);
                    }	
                    break;

                case (short)TORMETO.Pelrinix.BusinessEntity.KomokuID.ShiharaiKubun:
                    //支払先参照ダイアログ呼出し
                    PelrinixRefResult<BEEMST> bankTouResult = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.ALL);
                    e.DialogResult = bankTouResult.DialogStatus;
                    if (bankTouResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, bankTouResult.Target.emst_kbn);
                    }
                    break;

                // Any KomokuID not handled above uses the base class's reference behaviour.
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }
        #endregion
        #endregion

        #region イベント

        #region タイトル
        /// <summary>
        /// タイトルボタンをクリックすると、タイトル一覧から選択したタイトルを設定します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // The base class does the title selection, using the title list box.
            this.ClickTitleButton(this.pelrinixLabeledListBox);
        }
        #endregion

        #region 帳票選択の切り替え
        /// <summary>
        /// リストボックスで選択された帳票の切り替えを行います。
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pelrinixLabeledListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The base class switches the selected report using the title list box.
            this.SelectedIndexChangedTitlesLabeledListBox(this.pelrinixLabeledListBox);
        }
        #endregion

        #region 集計対象ボタン選択変更
        /// <summary>
        /// 集計対象ボタンの選択が変更されると、日付ラベルを切り替えます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiRadioButtonTargetDenpyo_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Keeps the date caption in step with the slip target each time the radio selection
            // changes.
            this.RangeDate.RangeGroupBoxText = this.DateLabel;
        }
        #endregion

        #region 出力項目設定ボタンクリック
        /// <summary>
        ///「出力項目設定」ボタンがクリックされをした時に起こるイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOutputItem_Click(object sender, System.EventArgs e)
        {
            // Shares the same path as the overridden ClickOutputItemButton: finish the date edit,
            // read the form, then open the item dialog.
            this.ClickOutputItemButton();
        }
        #endregion
        #region 部門

        /// <summary>
        /// 部門グループで参照ボタンを押下したときに発生するイベント。
        /// 部門グループ参照を呼び出し部門グループのコードと名称を設定する。
        /// </summary>
        /// <param name="sender">部門グループセット部品</param>
        /// <param name="e">EventArgs</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Creates a new reference controller for each click from the system and client info,
            // and opens the group dialog starting from the code currently typed.
            PelrinixRefResult<BESakuinBmg> BmgResult = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);

            // Cancel, or closing without a chosen group, sets e.Cancel so the code set keeps its
            // current value.
            if (BmgResult.DialogStatus == DialogResult.Cancel || BmgResult.Target == null)
            {
                e.Cancel = true;
                return;
            }

            // 入力前の値
            if (this.m_BumonGroupCode == BmgResult.Target.BumonGroupCode)
            {
                // Choosing the already-accepted group just restores the stored code and name, with
                // no lookup.
                this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                return;
            }
            // 入力中の値
            if (!this.ValidateCodeSetBumonGroup(BmgResult.Target.BumonGroupCode))
            {
                // Any other group is looked up by ValidateCodeSetBumonGroup, and a failed lookup
                // cancels the reference action.
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 部門グループコード変更
        /// </summary>
        /// <param name="sender">部門グループCode</param>
        /// <param name="e">EventArgs</param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // 部門グループCode
            string CodeText = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // Records whether this validation came from the OK trigger. That decides below whether
            // a failure cancels the event and shows a message.
            if (e.Trigger == ValidatingTrigger.OK)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }
            // A blank code while 毎 is the department group shows a message and cancels only under
            // the OK trigger. In both cases the last accepted code and name are put back.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode
                && string.IsNullOrEmpty(CodeText))
            {
                if (this.IsValidate)
                {
                    // 部門グループコードで値ダイアログ
                    TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"),
                        ReportController.Caption);
                    e.Cancel = true;
                }

                this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }
            // A code equal to the condition's current group needs no lookup; only the stored name
            // is restored.
            if (this.ReportController.CurrentCondition.BumonGroup == CodeText)
            {
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // A new code is looked up. A failure cancels validation only under the OK trigger;
            // otherwise the reverted text from ValidateCodeSetBumonGroup stands.
            if (!this.ValidateCodeSetBumonGroup(CodeText))
            {
                if (this.IsValidate)
                {
                    e.Cancel = true;
                }
            }
            // Reset on this last path as well, so the flag never stays true after the handler
            // returns.
            this.IsValidate = false;
        }

        /// <summary>
        /// 部門グループのコードと名称設定を行います。
        /// </summary>
        /// <param name="newValue">検索する部門グループCode</param>
        /// <returns>true=成功、false:失敗</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up by code with ID 0, passing the current IsValidate as the third argument.
            BEBMG bebmg = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            if (bebmg == null)
            {
                // On failure, only the code text is reverted to the condition's code, and only if
                // that code is not null. The name and the private fields stay as they were.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success, the condition, the control and both private fields all take the found
            // group's ID, code and name, so later comparisons see it as accepted.
            this.ReportController.CurrentCondition.BumonGroupId = bebmg.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bebmg.bmg_code;
            this.CodeSetBumonGroup.CodeText = bebmg.bmg_code;
            this.m_BumonGroupCode = bebmg.bmg_code;
            this.m_BumonGroupMei = bebmg.bmg_name;
            this.CodeSetBumonGroup.NameText = bebmg.bmg_name;
            return true;
        }
        #endregion

        #endregion

        #region 破棄

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">
        /// マネージド リソースが破棄される場合 true。
        /// アンマネージド リソースだけが破棄される場合は false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only if it
            // exists. The base class disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード //

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで
        /// 変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.pelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonTargetDenpyo = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledLineSummaryCondition = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 273);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(652, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(652, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(418, 377);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(514, 377);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(592, 377);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.pelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(652, 197);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // pelrinixLabeledListBox
            // 
            this.pelrinixLabeledListBox.DisplayHeightItemCount = 14;
            this.pelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.pelrinixLabeledListBox.ListBoxHeight = 172;
            this.pelrinixLabeledListBox.ListBoxItems.AddRange(new object[] {
            "得意先別・取引価格表",
            "仕入先別・取引価格表",
            "商品別・取引価格表",
            "予備１",
            "予備２",
            "予備３"});
            this.pelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.pelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.pelrinixLabeledListBox.MaxTextLength = 30;
            this.pelrinixLabeledListBox.Name = "pelrinixLabeledListBox";
            this.pelrinixLabeledListBox.Size = new System.Drawing.Size(180, 192);
            this.pelrinixLabeledListBox.TabIndex = 0;
            this.pelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.pelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonTargetDenpyo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledLineSummaryCondition);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(461, 197);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // MultiRadioButtonTargetDenpyo
            // 
            this.MultiRadioButtonTargetDenpyo.AutoTextSize = false;
            this.MultiRadioButtonTargetDenpyo.BindingEntity = null;
            this.MultiRadioButtonTargetDenpyo.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonTargetDenpyo, true);
            this.MultiRadioButtonTargetDenpyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上伝票", 14, ""));
            this.MultiRadioButtonTargetDenpyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入伝票", 14, ""));
            this.MultiRadioButtonTargetDenpyo.LabeledLineVisible = true;
            this.MultiRadioButtonTargetDenpyo.Location = new System.Drawing.Point(3, 0);
            this.MultiRadioButtonTargetDenpyo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.MultiRadioButtonTargetDenpyo.Name = "MultiRadioButtonTargetDenpyo";
            this.MultiRadioButtonTargetDenpyo.Size = new System.Drawing.Size(458, 40);
            this.MultiRadioButtonTargetDenpyo.TabIndex = 0;
            this.MultiRadioButtonTargetDenpyo.TargetProperty = null;
            this.MultiRadioButtonTargetDenpyo.Text = "集計対象(&B)";
            this.MultiRadioButtonTargetDenpyo.XMargin = 6;
            this.MultiRadioButtonTargetDenpyo.YMargin = 6;
            this.MultiRadioButtonTargetDenpyo.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonTargetDenpyo_SelectedValueChanged);
            // 
            // LabeledLineSummaryCondition
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledLineSummaryCondition, true);
            this.LabeledLineSummaryCondition.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSummaryCondition.Location = new System.Drawing.Point(3, 45);
            this.LabeledLineSummaryCondition.Margin = new System.Windows.Forms.Padding(3);
            this.LabeledLineSummaryCondition.Name = "LabeledLineSummaryCondition";
            this.LabeledLineSummaryCondition.Size = new System.Drawing.Size(458, 20);
            this.LabeledLineSummaryCondition.TabIndex = 1;
            this.LabeledLineSummaryCondition.Text = "集計条件(&A)";
            this.LabeledLineSummaryCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Default;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 70);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.RangeDate.MaxLabelLength = ((short)(14));
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 2;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((TORMETO.Controls.AllowTextFlags.AlphabetSmall | TORMETO.Controls.AllowTextFlags.AlphabetZenkaku)));
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 98);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = ((short)(14));
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(350, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 126);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(356, 68);
            this.PelrinixBunruiItems.TabIndex = 4;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel1.Location = new System.Drawing.Point(358, 126);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(3, 9, 0, 3);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(103, 68);
            this.tormetoPanel1.TabIndex = 107;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(7, 15);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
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
            this.ButtonTitle.Location = new System.Drawing.Point(7, 43);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 433);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Text = "C4300ConditonDialog";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Controls created in InitializeComponent; the handlers and overrides above read them
        /// after the constructor has run.
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox pelrinixLabeledListBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineSummaryCondition;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonTargetDenpyo;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        /// <summary>
        /// Department-group code set. Its reference and validating events are wired in
        /// InitializeComponent to the handlers above.
        /// </summary>
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
		#endregion
    }
}
