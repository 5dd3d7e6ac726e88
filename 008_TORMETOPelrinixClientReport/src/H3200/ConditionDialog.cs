/*
 * Lets the user edit report conditions and keeps them in step with
 * ReportController.CurrentCondition: the order date range, order number range, delivery date
 * range, department group, classification keys and output target. InitializeFormItemValues copies
 * the current condition into the controls, and RetrieveFormItemValues copies the control values
 * back after both date ranges are completed and exchanged. The department group has its own state:
 * m_BumonGroupCode and m_BumonGroupMei hold the last accepted code and name, which are restored
 * when input is cleared or rejected. IsValidate is true only while a leave-triggered validation
 * runs, and it decides whether lookups show messages or cancel focus. The output-digit dialog
 * applies its result to every condition in ConditionCollection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using Enum = System.Enum;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// 情報条件入力フォームダイアログクラス
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Container disposed in Dispose, but only when disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        /// <summary>
        /// Order date range; its from/to values map to CalcDateFrom and CalcDateTo.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        /// <summary>
        /// Order number range; its length and upper limit depend on SysInfo.DenpyoNoKeta, set in
        /// InitializeFormItemValues.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxJucNo;
        /// <summary>
        /// Delivery date range; its from/to values map to NokiDateFrom and NokiDateTo.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDateNouki;
        /// <summary>
        /// Output target; SelectedIndex is cast to and from AcceptOrderType, so the item order here
        /// must match that enum.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOutputTarget;
        private TORMETO.Controls.TormetoPanel tormetoPanel2;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        /// <summary>
        /// Department group code entry; whether its code text is empty decides if
        /// LabeledComboBoxBumonGroup is enabled.
        /// </summary>
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        /// <summary>
        /// Department group aggregation choice; its index is cast to BumonGroupCalcType, and it is
        /// enabled only while a group code is entered.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;

        /// <summary>
        /// コントローラ
        /// </summary>
        private ReportController ReportController
        {
            // Narrows the base controller to this report's type; the cast throws
            // InvalidCastException if the base holds any other controller type.
            get { return (ReportController)base.ReportController; }
        }

        #region [変数定義]
        /// <summary>
        /// 部門グループコード
        /// </summary>
        private string m_BumonGroupCode = string.Empty;
        /// <summary>
        /// 部門グループ名
        /// </summary>
        private string m_BumonGroupMei = string.Empty;
        #endregion
        #region [コンストラクタ]
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Creates and lays out all controls and wires their event handlers before any
            // condition values are loaded.
            InitializeComponent();
        }
        /// <summary>
        /// データの初期化
        /// </summary>
        /// <param name="taxs">取得したデータ</param>
        public void Initialize(IEnumerable<BETAX> taxs)
        {
            // Fills the tax combo box of the shared output-range control from the given taxes,
            // using the controller's system info.
            BaseMultiOutputRange.InitializeTaxComboBox(taxs, this.ReportController.SysInfo);
        }
        #endregion

        #region [プロパティ]

        /// <summary>
        /// CodeSetBumonGroup.CodeTextChanged経由でのバリデートチェック完了フラグ（入力チェック時はTrueを設定）
        /// </summary>
        private bool IsValidate { get; set; }
        #endregion

        #region [イベント]
        /// <summary>
        /// 「タイトル名...」ボタンのなかでタイトル配置を選択された際のイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Hands the title list box to the base helper that handles title placement.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 「出力項目...」ボタンをクリックしたイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // Output item selection is handled entirely by the base dialog.
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// PelrinixLabeledListBoxのSelectedIndexChangedイベントを受けて、札・帳票・レポートのイメージ画像を設定する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The base helper updates the preview image from the list box's current selection.
            this.SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }
        /// <summary>
        /// [Event]“CodeSetBumonGroup”のClickReferButton2イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // The reference controller is built from the report controller's system info and its
            // client info, cast to IClientProcess.
            PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo,
                                        (IClientProcess)this.ReportController.ClientInfo);
            //画面の参照ボタンをクリックして、部門グループ画面を開く
            PelrinixRefResult<BESakuinBmg> result = refController.ShowBumonGroupDialog(CodeSetBumonGroup,
                                            CodeSetBumonGroup.ReferButton,
                                            CodeSetBumonGroup.CodeText);


            // A cancelled dialog and a dialog with no selected target are treated the same way:
            // e.Cancel is set (see the else branch).
            if ((result.DialogStatus != DialogResult.Cancel) && (result.Target != null))
            {
                // Picking the group that is already accepted only restores the remembered code and
                // name, with no lookup; e.Cancel stays false.
                if (this.m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }
                else
                {
                    // A different group is checked through ValidateCodeSetBumonGroup, which also
                    // stores it on success; a failed check cancels the event.
                    if (!this.ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// [Event]“CodeSetBumonGroup”のCodeTextChangedイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Re-evaluated on every code text change so the aggregation combo follows the entry as
            // the user types or clears it.
            this.SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// [Event]“CodeSetBumonGroup”のCodeTextValidatingイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are trimmed before comparing, so "001 " matches a stored "001".
            var bmgCode = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // Only a leave-triggered validation may show messages and cancel focus; other triggers
            // run the same checks silently.
            if (e.Trigger == ValidatingTrigger.OnLeave)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            //出力項目「部門別」があり、かつ部門グループが空の場合
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup && string.IsNullOrEmpty(bmgCode))
            {
                // Clearing the code while department group is the first key: on leave a message is
                // shown and focus is kept; either way the entry reverts.
                if (this.IsValidate)
                {
                    //部門グループを入力してください。
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    e.Cancel = true;
                }
                // Restores the last accepted group; for example, with "001" accepted, clearing the
                // code and tabbing away shows the message and puts "001" and its name back.
                this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.SetBumonGroupCalcEnabled();
                // Reset on every exit path so later lookups made outside validation, such as from
                // the reference button, run without messages.
                this.IsValidate = false;
                return;
            }

            // An unchanged code only needs its name redisplayed; no lookup is done and nothing in
            // the condition changes.
            if (this.ReportController.CurrentCondition.BumonGroup == bmgCode)
            {
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.SetBumonGroupCalcEnabled();
                this.IsValidate = false;
                return;
            }

            // On failure, ValidateCodeSetBumonGroup has already put the condition's code back into
            // the entry; focus is held only on leave.
            if (!this.ValidateCodeSetBumonGroup(bmgCode))
            {
                if (this.IsValidate)
                {
                    e.Cancel = true;
                }
            }

            // Runs after any accepted or rejected change so the combo state matches the final code
            // text.
            this.SetBumonGroupCalcEnabled();
            this.IsValidate = false;
        }
        /// <summary>
        /// MultiRadioButtonOutputTargetの操作が行われた場合
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">TORMETO.Controls.MultiRadioItemEventArgs</param>
        private void MultiRadioButtonOutputTarget_EnterItem(object sender, MultiRadioItemEventArgs e)
        {
        }
        #endregion

        #region [境界値の生成とイベント処理]

        /// <summary>
        /// フォーム表示時に発生するイベントのオーバーライド
        /// </summary>
        protected override void OnCreateControl()
        {
            // 部門コードのテキスト桁数
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;

            // 部門コードのImeMode設定
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            //設定ファイル保存時のプログラムIDを設定する
            this.PelrinixBunruiItems.ProgramID = "H3200";
            // 「毎」部分の設定
            this.PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);


            // 「別明細」部分の設定
            this.PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);

            // 「タイトル配置」ボックス項目名設定
            this.TitleNameSet(this.PelrinixLabeledListBox);

            // 基底クラスの処理を行う
            base.OnCreateControl();
        }

        /// <summary>
        /// フォームのアイテムの値を初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are loaded first, so the assignments below overwrite any defaults it
            // sets on these controls.
            base.InitializeFormItemValues();

            // Maxclient is the character length and Maxserver the numeric ceiling for the order
            // number boxes.
            int Maxserver = 0;
            int Maxclient = 0;
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;
            // 伝票Noのキタを取得する
            if (ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.c6Keta)
            {
                // The 6-digit setting allows up to 6 characters and at most 999999; any other
                // setting allows 8 characters and at most 99999999.
                Maxclient = 6;
                Maxserver = 999999;
            }
            else
            {
                Maxclient = 8;
                Maxserver = 99999999;
            }

            // Limits are applied before the stored numbers are written into the text boxes.
            RangeNumberBoxJucNo.MaxLength = Maxclient;
            RangeNumberBoxJucNo.MaxLimit = Maxserver;
            // Stored numbers are shown through ToString; RetrieveFormItemValues reads an empty box
            // back as 0.
            RangeNumberBoxJucNo.TextFrom = ReportController.CurrentCondition.CalcNoFrom.ToString();
            RangeNumberBoxJucNo.TextTo = ReportController.CurrentCondition.CalcNoTo.ToString();

            RangeDateNouki.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDateNouki.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDateNouki.FromIntDate = ReportController.CurrentCondition.NokiDateFrom;
            RangeDateNouki.ToIntDate = ReportController.CurrentCondition.NokiDateTo;

            // Cleared before the group is loaded, so the lookup and any handlers run in
            // non-validating mode.
            IsValidate = false;

            // Looks up the stored group by id with an empty code and the flag false, the same
            // value ValidateCodeSetBumonGroup passes outside leave validation.
            var bmg = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, false);
            // With no group found, the entry, the condition's id and code, and the remembered pair
            // are all cleared so they agree.
            if (bmg == null)
            {
                CodeSetBumonGroup.CodeText = String.Empty;
                CodeSetBumonGroup.NameText = String.Empty;
                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = String.Empty;
                m_BumonGroupCode = String.Empty;
                m_BumonGroupMei = String.Empty;
            }
            else
            {
                //部門グループコードの出力
                CodeSetBumonGroup.CodeText = bmg.bmg_code;
                // With a group found, the entry, condition and remembered pair all take its code,
                // name and id.
                CodeSetBumonGroup.NameText = bmg.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                m_BumonGroupCode = bmg.bmg_code;
                m_BumonGroupMei = bmg.bmg_name;

            }
            // The enum value is used directly as the index, so item 0 is 主担当部門 and item 1 is 担当部門.
            LabeledComboBoxBumonGroup.SelectedIndex = (int)ReportController.CurrentCondition.BumonGroupCalc;
            // Applied after the code text is set so the combo reflects the loaded group.
            SetBumonGroupCalcEnabled();

            // Restores the classification keys and output target chosen in an earlier run.
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            // Relies on AcceptOrderType values lining up with the radio item positions 0 and 1.
            this.MultiRadioButtonOutputTarget.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputOrderType;
        }

        /// <summary>
        /// ControlのItemをBusinessEntityに格納する
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are retrieved first, and the date ranges are completed and exchanged
            // before they are read.
            base.RetrieveFormItemValues();

            //日付範囲を訂正する
            RangeDate.CompleteCurrent();

            //日付範囲を入れ替える
            RangeDate.Exchange();

            //日付範囲を訂正する
            RangeDateNouki.CompleteCurrent();

            //日付範囲を入れ替える
            RangeDateNouki.Exchange();

            // 伝票日付範囲
            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            // Both ends are read only after the exchange, so the stored from/to reflect the
            // normalized range.
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            // Empty text means no bound and is stored as 0; other text goes through int.Parse,
            // which throws on text that is not an integer.
            if (RangeNumberBoxJucNo.TextFrom == "")
            {
                ReportController.CurrentCondition.CalcNoFrom = 0;
            }
            else
            {
                ReportController.CurrentCondition.CalcNoFrom = int.Parse(RangeNumberBoxJucNo.TextFrom);
            }
            if (RangeNumberBoxJucNo.TextTo == "")
            {
                ReportController.CurrentCondition.CalcNoTo = 0;
            }
            else
            {
                ReportController.CurrentCondition.CalcNoTo = int.Parse(RangeNumberBoxJucNo.TextTo);
            }

            // The delivery range is stored after the same completion and exchange as the order
            // date range.
            ReportController.CurrentCondition.NokiDateFrom = RangeDateNouki.FromIntDate;
            ReportController.CurrentCondition.NokiDateTo = RangeDateNouki.ToIntDate;

            // The index is cast directly; a SelectedIndex of -1 would store the enum value -1.
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            // Key1 and Key2 are the first and second classification keys that
            // InitializeFormItemValues restores.
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            // Radio position 0 or 1 becomes the stored AcceptOrderType value.
            this.ReportController.CurrentCondition.OutputOrderType = (AcceptOrderType)this.MultiRadioButtonOutputTarget.SelectedIndex;
        }

        /// <summary>
        /// 全コントローラのチェック
        /// </summary>
        protected override bool CheckErr()
        {
            // Both ranges are completed and exchanged here as in RetrieveFormItemValues, so the
            // base checks see the same normalized values that will be stored.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.RangeDateNouki.CompleteCurrent();
            this.RangeDateNouki.Exchange();

            // The error result comes only from the base checks; this override adds no checks of
            // its own.
            return base.CheckErr();
        }

        /// <summary>
        /// [Event]fromCodeSet、toCodeSetのClickReferButton2イベント
        /// </summary>
        /// <param name="pelrinixRefDialog">共通参照画面のコントローラー</param>
        /// <param name="e">イベント情報</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // The item id of the clicked range decides which reference dialog opens; ids not
            // listed here go to the base implementation.
            switch (e.KomokuID)
            {
                //　商品番号
                case KomokuID.ItemNo:
                    {
                        // 参照画面の表示
                        var result = pelrinixRefDialog.ShowSms(
                                                BaseMultiOutputRange,
                                                e.ReferButton,
                                                SakuinSystemType.Code,
                                                SakuinMasterTypeSms.Ipo,      // 商品_出荷用か仕入用か
                                                OnOffType.Off,          // 商品_自社商品を表示するかどうか
                                                "",                     // 全種類参照項目
                                                e.InitializeCode); 
                        // ダイアログの復元値を設定
                        e.DialogResult = result.DialogStatus;

                        // 戻り値がある場合
                        if (result.Target != null)
                        {
                            // 戻り値設定
                            this.SetCodeText(e.ClickControl, result.Target.SyohinCode);
                        }
                        // The dialog status is passed back through e in every case, but only a
                        // non-null target writes SyohinCode into the clicked control, so a cancel
                        // leaves its text unchanged.
                        break;
                    }

                //　得意先番号
                case KomokuID.TokuisakiNo:
                    {
                        // 共通参照を表示する
                        var result = pelrinixRefDialog.ShowTms(
                                                BaseMultiOutputRange,
                                                e.ReferButton,
                                                SakuinMasterTypeTms.Tokuisaki,
                                                0,
                                                OnOffType.Off,
                                                e.InitializeCode,
                                                BumonOutputType.SyuTanto);    // 検索対象部門
                        // ダイアログの復元値を設定
                        e.DialogResult = result.DialogStatus;

                        // 得意先を選択したなら
                        if (result.Target != null)
                        {
                            // 戻り値設定
                            this.SetCodeText(e.ClickControl, result.Target.TokuisakiCode);
                        }
                        // Customer lookup searches by the main-responsible department setting;
                        // only a selected customer's code is written back.
                        break;
                    }

                // Both large-classification item ids share one reference dialog and write back
                // emsb_kbn.
                case KomokuID.DaibunruiNo: // 明細項目1大分類番号
                case KomokuID.DaibunruiNoIn: // 明細項目2大分類番号
                    {
                        // 参照画面の表示
                        var result = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode,
                            BumonOutputType.SyuTanto);

                        // ダイアログの復元値を設定
                        e.DialogResult = result.DialogStatus;

                        // 戻り値があれば
                        if (result.Target != null)
                        {
                            // 戻り値設定
                            this.SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                        break;
                    }

                // Both medium-classification item ids share one reference dialog and write back
                // emst_kbn.
                case KomokuID.ChubunruiNo: // 明細項目1中分類番号
                case KomokuID.ChubunruiNoIn: // 明細項目2中分類番号
                    {
                        // 参照画面の表示
                        var result = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode,
                            BumonOutputType.SyuTanto);

                        // ダイアログの復元値を設定
                        e.DialogResult = result.DialogStatus;

                        // 戻り値があれば
                        if (result.Target != null)
                        {
                            // 戻り値設定
                            this.SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                        break;
                    }
                // All other item ids keep the base dialog's reference behaviour.
                default: base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e); break;
            }
        }

        /// <summary>
        /// [Event]btnClickOutputDigitsボタンのClickイベント
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First throws InvalidOperationException if ConditionCollection is empty; the digits
            // dialog is seeded from the first condition only.
            var firstCondition = ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
            // The using block disposes the dialog; the controller stays alive to supply the chosen
            // values afterward.
            using (var digitsDialog = new PelrinixOutputDigitsDialog(controller))
            {
                if (digitsDialog.ShowDialog(this) != DialogResult.OK)
                {
                    // Any result other than OK leaves every condition unchanged.
                    return;
                }
            }

            //ControllerのConditionCollectionのすべてに設定。
            ReportController.ConditionCollection.ForEach(
                (condition) =>
                {
                    // The same six digit settings are copied into every condition, so all of them
                    // share one set of display widths.
                    condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                    condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                    condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                    condition.SyohinMeiWidthDigits = controller.Condition.SyohinMeiWidthDigits;
                    condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                    condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                });
        }

        /// <summary>
        /// 項目ごとのステータスバーメッセージを設定します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base sets the message for every sender; the empty branches add nothing for these
            // three controls.
            base.SetStatusMessage(sender, e);

            if (sender.Equals(RangeDate))
            {
            }
            else if (sender.Equals(RangeNumberBoxJucNo))
            {
            }
            else if (sender.Equals(PelrinixBunruiItems))
            {
            }

        }
        #endregion

        #region **InnerMethod**
        /// <summary>
        /// [Event]btnClickOkボタンのClickイベント
        /// </summary>
        protected override void ClickOkButton()
        {
            //出力項目「部門別」があり、かつ部門グループが空の場合
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup && String.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                //部門グループを入力してください。
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                // Setting CheckValue to false and returning skips base.ClickOkButton, so OK
                // processing stops at the group entry.
                this.CodeSetBumonGroup.Focus();
                this.CheckValue = false;
                return;
            }
            //部門グループコードが入力されていたら入力した部門グループのIDをcurrentConditionに持たせる
            if (!String.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                //部門グループ取得、存在しない場合、NULLを返す。Validates2はエラーメッセージを表示してエンターフォーカスあり）
                BEBMG bmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                // Rechecks the stored group by id with the flag true; if it no longer exists,
                // focus returns to the entry and OK is blocked.
                if (bmg == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
                // The id is refreshed from the lookup before base OK processing uses the
                // condition.
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            }

            // 基底処理
            base.ClickOkButton();
        }

        /// <summary>
        /// 部門グループによる集計の使用可能制御
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // Only null or empty text disables the combo; text made of spaces counts as entered.
            if (String.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                this.LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                this.LabeledComboBoxBumonGroup.Enabled = true;
            }
        }

        /// <summary>
        /// 画面で入力した部門グループコードのチェック
        /// </summary>
        /// <param name="newValue">新しい値</param>
        /// <returns>部門グループが存在したならTrue</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up by code with id 0; IsValidate is passed so messages appear only during
            // leave validation.
            BEBMG bmg = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bmg == null)
            {
                // On failure only the code text is restored; the name, the remembered pair and the
                // condition stay as they were.
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    //メソッドGetBumonGroupは戻り値がnullの場合でも、this.CodeSetBumonGroup.CodeTextに値をセットするのでここでもセットしなおす
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                // False lets callers set e.Cancel; the reference-button handler does so always,
                // validation only on leave.
                return false;
            }
            // On success the condition, entry and remembered pair are all updated together, so
            // later same-code checks take the early-return shortcuts.
            ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
            CodeSetBumonGroup.CodeText = bmg.bmg_code;
            m_BumonGroupCode = bmg.bmg_code;
            m_BumonGroupMei = bmg.bmg_name;
            this.CodeSetBumonGroup.NameText = bmg.bmg_name;

            return true;
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, never from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxJucNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeDateNouki = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.MultiRadioButtonOutputTarget = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoPanel2 = new TORMETO.Controls.TormetoPanel();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel2.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 360);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(640, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(640, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(403, 464);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(499, 464);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(577, 464);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 148);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(449, 71);
            this.PelrinixBunruiItems.TabIndex = 8;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 21;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 256;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 276);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(12, 9, 12, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(640, 289);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeNumberBoxJucNo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateNouki);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonOutputTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel2);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(449, 289);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(446, 20);
            this.tormetoLabeledLine1.TabIndex = 2;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Default;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 6);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "受注日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 3;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeNumberBoxJucNo
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeNumberBoxJucNo, true);
            this.RangeNumberBoxJucNo.LabelText = "受注No";
            this.RangeNumberBoxJucNo.Location = new System.Drawing.Point(6, 45);
            this.RangeNumberBoxJucNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeNumberBoxJucNo.MaxLabelLength = 14;
            this.RangeNumberBoxJucNo.MaxLength = 8;
            this.RangeNumberBoxJucNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxJucNo.MaxTextLength = 10;
            this.RangeNumberBoxJucNo.Name = "RangeNumberBoxJucNo";
            this.RangeNumberBoxJucNo.ShowCalculator = false;
            this.RangeNumberBoxJucNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxJucNo.StatusMsg = null;
            this.RangeNumberBoxJucNo.TabIndex = 4;
            this.RangeNumberBoxJucNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxJucNo.TextFrom = "";
            this.RangeNumberBoxJucNo.TextTo = "";
            this.RangeNumberBoxJucNo.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeDateNouki
            // 
            this.RangeDateNouki.AllowEmpty = true;
            this.RangeDateNouki.AutoTopMargin = false;
            this.RangeDateNouki.CalendarStyle = TORMETO.Controls.CalendarStyle.Default;
            this.RangeDateNouki.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateNouki, true);
            this.RangeDateNouki.Holidays = null;
            this.RangeDateNouki.Location = new System.Drawing.Point(6, 70);
            this.RangeDateNouki.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeDateNouki.MaxLabelLength = 14;
            this.RangeDateNouki.Name = "RangeDateNouki";
            this.RangeDateNouki.RangeGroupBoxText = "納期";
            this.RangeDateNouki.RangeGroupBoxVisible = false;
            this.RangeDateNouki.Size = new System.Drawing.Size(422, 20);
            this.RangeDateNouki.TabIndex = 5;
            this.RangeDateNouki.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Haifun;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 95);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 6;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // MultiRadioButtonOutputTarget
            // 
            this.MultiRadioButtonOutputTarget.AutoTextSize = false;
            this.MultiRadioButtonOutputTarget.BindingEntity = null;
            this.MultiRadioButtonOutputTarget.ClientProcess = null;
            this.MultiRadioButtonOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "全受注", 11, ""));
            this.MultiRadioButtonOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "受注残のみ", 15, ""));
            this.MultiRadioButtonOutputTarget.LabeledLineVisible = true;
            this.MultiRadioButtonOutputTarget.Location = new System.Drawing.Point(0, 227);
            this.MultiRadioButtonOutputTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonOutputTarget.Name = "MultiRadioButtonOutputTarget";
            this.MultiRadioButtonOutputTarget.Size = new System.Drawing.Size(338, 40);
            this.MultiRadioButtonOutputTarget.TabIndex = 9;
            this.MultiRadioButtonOutputTarget.TargetProperty = null;
            this.MultiRadioButtonOutputTarget.Text = "出力対象(&F)";
            this.MultiRadioButtonOutputTarget.XMargin = 6;
            this.MultiRadioButtonOutputTarget.YMargin = 6;
            this.MultiRadioButtonOutputTarget.EnterItem += new System.EventHandler<TORMETO.Controls.MultiRadioItemEventArgs>(this.MultiRadioButtonOutputTarget_EnterItem);
            // 
            // tormetoPanel2
            // 
            this.tormetoPanel2.Controls.Add(this.ButtonTitle);
            this.tormetoPanel2.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel2, true);
            this.tormetoPanel2.Location = new System.Drawing.Point(337, 227);
            this.tormetoPanel2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoPanel2.Name = "tormetoPanel2";
            this.tormetoPanel2.Size = new System.Drawing.Size(110, 52);
            this.tormetoPanel2.TabIndex = 9;
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonTitle.Location = new System.Drawing.Point(10, 29);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(10, 1);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // LabeledComboBoxBumonGroup
            // 
            this.LabeledComboBoxBumonGroup.ClientProcess = null;
            this.LabeledComboBoxBumonGroup.DropDownWidth = 138;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
            this.LabeledComboBoxBumonGroup.Items.AddRange(new object[] {
            "主担当部門",
            "担当部門"});
            this.LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 120);
            this.LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 7;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 520);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.StatusMessage = "出力の種類を選択。";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
