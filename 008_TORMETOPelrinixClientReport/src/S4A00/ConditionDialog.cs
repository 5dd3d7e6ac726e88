/*
 * Moves report conditions between the dialog's controls and ReportController.CurrentCondition.
 * InitializeFormItemValues copies stored values into the controls, and RetrieveFormItemValues
 * copies them back in the same index order. The department-group code set is checked through
 * ReportController.GetBumonGroup whenever its code is validated, picked from the lookup, or
 * confirmed with OK. Each accepted group is also cached in m_BumonGroupCode and m_BumonGroupMei,
 * which the handlers use to put the box back when input is empty or rejected. The output-digit
 * button edits the first condition in ConditionCollection and copies the result to every
 * condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// 仕入項目分析表条件設定ダイアログ フォーム
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>制御系のアクセサ</summary>
        private ReportController ReportController { get { return (ReportController)base.ReportController; } }

        #region 変数
        /// <summary>
        /// Code of the last group accepted by load or by a successful lookup. The validating and
        /// reference handlers write it back into the box to undo input. It stays empty when no
        /// group was found at load.
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// Name paired with m_BumonGroupCode. It is restored together with the code so that code
        /// and name text never show different groups after an undo.
        /// </summary>
        private string m_BumonGroupMei = "";
        #endregion

        #region 初期化系のメソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Every control field is created here, so nothing in this class may touch a control
            // before this call returns.
            InitializeComponent();
            // Replaces the false AutoSize value that InitializeComponent assigns to this panel.
            this.tormetoFlowLayoutPanel2.AutoSize = true;
        }
        #endregion

        #region 初期表示
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="taxs"></param>
        public void Initialize(IEnumerable<BETAX> taxs)
        {
            // The tax combo boxes live inside the inherited range control, so the tax list and the
            // controller's SysInfo are handed on to it unchanged.
            BaseMultiOutputRange.InitializeTaxComboBox(taxs, this.ReportController.SysInfo);
        }
        #endregion

        #region プロパティ

        #region IsValidate
        /// <summary>
        /// バリデートチェックを行います
        /// </summary>
        public bool IsValidate { get; set; }
        #endregion



        #endregion

        #region フォームイベントメソッド

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConditionDialog_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// タイトル名クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // The shared title handling needs the list box because that list holds the titles
            // being renamed.
            ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 出力項目クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        /// <summary>
        /// リスト切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the shared title logic in step with the title the user selected in the list.
            SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }
        #endregion


        #region 画面イベントメソッド


        #region フォーカスエンターイベントハンドラ
        /// <summary>
        /// ステータスバーにガイドメッセージを表示します。
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void PelrinixMultiOutputRange_FocusEnter(object sender, GuideEventArgs e)
        {

            // Shows the guide text carried by the event arguments in the status bar.
            this.StatusMessage = e.GetGuideMessage;
        }

        /// <summary>
        /// No handler in the designer code is attached to this method.
        /// </summary>
        private void MultiCheckBoxTarget_EnterItem(object sender, MultiCheckItemEventArgs e)
        {

        }

        /// <summary>
        /// 商品科目指定でエンターしたときガイドを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiRadioButtonFlId_EnterItem(object sender, MultiRadioItemEventArgs e)
        {
            // Every radio item shows the same guide text, whichever item received focus.
            this.StatusMessage = "出力する科目を指定、両方なら仕入と仕入以外を連続出力";
        }

        /// <summary>
        /// 科目変更時、出力対象の内製の選択可否を切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiRadioButtonKamoku_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index 1 is the second radio item, "仕入以外". Check box 4 is "内製", the fifth item in
            // MultiCheckBoxTarget.
            if (this.MultiRadioButtonKamoku.SelectedIndex == 1)
            {
                // Example: picking "仕入以外" disables 内製. Picking "仕入" (0) or "両方" (2) takes the else
                // branch and enables it again.
                this.MultiCheckBoxTarget.SetEnabled(4, false);
            }
            else
            {
                this.MultiCheckBoxTarget.SetEnabled(4, true);
            }
        }

        /// <summary>
        /// 部門グループ参照選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // The lookup opens with the current code text as its starting point. The returned
            // result carries the dialog status and, if a row was picked, the chosen group.
            PelrinixRefResult<BESakuinBmg> pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            // Both a cancelled dialog and a dialog closed with no row end in the else branch. That
            // branch sets e.Cancel so that the code set keeps its current text.
            if (pelrinixRefDialog.DialogStatus != DialogResult.Cancel && pelrinixRefDialog.Target != null)
            {
                // Re-picking the group already held in m_BumonGroupCode only restores the box, so
                // the lookup is skipped and the pick is accepted.
                if (m_BumonGroupCode == pelrinixRefDialog.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }
                // A different group goes through ValidateCodeSetBumonGroup. On success that method
                // has already written the code, name, cache and CurrentCondition. On failure it
                // has put CurrentCondition.BumonGroup back into the box.
                if (!ValidateCodeSetBumonGroup(pelrinixRefDialog.Target.BumonGroupCode))
                {
                    // Cancelling tells the code set to drop the pick that failed the lookup.
                    e.Cancel = true;
                }

            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループテキスト変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, so the aggregate combo box follows the box as the user
            // types.
            SetBumonGroupCalcEnabled();
        }

        /// <summary>
        /// 部門グループバリデートイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are removed before comparing, so "01 " counts as the same value as a
            // stored "01".
            var newValue = CodeSetBumonGroup.CodeText.TrimEnd();

            // Only the Unknown trigger counts as a commit. IsValidate is set here and handed to
            // GetBumonGroup inside ValidateCodeSetBumonGroup. Each branch below resets it to false
            // before the handler returns.
            if (e.Trigger == ValidatingTrigger.Unknown)  //確定時
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            //必要な場合、フォーカス・イベント時に未入力チェック
            if (PelrinixBunruiItems.SelectIDGoto == BuruiType.Bumon && string.IsNullOrEmpty(newValue))  //未入力かつ入力が必須（分類項目に部門が存在）
            {
                // A message box and a cancel happen only on a commit. During plain focus changes
                // an empty required group is undone silently.
                if (this.IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                    e.Cancel = true;
                }
                // The last accepted group is put back, so the box does not stay empty while the
                // first classification key is Bumon. If nothing was ever accepted, the cache is
                // empty and the box stays empty.
                this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                SetBumonGroupCalcEnabled();
                this.IsValidate = false;
            }
            else if (this.ReportController.CurrentCondition.BumonGroup == newValue)  //値に変更なし
            {
                // The code matches the condition, so no lookup is done. Only the name is refreshed
                // from the cache.
                this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                SetBumonGroupCalcEnabled();
                this.IsValidate = false;
            }
            else
            {
                // ValidateCodeSetBumonGroup is the left operand, so the lookup and its write-back
                // of the code run on every trigger. Only the cancel depends on IsValidate.
                if (!ValidateCodeSetBumonGroup(newValue) && this.IsValidate)
                {
                    e.Cancel = true;
                }
                // The combo box state is recomputed because the lookup may have changed CodeText.
                SetBumonGroupCalcEnabled();
                this.IsValidate = false;
            }


        }


        #endregion


        #endregion

        #region オーバライドメソッド

        /// <summary>
        /// 帳票種類変更イベント
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();
        }

        /// <summary>
        /// コントロールが作成された後に、帳票のウインドウ ハンドルを作成します。
        /// </summary>
        protected override void OnCreateControl()
        {
            //入力桁数や、 IME を設定する必要がある項目はここで処理します
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            // These values from SysInfo and the controller replace the designer's LimitLength of 6
            // and ImeMode. They are set before base.OnCreateControl runs.
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            //分類項目
            this.PelrinixBunruiItems.ProgramID = "S4A00";
            // Key1IDList fills the Goto side and Key2IDList fills the Betu side. This matches Key1
            // to SelectIDGoto and Key2 to SelectIDBetu in InitializeFormItemValues and
            // RetrieveFormItemValues.
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            // The ProgramID set just above and the caption set here are passed to the
            // classification control.
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            //出力対象
            this.MultiCheckBoxTarget.ProgramName = this.ReportController.Caption;

            //タイトル名設定
            TitleNameSet(this.PelrinixLabeledListBox);

            // The base call comes last, so the base sees the settings made above.
            base.OnCreateControl();
        }

        /// <summary>
        /// コントロールの初期値をコントローラのCurrentConditionの値で設定します
        /// CurrentCondition経由で設定する場合はこのメソッドにて行います
        /// CurrentConditionとバインドされていないプロパティで設定する場合はこのメソッドをオーバーライドすることはありません
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //親クラスの処理
            base.InitializeFormItemValues();

            //日付
            this.RangeDate.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;
            // The calendar style set just above comes from the condition's SysInfo.Nengo,
            // replacing the designer's Wareki value.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // The dates are integer dates. RetrieveFormItemValues writes the same two properties
            // back to CalcDateFrom and CalcDateTo.
            RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            //バリデートチェックを行います
            this.IsValidate = false;

            //部門グループ
            var bumon = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);

            // The group is looked up by the stored BumonGroupId with an empty code. The found
            // code, rather than any saved text, becomes the value shown and stored.
            if (bumon == null)  //部門グループが存在しない場合
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;
                // If no group is found, the stored id becomes 0 and the code becomes empty. The
                // condition then no longer points at that group.
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                // The box, CurrentCondition and the cache all receive the same code and name,
                // which keeps later undo and compare steps consistent.
                this.CodeSetBumonGroup.CodeText = bumon.bmg_code;
                this.CodeSetBumonGroup.NameText = bumon.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bumon.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumon.bmg_code;
                m_BumonGroupCode = bumon.bmg_code;
                m_BumonGroupMei = bumon.bmg_name;
            }

            // The enum is used directly as a combo index. Items 0 and 1 are "主担当部門" and "担当部門",
            // and RetrieveFormItemValues casts the index back, so the enum values must follow that
            // item order.
            this.LabeledComboBoxBumonGroup.SelectedIndex = (int)this.ReportController.CurrentCondition.BumonGroupCalc;

            // Runs after CodeText is set, so the combo box starts disabled when there is no group.
            SetBumonGroupCalcEnabled();

            //分類項目
            PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            // Key2 is set after Key1. The validating handler and ClickOkButton read SelectIDGoto
            // to decide whether a group is required.
            PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;

            //科目
            this.MultiRadioButtonKamoku.SelectedIndex = (int)this.ReportController.ConditionCollection[this.ReportController.TitleNo].KmkFlg;

            //出力対象
            this.MultiCheckBoxTarget.SetSelected(0, this.ReportController.CurrentCondition.IsKakeGai);
            // Indices 0 to 5 follow the designer's item order: 掛買, 現金, カード, その他, 内製, 契約.
            // RetrieveFormItemValues reads the same indices back into the same flags.
            this.MultiCheckBoxTarget.SetSelected(1, this.ReportController.CurrentCondition.IsGenkin);
            this.MultiCheckBoxTarget.SetSelected(2, this.ReportController.CurrentCondition.IsCard);
            this.MultiCheckBoxTarget.SetSelected(3, this.ReportController.CurrentCondition.IsOther);
            this.MultiCheckBoxTarget.SetSelected(4, this.ReportController.CurrentCondition.IsNaisei);
            this.MultiCheckBoxTarget.SetSelected(5, this.ReportController.CurrentCondition.IsKeiyaku);
        }


        /// <summary>
        /// コントロールの値をコントローラのCurrentConditionに設定します
        /// CurrentCondition経由で設定する場合はこのメソッドにて行います
        /// CurrentConditionとバインドされていないプロパティで設定する場合はこのメソッドをオーバーライドすることはありません
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base copy runs first, so the values set below take precedence for these
            // properties.
            base.RetrieveFormItemValues();

            //日付
            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            //部門グループ集計
            this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            //分類項目
            this.ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            // Uses the same Goto/Key1 and Betu/Key2 pairing as InitializeFormItemValues.
            this.ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;

            //科目
            this.ReportController.CurrentCondition.KmkFlg = (KmkFlg)this.MultiRadioButtonKamoku.SelectedIndex;

            //出力対象
            this.ReportController.CurrentCondition.IsKakeGai = this.MultiCheckBoxTarget.GetSelected(0);
            // GetSelected uses the same index-to-flag mapping as the SetSelected calls in
            // InitializeFormItemValues.
            this.ReportController.CurrentCondition.IsGenkin = this.MultiCheckBoxTarget.GetSelected(1);
            this.ReportController.CurrentCondition.IsCard = this.MultiCheckBoxTarget.GetSelected(2);
            this.ReportController.CurrentCondition.IsOther = this.MultiCheckBoxTarget.GetSelected(3);
            this.ReportController.CurrentCondition.IsNaisei = this.MultiCheckBoxTarget.GetSelected(4);
            this.ReportController.CurrentCondition.IsKeiyaku = this.MultiCheckBoxTarget.GetSelected(5);
        }

        /// <summary>
        /// チェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            //日付欄を補完
            this.RangeDate.CompleteCurrent();

            //日付欄を入れ替える
            this.RangeDate.Exchange();

            // The date range has already been completed and swapped into order above. A failed
            // target check returns false before base.CheckErr runs.
            if (!this.MultiCheckBoxTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。")) return false;
            return base.CheckErr();
        }
        #endregion

        #region オーバライドイベントメソッド

        /// <summary>
        /// 入力部にカーソルが入った時ステータスバーにガイドを表示する
        /// 各コントロール単位で登録したい場合はこれをオーバーライドしてガイド文を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PCAの一般的な実装に合わせるため")]
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base runs first. The branches below then blank the message for the list, the
            // date range and the code set, while the classification control keeps the message the
            // base gave it.
            base.SetStatusMessage(sender, e);
            //以下に各コントロール用のステータスバーのガイドを表示
            //ダイアログ下部のコントロールでステータスバーのガイドを持っていないものはここで表示を空白にする
            if (sender.Equals(this.PelrinixLabeledListBox))      //見出し
            {
                this.StatusMessage = "";
            }
            else if (sender.Equals(this.RangeDate))  //伝票日付
            {
                this.StatusMessage = "";
            }
            else if (sender.Equals(this.CodeSetBumonGroup))   //部門グループ
            {
                this.StatusMessage = "";
            }
            else if (sender.Equals(this.PelrinixBunruiItems))      //分類項目
            {
                //分類項目のガイドは共通部品が持っている
            }
        }

        /// <summary>
        /// ＯＫボタンが押されたとき
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PCAの一般的な実装に合わせるため")]
        protected override void ClickOkButton()
        {
            //必要な場合、確定時のクリック時に未入力チェック
            if (PelrinixBunruiItems.SelectIDGoto == BuruiType.Bumon && string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))  //未入力かつ入力が必須（分類項目に部門が存在）
            {
                // When the first key is Bumon and the code is empty, a message is shown, focus
                // moves to the box and CheckValue becomes false. The return then skips
                // base.ClickOkButton.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), this.ReportController.Caption);
                this.CodeSetBumonGroup.Focus();
                CheckValue = false;
                return;
            }
            if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // This is a second lookup, using the stored BumonGroupId with an empty code and
                // true as the third argument.
                var bumon = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);

                if (bumon == null)  //部門グループが存在しない場合
                {
                    // No message is shown here when the group is not found. Only focus and
                    // CheckValue change before the return.
                    this.CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                // The id written back comes from the lookup result.
                this.ReportController.CurrentCondition.BumonGroupId = bumon.bmg_id;
            }
            // Reached only when the checks above pass or the code set is empty.
            base.ClickOkButton();
        }


        /// <summary>
        /// 出力桁数ボタンクリックイベント
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First throws InvalidOperationException when ConditionCollection is empty. The digits
            // dialog edits a controller built on that first condition only.
            var firstCondition = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
            using (var digits = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK returns before the copy, so a cancelled dialog changes
                // no condition. The using block disposes the dialog, but controller.Condition
                // stays readable after that.
                if (digits.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
            }
            // The six digit fields are copied into every condition. Example: with three
            // conditions, all three receive the first condition's edited values.
            ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = controller.Condition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
            });
        }

        /// <summary>
        /// e.InitializeCode is the starting code for each lookup. SetCodeText writes the picked
        /// code into e.ClickControl, the box whose reference button was clicked.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e)
        {
            // Product, supplier, person-in-charge and department range codes open their own
            // lookups here. The tantosha pair uses the emst lookup and the bumon pair the emsb
            // lookup, writing that result's emst_kbn or emsb_kbn. Any other item falls through to
            // the base handling. The dialog status is always passed back, and a code is written
            // only when a record was picked.
            switch (e.KomokuID)
            {
                //開始商品・終了商品
                case KomokuID.SyohinCode:
                    // The HanbaiKanri Syohin lookup is used, and its result supplies SyohinCode.
                    var resultSyohin = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton,
                                                                SakuinSystemType.HanbaiKanri, SakuinMasterTypeSms.Syohin, OnOffType.Off, "", e.InitializeCode);
                    e.DialogResult = resultSyohin.DialogStatus;
                    if (resultSyohin.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, resultSyohin.Target.SyohinCode);
                    }
                    break;
                //開始仕入先・終了仕入先
                case KomokuID.ShiresakiCode:
                    // The Shiresaki lookup starts at e.InitializeCode, and its result supplies
                    // ShiresakiCode.
                    var resullt = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange, e.ReferButton,
                                                                SakuinMasterTypeRms.Shiresaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Off);
                    e.DialogResult = resullt.DialogStatus;
                    if (resullt.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, resullt.Target.ShiresakiCode);
                    }
                    break;
                //担当者コード自
                case KomokuID.TantoshaCode1:
                // The start and end person codes share one lookup. Whichever box was clicked
                // receives the result.
                case KomokuID.TantoshaCode2:
                    var resultTanto = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Off);
                    e.DialogResult = resultTanto.DialogStatus;
                    if (resultTanto.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, resultTanto.Target.emst_kbn);
                    }
                    break;
                //部門コード自
                case KomokuID.BumonCode1:
                // The start and end department codes share one lookup in the same way.
                case KomokuID.BumonCode2:
                    var resultBumon = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Off);
                    e.DialogResult = resultBumon.DialogStatus;
                    if (resultBumon.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, resultBumon.Target.emsb_kbn);
                    }
                    break;
                // Any KomokuID not listed above goes to the base handler unchanged.
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 部門グループ集計を制御します
        /// </summary>
        private void SetBumonGroupCalcEnabled()
        {
            // A code of only spaces is neither null nor empty, so it still enables the combo box.
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                LabeledComboBoxBumonGroup.Enabled = true;
            }
        }

        /// <summary>
        /// 部門グループの結果を入力ボックスに設定する
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // The lookup is by code with id 0, the opposite of load, which looks up by id with an
            // empty code. The third argument is IsValidate, which is true only on a commit.
            var bumon = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            if (bumon == null)  //部門グループが存在しない場合
            {
                // On a miss, the stored code goes back into the box, while the name text and the
                // cache stay as they were. A null stored code leaves the box unchanged.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            else
            {
                // On a hit, CurrentCondition, the box's code and name and the cache all receive
                // the found group. The validating handler and the OK check then compare against
                // consistent values.
                this.ReportController.CurrentCondition.BumonGroupId = bumon.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumon.bmg_code;
                this.CodeSetBumonGroup.CodeText = bumon.bmg_code;
                m_BumonGroupCode = bumon.bmg_code;
                m_BumonGroupMei = bumon.bmg_name;
                this.CodeSetBumonGroup.NameText = bumon.bmg_name;
                return true;
            }
        }
        #endregion
    }
}
