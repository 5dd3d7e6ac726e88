/*
 * Edits one report condition object held by the controller. OnCreateControl first configures the
 * date ranges, the BumonGroup code field and the classification selectors from controller
 * settings, then InitializeFormItemValues loads the current condition into them, and
 * RetrieveFormItemValues writes the dates, classification keys and radio choice back. The
 * BumonGroup code is handled separately: the validating handler, the reference-button handler and
 * ClickOkButton all resolve codes through ReportController.GetBumonGroup and, via
 * ValidateCodeSetBumonGroup, keep Condition.BumonGroupId, Condition.BumonGroup, the control text
 * and the two cached fields in step. IsValidate is true only during one OK-triggered validation
 * and is passed on to the lookup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    /// 売上集計表の抽出条件ダイアログクラスです。
    /// </summary>
    public partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region プロパティ

        /// <summary>
        /// コントローラを取得します。
        /// </summary>
        protected ReportController ReportController
        {
            // Narrows the base controller to this report's ReportController; the cast throws if
            // the dialog was built with a controller of another type.
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// 条件を取得します。
        /// </summary>
        private BEH6F00Condition Condition
        {
            // Every write through Condition in this dialog lands on the object the controller
            // exposes as CurrentCondition.
            get { return this.ReportController.CurrentCondition; }
        }

        /// <summary>
        /// 部門グループのバリデート中かを取得、設定します。
        /// </summary>
        public bool IsValidate
        { get; set; }

        /// <summary>
        /// 部門グループコードを保持する変数
        /// </summary>
        private string m_BumonGroupCode = "";

        /// <summary>
        /// 部門グループ名を保持する変数
        /// </summary>
        private string m_BumonGroupMei = "";

        #endregion プロパティ

        #region コンストラクター

        /// <summary>
        /// PelrinixReport抽出条件ダイアログのコンストラクタです。
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public ConditionDialog(PelrinixReportControllerCore controller)
            : base(controller)
        {
            InitializeComponent();
        }

        #endregion コンストラクター

        #region オーバーライドメソッド

        protected override void OnCreateControl()
        {
            // In the designer this returns before any ReportController access, and also before
            // base.OnCreateControl is called.
            if (base.DesignMode)
            {
                return;
            }

            // 売上日セット
            RangeDateUriagebi.CalendarStyle = this.ReportController.SysInfo.CalendarStyle;
            RangeDateUriagebi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // 決済日セット
            RangeDateKessaibi.CalendarStyle = this.ReportController.SysInfo.CalendarStyle;
            RangeDateKessaibi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // 部門グループセット
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            // The code length limit comes from the system setting and replaces the designer's
            // LimitLength of 6.
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            // 分類項目項目名セット
            this.BunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            // Each selector is filled from its own ID list; the selected IDs are set later from
            // Condition.Key1 to Key3 in InitializeFormItemValues.
            this.BunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            this.BunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);

            this.BunruiItems.ProgramID = this.ReportController.ProgramId;
            this.BunruiItems.ProgramName = this.ReportController.Caption;

            // The base runs last, after the controls above are configured.
            base.OnCreateControl();
        }

        /// <summary>
        /// 抽出条件ダイアログの表示項目にデフォルト値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are set first, then this report's own controls.
            base.InitializeFormItemValues();

            // タイトル名
            base.TitleNameSet(this.ListBoxTitleNames);

            // 売上日
            this.RangeDateUriagebi.FromIntDate = this.Condition.UriagebiFrom;
            this.RangeDateUriagebi.ToIntDate = this.Condition.UriagebiTo;

            // 決済日
            this.RangeDateKessaibi.FromIntDate = this.Condition.KessaibiFrom;
            this.RangeDateKessaibi.ToIntDate = this.Condition.KessaibiTo;


            // The flag starts cleared; CodeSetBumonGroup_CodeTextValidating2 sets it for each run
            // and always clears it again.
            this.IsValidate = false;

            // 部門グループ
            BEBMG bumonGroup = this.ReportController.GetBumonGroup(string.Empty, this.Condition.BumonGroupId, false);
            // The group is looked up by the stored id with an empty code. When none is found, the
            // control, the condition (id 0, empty code) and the cache are all reset, so a stale id
            // does not carry into the dialog.
            if (bumonGroup == null)
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;
                this.Condition.BumonGroupId = 0;
                this.Condition.BumonGroup = string.Empty;
                this.m_BumonGroupCode = string.Empty;
                this.m_BumonGroupMei = string.Empty;
            }
            else
            {
                // On a match the control, the condition's id and code, and the cached code and
                // name all take the stored group's values, which the validating and reference
                // handlers later compare against.
                this.CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                this.CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                this.Condition.BumonGroupId = bumonGroup.bmg_id;
                this.Condition.BumonGroup = bumonGroup.bmg_code;
                this.m_BumonGroupCode = bumonGroup.bmg_code;
                this.m_BumonGroupMei = bumonGroup.bmg_name;
            }

            // 分類項目GOTO
            this.BunruiItems.SelectIDGoto = this.Condition.Key1;
            // 分類項目別
            this.BunruiItems.SelectIDBetu = this.Condition.Key2;
            // 分類項目３
            this.BunruiItems.SelectIDBunrui3 = this.Condition.Key3;

            //得意先の計
            this.RadioButtonCalculateTokuisaki.SelectedIndex = GetCalculateTokuisakiIndex(this.Condition.CalculateTokuisaki);
        }

        /// <summary>
        /// 計算得意先区分をラジオボタンのインデックス値に変換します。
        /// </summary>
        /// <param name="calculateTokuisaki">計算得意先の種別</param>
        /// <returns></returns>
        private static int GetCalculateTokuisakiIndex(BEH6F00Condition.SelectedTokuisaki calculateTokuisaki)
        {
            // Only these two values map to indexes 0 and 1, the order of the two items in the
            // designer's ItemList; any other value throws, so the condition must hold one of them
            // before the dialog loads.
            switch (calculateTokuisaki)
            {
                case BEH6F00Condition.SelectedTokuisaki.UriagesakiKanzanFlag:
                    return 0;
                case BEH6F00Condition.SelectedTokuisaki.SeikyusakiKanzanFlag:
                    return 1;
                default:
                    throw new TormetoArgumentException("得意先の表示に不適切な値が設定されています。");
            }
        }


        /// <summary>
        /// 範囲指定コントロールの参照ボタンのクリックイベントメソッド
        /// </summary>
        /// <param name="pelrinixRefDialog">コントローラ</param>
        /// <param name="e">参照ボタンコントロールデータ</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Three KomokuID values get their own reference dialogs and every other one goes to
            // the base. Each case copies the dialog status into e.DialogResult and writes the
            // chosen code into the clicked control only when a target came back.
            switch (e.KomokuID)
            {
                case KomokuID.Tokuisaki:
                    PelrinixRefResult<BESakuinTms> targetTokui = pelrinixRefDialog.ShowTms(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        SakuinMasterTypeTms.Sansyo,
                        0,
                        OnOffType.SeikyusakiOn,
                        e.InitializeCode,
                        BumonOutputType.ConditionDialog);
                    e.DialogResult = targetTokui.DialogStatus;
                    if (targetTokui.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, targetTokui.Target.TokuisakiCode);
                    }
                    break;
                case KomokuID.EigyoshoBumon1:
                    // 営業所参照
                    PelrinixRefResult<BEEMSB> refEmsb = pelrinixRefDialog.ShowEmsb(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        e.InitializeCode,
                        BumonOutputType.ConditionDialog);
                    e.DialogResult = refEmsb.DialogStatus;
                    if (refEmsb.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, refEmsb.Target.emsb_kbn);
                    }
                    break;
                case KomokuID.EigyoshoBumon2:
                    // 営業員参照
                    PelrinixRefResult<BEEMST> refEmst = pelrinixRefDialog.ShowEmst(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        e.InitializeCode,
                        BumonOutputType.ConditionDialog);
                    e.DialogResult = refEmst.DialogStatus;
                    if (refEmst.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, refEmst.Target.emst_kbn);
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// メッセージの更新を行います
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // 最初に編集するコントロールにフォーカスが移る前に、ステータスバーにメッセージが表示されるのを防ぐ。
            this.StatusMessage = string.Empty;
        }

        #endregion オーバーライドメソッド

        #region イベントメソッド

        /// <summary>
        /// タイトルリストボックス値が変わる時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void ListBoxTitleNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // タイトル名
            this.SelectedIndexChangedTitlesLabeledListBox(this.ListBoxTitleNames);
        }

        /// <summary>
        /// 端数設定ボタン押下
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog edits only the first condition in the collection; on OK its two
            // digit settings are copied to every condition so all of them share the same values.
            OutputDigitsDialogController controller = new OutputDigitsDialogController(this.ReportController.ConditionCollection.First(), this.ReportController.SysInfo);

            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // The values copied below are read from controller.Condition, not from the dialog,
                // and nothing is copied unless the dialog returns OK.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // 設定された桁数を全ての抽出条件に反映する。
                    this.ReportController.ConditionCollection.ForEach(condition =>
                    {
                        condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                        condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                    });
                }
            }
        }

        /// <summary>
        /// 出力項目ボタン押下
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// タイトル名ボタン押下
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            this.ClickTitleButton(this.ListBoxTitleNames);
        }

        /// <summary>
        /// OKボタンクリック時に入力値の取得などを行います
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base values are read first, then this report's controls.
            base.RetrieveFormItemValues();

            // 売上日
            this.RangeDateUriagebi.CompleteCurrent();
            // CompleteCurrent and Exchange run on each range before From/To are read, so the
            // stored integers reflect the control after both calls.
            this.RangeDateUriagebi.Exchange();
            // 決済日
            this.RangeDateKessaibi.CompleteCurrent();
            this.RangeDateKessaibi.Exchange();

            this.Condition.UriagebiFrom = this.RangeDateUriagebi.FromIntDate;
            this.Condition.UriagebiTo = this.RangeDateUriagebi.ToIntDate;

            this.Condition.KessaibiFrom = this.RangeDateKessaibi.FromIntDate;
            this.Condition.KessaibiTo = this.RangeDateKessaibi.ToIntDate;

            // 分類項目
            this.Condition.Key1 = this.BunruiItems.SelectIDGoto;
            this.Condition.Key2 = this.BunruiItems.SelectIDBetu;
            this.Condition.Key3 = this.BunruiItems.SelectIDBunrui3;

            // 得意先の計
            this.Condition.CalculateTokuisaki = GetCalculateTokuisaki(this.RadioButtonCalculateTokuisaki.SelectedIndex);
        }

        /// <summary>
        /// ラジオボタンのインデックス値を計算得意先区分に変換します。
        /// </summary>
        /// <param name="radioButtonIndex">ラジオボタンのインデックス値</param>
        /// <returns></returns>
        private static BEH6F00Condition.SelectedTokuisaki GetCalculateTokuisaki(int radioButtonIndex)
        {
            // Inverse of GetCalculateTokuisakiIndex: index 0 gives UriagesakiKanzanFlag and 1
            // gives SeikyusakiKanzanFlag. Any other index throws, so RetrieveFormItemValues stops
            // rather than storing a default.
            switch (radioButtonIndex)
            {
                case 0:
                    return BEH6F00Condition.SelectedTokuisaki.UriagesakiKanzanFlag;
                case 1:
                    return BEH6F00Condition.SelectedTokuisaki.SeikyusakiKanzanFlag;
                default:
                    throw new TormetoArgumentException("想定外の値が設定されています。");
            }
        }

        /// <summary>
        /// 部門グループ参照ボタンがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // 参照ダイアログを表示
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            // The reference dialog opens seeded with the code currently typed in the field.
            PelrinixRefResult<BESakuinBmg> sakuinBmg = pelrinixRefDialog.ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
            // ダイアログでキャンセルが押されたかチェック
            if (sakuinBmg.DialogStatus != DialogResult.Cancel && sakuinBmg.Target != null)
            {
                // Picking the group already accepted (cached "000123" picked again) skips the
                // lookup and leaves e.Cancel false; the name text is not touched.
                if (m_BumonGroupCode == sakuinBmg.Target.BumonGroupCode)
                {
                    return;
                }

                // A different code goes through ValidateCodeSetBumonGroup, which updates
                // condition, control and cache on success; on failure e.Cancel is set.
                if (!this.ValidateCodeSetBumonGroup(sakuinBmg.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // A cancelled dialog or an empty result also sets e.Cancel, so the caller sees a
                // cancel whether the user backed out or the lookup failed.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// OKボタンのクリックイベントメソッド。
        /// </summary>
        protected override void ClickOkButton()
        {
            // When either the Goto or Betu classification is Kmk_KubunBumonGroup the code is
            // required. A blank field shows a message, refocuses, clears CheckValue and returns
            // without reaching base.ClickOkButton.
            if (this.BunruiItems.SelectIDGoto == PelrinixCodeKomoku.Kmk_KubunBumonGroup || this.BunruiItems.SelectIDBetu == PelrinixCodeKomoku.Kmk_KubunBumonGroup)
            {
                // 入力必須でフォーカスを再設定し、終了
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
            }

            // A non-empty code is rechecked by the id held in Condition, not by the text. This
            // relies on the validating and reference handlers having already copied the accepted
            // group's id into Condition.BumonGroupId.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // The last argument is true here, as in an OK-triggered validation, unlike the
                // false used when loading.
                BEBMG bumonGroup = this.ReportController.GetBumonGroup(string.Empty, this.Condition.BumonGroupId, true);
                if (bumonGroup == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }

                this.Condition.BumonGroupId = bumonGroup.bmg_id;
            }

            // Reached only when both BumonGroup checks pass.
            base.ClickOkButton();
        }

        /// <summary>
        /// 部門グループフォーカス喪失時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are dropped, so "000123 " compares equal to a stored "000123".
            string txtCode = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // IsValidate is true only for a run triggered by the OK click. Each path below resets
            // it to false, so it marks just this one validation for the lookup in
            // ValidateCodeSetBumonGroup.
            if (e.Trigger == ValidatingTrigger.OK_Clicked)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            if (this.BunruiItems.SelectIDGoto == PelrinixCodeKomoku.Kmk_KubunBumonGroup || this.BunruiItems.SelectIDBetu == PelrinixCodeKomoku.Kmk_KubunBumonGroup)
            {
                // 入力必須でフォーカスを再設定し、終了
                if (string.IsNullOrEmpty(txtCode))
                {
                    // Only an OK-triggered run shows the message and cancels; a plain focus change
                    // passes without a message.
                    if (IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                        e.Cancel = true;
                    }

                    // In both cases the blank field is refilled from the cache: the last accepted
                    // code and name, or blanks if none has been accepted yet.
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;

                    this.IsValidate = false;
                    return;
                }
            }

            // 以下存在チェック
            // 分類項目名が変更されていない場合は、処理しない。
            // 入力必須エラー発生時を考慮
            if (this.Condition.BumonGroup == txtCode)
            {
                // An unchanged code skips the lookup and restores only the cached name. For
                // example, with Condition.BumonGroup "000123" and "000123" typed, the stored id
                // stays as it is.
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // A failed lookup cancels only on an OK-triggered run; otherwise focus may leave, with
            // the code text already set back to Condition.BumonGroup by ValidateCodeSetBumonGroup.
            if (!this.ValidateCodeSetBumonGroup(txtCode))
            {
                if (this.IsValidate)
                {
                    e.Cancel = true;
                }
            }
            this.IsValidate = false;
        }

        /// <summary>
        /// 指定されたコードを検証し、存在するかどうか判定します。
        /// </summary>
        /// <param name="newValue">入力されたコード</param>
        /// <returns>存在していればtrue、存在していなければfalse</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Searches by code with id 0 and forwards IsValidate as the last argument, which is
            // true only inside an OK-triggered validation.
            BEBMG model = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate); // 検索モード
            if (model == null)
            {
                // On a miss the code text goes back to the condition's stored code. The name text,
                // the condition and the cache are left unchanged.
                if (this.Condition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.Condition.BumonGroup;
                }
                return false;
            }

            // On a hit the condition's id and code, the control's code and name, and both cached
            // fields all come from the same record. The later equality checks in the validating
            // and reference handlers therefore compare against this group.
            this.Condition.BumonGroupId = model.bmg_id;
            this.Condition.BumonGroup = model.bmg_code;
            this.CodeSetBumonGroup.CodeText = model.bmg_code;
            this.m_BumonGroupCode = model.bmg_code;
            this.m_BumonGroupMei = model.bmg_name;
            this.CodeSetBumonGroup.NameText = model.bmg_name;
            return true;
        }

        #endregion イベントメソッド
    }
}
