/*
 * Lets the user set the conditions for this report: a 見積No range, a customer code range, an
 * estimate date, a remarks comment, seven output-item check boxes, how the sequence number is
 * printed and how the estimate conditions are printed. InitializeFormItemValues copies
 * ReportController.CurrentCondition into the controls, and RetrieveFormItemValues writes the
 * control values back into that same object. OnCreateControl sets digit limits from SysInfo and
 * fills the output-item list, so the string keys used later by UpdateItem, GetItemChecked and the
 * CheckedChanged handler exist. Switching the title pattern saves the current values, changes the
 * selected index and TitleNo, then reloads the controls. The customer reference buttons open a
 * lookup dialog and either write the chosen code back into the range or cancel the click.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
    /// <summary>
    /// 計算書を管理する画面
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region コンストラクタ

        /// <summary>
        /// The controller goes to the base dialog. InitializeComponent builds the designer controls
        /// and hooks the customer reference-button events and the output list's CheckedChanged
        /// event.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        #endregion

        #region プロパティ
        /// <summary>入力検索条件のリスト</summary>
        List<SearchConditionItem> SearchItemList { get; set; }

        ///<summary>
        ///  ReportControllerを取得する。
        ///</summary>
        private ReportController ReportController
        {
            get
            {
                // Casts the base controller to the H2300 ReportController to reach
                // CurrentCondition, SysInfo and TitleNo. An explicit class cast throws
                // InvalidCastException if the base holds some other controller type.
                return (ReportController)base.ReportController;
            }
        }

        #endregion

        #region オーバーライド メソッド

        /// <summary>
        /// 出力種別が変更された際の処理
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            // Adds nothing to the base handling when the output category changes.
            base.OnOutputCategoryChanged();
        }

        /// <summary>
        /// コントロールが作成された時に発生します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // The Cancel button reads キャンセル only when UseMainForm is exactly true; false gives
            // 閉じる. ClickOkButton applies the same rule again after OK.
            if (this.ReportController.UseMainForm == true)
            {
                this.ButtonCancel.Text = "キャンセル";
            }
            else
            {
                this.ButtonCancel.Text = "閉じる";
            }

            // このコントロールの初期化
            this.RangeCodeSetTms.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;

            //見積日
            this.LabeledDateMit.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // The date control's first focus position comes from the controller's input-date
            // settings, not from the designer.
            this.LabeledDateMit.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // 伝票番号の桁数にあった範囲指定用の利用可能文字数を設定する
            int max = 0;
            int maxKeta = 0;
            // The estimate-number limits follow DenpyoNoKeta. The 6-digit setting allows 6
            // characters up to 999999. Any other value falls back to 8 characters up to 99999999.
            // This replaces the designer's MaxLength of 8.
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.DenpyoNoKeta6)
            {
                max = 999999;
                maxKeta = 6;
            }
            else
            {
                max = 99999999;
                maxKeta = 8;
            }

            // The character count and the numeric ceiling are set together so the two limits
            // agree. For example, 6 digits pairs with 999999.
            this.RangeNumberBoxMitNo.MaxLength = maxKeta;
            this.RangeNumberBoxMitNo.MaxLimit = max;

            #region 出力項目
            // Each key below must match the strings passed to UpdateItem and GetItemChecked and
            // tested in CheckedListBoxOutput_CheckedChanged. A renamed key silently breaks that
            // link. The seven items fill the designer's MaxItemCount of 7.
            var items = new List<PelrinixListBoxItem>();

            items.Add(new PelrinixListBoxItem("Jisya"
                                       , "自社名欄"));

            items.Add(new PelrinixListBoxItem("TokuisakiCode"
                                       , "得意先コード"));

            items.Add(new PelrinixListBoxItem("SenpoTantousyaMei"
                                       , "先方担当者名"));

            items.Add(new PelrinixListBoxItem("Keisyo"
                                       , "敬称"));

            items.Add(new PelrinixListBoxItem("SyokaiJoken"
                                       , "照会条件 ※見積書と同内容"));

            items.Add(new PelrinixListBoxItem("Keisen"
                                       , "下線・罫線"));

            items.Add(new PelrinixListBoxItem("SeqInTokuisaki"
                                       , "得意先内通し番号"));
            //リストボックス項目指定
            this.CheckedListBoxOutput.Items.Clear();
            // The list is cleared first, so running OnCreateControl again does not add the seven
            // items twice.
            this.CheckedListBoxOutput.AddRangeListBoxItems(items);
            #endregion

            // The base runs only after the limits and list items are in place.
            base.OnCreateControl();
        }

        /// <summary>
        /// ロード時に呼び出されます。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Only the base load logic runs. Control values are filled by
            // InitializeFormItemValues.
            base.OnLoad(e);
        }


        /// <summary>
        /// 入力画面の項目を初期化し、値を表示します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base fills its own controls first, then the H2300 controls are loaded from
            // CurrentCondition.
            base.InitializeFormItemValues();

            // 見積番号
            this.RangeNumberBoxMitNo.TextFrom = (this.ReportController.CurrentCondition.CalcNoFrom).ToString();
            // The numbers are shown as text. An empty box saved as 0 by RetrieveFormItemValues
            // comes back as "0", not as an empty box.
            this.RangeNumberBoxMitNo.TextTo = (this.ReportController.CurrentCondition.CalcNoTo).ToString();
            // 得意先
            this.RangeCodeSetTms.FromCodeText = this.ReportController.CurrentCondition.TokuisakiCodeFrom;
            this.RangeCodeSetTms.ToCodeText = this.ReportController.CurrentCondition.TokuisakiCodeTo;
            // The IME mode from the controller's item settings replaces the designer's
            // ImeMode.Disable for the customer code range.
            this.RangeCodeSetTms.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;//Imeモード

            // 見積日
            this.LabeledDateMit.IntDate = this.ReportController.CurrentCondition.Mitsumoribi
                                         == IntDate.Empty ? IntDate.Empty : this.ReportController.CurrentCondition.Mitsumoribi;
            // 備考欄のコメント
            this.LabeledTextBoxRemarks.Text = this.ReportController.CurrentCondition.Biko;

            // 出力項目
            this.CheckedListBoxOutput.UpdateItem("Jisya"
                                               , this.ReportController.CurrentCondition.IsCompanyName
                                               , true);
            this.CheckedListBoxOutput.UpdateItem("TokuisakiCode"
                                               , this.ReportController.CurrentCondition.IsTokuisakiCode
                                               , true);
            this.CheckedListBoxOutput.UpdateItem("SenpoTantousyaMei"
                                               , this.ReportController.CurrentCondition.IsSenpoTantosya
                                               , true);
            this.CheckedListBoxOutput.UpdateItem("Keisyo"
                                               , this.ReportController.CurrentCondition.IsKeisyo
                                               , true);
            this.CheckedListBoxOutput.UpdateItem("SyokaiJoken"
                                               , this.ReportController.CurrentCondition.IsSyokaiJoken
                                               , true);
            this.CheckedListBoxOutput.UpdateItem("Keisen"
                                               , this.ReportController.CurrentCondition.IsLine
                                               , true);
            // This flag also decides whether the sequence-number combo is enabled, two lines
            // below.
            this.CheckedListBoxOutput.UpdateItem("SeqInTokuisaki"
                                               , this.ReportController.CurrentCondition.IsSeqInTokuisaki
                                               , true);

            // The combo is usable only while sequence-number output is checked. The CheckedChanged
            // handler keeps it in step afterwards.
            this.LabeledComboBoxSeqInTokuisaki.Enabled = this.ReportController.CurrentCondition.IsSeqInTokuisaki;
            // The enum value is used directly as a position in the combo's two designer items, so
            // the enum's numeric values must follow the order 必ず印字, ２枚以上になる場合.
            this.LabeledComboBoxSeqInTokuisaki.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputSeqInTokuisaki;

            // 見積条件の印字
            this.MultiRadioButtonMitInji.SelectedIndex = (short)this.ReportController.CurrentCondition.MitsumoriJoken;
        }


        /// <summary>
        /// 入力画面の情報をConditionクラスへ格納します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // 出力種別
            this.ReportController.CurrentCondition.OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;

            // 見積番号
            this.ReportController.CurrentCondition.CalcNoFrom = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxMitNo.TextFrom) ? 0 : int.Parse(this.RangeNumberBoxMitNo.TextFrom);
            // Empty or null text is stored as 0; any other text goes through int.Parse. For
            // example, "" becomes 0 and "120" becomes 120. int.Parse throws on text that is not an
            // integer. The box ceiling of 99999999 fits in an int.
            this.ReportController.CurrentCondition.CalcNoTo = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxMitNo.TextTo) ? 0 : int.Parse(this.RangeNumberBoxMitNo.TextTo);
            // 得意先
            this.ReportController.CurrentCondition.TokuisakiCodeFrom = this.RangeCodeSetTms.FromCodeText;
            // The customer codes are stored exactly as the range control returns them, with no
            // further checks here.
            this.ReportController.CurrentCondition.TokuisakiCodeTo = this.RangeCodeSetTms.ToCodeText;

            // 見積日
            this.ReportController.CurrentCondition.Mitsumoribi = this.LabeledDateMit.IntDate;

            // 備考欄のコメント
            this.ReportController.CurrentCondition.Biko = this.LabeledTextBoxRemarks.Text;

            // 出力項目
            this.ReportController.CurrentCondition.IsCompanyName = this.CheckedListBoxOutput.GetItemChecked("Jisya");
            // Each flag is read by its list key, in the same order used by
            // InitializeFormItemValues.
            this.ReportController.CurrentCondition.IsTokuisakiCode = this.CheckedListBoxOutput.GetItemChecked("TokuisakiCode");
            this.ReportController.CurrentCondition.IsSenpoTantosya = this.CheckedListBoxOutput.GetItemChecked("SenpoTantousyaMei");
            this.ReportController.CurrentCondition.IsKeisyo = this.CheckedListBoxOutput.GetItemChecked("Keisyo");
            this.ReportController.CurrentCondition.IsSyokaiJoken = this.CheckedListBoxOutput.GetItemChecked("SyokaiJoken");
            this.ReportController.CurrentCondition.IsLine = this.CheckedListBoxOutput.GetItemChecked("Keisen");
            this.ReportController.CurrentCondition.IsSeqInTokuisaki = this.CheckedListBoxOutput.GetItemChecked("SeqInTokuisaki");

            // This reverses the cast made in InitializeFormItemValues. With nothing selected,
            // SelectedIndex -1 becomes the enum value -1.
            this.ReportController.CurrentCondition.OutputSeqInTokuisaki
                 = (OutputSequenceType)this.LabeledComboBoxSeqInTokuisaki.SelectedIndex;

            // 見積条件の印字
            this.ReportController.CurrentCondition.MitsumoriJoken
                 = (BEH2300.MitsumoriJokenType)this.MultiRadioButtonMitInji.SelectedIndex;
        }

        /// <summary>
        /// 表題パターンのリストボックスに現在の表題番号を選択します。
        /// </summary>
        /// <param name="labeledfListBoxTitles">表題パターンのリストボックスコントロール</param>
        protected void TitleNameSet(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // TitleNo is used directly as the list index.
            labeledfListBoxTitles.SelectedIndex = this.ReportController.TitleNo;
        }

        /// <summary>
        /// リストボックス(表題パターン)の選択インデックス変更時に呼び出されます。
        /// </summary>
        /// <param name="labeledfListBoxTitles">選択インデックスを変更したリストボックスコントロール</param>
        protected override void SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // 選択項目に変更がない場合
            if (labeledfListBoxTitles.SelectedIndex == this.ReportController.TitleNo
                || labeledfListBoxTitles.SelectedIndex == -1)
            {
                // Nothing is reloaded when the current pattern is reselected or the selection is
                // cleared (-1), so the user's edits stay in the controls.
                return;
            }

            // The screen values are saved into CurrentCondition before the switch, so edits made
            // under the old pattern are kept.
            RetrieveFormItemValues();

            // The new index is stored on the first condition entry, and TitleNo is then taken from
            // that entry so the two stay equal.
            this.ReportController.ConditionCollection[0].SelectedIndex = (short)labeledfListBoxTitles.SelectedIndex;
            this.ReportController.TitleNo = this.ReportController.ConditionCollection[0].SelectedIndex;

            // Reloads the controls from CurrentCondition after the switch. The base-class field
            // m_IsOkButtonClicked is then reset to false.
            InitializeFormItemValues();
            m_IsOkButtonClicked = false;
        }

        /// <summary>
        /// 確定ボタン押下時のチェックを実行します
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            // No H2300-specific validation is added; only the base checks run.
            return base.CheckErr();
        }


        /// <summary>
        /// ステータスメッセージの表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The status message is handled entirely by the base dialog.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// OKボタン押下時の動作です。
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs first. Afterwards the Cancel label is reset to 閉じる
            // whenever UseMainForm is not true.
            base.ClickOkButton();

            // 画面に手を加えずに帳票のみ起動している場合
            if (this.ReportController.UseMainForm != true)
            {
                this.ButtonCancel.Text = "閉じる";
            }
        }

        #endregion

        #region イベント


        #region コードセット

        /// <summary>
        /// 得意先指定 照会ボタンクリック時に得意先照会画面を表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="pelrinixRefDialog">照会コントローラー</param>
        /// <param name="e"></param>
        private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonTokui(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // This instance is replaced by the value ShowTms returns on the next statement.
            PelrinixRefResult<BESakuinTms> result = new PelrinixRefResult<BESakuinTms>();

            result = pelrinixRefDialog.ShowTms(owner
                                         , e.ReferButton
                                         , SakuinMasterTypeTms.Tokuisaki          //索引マスタ種類区分（得意先）
                                         , (short)0                               //掛率表示(はい)
                                         , OnOffType.ON                           //ＪＡＮ検索区分（オン）
                                         , e.InitializeCode                       //初期コード
                                         , BumonOutputType.TokuisakiBumonMi);     //部門出力区分（得意先部門のみ出力する）

            // Copies the lookup's dialog status into the event arguments, so the caller sees the
            // status both there and on the returned result.
            e.DialogResult = result.DialogStatus;

            return result;
        }


        /// <summary>
        /// 得意先指定　開始の照会ボタンが押された時に走る処理
        /// </summary>
        private void RangeCodeSetTms_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // The From reference button of the sending range control anchors the lookup. A sender
            // that is not a PelrinixRangeCodeSet makes this cast throw.
            Control referButton = ((TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet)sender).FromReferButton;
            
            // The current From code is passed as the lookup's initial code.
            var eArg = new RefDataEventArgs(KomokuID.TK, RefDataEventArgs.ClickControlType.FromButton, referButton, DialogResult.None, this.RangeCodeSetTms.FromCodeText);

            // A new lookup controller is built on each click from the report's SysInfo and
            // ClientInfo.
            var pelrinixRefController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);

            PelrinixRefResult<BESakuinTms> result = OnCodeSetClickReferButtonTokui(RangeCodeSetTms, pelrinixRefController, eArg);

            // A chosen customer's code replaces the From code. A null result or a Cancel status
            // sets e.Cancel instead, which reports the cancelled lookup back to the range control.
            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                this.RangeCodeSetTms.FromCodeText = result.Target.TokuisakiCode;
            }
            else
            { 
                e.Cancel = true; 
            }
        }
        /// <summary>
        /// 得意先指定　終了の照会ボタンが押された時に走る処理
        /// </summary>
        private void RangeCodeSetTms_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            // Mirrors the From handler, using the To reference button and the current To code.
            Control referButton = ((TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet)sender).ToReferButton;

            var eArg = new RefDataEventArgs(KomokuID.TK, RefDataEventArgs.ClickControlType.FromButton, referButton, DialogResult.None, this.RangeCodeSetTms.ToCodeText);

            var pelrinixRefController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);

            PelrinixRefResult<BESakuinTms> result = OnCodeSetClickReferButtonTokui(RangeCodeSetTms, pelrinixRefController, eArg);

            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                // The customer code from the lookup fills the To end of the range. A null or
                // cancelled result leaves the code unchanged and sets e.Cancel.
                this.RangeCodeSetTms.ToCodeText = result.Target.TokuisakiCode;
            }
            else
            { 
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// 出力項目のボタンをの押下したときに実行します
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }
                
        /// <summary>
        /// 出力項目CheckListBox 更新時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckedListBoxOutput_CheckedChanged(object sender, PelrinixCheckedEvent e)
        {
            // Only the sequence-number item affects another control. Changes to the other six
            // items are ignored here.
            if (e.ChangedItem.Key == "SeqInTokuisaki")
            {
                // The combo's enabled state is read back from the list's current checked state for
                // the same key used in InitializeFormItemValues.
                this.LabeledComboBoxSeqInTokuisaki.Enabled = this.CheckedListBoxOutput.GetItemChecked("SeqInTokuisaki");
            }
        }

        #endregion
    }
}
