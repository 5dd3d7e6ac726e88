/*
 * Drives a report condition dialog: it loads the saved condition into its controls, checks and
 * edits what the user enters, and writes the values back to the controller's current condition.
 * InitializeFormItemValues fills the controls from CurrentCondition and RetrieveFormItemValues
 * copies them back, and both run through overrides of base-class hooks. OnCreateControl fills the
 * classification lists, and OnLoad then enables options and relabels them by the system's
 * SetupState. The department-group code set keeps the last accepted code and name in two fields,
 * and the validating, refer-button, OK and lookup paths all restore from or update these fields.
 * The output-digit button copies one dialog's digit settings into every condition in the
 * collection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.CheckBox;

using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.C4200
{
    /// <summary>
    /// 純展（【仕入】得意先／仕入先別売掛買掛／取引集計表）
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region 定数

        /// <summary>
        /// 売掛チェックボックスのインデックス
        /// </summary>
        private const int UrikakeCheckBoxIndex = 0;

        /// <summary>
        /// 仮受チェックボックスのインデックス
        /// </summary>
        private const int KariukeCheckBoxIndex = 1;

        /// <summary>
        /// 前受チェックボックスのインデックス
        /// </summary>
        private const int MaeukeCheckBoxIndex = 2;

        /// <summary>
        /// 買掛チェックボックスのインデックス
        /// </summary>
        private const int KaikakeCheckBoxIndex = 3;

        /// <summary>
        /// 未払チェックボックスのインデックス
        /// </summary>
        private const int MibaraiCheckBoxIndex = 4;

        /// <summary>
        /// 前払チェックボックスのインデックス
        /// </summary>
        private const int MaebaraiCheckBoxIndex = 5;

        #endregion

        #region コントロール

        private IContainer components;
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoPanel tormetoPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDate;
        /// <summary>
        /// The selected index is cast to KmkFlg when read and when stored in
        /// CurrentCondition.InKmkFlg, so the item order here must match that enum.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonAccountTitle;
        /// <summary>
        /// Its caption and item texts are rewritten in OnLoad by setup state, and its selected
        /// index round-trips through CurrentCondition.InTokuiSiireFlg.
        /// </summary>
        private TormetoMultiRadioButton tormetoMultiRadioButton2;
        private TormetoCodeSet CodeSetBumonGroup;
        /// <summary>
        /// Its six items are added in the same order as the index constants, 0 to 5, and the code
        /// addresses them both by those constants and by literal numbers.
        /// </summary>
        private PelrinixMultiCheckBox MultiCheckBoxOutputKamoku;
        private TormetoCheckBox CheckBoxOutputFurikaeDenpyo;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Builds and lays out every child control, so it must run before any member below
            // touches a control field.
            InitializeComponent();

            // InitializeComponent leaves this panel with AutoSize off, so it is switched on here.
            // OnLoad then reads its width to size tormetoPanel1, and that width must reflect the
            // panel's contents.
            this.tormetoFlowLayoutPanel2.AutoSize = true;
        }
        #endregion

        #region コントローラ

        private ReportController ReportController
        {
            // Hides the base property with the report-specific controller type; the cast throws if
            // the base holds some other controller type.
            get { return (ReportController)base.ReportController; }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 部門グループコード(退避用)
        /// </summary>
        private string m_BumonGroupCode = "";

        /// <summary>
        /// 部門グループ名(退避用)
        /// </summary>
        private string m_BumonGroupMei = "";

        /// <summary>
        /// フォーカス移動時の入力チェック要求フラグ
        /// </summary>
        public bool IsValidate { get; set; }

        #endregion

        #region フォーム内部コントロールイベント
        private void ConditionDialog_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 「タイトル名」ボタンをクリックした場合の処理
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Hands the title list box to the base class, which handles the title-name edit.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 「出力項目」ボタンをクリックした場合の処理
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // Runs this class's override, which checks and gathers input before it opens the item
            // dialog.
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// タイトル選択が変更された場合の処理
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">イベントデータ</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lets the base class react to the newly selected title in the list box.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 部門グループの参照ボタンを押した場合の処理
        /// </summary>
        /// <param name="sender">イベント</param>
        /// <param name="e">CancelEventArgs</param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // A new reference controller is built on each click from the controller's system and
            // client info.
            var pelrinixRefDialog = new PelrinixRefController(base.ReportController.SysInfo, this.ReportController.ClientInfo);

            //部門グループの参照ボタン
            var refInfo = pelrinixRefDialog.ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);

            // A cancelled dialog and a dialog with no chosen target are handled alike: e.Cancel is
            // set so focus goes back to the code set.
            if (refInfo.DialogStatus != DialogResult.Cancel && refInfo.Target != null)
            {
                // 部門グループ名Enterの場合、参照ボタンの結果と同じのため処理しない
                if (this.m_BumonGroupCode == refInfo.Target.BumonGroupCode)
                {
                    // Choosing the code that was already accepted skips the lookup and only puts
                    // back the saved code and name.
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }

                // 部門グループのコード入力チェック
                if (!this.ValidateCodeSetBumonGroup(refInfo.Target.BumonGroupCode))
                {
                    // フォーカスを戻す
                    e.Cancel = true;
                }
            }
            else
            {
                // フォーカスを戻す
                e.Cancel = true;
            }
        }


        /// <summary>
        /// 部門グループのテキストボックスが検証中の場合の処理
        /// </summary>
        /// <param name="sender">イベント</param>
        /// <param name="e"><see cref="ValidatingEventArgs"/></param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing blanks are removed before any comparison, so "01  " matches a stored "01".
            string codeText = this.CodeSetBumonGroup.CodeText.TrimEnd();

            // 終了時以外だったらフォーカス移動時の入力チェックを要求
            if (e.Trigger == ValidatingTrigger.FocusChanging)
            {
                // Messages and focus cancellation below happen only when IsValidate is true, that
                // is, when focus is moving; other triggers validate without stopping the user.
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            //該当科目グループコードが1つ以上選ばれている場合、部門グループコードがないと処理をさせない
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                // A blank code is refused only while the first or second classification key is the
                // department group; otherwise blank falls through to the later checks.
                if (string.IsNullOrEmpty(codeText))
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);

                        // フォーカスを戻す
                        e.Cancel = true;
                    }

                    // 変更前の値をセットする
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    // The blank entry is thrown away by putting back the last accepted code and
                    // name, even when no message was shown.
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;

                    // Each return path of this handler resets the flag, so it is false between
                    // validations and the refer-button path calls ValidateCodeSetBumonGroup with
                    // false.
                    this.IsValidate = false;
                    return;
                }
            }

            //テキストに変更がない場合は処理を行わない
            if (this.ReportController.CurrentCondition.BumonGroup == codeText)
            {
                // When the code equals the one in CurrentCondition, only the name is refreshed
                // from the saved field; no lookup is made.
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // 部門グループのコード入力チェック
            if (!this.ValidateCodeSetBumonGroup(codeText))
            {
                // A failed lookup has already restored the previous code in
                // ValidateCodeSetBumonGroup; focus is held back only for a focus-change trigger.
                if (this.IsValidate)
                {
                    e.Cancel = true;
                }
            }
            this.IsValidate = false;
        }

        /// <summary>
        /// Keeps the payable (index 3) and unpaid (index 4) output boxes in step with the chosen
        /// account type.
        /// </summary>
        private void MultiRadioButtonAccountTitle_SelectedValueChanged(object sender, EventArgs e)
        {
            // 会計未導入の場合は処理を飛ばす
            if (base.ReportController.SysInfo.SetupState == SetupState.NotSetup)
            {
                //買掛、未払は未出力に
                this.MultiCheckBoxOutputKamoku.SetSelected(3, false);
                // Without accounting set up, both boxes are cleared whatever the radio choice, and
                // the enum mapping below is skipped.
                this.MultiCheckBoxOutputKamoku.SetSelected(4, false);

                return;
            }

            // The radio index is cast straight to KmkFlg, so the ItemList order and the enum
            // values must line up.
            KmkFlg code = (KmkFlg)((TormetoMultiRadioButton)sender).SelectedIndex;

            //仕入・両方の場合は買掛を、仕入以外・両方の場合は未払を真に
            this.MultiCheckBoxOutputKamoku.SetSelected(3,
                code == KmkFlg.Sir ||
                code == KmkFlg.Kai);
            // Kai turns on both boxes, Sir turns on only index 3, and SIK turns on only index 4.
            this.MultiCheckBoxOutputKamoku.SetSelected(4,
                code == KmkFlg.SIK ||
                code == KmkFlg.Kai);
        }

        #endregion

        #region 各種処理

        /// <summary>
        /// Win32ウィンドウメッセージが作成された場合の処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // コードセットの部門グループの文字数を設定する
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            // The code length and IME mode come from system settings, so the designer's
            // LimitLength of 6 is replaced at runtime.
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            // 分類項目
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, base.ReportController.SysInfo);
            // Each classification slot is filled from its own ID list on the controller;
            // InitializeFormItemValues later selects entries by ID, so these lists must be filled
            // first.
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, base.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, base.ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramID = base.ReportController.ProgramId;

            // ListBoxを直接展開できないので、メソッドを使う
            this.TitleNameSet(this.PelrinixLabeledListBox);

            // The base call comes after the local setup, so base logic that runs on creation sees
            // the filled lists and titles.
            base.OnCreateControl();
        }

        /// <summary>
        /// 初期化時（Form表示後）イベントの処理を行います。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, and this method then applies its enablement on top of it.
            base.OnLoad(e);

            //売掛、買掛、未払のチェックボックスは使用不可
            this.MultiCheckBoxOutputKamoku.SetEnabled(UrikakeCheckBoxIndex, false);
            // Receivable, payable and unpaid boxes are always disabled; their checked state is set
            // only by code, from setup state and account type.
            this.MultiCheckBoxOutputKamoku.SetEnabled(KaikakeCheckBoxIndex, false);
            this.MultiCheckBoxOutputKamoku.SetEnabled(MibaraiCheckBoxIndex, false);

            //仕入科目を変更可
            //仮受、前受、前払を使用可
            if (base.ReportController.SysInfo.SetupState == SetupState.CompleteSetup)
            {
                // CompleteSetup enables every optional box and uses the combined customer/supplier
                // captions.
                this.MultiRadioButtonAccountTitle.Enabled = true;
                this.MultiCheckBoxOutputKamoku.SetEnabled(1, true);
                this.MultiCheckBoxOutputKamoku.SetEnabled(2, true);
                this.MultiCheckBoxOutputKamoku.SetEnabled(5, true);
                this.tormetoMultiRadioButton2.Text = "得意先／仕入先の集計(&L)";
                this.tormetoMultiRadioButton2.ItemList[0].Text = "売上先／仕入先";
                this.tormetoMultiRadioButton2.ItemList[1].Text = "請求先／支払先";
            }

            //仕入科目を変更不可
            //前払を使用不可
            else if (base.ReportController.SysInfo.SetupState == SetupState.NotSetup)
            {
                // NotSetup disables the account radio and the prepaid box (index 5) and shows
                // customer-only captions.
                this.MultiRadioButtonAccountTitle.Enabled = false;
                this.MultiCheckBoxOutputKamoku.SetEnabled(1, true);
                this.MultiCheckBoxOutputKamoku.SetEnabled(2, true);
                this.MultiCheckBoxOutputKamoku.SetEnabled(5, false);
                this.tormetoMultiRadioButton2.Text = "得意先の集計(&L)";
                this.tormetoMultiRadioButton2.ItemList[0].Text = "売上先";
                this.tormetoMultiRadioButton2.ItemList[1].Text = "請求先";
            }

            //仕入科目を変更可
            //仮受、前受を使用不可
            else if (base.ReportController.SysInfo.SetupState == SetupState.CashSetup)
            {
                // CashSetup disables the suspense and advance-received boxes (indices 1 and 2) and
                // shows supplier-only captions; any other state keeps the designer defaults.
                this.MultiRadioButtonAccountTitle.Enabled = true;
                this.MultiCheckBoxOutputKamoku.SetEnabled(1, false);
                this.MultiCheckBoxOutputKamoku.SetEnabled(2, false);
                this.MultiCheckBoxOutputKamoku.SetEnabled(5, true);
                this.tormetoMultiRadioButton2.Text = "仕入先の集計(&L)";
                this.tormetoMultiRadioButton2.ItemList[0].Text = "仕入先";
                this.tormetoMultiRadioButton2.ItemList[1].Text = "支払先";
            }

            // Gives the button panel whatever width the options group leaves over, so the output
            // item and title buttons sit beside tormetoMultiRadioButton2 on the same row.
            this.tormetoPanel1.Width = this.tormetoFlowLayoutPanel2.Width - this.tormetoMultiRadioButton2.Width;
        }

        /// <summary>
        /// 画面の入力項目の初期化処理
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base initialization runs first, and the report-specific fields are then loaded
            // from CurrentCondition.
            base.InitializeFormItemValues();

            this.RangeDate.CalendarStyle = base.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = base.ReportController.InputDateSetting.FirstFocusCondition;
            // The date range is loaded as integer dates from the condition.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // Cleared so that no validation in this load path asks to show messages or hold focus.
            this.IsValidate = false;     // 入力チェックを不要に設定

            // 部門グループ
            BEBMG model = this.ReportController.GetBumonGroup(string.Empty, this.ReportController.CurrentCondition.BumonGroupId, false);

            // The group is looked up by the stored ID with an empty code; if it is no longer
            // found, the condition, the controls and the saved fields are all reset to blank with
            // ID 0.
            if (model == null)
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
                // The control, the condition and the saved code and name all receive the same
                // record, so later "unchanged" checks compare like with like.
                this.CodeSetBumonGroup.CodeText = model.bmg_code;
                this.CodeSetBumonGroup.NameText = model.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = model.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = model.bmg_code;
                this.m_BumonGroupCode = model.bmg_code;
                this.m_BumonGroupMei = model.bmg_name;
            }

            // 分類項目
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            // Selection works by ID, so it needs the lists that OnCreateControl filled.
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;
            // Here ProgramID is taken from ClientInfo, while OnCreateControl takes it from the
            // controller's ProgramId.
            this.PelrinixBunruiItems.ProgramID = base.ReportController.ClientInfo.ProgramId;

            //仕入科目
            this.MultiRadioButtonAccountTitle.SelectedIndex = (int)this.ReportController.CurrentCondition.InKmkFlg;

            // The rules below use the same state conditions as OnLoad's enablement, so a box
            // disabled for this state is never restored as checked.
            SetupState state = base.ReportController.SysInfo.SetupState;

            //売掛は表示させておく
            this.MultiCheckBoxOutputKamoku.SetSelected(0, state == SetupState.NotSetup || state == SetupState.CompleteSetup);
            // 使用不可の科目は選択しない
            this.MultiCheckBoxOutputKamoku.SetSelected(1, this.ReportController.CurrentCondition.IsOutputKariuke && (state == SetupState.NotSetup || state == SetupState.CompleteSetup));
            // Each saved flag counts only when the state allows the box; for example, in CashSetup
            // a saved IsOutputMaeuke of true still leaves index 2 cleared.
            this.MultiCheckBoxOutputKamoku.SetSelected(2, this.ReportController.CurrentCondition.IsOutputMaeuke && (state == SetupState.NotSetup || state == SetupState.CompleteSetup));
            // Prepaid (index 5) is restored only under CashSetup or CompleteSetup.
            this.MultiCheckBoxOutputKamoku.SetSelected(5, this.ReportController.CurrentCondition.IsOutputMaebarai && (state == SetupState.CashSetup || state == SetupState.CompleteSetup));
            // Indices 3 and 4 are not set here; the account-type handler sets them.
            this.CheckBoxOutputFurikaeDenpyo.Checked = this.ReportController.CurrentCondition.IsOutputFurikaeDenpyo;
            //得意先と売上先
            this.tormetoMultiRadioButton2.SelectedIndex = (int)this.ReportController.CurrentCondition.InTokuiSiireFlg;

        }

        /// <summary>
        /// 画面の入力項目のデータ取得処理
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base values are gathered first, and the report-specific fields are added after
            // them.
            base.RetrieveFormItemValues();

            // These are read after the callers have completed and swapped the range, so From is
            // not later than To.
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            // 分類項目
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            // The classification IDs are stored as raw IDs from the control.
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

            //仕入科目
            this.ReportController.CurrentCondition.InKmkFlg = (KmkFlg)this.MultiRadioButtonAccountTitle.SelectedIndex;

            // 部門グループは入力チェック後に設定する

            // 出力対象科目
            this.ReportController.CurrentCondition.IsOutputKariuke = this.MultiCheckBoxOutputKamoku.GetSelected(1);
            // Only indices 1, 2 and 5 are saved; indices 0, 3 and 4 are derived from setup state
            // and account type and are not stored.
            this.ReportController.CurrentCondition.IsOutputMaeuke = this.MultiCheckBoxOutputKamoku.GetSelected(2);
            this.ReportController.CurrentCondition.IsOutputMaebarai = this.MultiCheckBoxOutputKamoku.GetSelected(5);
            // The transfer-slip option maps directly to the check box.
            this.ReportController.CurrentCondition.IsOutputFurikaeDenpyo = this.CheckBoxOutputFurikaeDenpyo.Checked;

            //得意先と仕入先
            this.ReportController.CurrentCondition.InTokuiSiireFlg = (InTokuiSiireFlg)this.tormetoMultiRadioButton2.SelectedIndex;

        }

        /// <summary>
        /// 「出力項目」ボタンを押した場合の処理
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            // ボタンの場合はコンボの範囲を確定させる必要あり
            this.RangeDate.CompleteCurrent();

            // 開始日＞終了日の場合、交換する
            this.RangeDate.Exchange();

            // The base check is called directly, so the output-item check in CheckKomoku is
            // skipped here and the item dialog can open even before any output item is chosen.
            if (!base.CheckErr())
            {
                return;
            }

            // 画面の入力項目のデータ取得処理
            this.RetrieveFormItemValues();

            // Values are gathered first so that the item dialog works on the entries now on
            // screen.
            ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>
        /// OKボタン押下時の入力チェック
        /// </summary>
        protected override bool CheckErr()
        {
            // The range is completed and swapped here as well, because this check can run without
            // ClickOutputItemButton.
            var retCode = true;
            // 開始日＞終了日の場合、交換する
            this.RangeDate.CompleteCurrent();
            // After the swap, for example, 20240310 to 20240301 becomes 20240301 to 20240310.
            this.RangeDate.Exchange();

            // CheckKomoku runs only after the base checks pass, so at most one failure message is
            // shown.
            if (base.CheckErr())
            {
                // The result of the output-item check becomes the result of the whole check.
                retCode = this.CheckKomoku();
            }
            else
            {
                retCode = false;
            }

            return retCode;
        }


        /// <summary>
        /// 出力対象科目の項目チェック
        /// </summary>
        /// <returns>チェック結果</returns>
        private bool CheckKomoku()
        {
            // Starts false; any single enabled pair below is enough to pass.
            var result = false;
            //事前条件複製
            var con = new BEC4200Condition();
            // The check works on a clone, so the key overrides below never change
            // CurrentCondition.
            con = ReportController.CurrentCondition.Clone();
            // The keys come from the screen and not from the last retrieve, so the clone reflects
            // the current selection.
            con.Key1 = PelrinixBunruiItems.SelectIDGoto;
            con.Key2 = PelrinixBunruiItems.SelectIDBetu;
            con.Key3 = PelrinixBunruiItems.SelectIDBunrui3;

            // Each Inji flag is tested together with the Is flag it is paired with here; for
            // example, InjiUriage true with IsSyk true passes even if every other pair is false.
            if (con.InjiMitsumori && con.IsMit)
            {
                result = true;
            }
            if (con.InjiJuchu && con.IsJuc)
            {
                result = true;
            }
            if (con.InjiUriage && con.IsSyk)
            {
                result = true;
            }
            if (con.InjiNyukin && con.IsNkn)
            {
                result = true;
            }
            if (con.InjiHachu && con.IsHac)
            {
                result = true;
            }
            if (con.InjiShire && con.IsNyk)
            {
                result = true;
            }
            if (con.InjiShiharai && con.IsSkn)
            {
                result = true;
            }
            if (con.InjiSyuka && con.IsUri)
            {
                result = true;
            }
            if (!result)
            {
                // The message is shown only when no pair matched, and the caller then stops.
                TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", ReportController.Caption);
            }

            // True means at least one Inji/Is pair was set on the cloned condition.
            return result;
        }


        /// <summary>
        /// ステータスバーにメッセージをセットします。
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">空のイベントデータを格納しているイベントクラスのインスタンス</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base sets its message first; the branches below then clear it for controls that
            // need no hint.
            base.SetStatusMessage(sender, e);

            // ConditionDialogに依存する処理
            // ItemSelectDialogに依存する処理は PelrinixReportConditionDialogBase に記入。

            if (sender.Equals(this.PelrinixLabeledListBox))
            {
                // The title list box, date range and department code set show an empty status
                // line.
                base.StatusMessage = string.Empty;
            }
            else if (sender.Equals(this.RangeDate))
            {
                base.StatusMessage = string.Empty;
            }
            else if (sender.Equals(this.CodeSetBumonGroup))
            {
                // The classification control keeps whatever message the base set; other senders,
                // such as RadioOutputType, also keep it.
                base.StatusMessage = string.Empty;
            }
            else if (sender.Equals(this.PelrinixBunruiItems))
            {
                // とくに処理を行わない。
            }
        }

        #endregion

        #region OKボタンの処理

        /// <summary>
        /// OKボタンを押した場合の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // 該当科目グループコードが1つ以上選ばれている場合、部門グループコードがないと処理をさせない
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                // The raw CodeText is tested for null or empty here, whereas the validating
                // handler trims it first.
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    // The message, the focus move and CheckValue = false together stop the OK
                    // processing before the base runs.
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
            }

            // A non-empty code is looked up again by the ID stored in the condition, with the
            // third argument set to true.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                BEBMG model = this.ReportController.GetBumonGroup(string.Empty, this.ReportController.CurrentCondition.BumonGroupId, true);

                // A failed lookup only moves focus and clears CheckValue; no message is shown from
                // this method.
                if (model == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }

                // Only the ID is refreshed from the record; the code and name in the condition are
                // left as they are.
                this.ReportController.CurrentCondition.BumonGroupId = model.bmg_id;
            }

            // Reached only when both group checks pass or the code set is blank.
            base.ClickOkButton();
        }
        #endregion

        #region 出力桁数の処理

        /// <summary>
        /// 出力桁数ボタンを押した場合の処理
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The dialog starts from the first condition; First throws InvalidOperationException
            // if the collection is empty.
            var condition = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(condition, base.ReportController.SysInfo);

            // The dialog is disposed before its values are applied; those values are read from the
            // controller, not from the dialog.
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Anything other than OK leaves every condition unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            //条件クラスのプロパティをセットします
            this.ReportController.ConditionCollection.ForEach(
                setting =>
                {
                    // The same digit values are copied into every condition, the first one
                    // included, so all conditions stay in step.
                    setting.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                    setting.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;

                    setting.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                    setting.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;

                    setting.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;

                    setting.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;

                    setting.TekiyoDisplayDigits = controller.Condition.TekiyoDisplayDigits;
                    setting.TekiyoWidthDigits = controller.Condition.TekiyoWidthDigits;

                    setting.ProjectDisplayDigits = controller.Condition.ProjectDisplayDigits;
                    setting.ProjectWidthDigits = controller.Condition.ProjectWidthDigits;

                    setting.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
                });
        }

        #endregion

        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog,
                                                               RefDataEventArgs e)
        {
            // Four code kinds open their own reference dialogs here, and every other kind goes to
            // the base handler.
            switch (e.KomokuID)
            {
                //得意先
                case KomokuID.CustomerCode:
                    {
                        // Each dialog is anchored to the range control and starts from the code
                        // already typed in the box.
                        var info = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange,
                                                        e.ReferButton,
                                                        SakuinMasterTypeTms.Tokuisaki,
                                                        0,
                                                        OnOffType.On,
                                                        e.InitializeCode,
                                                        BumonOutputType.UseDefault);
                        // The dialog result is passed back even when nothing was chosen, so the
                        // caller can tell a cancel apart.
                        e.DialogResult = info.DialogStatus;

                        if (info.Target != null)
                        {
                            // The chosen code is written into the box that raised the event only
                            // when the dialog returned a target.
                            this.SetCodeText(e.ClickControl,
                                info.Target.TokuisakiCode);
                        }
                        break;
                    }

                //仕入先
                case KomokuID.SupplierCode:
                    {
                        // The supplier case follows the same pattern as the customer case, but
                        // uses the supplier master.
                        var info = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange,
                                                        e.ReferButton,
                                                        SakuinMasterTypeRms.Siiresaki,
                                                        0,
                                                        OnOffType.On,
                                                        e.InitializeCode,
                                                        BumonOutputType.UseDefault);
                        e.DialogResult = info.DialogStatus;

                        if (info.Target != null)
                        {
                            this.SetCodeText(e.ClickControl,
                                info.Target.ShiresakiCode);
                        }
                        break;
                    }
                //事業者
                case KomokuID.Jigyou:
                    {
                        // The business-type dialog takes fewer arguments and returns its code in
                        // emsb_kbn.
                        var info = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange,
                                                        e.ReferButton,
                                                        e.InitializeCode,
                                                        BumonOutputType.UseDefault);
                        e.DialogResult = info.DialogStatus;

                        if (info.Target != null)
                        {
                            this.SetCodeText(e.ClickControl,
                                info.Target.emsb_kbn);
                        }
                        break;
                    }
                //みなし仕入区分
                case KomokuID.EmstClass:
                    {
                        // The class dialog returns its code in emst_kbn.
                        var info = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange,
                                                        e.ReferButton,
                                                        e.InitializeCode,
                                                        BumonOutputType.UseDefault);
                        e.DialogResult = info.DialogStatus;

                        if (info.Target != null)
                        {
                            this.SetCodeText(e.ClickControl,
                                info.Target.emst_kbn);
                        }
                        break;
                    }
                default:
                    {
                        // Every other KomokuID uses the base class's reference handling.
                        base.OnRangeCodeSetClickReferButton(pelrinixRefDialog,
                                                            e);
                        break;
                    }
            }
        }

        /// <summary>
        /// 部門グループのコードに対する入力チェックを行います。
        /// </summary>
        /// <param name="newValue">コードセットに入力された新しい値</param>
        /// <returns><c>true</c>:入力チェックOK、<c>false</c>:入力チェックNG</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // The lookup is by code, with ID 0; the current IsValidate is passed on as the third
            // argument.
            var model = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            if (model == null)
            {
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    // Only the code text is put back on failure; the name and the saved fields are
                    // left as they were.
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup; // 変更前の値を戻す
                }
                // False tells the caller to cancel focus when it wants that.
                return false;
            }

            // On success the condition, the code set and the saved fields all take the same
            // record, which keeps the later "unchanged" and "same as saved" checks consistent.
            this.ReportController.CurrentCondition.BumonGroupId = model.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = model.bmg_code;
            this.CodeSetBumonGroup.CodeText = model.bmg_code;
            this.m_BumonGroupCode = model.bmg_code;
            this.m_BumonGroupMei = model.bmg_name;
            this.CodeSetBumonGroup.NameText = model.bmg_name;

            return true;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose and only when it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every child control and wires its events; the constructor then
        /// switches tormetoFlowLayoutPanel2's AutoSize back on after this method sets it off.
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new PelrinixBunruiItems();
            this.ButtonOutputItem = new TormetoButton();
            this.ButtonTitle = new TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.RangeDate = new TormetoRangeDate();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.MultiRadioButtonAccountTitle = new TormetoMultiRadioButton();
            this.MultiCheckBoxOutputKamoku = new PelrinixMultiCheckBox();
            this.CheckBoxOutputFurikaeDenpyo = new TormetoCheckBox();
            this.tormetoMultiRadioButton2 = new TormetoMultiRadioButton();
            this.tormetoPanel1 = new TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 393);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(640, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(640, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(406, 503);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(502, 503);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(580, 503);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 25;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 304;
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(new object[] {
            "日付別・取引集計表",
            "プロジェクト別・取引集計表",
            "商品別・取引集計表",
            "予備１",
            "予備２",
            "予備３",
            "予備４",
            "予備５",
            "予備６",
            "予備７",
            "予備８",
            "予備９"});
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 324);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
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
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 74);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(449, 67);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(102, 0);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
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
            this.ButtonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonTitle.Location = new System.Drawing.Point(102, 27);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = false;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonAccountTitle);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiCheckBoxOutputKamoku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CheckBoxOutputFurikaeDenpyo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoMultiRadioButton2);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(452, 330);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(446, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 21);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "日付";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(390, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = AllowTextFlags.N;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 46);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(350, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonAccountTitle
            // 
            this.MultiRadioButtonAccountTitle.AutoTextSize = false;
            this.MultiRadioButtonAccountTitle.BindingEntity = null;
            this.MultiRadioButtonAccountTitle.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonAccountTitle, true);
            this.MultiRadioButtonAccountTitle.ItemList.Add(new TormetoMultiRadioButton.Item("0", "仕入", 9, ""));
            this.MultiRadioButtonAccountTitle.ItemList.Add(new TormetoMultiRadioButton.Item("0", "仕入以外", 13, ""));
            this.MultiRadioButtonAccountTitle.ItemList.Add(new TormetoMultiRadioButton.Item("0", "両方", 9, ""));
            this.MultiRadioButtonAccountTitle.LabeledLineVisible = true;
            this.MultiRadioButtonAccountTitle.Location = new System.Drawing.Point(0, 149);
            this.MultiRadioButtonAccountTitle.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonAccountTitle.Name = "MultiRadioButtonAccountTitle";
            this.MultiRadioButtonAccountTitle.Size = new System.Drawing.Size(449, 40);
            this.MultiRadioButtonAccountTitle.TabIndex = 5;
            this.MultiRadioButtonAccountTitle.TargetProperty = null;
            this.MultiRadioButtonAccountTitle.Text = "仕入科目(&K)";
            this.MultiRadioButtonAccountTitle.XMargin = 6;
            this.MultiRadioButtonAccountTitle.YMargin = 6;
            this.MultiRadioButtonAccountTitle.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAccountTitle_SelectedValueChanged);
            // 
            // MultiCheckBoxOutputKamoku
            // 
            this.MultiCheckBoxOutputKamoku.AutoLayout = false;
            this.MultiCheckBoxOutputKamoku.AutoTextSize = false;
            this.MultiCheckBoxOutputKamoku.ClientProcess = null;
            this.MultiCheckBoxOutputKamoku.FixColumnCount = 3;
            this.MultiCheckBoxOutputKamoku.FixRowCount = 2;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiCheckBoxOutputKamoku, true);
            this.MultiCheckBoxOutputKamoku.GroupBoxVisible = false;
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "売掛", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "仮受", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "前受", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "買掛", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "未払", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "前払", 0, ""));
            this.MultiCheckBoxOutputKamoku.LabeledLineVisible = true;
            this.MultiCheckBoxOutputKamoku.Location = new System.Drawing.Point(0, 197);
            this.MultiCheckBoxOutputKamoku.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputKamoku.Name = "MultiCheckBoxOutputKamoku";
            this.MultiCheckBoxOutputKamoku.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputKamoku.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputKamoku.Size = new System.Drawing.Size(449, 64);
            this.MultiCheckBoxOutputKamoku.TabIndex = 6;
            this.MultiCheckBoxOutputKamoku.Text = "出力対象科目(&G)";
            this.MultiCheckBoxOutputKamoku.XMargin = 6;
            // 
            // CheckBoxOutputFurikaeDenpyo
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CheckBoxOutputFurikaeDenpyo, true);
            this.CheckBoxOutputFurikaeDenpyo.Location = new System.Drawing.Point(6, 260);
            this.CheckBoxOutputFurikaeDenpyo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxOutputFurikaeDenpyo.MaxTextLength = 28;
            this.CheckBoxOutputFurikaeDenpyo.Name = "CheckBoxOutputFurikaeDenpyo";
            this.CheckBoxOutputFurikaeDenpyo.Size = new System.Drawing.Size(168, 20);
            this.CheckBoxOutputFurikaeDenpyo.TabIndex = 7;
            this.CheckBoxOutputFurikaeDenpyo.Text = "振り替えた伝票を集計する";
            this.CheckBoxOutputFurikaeDenpyo.UseVisualStyleBackColor = true;
            // 
            // tormetoMultiRadioButton2
            // 
            this.tormetoMultiRadioButton2.BindingEntity = null;
            this.tormetoMultiRadioButton2.ClientProcess = null;
            this.tormetoMultiRadioButton2.ItemList.Add(new TormetoMultiRadioButton.Item("0", "売上先／仕入先", 20, ""));
            this.tormetoMultiRadioButton2.ItemList.Add(new TormetoMultiRadioButton.Item("0", "請求先／支払先", 20, ""));
            this.tormetoMultiRadioButton2.LabeledLineVisible = true;
            this.tormetoMultiRadioButton2.Location = new System.Drawing.Point(0, 288);
            this.tormetoMultiRadioButton2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoMultiRadioButton2.Name = "tormetoMultiRadioButton2";
            this.tormetoMultiRadioButton2.Size = new System.Drawing.Size(252, 40);
            this.tormetoMultiRadioButton2.TabIndex = 8;
            this.tormetoMultiRadioButton2.TargetProperty = null;
            this.tormetoMultiRadioButton2.Text = "得意先／仕入先の集計(&L)";
            this.tormetoMultiRadioButton2.XMargin = 6;
            this.tormetoMultiRadioButton2.YMargin = 6;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(251, 279);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(198, 51);
            this.tormetoPanel1.TabIndex = 7;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(643, 330);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 559);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Load += new System.EventHandler(this.ConditionDialog_Load);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
