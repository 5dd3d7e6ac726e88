/*
 * Shows and validates the report conditions for a ledger report with two selectable titles, moving
 * values between its controls and ReportController.CurrentCondition. InitializeFormItemValues
 * copies the stored condition into the controls, and RetrieveFormItemValues copies the controls
 * back. CheckErr must pass before values are saved, both on OK and when the title radio changes.
 * Switching titles saves the current controls, updates ConditionCollection[0] and TitleNo, then
 * reloads the controls. Changing paper, detail format or checked output items reruns
 * UpdateOutputItems, which sets the per-item flags of the output list from the current paper and
 * format.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BES7300;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// 条件画面フォーム
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Designer container; Dispose releases it only when disposing and it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region プロパティ

        /// <summary>
        /// 当該プログラムのアプリケーションロジックのインスタンスを取得します
        /// </summary>
        private new ReportController ReportController
        {
            // Casts the base controller to this report's type, so the base must hold the
            // ReportController given to the constructor; any other type throws
            // InvalidCastException here.
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// 日付チェック制御用のプロパティを取得・設定します。
        /// </summary>
        private bool IsValidate { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">アプリケーションロジック</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Must run first: it creates the flow panels and every control that the lines below
            // and all handlers use.
            this.InitializeComponent();

            //フォーム部品のサイズ制御
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            // With all three panels auto-sized, panel1 grows to fit its nested panels, and
            // OnCreateControl sizes the form from panel1's final height.
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel3.AutoSize = true;
        }

        #endregion

        #region イベント ハンドラ

        /// <summary>
        /// 帳票選択肢が選択された時に発生します
        /// </summary>
        private void MultiRadioButtonSelectChohyo_SelectedValueChanged(object sender, EventArgs e)
        {
            // 選択中の帳票と同じ、または選択解除なら処理をしない
            if (this.MultiRadioButtonSelectChohyo.SelectedIndex == this.ReportController.TitleNo || this.MultiRadioButtonSelectChohyo.SelectedIndex == -1) return;

            // 未入力チェック
            if (!this.CheckErr())
            {
                // 条件が不正なら選択を戻して終了
                this.MultiRadioButtonSelectChohyo.SelectedIndex = (int)this.ReportController.ConditionCollection[0].Kamoku;
                // Restores the radio to the stored title because (int)Kamoku is used as the radio
                // index. The assignment raises this handler again, which returns at the first
                // check because the restored index equals TitleNo.
                return;
            }

            // 未入力条件がない場合は画面の設定値を退避
            this.RetrieveFormItemValues();
            // Runs after RetrieveFormItemValues so the old title's inputs are saved first. Radio
            // index 0 maps to KaikakeZan and any other index maps to MikakeZan.
            this.ReportController.ConditionCollection[0].Kamoku = this.MultiRadioButtonSelectChohyo.SelectedIndex == 0 ? FlId.KaikakeZan : FlId.MikakeZan;
            // Keeps SelectedIndex in step with Kamoku. For example, picking the second radio while
            // TitleNo is 0 gives Kamoku MikakeZan, SelectedIndex 1, and then TitleNo 1 on the next
            // step.
            this.ReportController.ConditionCollection[0].SelectedIndex = this.ReportController.ConditionCollection[0].Kamoku == FlId.KaikakeZan ? 0 : 1;

            // TitleNo is updated before the reload, so the radio assignment inside
            // InitializeFormItemValues re-enters this handler and returns at the first check.
            this.ReportController.TitleNo = this.ReportController.ConditionCollection[0].Kamoku == FlId.KaikakeZan ? (short)0 : (short)1;
            // 退避した設定値をControlsにセット
            this.InitializeFormItemValues();
        }

        #region 集計モード　に関するロジック
        /// <summary>
        /// 用紙欄「SelectedIndexChanged」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void ComboBoxPaper_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 初期化時の選択解除は処理しない
            if (this.ComboBoxPaper.SelectedIndex == -1)
            {
                // The index is -1 before initial values are set or while items are being replaced.
                // Acting on it would pass -1 into the output-item rules.
                return;
            }

            // Index 4 is the fifth entry in the paper list that InitializeComponent fills. With
            // that paper only one format is offered.
            if (this.ComboBoxPaper.SelectedIndex == 4)
            {
                //　品名明細のみ
                this.ComboBoxYoshiki.Items.Clear();
                // Clearing the items sets the format index to -1. Its handler returns early on -1,
                // so the output items are not recomputed until this method finishes.
                this.ComboBoxYoshiki.Items.Add("品名明細");
                // Only one item is left, so the Meisai value must be index 0 for this assignment
                // to select it.
                this.ComboBoxYoshiki.SelectedIndex = (int)MeisaiSyoshikiType.Meisai;

            }
            else
            {
                // 品名明細/伝票明細
                int _oldSyoshiki = this.ComboBoxYoshiki.SelectedIndex;

                // The old index is read before Clear resets it to -1. For example, switching paper
                // from 4 to 0 saves 0 and restores it with both entries present. If nothing was
                // selected, -1 is restored.
                this.ComboBoxYoshiki.Items.Clear();
                this.ComboBoxYoshiki.Items.Add("品名明細");
                this.ComboBoxYoshiki.Items.Add("伝票明細");
                this.ComboBoxYoshiki.SelectedIndex = _oldSyoshiki;
            }


            // Recomputes the output items from both combos. This is needed even when the format
            // index ends up unchanged, because several rules depend on the paper alone.
            this.UpdateOutputItems();
        }

        /// <summary>
        /// 明細欄書式「SelectedIndexChanged」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void ComboBoxYoshiki_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 初期化時の選択解除は処理しない
            if (this.ComboBoxYoshiki.SelectedIndex == -1)
            {
                return;
            }

            // Reruns the item rules; the -1 guard above skips the moments while the paper handler
            // rebuilds this list.
            this.UpdateOutputItems();
        }

        /// <summary>
        /// 出力項目「CheckedChanged」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void pelrinixCheckedListBox1_CheckedChanged(object sender, PelrinixCheckedEvent e)
        {
            // Reruns the rules on every check change because the flag for SpotYusen follows
            // whether ShireDenpyoTekiyo is checked.
            this.UpdateOutputItems();
        }
        #endregion

        /// <summary>
        /// 締日コードの「ClickReferButton2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void CodeSetSmb_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A new lookup controller is built for each click from the report's system and client
            // info.
            var controller = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            var result = controller.ShowSmb(this, this.CodeSetSmb.ReferButton, PelrinixKanApplicationType.UriageSiharai, BumonOutputType.YesSelect);
            // A cancelled dialog and an empty selection are treated the same and end in e.Cancel.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // The "0#" format pads to two digits: 5 becomes "05" and 12 stays "12". This
                // matches the code set's two-character limit and zero fill.
                this.CodeSetSmb.CodeText = result.Target.smb_smb.ToString("0#");
                this.CodeSetSmb.NameText = result.Target.smb_mei;
            }
            else
            {
                // Tells the code set that nothing was chosen. Its current text and name are left
                // untouched.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 締日コードの「CodeTextValidating2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void CodeSetSmb_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            short smb;
            // Empty, non-numeric or out-of-short-range text fails to parse and only clears the
            // name. The typed text stays as it is.
            if (short.TryParse(this.CodeSetSmb.CodeText, out smb))
            {
                // SetSmbProp may rewrite the code text, for example "5" becomes "05" when a match
                // is found.
                this.SetSmbProp(smb);
            }
            else
            {
                this.CodeSetSmb.NameText = string.Empty;
            }
        }

        /// <summary>
        /// 部門タグの「ClickReferButton2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void CodeSetSection_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var controller = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            // The current code text is passed to the lookup so the dialog can start from what the
            // user typed.
            var result = controller.ShowEmsb(this, this.CodeSetSection.ReferButton, this.CodeSetSection.CodeText, BumonOutputType.YesSelect);
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // The selected section's own code and name replace what was typed.
                this.CodeSetSection.CodeText = result.Target.emsb_kbn;
                this.CodeSetSection.NameText = result.Target.emsb_str;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門の「CodeTextValidating2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void CodeSetSection_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // An empty or unmatched code keeps the typed text and blanks the name; see SetBmnProp.
            this.SetBmnProp(this.CodeSetSection.CodeText);
        }

        /// <summary>
        /// 担当者コードの「ClickReferButton2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void CodeSetCharge_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var controller = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            var result = controller.ShowEmst(this, this.CodeSetCharge.ReferButton, this.CodeSetCharge.CodeText, BumonOutputType.YesSelect);
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                this.CodeSetCharge.CodeText = result.Target.emst_kbn;
                this.CodeSetCharge.NameText = result.Target.emst_str;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 担当者の「CodeTextValidating2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void CodeSetCharge_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Same lookup pattern as the section field: an unmatched code keeps the typed text
            // with an empty name.
            this.SetTantosyaProp(this.CodeSetCharge.CodeText);
        }

        /// <summary>
        /// 支払先コードの開始の「ClickReferButton2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void RangeCodeSetRms_ClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var controller = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            // Lookup over all payee records, opened from the From button and seeded with the From
            // text.
            var result = controller.ShowRms(this, this.RangeCodeSetRms.FromReferButton,
                                             SakuinMasterTypeRms.RmsAll,
                                             0, OnOffType.ZenBuOff,
                                             this.RangeCodeSetRms.FromCodeText, BumonOutputType.YesSelect);
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Only the code is filled. The range control shows no names because MaxNameLength
                // is 0 in the designer.
                this.RangeCodeSetRms.FromCodeText = result.Target.ShiresakiCode;
            }
            else
            {
                // Cancel or no selection leaves the From code as it was.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 支払先コードの終了の「ClickReferButton2」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void RangeCodeSetRms_ClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var controller = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            // Same as the From lookup, but anchored to the To button and seeded with the To text.
            var result = controller.ShowRms(this, this.RangeCodeSetRms.ToReferButton,
                                             SakuinMasterTypeRms.RmsAll,
                                             0, OnOffType.ZenBuOff,
                                             this.RangeCodeSetRms.ToCodeText, BumonOutputType.YesSelect);
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Only the upper bound of the range is replaced.
                this.RangeCodeSetRms.ToCodeText = result.Target.ShiresakiCode;
            }
            else
            {
                // Cancel or no selection leaves the To code unchanged.
                e.Cancel = true;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ダイアログのショートカットキー押下から全体制御します
        /// </summary>
        /// <param name="keyData">キー情報</param>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Keys列挙型の汎用キー値を取得(Ex:BackSpaceキーならShiftもCtrlもAltも[なし]の状態)
            Keys keyCode = keyData & Keys.KeyCode;

            // Keys列挙型の修飾キー値を取得(Ex:[Ctrl]と[F6]キー同時押しなら「Control」が返る)
            Keys modifiers = keyData & Keys.Modifiers;

            // Tab or Enter 
            if (modifiers != Keys.Shift && (keyCode == Keys.Tab || keyCode == Keys.Enter))
            {
                // Tab or Enter without Shift counts as forward navigation. Ctrl+Tab lands here
                // too, because its modifier is Control, not Shift.
                this.IsValidate = true;
            }
                // Right or Down 
            else if (keyCode == Keys.Right || keyCode == Keys.Down)
            {
                // Right and Down are forward moves whatever the modifiers. That branch is checked
                // before the Shift branch, so Shift+Down also sets true.
                this.IsValidate = true;
            }
                // Shift+Tab or Shift+Enter 
            else if (modifiers == Keys.Shift && (keyCode == Keys.Tab || keyCode == Keys.Enter))
            {
                // Only Shift alone with Tab or Enter reaches here. Shift+Ctrl+Tab fails both this
                // test and the first one, so the flag keeps its previous value.
                this.IsValidate = false;
            }
                // Left or Up 
            else if (keyCode == Keys.Left || keyCode == Keys.Up)
            {
                // Left and Up count as backward moves. Any other key leaves IsValidate unchanged.
                this.IsValidate = false;
            }
            // The key is always passed on, so this method only records the direction and never
            // consumes input.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// コントロールが作成された時に発生します
        /// </summary>
        protected override void OnCreateControl()
        {
            // 集計期間用のカレンダータイプを正規化
            this.RangeDateYMD.CalendarStyle = this.ReportController.SysInfo.Nengo;

            // 条件画面の最初にフォーカスを移動する項目を正規化
            this.RangeDateYMD.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;


            // Input lengths and IME modes for the section, person and payee codes come from system
            // settings rather than the designer, so they follow each installation's code lengths.
            this.CodeSetSection.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.CodeSetSection.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;
            this.CodeSetCharge.LimitLength = this.ReportController.SysInfo.TantosyaKeta;
            this.CodeSetCharge.ImeMode = this.ReportController.KomokuItemImeMode.TantousyaCode;
            this.RangeCodeSetRms.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.RangeCodeSetRms.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            
            // The output list is rebuilt from CreateOutputItemCollection before the base call.
            // InitializeFormItemValues and UpdateOutputItems address these items by their string
            // keys.
            this.pelrinixCheckedListBox1.Items.Clear();
            this.pelrinixCheckedListBox1.AddRangeListBoxItems(CreateOutputItemCollection().ToArray());

            // 継承元のコントロール作成処理を実行
            base.OnCreateControl();

            // 画面下にあるボタンの位置を算出
            var controlBottom = this.tormetoFlowLayoutPanel1.Top
                                + this.tormetoFlowLayoutPanel1.Height
                                + this.tormetoFlowLayoutPanel1.Margin.Bottom
                                + this.ButtonOK.Margin.Vertical
                                + this.ButtonOK.Height
                                + this.StatusBar.Height;

            // フォームのクライアントサイズを変更
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, controlBottom);
        }

        /// <summary>
        /// コントロール群を初期化します
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are loaded first; the fields below then overwrite the
            // report-specific controls.
            base.InitializeFormItemValues();

            // 帳票選択
            this.MultiRadioButtonSelectChohyo.SelectedIndex = (int)this.ReportController.ConditionCollection[0].Kamoku;

            // 集計期間
            this.RangeDateYMD.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // The dates are stored as integers and shown in the calendar style set in
            // OnCreateControl.
            this.RangeDateYMD.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // 締日コード
            this.SetSmbProp(this.ReportController.CurrentCondition.ShiharaiShimebi);

            // 部門コード
            this.SetBmnProp(this.ReportController.CurrentCondition.BumonCode);

            // 担当者コード
            this.SetTantosyaProp(this.ReportController.CurrentCondition.TantosyaCode);

            // 支払先コード
            this.RangeCodeSetRms.FromCodeText = this.ReportController.CurrentCondition.ShiharaisakiCodeFrom;
            // The range bounds are restored as plain codes with no name lookup.
            this.RangeCodeSetRms.ToCodeText = this.ReportController.CurrentCondition.ShiharaisakiCodeTo;

            // 支払先コードの明細の有無
            this.CheckBoxNothingShire.Checked = this.ReportController.CurrentCondition.IsNothingShireAndExistZandaka;

            // 出力対象とする仕入伝票
            this.MultiCheckBoxTarget.SetSelected(0, this.ReportController.CurrentCondition.IsGenkin);
            // Indices 0, 1 and 2 follow the order of the three entries added to
            // MultiCheckBoxTarget in InitializeComponent.
            this.MultiCheckBoxTarget.SetSelected(1, this.ReportController.CurrentCondition.IsCard);
            this.MultiCheckBoxTarget.SetSelected(2, this.ReportController.CurrentCondition.IsSonota);

            // 元帳用紙
            this.ComboBoxPaper.SelectedIndex = (int)this.ReportController.CurrentCondition.Paper;

            // ページ番号
            this.LabeledNumberBoxPage.NumberText = this.ReportController.CurrentCondition.StartPage.ToString();

            // 明細欄書式
            this.ComboBoxYoshiki.SelectedIndex = (int)this.ReportController.CurrentCondition.MeisaiSyoshiki;

            // 明細欄分類
            this.ComboBoxBunrui.SelectedIndex = (int)this.ReportController.CurrentCondition.MeisaiBunrui;

            // 入荷先名
            this.ComboBoxNyukasaki.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputNyukasakiMeiType;

            // 残高の表示
            this.ComboBoxZandaka.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputZandaka;

            // 消費税の表示
            this.ComboBoxSyohizei.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputSyohizei;

            // 出力項目
            this.pelrinixCheckedListBox1.UpdateItem("ShireDenpyoGotoGokeiKingaku", this.ReportController.CurrentCondition.IsDenpyoGokei, true);
            // These three-argument calls restore each item's checked state from the saved flags,
            // using the same keys as CreateOutputItemCollection.
            this.pelrinixCheckedListBox1.UpdateItem("ShireDenpyoTekiyo", this.ReportController.CurrentCondition.IsShireTekiyo, true);
            this.pelrinixCheckedListBox1.UpdateItem("SpotYusen", this.ReportController.CurrentCondition.IsSpot, true);
            this.pelrinixCheckedListBox1.UpdateItem("ShiharaiDenpyoTekiyo", this.ReportController.CurrentCondition.IsShiharaiTekiyo, true);
            this.pelrinixCheckedListBox1.UpdateItem("ShikibetsuMark", this.ReportController.CurrentCondition.IsZeiShikibetsu, true);
            this.pelrinixCheckedListBox1.UpdateItem("Irisu_Hakosu", this.ReportController.CurrentCondition.IsIriHako, true);
            this.pelrinixCheckedListBox1.UpdateItem("Tani", this.ReportController.CurrentCondition.IsTani, true);
            this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2", this.ReportController.CurrentCondition.IsSyohinMei2, true);
            this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size", this.ReportController.CurrentCondition.IsKikakuColorSize, true);
            this.pelrinixCheckedListBox1.UpdateItem("Biko", this.ReportController.CurrentCondition.IsBiko, true);
            this.pelrinixCheckedListBox1.UpdateItem("TegataNo_KirokuNo", this.ReportController.CurrentCondition.IsTegataNoKirokuNo, true);
            this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu", this.ReportController.CurrentCondition.IsZeiritsu, true);
            this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", this.ReportController.CurrentCondition.IsKeigenZeiritsuMark, true);
            this.pelrinixCheckedListBox1.UpdateItem("TransitionalMeasures", this.ReportController.CurrentCondition.IsTransitionalMeasures, true);
            this.pelrinixCheckedListBox1.UpdateItem("ZeiritsuBetsu", this.ReportController.CurrentCondition.IsZeiritsuUchiwake, true);

            // Runs after all check states are restored, so the SpotYusen flag reflects the
            // restored ShireDenpyoTekiyo check.
            this.UpdateOutputItems();

            // 支払先毎に表面から印刷
            this.CheckBoxFeedPaper.Checked = this.ReportController.CurrentCondition.FeedPaper;
        }

        /// <summary>
        /// コントロール群に格納されている値を集計条件クラスに格納する時に呼び出されます
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base saves its values first, then the report-specific fields are written.
            base.RetrieveFormItemValues();

            // 集計条件
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDateYMD.FromIntDate;
            // The range is read after CheckErr has completed the dates and run Exchange on them,
            // as long as the caller validated first.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDateYMD.ToIntDate;

            // 締日コード
            short shiharaiShimebi = 0;
            // Text that is empty or fails to parse is saved as -1. SetSmbProp maps -1 back to
            // empty text, so the empty state survives a round trip.
            if (short.TryParse(this.CodeSetSmb.CodeText, out shiharaiShimebi))
            {
                this.ReportController.CurrentCondition.ShiharaiShimebi = shiharaiShimebi;
            }
            else
            {
                this.ReportController.CurrentCondition.ShiharaiShimebi = -1;
            }

            // 部門コード
            this.ReportController.CurrentCondition.BumonCode = this.CodeSetSection.CodeText.TrimEnd();
            // The trimmed value is written back so the control shows exactly what was stored. Only
            // trailing spaces are removed here.
            this.CodeSetSection.CodeText = this.ReportController.CurrentCondition.BumonCode;

            // 担当者コード
            this.ReportController.CurrentCondition.TantosyaCode = this.CodeSetCharge.CodeText.TrimEnd();
            this.CodeSetCharge.CodeText = this.ReportController.CurrentCondition.TantosyaCode;

            // 支払先コードの開始
            this.ReportController.CurrentCondition.ShiharaisakiCodeFrom = this.RangeCodeSetRms.FromCodeText.TrimEnd();
            // Same trim and write-back pattern for the lower payee bound.
            this.RangeCodeSetRms.FromCodeText = this.ReportController.CurrentCondition.ShiharaisakiCodeFrom;

            // 支払先コードの終了
            this.ReportController.CurrentCondition.ShiharaisakiCodeTo = this.RangeCodeSetRms.ToCodeText.TrimEnd();
            // Same for the upper payee bound. No order check between the bounds happens in this
            // method.
            this.RangeCodeSetRms.ToCodeText = this.ReportController.CurrentCondition.ShiharaisakiCodeTo;

            // 支払先コード
            this.ReportController.CurrentCondition.ShiharaisakiCode = string.Empty;

            // 支払先コードの明細の有無
            this.ReportController.CurrentCondition.IsNothingShireAndExistZandaka = this.CheckBoxNothingShire.Checked;

            // 出力対象とする仕入伝票
            this.ReportController.CurrentCondition.IsGenkin = this.MultiCheckBoxTarget.GetSelected(0);
            this.ReportController.CurrentCondition.IsCard = this.MultiCheckBoxTarget.GetSelected(1);
            // Reads back the three checkboxes in the same index order used when loading them.
            this.ReportController.CurrentCondition.IsSonota = this.MultiCheckBoxTarget.GetSelected(2);

            // 元帳用紙
            this.ReportController.CurrentCondition.Paper = (YoshiType)this.ComboBoxPaper.SelectedIndex;

            // ページ番号
            int intPage = 1;
            // The page box allows at most 999999. Values below 1 and unparsable text both become
            // 1: "0" gives 1, "-3" gives 1, "" gives 1, and "25" stays 25.
            if (int.TryParse(this.LabeledNumberBoxPage.NumberText, out intPage))
            {
                if (intPage < 1 )
                {
                    this.ReportController.CurrentCondition.StartPage = 1;
                }
                else
                {
                    this.ReportController.CurrentCondition.StartPage = intPage;
                }
            }
            else
            {
                this.ReportController.CurrentCondition.StartPage = 1;
            }

            // 明細欄書式
            this.ReportController.CurrentCondition.MeisaiSyoshiki = (MeisaiSyoshikiType)this.ComboBoxYoshiki.SelectedIndex;

            // 明細欄分類
            this.ReportController.CurrentCondition.MeisaiBunrui = (MeisaiBunruiType)this.ComboBoxBunrui.SelectedIndex;

            // 入荷先名
            this.ReportController.CurrentCondition.OutputNyukasakiMeiType = (OutputTorihikisakiMeiType)this.ComboBoxNyukasaki.SelectedIndex;

            // 残高の表示
            this.ReportController.CurrentCondition.OutputZandaka = (ZandakaOutputType)this.ComboBoxZandaka.SelectedIndex;

            // 消費税の表示
            this.ReportController.CurrentCondition.OutputSyohizei = (ZeiOutputType)this.ComboBoxSyohizei.SelectedIndex;

            // 出力項目
            this.ReportController.CurrentCondition.IsDenpyoGokei = this.pelrinixCheckedListBox1.GetItemChecked("ShireDenpyoGotoGokeiKingaku");
            // Each flag is read by the same key used when loading it, so a key renamed in one
            // place but not the other would break the round trip.
            this.ReportController.CurrentCondition.IsShireTekiyo = this.pelrinixCheckedListBox1.GetItemChecked("ShireDenpyoTekiyo");
            this.ReportController.CurrentCondition.IsSpot = this.pelrinixCheckedListBox1.GetItemChecked("SpotYusen");
            this.ReportController.CurrentCondition.IsShiharaiTekiyo = this.pelrinixCheckedListBox1.GetItemChecked("ShiharaiDenpyoTekiyo");
            this.ReportController.CurrentCondition.IsZeiShikibetsu = this.pelrinixCheckedListBox1.GetItemChecked("ShikibetsuMark");
            this.ReportController.CurrentCondition.IsIriHako = this.pelrinixCheckedListBox1.GetItemChecked("Irisu_Hakosu");
            this.ReportController.CurrentCondition.IsTani = this.pelrinixCheckedListBox1.GetItemChecked("Tani");
            this.ReportController.CurrentCondition.IsSyohinMei2 = this.pelrinixCheckedListBox1.GetItemChecked("SyohinMei2");
            this.ReportController.CurrentCondition.IsKikakuColorSize = this.pelrinixCheckedListBox1.GetItemChecked("Kikaku_Color_Size");
            this.ReportController.CurrentCondition.IsBiko = this.pelrinixCheckedListBox1.GetItemChecked("Biko");
            this.ReportController.CurrentCondition.IsTegataNoKirokuNo = this.pelrinixCheckedListBox1.GetItemChecked("TegataNo_KirokuNo");
            this.ReportController.CurrentCondition.IsZeiritsu = this.pelrinixCheckedListBox1.GetItemChecked("ZeiRitsu");
            this.ReportController.CurrentCondition.IsKeigenZeiritsuMark = this.pelrinixCheckedListBox1.GetItemChecked("ZeiRitsu_KeigenZeiRitsuMark");
            this.ReportController.CurrentCondition.IsTransitionalMeasures = this.pelrinixCheckedListBox1.GetItemChecked("TransitionalMeasures");
            // The tax-rate breakdown flag is read here. UpdateOutputItems never sets a flag for
            // this key, so its check state alone decides the value.
            this.ReportController.CurrentCondition.IsZeiritsuUchiwake = this.pelrinixCheckedListBox1.GetItemChecked("ZeiritsuBetsu");

            // 支払先毎に表面から印刷
            this.ReportController.CurrentCondition.FeedPaper = this.CheckBoxFeedPaper.Checked;
            
            //出力方法
            this.ReportController.CurrentCondition.ExecDisplay = ExecDisplayType.ViewFile;

            // プレビューの場合、個別指示にする
            if (this.OutputCategoryType == OutputCategoryType.Preview)
            {
                // Preview forces individual selection mode; print leaves SelectMode as the base
                // set it.
                this.ReportController.CurrentCondition.SelectMode = SelectModeType.Item;
            }
        }

        /// <summary>
        /// OKボタンをクリックした時の処理を実行します
        /// </summary>
        protected override void ClickOkButton()
        {
            // The permission check applies only to print. Because of short-circuiting, CheckErr is
            // skipped when a print lacks permission, so no error message or input completion runs
            // then.
            if ((this.OutputCategoryType == OutputCategoryType.Print && !this.ReportController.HasPermission(PelrinixPermTypes.Output))
                 || !this.CheckErr())
            {
                // The flag is cleared and nothing is saved, so the condition in the controller
                // stays as it was before the click.
                CheckValue = false;
                return;
            }

            // Values are saved only after validation has completed and normalized the inputs.
            this.RetrieveFormItemValues();

            // Set before any print dialog opens, so it is already true while printing runs.
            m_IsOkButtonClicked = true;
            
            if (this.ReportController.IsConditionChanged())
            {
                // The output already built is cleared only when the controller reports that the
                // condition differs from its previous one.
                this.ReportController.ClearForm();
            }

            // Printing is handled here. Other output types fall through without changing
            // CheckValue, leaving the next step to the base.
            if (this.OutputCategoryType == OutputCategoryType.Print)
            {
                //印刷時はOpenは行わない
                this.ReportController.ShowOutputConditionDialog(this,OutputMethodType.Printing);

                // ページ番号が更新されていたら、画面に反映
                this.LabeledNumberBoxPage.NumberText = this.ReportController.CurrentCondition.StartPage.ToString();
                // The page box is refreshed first because the print dialog may change StartPage.
                // Clearing CheckValue then ends the OK handling for a print.
                this.CheckValue = false;
                return;
            }

        }

        /// <summary>
        /// チェック処理を実行します
        /// </summary>
        protected override bool CheckErr()
        {
            // The range is completed and its Exchange step runs before the date comparisons, so
            // the checks below see the final From and To values.
            this.RangeDateYMD.CompleteCurrent();
            this.RangeDateYMD.Exchange();

            // 日付（計上日付）の関数チェック
            if (this.RangeDateYMD.FromIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                // The comparison is <=, so a date equal to the deletion date is rejected too.
                // Focus moves to the failing bound.
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Caption);
                this.RangeDateYMD.FocusFrom();
                return false;
            }
            if (this.RangeDateYMD.ToIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                // The To bound is checked on its own, since From passing does not prove that To
                // passes.
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Caption);
                this.RangeDateYMD.FocusTo();
                return false;
            }

            // コードの入力値補完
            this.CodeSetSmb.CompleteCodeText();
            // Code completion runs only after the dates pass, so a date error stops before any
            // code text is changed.
            this.CodeSetSection.CompleteCodeText();
            this.CodeSetCharge.CompleteCodeText();
            // The payee range is completed at its current bound.
            this.RangeCodeSetRms.CompleteCurrent();

            // 数値入力欄の入力値補完
            this.LabeledNumberBoxPage.CompleteValue();
            
            // 出力形式の入力チェック
            return base.CheckErr();
        }

        /// <summary>
        /// ステータスバーにメッセージを表示します
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Adds nothing to the base status handling.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 出力項目設定画面を表示します
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // 出力項目設定画面のコントローラのインスタンスを取得
            var controller = new OutputDigitsDialogController(this.ReportController.CurrentCondition, this.ReportController.SysInfo);

            //商品名2の表示桁数設定画面をモーダルで表示
            using (var dialog = new UIParts.Dialogs.PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK leaves the condition untouched. The dialog is disposed
                // before the digit value is copied, and that value comes from the controller, not
                // the dialog.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // 閉じるボタン押下による終了
                    return;
                }
            }

            // 出力項目設定画面の設定値を集計条件のインスタンスメンバに格納
            this.ReportController.CurrentCondition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
        }

        /// <summary>
        /// 出力項目リストに設定する項目のリストを作成します
        /// </summary>
        /// <returns>出力項目</returns>
        private System.Collections.Generic.List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The list order here is the display order, and each key is the lookup key used by
            // UpdateItem and GetItemChecked elsewhere in this class.
            var result = new System.Collections.Generic.List<PelrinixListBoxItem>();

            // The label joins three names from the system settings with "、", so it follows each
            // installation's terminology.
            var kikaku = this.ReportController.SysInfo.KikakuMei + "、" + this.ReportController.SysInfo.ColorMei + "、" + this.ReportController.SysInfo.SizeMei;
            // The quantity label joins two names from the system settings with "/".
            var irisu = this.ReportController.SysInfo.IrisuMei + "/" + this.ReportController.SysInfo.HakosuMei;

            result.Add(new PelrinixListBoxItem("ShireDenpyoGotoGokeiKingaku", "仕入伝票毎の合計金額"));
            result.Add(new PelrinixListBoxItem("ShireDenpyoTekiyo", "仕入伝票の摘要"));
            result.Add(new PelrinixListBoxItem("SpotYusen", "摘要欄はｽﾎﾟｯﾄ仕入先名称を優先"));
            result.Add(new PelrinixListBoxItem("ShiharaiDenpyoTekiyo", "支払伝票の摘要"));
            result.Add(new PelrinixListBoxItem("ShikibetsuMark", "税込、非課税明細の識別印"));

            // Items from here to SyohinMei2 take their text from system settings rather than fixed
            // strings.
            result.Add(new PelrinixListBoxItem("Irisu_Hakosu", irisu));
            result.Add(new PelrinixListBoxItem("Tani", this.ReportController.SysInfo.TaniMei));
            result.Add(new PelrinixListBoxItem("SyohinMei2", this.ReportController.SysInfo.SyohinMei2Mei));
            result.Add(new PelrinixListBoxItem("Kikaku_Color_Size", kikaku));
            result.Add(new PelrinixListBoxItem("Biko", "備考"));
            result.Add(new PelrinixListBoxItem("TegataNo_KirokuNo", "手形番号・記録番号"));
            result.Add(new PelrinixListBoxItem("ZeiRitsu", "税率"));
            result.Add(new PelrinixListBoxItem("ZeiRitsu_KeigenZeiRitsuMark", "軽減税率マーク"));
            result.Add(new PelrinixListBoxItem("TransitionalMeasures", "経過措置対象"));
            // This key is never passed to the two-argument UpdateItem in UpdateOutputItems.
            result.Add(new PelrinixListBoxItem("ZeiritsuBetsu", "税率別内訳"));

            // Fifteen items are returned, while the designer sets MaxItemCount to 10 on the list.
            return result;
        }

        /// <summary>
        /// モードによって出力項目を更新します
        /// </summary>
        private void UpdateOutputItems()
        {
            // Each two-argument UpdateItem call passes a per-item flag. Item-detail format sets
            // most items true, and paper choices turn some off. Slip-detail format sets most items
            // false.
            if (this.ComboBoxYoshiki.SelectedIndex == (int)MeisaiSyoshikiType.Meisai)
            {
                //　品名明細
                this.pelrinixCheckedListBox1.UpdateItem("ShireDenpyoGotoGokeiKingaku", true);
                this.pelrinixCheckedListBox1.UpdateItem("ShireDenpyoTekiyo", true);
                // SpotYusen's flag copies whether ShireDenpyoTekiyo is checked, so unchecking that
                // item turns SpotYusen off through the CheckedChanged handler.
                this.pelrinixCheckedListBox1.UpdateItem("SpotYusen", this.pelrinixCheckedListBox1.GetItemChecked("ShireDenpyoTekiyo"));
                this.pelrinixCheckedListBox1.UpdateItem("ShiharaiDenpyoTekiyo", true);
                this.pelrinixCheckedListBox1.UpdateItem("ShikibetsuMark", true);
                this.pelrinixCheckedListBox1.UpdateItem("Irisu_Hakosu", true);
                // Tani is false only for the continuous dedicated paper; every other paper gives
                // true.
                if (this.ComboBoxPaper.SelectedIndex == (int)YoshiType.SenyouRenzoku)
                {
                    this.pelrinixCheckedListBox1.UpdateItem("Tani", false);
                }
                else
                {
                    this.pelrinixCheckedListBox1.UpdateItem("Tani", true);
                }

                // 用紙が「専用用紙<連続/単票>」の場合
                if (this.ComboBoxPaper.SelectedIndex == (int)YoshiType.SenyouRenzoku ||
                    this.ComboBoxPaper.SelectedIndex == (int)YoshiType.SenyouTanpyo)
                {
                    //　商品名２～備考の項目制御
                    this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size", false);
                    this.pelrinixCheckedListBox1.UpdateItem("Biko", false);
                    this.pelrinixCheckedListBox1.UpdateItem("TransitionalMeasures", false);

                }
                else
                {
                    //　商品名２～備考の項目制御
                    this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size", true);
                    this.pelrinixCheckedListBox1.UpdateItem("Biko", true);
                    this.pelrinixCheckedListBox1.UpdateItem("TransitionalMeasures", true);
                }

                // 用紙が「応用用紙(罫線なし)」「応用用紙(罫線付き②)」の場合
                if (this.ComboBoxPaper.SelectedIndex == (int)YoshiType.OyouKeisenNashi ||
                    this.ComboBoxPaper.SelectedIndex == (int)YoshiType.OyouKeisenAri2)
                {
                    //　商品名２の表示設定
                    this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2", true);
                }
                else
                {
                    //　商品名２の項目制御
                    this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2", false);
                }

                // Tax-rate items are always true in item-detail format.
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu", true);
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", true);

            }
            else
            {

                // 用紙が「専用用紙<連続/単票>」の場合
                if (this.ComboBoxPaper.SelectedIndex == (int)YoshiType.SenyouRenzoku ||
                    this.ComboBoxPaper.SelectedIndex == (int)YoshiType.SenyouTanpyo)
                {
                    //　経過措置対象の項目制御
                    this.pelrinixCheckedListBox1.UpdateItem("TransitionalMeasures", false);

                }
                else
                {
                    //　経過措置対象の項目制御
                    this.pelrinixCheckedListBox1.UpdateItem("TransitionalMeasures", true);
                }

                // In slip-detail format only SpotYusen and ShiharaiDenpyoTekiyo stay true among
                // these items.
                this.pelrinixCheckedListBox1.UpdateItem("ShireDenpyoGotoGokeiKingaku", false);
                this.pelrinixCheckedListBox1.UpdateItem("ShireDenpyoTekiyo", false);
                this.pelrinixCheckedListBox1.UpdateItem("SpotYusen", true);
                this.pelrinixCheckedListBox1.UpdateItem("ShiharaiDenpyoTekiyo", true);
                this.pelrinixCheckedListBox1.UpdateItem("ShikibetsuMark", false);
                this.pelrinixCheckedListBox1.UpdateItem("Irisu_Hakosu", false);
                this.pelrinixCheckedListBox1.UpdateItem("Tani", false);
                this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2", false);
                this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size", false);
                this.pelrinixCheckedListBox1.UpdateItem("Biko", false);
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu", false);
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", false);
            }
            
            // TegataNo_KirokuNo is set true after both branches, so it is true for every paper and
            // format.
            this.pelrinixCheckedListBox1.UpdateItem("TegataNo_KirokuNo", true);
        }

        #region 集計モード　に関するロジック
        /// <summary>
        /// 明細分類「SelectedIndexChanged」イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void ComboBoxBunrui_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 初期化時の選択解除は処理しない
            if (this.ComboBoxBunrui.SelectedIndex == -1)
            {
                // Skips the -1 that appears while initial values are still being set.
                return;
            }

            // The receiver-name combo is enabled only for the TegakiNyukaSaki grouping. When
            // disabled it keeps its selection, and RetrieveFormItemValues still saves it.
            bool enabled = this.ComboBoxBunrui.SelectedIndex == (int)MeisaiBunruiType.TegakiNyukaSaki;

            // 入荷先別の場合
            this.ComboBoxNyukasaki.Enabled = enabled;
        }
        #endregion
        

        /// <summary>
        /// Looks up the closing-day record. For example, an unmatched 7 shows "07" with an empty
        /// name, and -1 shows empty text.
        /// </summary>
        private void SetSmbProp(short code)
        {
            var shimebi = this.ReportController.GetShimebi(code);
            if (shimebi == null)
            {
                this.CodeSetSmb.CodeText = code >= 0 ? code.ToString("0#") : string.Empty;
                this.CodeSetSmb.NameText = string.Empty;
                return;
            }

            // A match replaces the code with the record's own value in the same two-digit form.
            this.CodeSetSmb.CodeText = shimebi.smb_smb.ToString("0#");
            this.CodeSetSmb.NameText = shimebi.smb_mei;
        }

        /// <summary>
        /// Looks up a section by code through the controller. An unmatched or empty code is kept as
        /// typed, with the name cleared.
        /// </summary>
        private void SetBmnProp(string code)
        {
            var bumon = this.ReportController.GetBumon(code);
            if (bumon == null)
            {
                this.CodeSetSection.CodeText = code;
                this.CodeSetSection.NameText = string.Empty;
                return;
            }

            this.CodeSetSection.CodeText = bumon.emsb_kbn;
            this.CodeSetSection.NameText = bumon.emsb_str;
        }

        /// <summary>
        /// Same pattern for the person in charge: a match fills code and name, otherwise the code
        /// stays and the name is cleared.
        /// </summary>
        private void SetTantosyaProp(string code)
        {
            var tantousya = this.ReportController.GetTantousya(code);
            if (tantousya == null)
            {
                this.CodeSetCharge.CodeText = code;
                this.CodeSetCharge.NameText = string.Empty;
                return;
            }

            this.CodeSetCharge.CodeText = tantousya.emst_kbn;
            this.CodeSetCharge.NameText = tantousya.emst_str;
        }

        /// <summary>
        /// リソースを破棄します
        /// </summary>
        /// <param name="disposing">マネージリソース、アンマネージ リソースの両方を破棄する場合はtrue、マネージ リソースだけを破棄する場合はfalse。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose; the base dispose
            // always runs after it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        ///  デザイナー サポートに必要なメソッドです。
        ///  このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonSelectChohyo = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateYMD = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetSmb = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetSection = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetCharge = new TORMETO.Controls.TormetoCodeSet();
            this.RangeCodeSetRms = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.CheckBoxNothingShire = new TORMETO.Controls.TormetoCheckBox();
            this.MultiCheckBoxTarget = new TORMETO.Controls.TormetoMultiCheckBox();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxPaper = new TORMETO.Controls.TormetoComboBox();
            this.LabeledNumberBoxPage = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxYoshiki = new TORMETO.Controls.TormetoLabeledComboBox();
            this.ComboBoxBunrui = new TORMETO.Controls.TormetoLabeledComboBox();
            this.ComboBoxNyukasaki = new TORMETO.Controls.TormetoLabeledComboBox();
            this.ComboBoxZandaka = new TORMETO.Controls.TormetoLabeledComboBox();
            this.ComboBoxSyohizei = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxItemSelect = new TORMETO.Controls.TormetoGroupBox();
            this.pelrinixCheckedListBox1 = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox();
            this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxFeedPaper = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.GroupBoxItemSelect.SuspendLayout();
            this.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 670);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(788, 92);
            this.RadioOutputType.Size = new System.Drawing.Size(514, 39);
            this.ButtonOK.Location = new System.Drawing.Point(277, 582);
            this.ButtonCancel.Location = new System.Drawing.Point(373, 582);
            this.ButtonHelp.Location = new System.Drawing.Point(451, 582);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonSelectChohyo);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDateYMD);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetSmb);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetSection);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetCharge);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeCodeSetRms);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxNothingShire);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxTarget);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 57);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(514, 512);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // MultiRadioButtonSelectChohyo
            // 
            this.MultiRadioButtonSelectChohyo.AutoTextSize = false;
            this.MultiRadioButtonSelectChohyo.BindingEntity = null;
            this.MultiRadioButtonSelectChohyo.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButtonSelectChohyo, true);
            this.MultiRadioButtonSelectChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "買掛金元帳", 15, ""));
            this.MultiRadioButtonSelectChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "未払金元帳", 15, ""));
            this.MultiRadioButtonSelectChohyo.LabeledLineVisible = true;
            this.MultiRadioButtonSelectChohyo.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonSelectChohyo.Name = "MultiRadioButtonSelectChohyo";
            this.MultiRadioButtonSelectChohyo.Size = new System.Drawing.Size(514, 40);
            this.MultiRadioButtonSelectChohyo.TabIndex = 0;
            this.MultiRadioButtonSelectChohyo.TargetProperty = null;
            this.MultiRadioButtonSelectChohyo.Text = "帳票選択(&S)";
            this.MultiRadioButtonSelectChohyo.XMargin = 12;
            this.MultiRadioButtonSelectChohyo.XOffset = 15;
            this.MultiRadioButtonSelectChohyo.YMargin = 6;
            this.MultiRadioButtonSelectChohyo.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonSelectChohyo_SelectedValueChanged);
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 48);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 1);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(514, 20);
            this.tormetoLabeledLine1.TabIndex = 1;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateYMD
            // 
            this.RangeDateYMD.AutoTopMargin = false;
            this.RangeDateYMD.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDateYMD, true);
            this.RangeDateYMD.Holidays = null;
            this.RangeDateYMD.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateYMD.Location = new System.Drawing.Point(12, 68);
            this.RangeDateYMD.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.RangeDateYMD.Name = "RangeDateYMD";
            this.RangeDateYMD.RangeGroupBoxText = "集計期間";
            this.RangeDateYMD.RangeGroupBoxVisible = false;
            this.RangeDateYMD.Size = new System.Drawing.Size(386, 20);
            this.RangeDateYMD.TabIndex = 2;
            // 
            // CodeSetSmb
            // 
            this.CodeSetSmb.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(1));
            this.CodeSetSmb.AutoTopMargin = false;
            this.CodeSetSmb.ClientProcess = null;
            this.CodeSetSmb.FillZeroFlag = true;
            this.CodeSetSmb.FillZeroLength = 2;
            this.CodeSetSmb.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.ZenkakuKana;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetSmb, true);
            this.CodeSetSmb.GroupBoxVisible = false;
            this.CodeSetSmb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetSmb.LimitLength = 2;
            this.CodeSetSmb.Location = new System.Drawing.Point(12, 93);
            this.CodeSetSmb.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.CodeSetSmb.MaxCodeLength = 15;
            this.CodeSetSmb.MaxNameLength = 33;
            this.CodeSetSmb.Name = "CodeSetSmb";
            this.CodeSetSmb.Size = new System.Drawing.Size(426, 20);
            this.CodeSetSmb.TabIndex = 3;
            this.CodeSetSmb.Text = "支払締日";
            this.CodeSetSmb.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSmb_ClickReferButton2);
            this.CodeSetSmb.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSmb_CodeTextValidating2);
            // 
            // CodeSetSection
            // 
            this.CodeSetSection.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.ZenkakuKana;
            this.CodeSetSection.AutoTopMargin = false;
            this.CodeSetSection.ClientProcess = null;
            this.CodeSetSection.FillZeroFlag = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetSection, true);
            this.CodeSetSection.GroupBoxVisible = false;
            this.CodeSetSection.Location = new System.Drawing.Point(12, 118);
            this.CodeSetSection.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.CodeSetSection.MaxCodeLength = 15;
            this.CodeSetSection.MaxNameLength = 33;
            this.CodeSetSection.Name = "CodeSetSection";
            this.CodeSetSection.Size = new System.Drawing.Size(426, 20);
            this.CodeSetSection.TabIndex = 4;
            this.CodeSetSection.Text = "主担当部門";
            this.CodeSetSection.TrimEndMode = true;
            this.CodeSetSection.TrimStartMode = true;
            this.CodeSetSection.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSection_ClickReferButton2);
            this.CodeSetSection.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSection_CodeTextValidating2);
            // 
            // CodeSetCharge
            // 
            this.CodeSetCharge.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.ZenkakuKana;
            this.CodeSetCharge.AutoTopMargin = false;
            this.CodeSetCharge.ClientProcess = null;
            this.CodeSetCharge.FillZeroFlag = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetCharge, true);
            this.CodeSetCharge.GroupBoxVisible = false;
            this.CodeSetCharge.Location = new System.Drawing.Point(12, 143);
            this.CodeSetCharge.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.CodeSetCharge.MaxCodeLength = 15;
            this.CodeSetCharge.MaxNameLength = 33;
            this.CodeSetCharge.Name = "CodeSetCharge";
            this.CodeSetCharge.Size = new System.Drawing.Size(426, 20);
            this.CodeSetCharge.TabIndex = 5;
            this.CodeSetCharge.Text = "主担当者";
            this.CodeSetCharge.TrimEndMode = true;
            this.CodeSetCharge.TrimStartMode = true;
            this.CodeSetCharge.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetCharge_ClickReferButton2);
            this.CodeSetCharge.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetCharge_CodeTextValidating2);
            // 
            // RangeCodeSetRms
            // 
            this.RangeCodeSetRms.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.ZenkakuKana;
            this.RangeCodeSetRms.AutoTopMargin = false;
            this.RangeCodeSetRms.ClientProcess = null;
            this.RangeCodeSetRms.FillZeroFlag = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeCodeSetRms, true);
            this.RangeCodeSetRms.Location = new System.Drawing.Point(12, 168);
            this.RangeCodeSetRms.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.RangeCodeSetRms.MaxCodeLength = 15;
            this.RangeCodeSetRms.MaxNameLength = 0;
            this.RangeCodeSetRms.Name = "RangeCodeSetRms";
            this.RangeCodeSetRms.RangeGroupBoxText = "支払先コード";
            this.RangeCodeSetRms.RangeGroupBoxVisible = false;
            this.RangeCodeSetRms.Size = new System.Drawing.Size(366, 20);
            this.RangeCodeSetRms.TabIndex = 6;
            this.RangeCodeSetRms.TrimEndMode = true;
            this.RangeCodeSetRms.TrimStartMode = true;
            this.RangeCodeSetRms.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetRms_ClickFromReferButton2);
            this.RangeCodeSetRms.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetRms_ClickToReferButton2);
            // 
            // CheckBoxNothingShire
            // 
            this.CheckBoxNothingShire.AutoTextSize = false;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxNothingShire, true);
            this.CheckBoxNothingShire.Location = new System.Drawing.Point(12, 193);
            this.CheckBoxNothingShire.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.CheckBoxNothingShire.MaxTextLength = 50;
            this.CheckBoxNothingShire.Name = "CheckBoxNothingShire";
            this.CheckBoxNothingShire.Size = new System.Drawing.Size(342, 20);
            this.CheckBoxNothingShire.TabIndex = 7;
            this.CheckBoxNothingShire.Text = "期間仕入が無く、差引残高が有る支払先の出力(&B)";
            this.CheckBoxNothingShire.UseVisualStyleBackColor = true;
            // 
            // MultiCheckBoxTarget
            // 
            this.MultiCheckBoxTarget.AutoTextSize = false;
            this.MultiCheckBoxTarget.AutoTopMargin = false;
            this.MultiCheckBoxTarget.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxTarget, true);
            this.MultiCheckBoxTarget.GroupBoxVisible = false;
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 9, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 11, ""));
            this.MultiCheckBoxTarget.LabeledLineVisible = true;
            this.MultiCheckBoxTarget.Location = new System.Drawing.Point(12, 218);
            this.MultiCheckBoxTarget.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.MultiCheckBoxTarget.MaxTextLength = 40;
            this.MultiCheckBoxTarget.Name = "MultiCheckBoxTarget";
            this.MultiCheckBoxTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTarget.Size = new System.Drawing.Size(268, 40);
            this.MultiCheckBoxTarget.TabIndex = 8;
            this.MultiCheckBoxTarget.Text = "出力対象とする仕入伝票(&C)";
            this.MultiCheckBoxTarget.XMargin = 6;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxPaper);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledNumberBoxPage);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine4);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxYoshiki);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxBunrui);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxNyukasaki);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxZandaka);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxSyohizei);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 263);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(258, 204);
            this.tormetoFlowLayoutPanel2.TabIndex = 9;
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(258, 20);
            this.tormetoLabeledLine2.TabIndex = 0;
            this.tormetoLabeledLine2.Text = "元帳用紙(&D)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxPaper
            // 
            this.ComboBoxPaper.DropDownWidth = 162;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxPaper, true);
            this.ComboBoxPaper.FormattingEnabled = true;
            this.ComboBoxPaper.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxPaper.Items.AddRange(new object[] {
            "専用用紙<連続>",
            "専用用紙<単票>",
            "応用用紙(罫線なし)",
            "応用用紙(罫線付き①)",
            "応用用紙(罫線付き②)"});
            this.ComboBoxPaper.Location = new System.Drawing.Point(12, 20);
            this.ComboBoxPaper.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ComboBoxPaper.MaxTextLength = 27;
            this.ComboBoxPaper.Name = "ComboBoxPaper";
            this.ComboBoxPaper.Size = new System.Drawing.Size(162, 20);
            this.ComboBoxPaper.TabIndex = 1;
            this.ComboBoxPaper.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPaper_SelectedIndexChanged);
            // 
            // LabeledNumberBoxPage
            // 
            this.LabeledNumberBoxPage.LabelText = "ページ番号";
            this.LabeledNumberBoxPage.Location = new System.Drawing.Point(12, 45);
            this.LabeledNumberBoxPage.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.LabeledNumberBoxPage.MaxLabelLength = 12;
            this.LabeledNumberBoxPage.MaxLength = 6;
            this.LabeledNumberBoxPage.MaxLimit = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.LabeledNumberBoxPage.MaxTextLength = 13;
            this.LabeledNumberBoxPage.Name = "LabeledNumberBoxPage";
            this.LabeledNumberBoxPage.ProgramName = null;
            this.LabeledNumberBoxPage.Size = new System.Drawing.Size(150, 20);
            this.LabeledNumberBoxPage.StatusMsg = null;
            this.LabeledNumberBoxPage.TabIndex = 2;
            this.LabeledNumberBoxPage.ZeroSuppress = false;
            // 
            // tormetoLabel1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel1, true);
            this.tormetoLabel1.Location = new System.Drawing.Point(167, 45);
            this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.tormetoLabel1.MaxTextLength = 10;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(60, 20);
            this.tormetoLabel1.TabIndex = 3;
            this.tormetoLabel1.Text = "から通番";
            // 
            // tormetoLabeledLine4
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine4, true);
            this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 64);
            this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
            this.tormetoLabeledLine4.Size = new System.Drawing.Size(258, 20);
            this.tormetoLabeledLine4.TabIndex = 11;
            this.tormetoLabeledLine4.Text = "出力方法(&E)";
            this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxYoshiki
            // 
            this.ComboBoxYoshiki.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxYoshiki, true);
            this.ComboBoxYoshiki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxYoshiki.Items.AddRange(new object[] {
            "品名明細",
            "伝票明細"});
            this.ComboBoxYoshiki.LabelText = "明細欄書式";
            this.ComboBoxYoshiki.Location = new System.Drawing.Point(12, 84);
            this.ComboBoxYoshiki.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ComboBoxYoshiki.MaxLabelLength = 18;
            this.ComboBoxYoshiki.MaxTextLength = 22;
            this.ComboBoxYoshiki.Name = "ComboBoxYoshiki";
            this.ComboBoxYoshiki.SelectedIndex = -1;
            this.ComboBoxYoshiki.SelectedItem = null;
            this.ComboBoxYoshiki.SelectedText = "";
            this.ComboBoxYoshiki.SelectedValue = null;
            this.ComboBoxYoshiki.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxYoshiki.TabIndex = 12;
            this.ComboBoxYoshiki.SelectedIndexChanged += new System.EventHandler(this.ComboBoxYoshiki_SelectedIndexChanged);
            // 
            // ComboBoxBunrui
            // 
            this.ComboBoxBunrui.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxBunrui, true);
            this.ComboBoxBunrui.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxBunrui.Items.AddRange(new object[] {
            "入荷先別・日付順",
            "全日付順"});
            this.ComboBoxBunrui.LabelText = "明細欄分類";
            this.ComboBoxBunrui.Location = new System.Drawing.Point(12, 109);
            this.ComboBoxBunrui.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.ComboBoxBunrui.MaxLabelLength = 18;
            this.ComboBoxBunrui.MaxTextLength = 22;
            this.ComboBoxBunrui.Name = "ComboBoxBunrui";
            this.ComboBoxBunrui.SelectedIndex = -1;
            this.ComboBoxBunrui.SelectedItem = null;
            this.ComboBoxBunrui.SelectedText = "";
            this.ComboBoxBunrui.SelectedValue = null;
            this.ComboBoxBunrui.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxBunrui.TabIndex = 13;
            this.ComboBoxBunrui.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBunrui_SelectedIndexChanged);
            // 
            // ComboBoxNyukasaki
            // 
            this.ComboBoxNyukasaki.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxNyukasaki, true);
            this.ComboBoxNyukasaki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxNyukasaki.Items.AddRange(new object[] {
            "名称１と２",
            "名称１のみ",
            "名称２のみ"});
            this.ComboBoxNyukasaki.LabelText = "入荷先名";
            this.ComboBoxNyukasaki.Location = new System.Drawing.Point(12, 134);
            this.ComboBoxNyukasaki.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.ComboBoxNyukasaki.MaxLabelLength = 18;
            this.ComboBoxNyukasaki.MaxTextLength = 22;
            this.ComboBoxNyukasaki.Name = "ComboBoxNyukasaki";
            this.ComboBoxNyukasaki.SelectedIndex = -1;
            this.ComboBoxNyukasaki.SelectedItem = null;
            this.ComboBoxNyukasaki.SelectedText = "";
            this.ComboBoxNyukasaki.SelectedValue = null;
            this.ComboBoxNyukasaki.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxNyukasaki.TabIndex = 14;
            // 
            // ComboBoxZandaka
            // 
            this.ComboBoxZandaka.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxZandaka, true);
            this.ComboBoxZandaka.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxZandaka.Items.AddRange(new object[] {
            "伝票毎",
            "日付毎"});
            this.ComboBoxZandaka.LabelText = "残高の表示";
            this.ComboBoxZandaka.Location = new System.Drawing.Point(12, 159);
            this.ComboBoxZandaka.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.ComboBoxZandaka.MaxLabelLength = 18;
            this.ComboBoxZandaka.MaxTextLength = 22;
            this.ComboBoxZandaka.Name = "ComboBoxZandaka";
            this.ComboBoxZandaka.SelectedIndex = -1;
            this.ComboBoxZandaka.SelectedItem = null;
            this.ComboBoxZandaka.SelectedText = "";
            this.ComboBoxZandaka.SelectedValue = null;
            this.ComboBoxZandaka.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxZandaka.TabIndex = 15;
            // 
            // ComboBoxSyohizei
            // 
            this.ComboBoxSyohizei.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ComboBoxSyohizei, true);
            this.ComboBoxSyohizei.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxSyohizei.Items.AddRange(new object[] {
            "仕入伝票毎",
            "期間合計"});
            this.ComboBoxSyohizei.LabelText = "消費税の表示";
            this.ComboBoxSyohizei.Location = new System.Drawing.Point(12, 184);
            this.ComboBoxSyohizei.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.ComboBoxSyohizei.MaxLabelLength = 18;
            this.ComboBoxSyohizei.MaxTextLength = 22;
            this.ComboBoxSyohizei.Name = "ComboBoxSyohizei";
            this.ComboBoxSyohizei.SelectedIndex = -1;
            this.ComboBoxSyohizei.SelectedItem = null;
            this.ComboBoxSyohizei.SelectedText = "";
            this.ComboBoxSyohizei.SelectedValue = null;
            this.ComboBoxSyohizei.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxSyohizei.TabIndex = 16;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.Controls.Add(this.GroupBoxItemSelect);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine3);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.CheckBoxFeedPaper);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(257, 257);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(257, 255);
            this.tormetoFlowLayoutPanel3.TabIndex = 11;
            // 
            // GroupBoxItemSelect
            // 
            this.GroupBoxItemSelect.AutoTopMargin = false;
            this.GroupBoxItemSelect.BottomControl = this.pelrinixCheckedListBox1;
            this.GroupBoxItemSelect.Controls.Add(this.pelrinixCheckedListBox1);
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.GroupBoxItemSelect, true);
            this.GroupBoxItemSelect.Location = new System.Drawing.Point(9, 8);
            this.GroupBoxItemSelect.Margin = new System.Windows.Forms.Padding(9, 8, 0, 0);
            this.GroupBoxItemSelect.Name = "GroupBoxItemSelect";
            this.GroupBoxItemSelect.Size = new System.Drawing.Size(248, 200);
            this.GroupBoxItemSelect.TabIndex = 0;
            this.GroupBoxItemSelect.TabStop = false;
            this.GroupBoxItemSelect.Text = "出力項目(&I)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.CheckOnClick = true;
            this.pelrinixCheckedListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.pelrinixCheckedListBox1.FormattingEnabled = true;
            this.pelrinixCheckedListBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.pelrinixCheckedListBox1.ItemHeight = 16;
            this.pelrinixCheckedListBox1.Location = new System.Drawing.Point(15, 18);
            this.pelrinixCheckedListBox1.MaxItemCount = 10;
            this.pelrinixCheckedListBox1.Name = "pelrinixCheckedListBox1";
            this.pelrinixCheckedListBox1.ScrollAlwaysVisible = true;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(218, 164);
            this.pelrinixCheckedListBox1.TabIndex = 0;
            this.pelrinixCheckedListBox1.CheckedChanged += new System.EventHandler<TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedEvent>(this.pelrinixCheckedListBox1_CheckedChanged);
            // 
            // tormetoLabeledLine3
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine3, true);
            this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine3.Location = new System.Drawing.Point(9, 215);
            this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(9, 8, 0, 1);
            this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
            this.tormetoLabeledLine3.Size = new System.Drawing.Size(248, 20);
            this.tormetoLabeledLine3.TabIndex = 1;
            this.tormetoLabeledLine3.Text = "両面印刷設定(&J)";
            this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxFeedPaper
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.CheckBoxFeedPaper, true);
            this.CheckBoxFeedPaper.Location = new System.Drawing.Point(21, 235);
            this.CheckBoxFeedPaper.Margin = new System.Windows.Forms.Padding(21, 0, 0, 0);
            this.CheckBoxFeedPaper.MaxTextLength = 36;
            this.CheckBoxFeedPaper.Name = "CheckBoxFeedPaper";
            this.CheckBoxFeedPaper.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxFeedPaper.TabIndex = 2;
            this.CheckBoxFeedPaper.Text = "支払先毎に表面から印刷";
            this.CheckBoxFeedPaper.UseVisualStyleBackColor = true;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.OutputDigitButtonVisible = true;
            this.ClientSize = new System.Drawing.Size(535, 638);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputRangeVisible = false;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.GroupBoxItemSelect.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds every condition control and the two nested panels. Its height sets the form's
        /// client height in OnCreateControl.
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonSelectChohyo;
        private TORMETO.Controls.TormetoRangeDate RangeDateYMD;
        private TORMETO.Controls.TormetoCodeSet CodeSetSmb;
        private TORMETO.Controls.TormetoCodeSet CodeSetSection;
        private TORMETO.Controls.TormetoCodeSet CodeSetCharge;
        private TORMETO.Controls.TormetoCheckBox CheckBoxNothingShire;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
        /// <summary>
        /// Its index drives the format list rebuild and several rules in UpdateOutputItems, and is
        /// saved as YoshiType.
        /// </summary>
        private TORMETO.Controls.TormetoComboBox ComboBoxPaper;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxPage;
        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxTarget;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoGroupBox GroupBoxItemSelect;
        /// <summary>
        /// Items are reached by string key, not index, so the keys must match
        /// CreateOutputItemCollection.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox pelrinixCheckedListBox1;
        /// <summary>
        /// Holds the payee code range. Its bounds are filled from lookups or typing and saved
        /// trimmed.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetRms;
        private TORMETO.Controls.TormetoCheckBox CheckBoxFeedPaper;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine3;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine4;
        /// <summary>
        /// Its items are rebuilt by the paper handler, so its valid indices depend on the paper
        /// choice.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxYoshiki;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxBunrui;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxNyukasaki;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxZandaka;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxSyohizei;
        #endregion

        #endregion
    }
}
