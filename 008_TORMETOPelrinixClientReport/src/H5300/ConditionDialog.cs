/*
 * Lets the user enter the output conditions for a two-mode report and keeps them in the
 * controller's ConditionCollection. Slot 0 holds the closing-date mode, shown in FlowLayoutPanel1,
 * and slot 1 holds the per-billing-destination mode, shown in FlowLayoutPanel2; TitleNo picks
 * which panel is visible. InitializeFormItemValues copies the stored conditions into the controls,
 * and RetrieveFormItemValues writes them back. Changing the list box saves the current mode,
 * switches TitleNo and reloads the form. ProcessDialogKey sets IsValidate, which decides whether a
 * failed lookup in the Validating handlers cancels the focus move. The reference-button handlers
 * open master lookups through PelrinixRefController and copy the chosen code back.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// Report condition dialog built on PelrinixReportConditionDialogBase; the base class drives
    /// the Initialize/Retrieve/CheckErr overrides below and owns the OK/Cancel buttons,
    /// RadioOutputType and BaseMultiOutputRange.
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region フォームインスタンス

        #endregion

        #region フィールド
        /// <summary>
        /// 得意先区分の前回選択値
        /// 
        /// </summary>
        private int m_SelectedIndexTokuisakiKubun;

        /// <summary>
        /// 主担当部門名
        /// </summary>
        private string m_BumonMei = "";

        #endregion

        #region プロパティ
        /// <summary>
        /// True only after a forward navigation key (Tab or Enter without Shift, Right, Down), as
        /// set by ProcessDialogKey; the Validating handlers read it to choose strict checks, and
        /// most of them reset it to false once they have run so each key press is honoured at most
        /// once.
        /// </summary>
        public bool IsValidate { get; set; }
        /// <summary>
        /// Narrows the base controller to this report's ReportController so its report-specific
        /// members (ConditionCollection, TitleNo, SysInfo, GetSmb and so on) can be reached without
        /// casting at every use.
        /// </summary>
        private ReportController ReportController
        {
            // Direct cast: it throws if the base holds any other controller type, which the
            // constructor prevents by taking a ReportController.
            get { return (ReportController)base.ReportController; }
        }
        /// <summary>
        /// 発行範囲コントロールのリスト
        /// </summary>
        private List<SearchConditionItem> SearchItemList { get;  set; }

        #endregion

        #region 得意先コード個別
        /// <summary>
        /// 得意先コード個別のコードセットを順番に返す
        /// </summary>
        private IEnumerable<TormetoCodeSet> TokuisakiKobetsuCodeSets
        {
            // Iterator that yields the twelve individual customer code sets in on-screen order, 1
            // through 12; ClearTokuisakiButton_Click walks it to blank them all at once.
            get
            {
                yield return CodeSetKobetsu1;
                yield return CodeSetKobetsu2;
                yield return CodeSetKobetsu3;
                yield return CodeSetKobetsu4;
                yield return CodeSetKobetsu5;
                yield return CodeSetKobetsu6;
                yield return CodeSetKobetsu7;
                yield return CodeSetKobetsu8;
                yield return CodeSetKobetsu9;
                yield return CodeSetKobetsu10;
                yield return CodeSetKobetsu11;
                yield return CodeSetKobetsu12;
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// The controller passed here becomes base.ReportController, which every condition read and
        /// write in this dialog goes through.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base((PelrinixReportControllerCore)controller)
        {
            // Designer setup must run first so the controls exist before OnCreateControl
            // configures them.
            InitializeComponent();
        }
        #endregion

        #region イベント

        /// <summary>
        /// Only defers to the base; it is kept as an override point for reacting to a change of
        /// output category.
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();
        }

        #endregion

        #region オーバーライド

        #region OnCreateControl

        /// <summary>
        /// One-time control setup: applies digit limits and IME modes from SysInfo and
        /// KomokuItemImeMode, fills the category combo, builds the search item list, and only then
        /// lets the base finish control creation.
        /// </summary>
        protected override void OnCreateControl()
        {
            //キャンセルボタンの表示文言変更
            //「キャンセル」⇔「閉じる」
            if (ReportController.UseMainForm)
            {
                // When a main form is in use, the cancel button keeps its cancel caption.
                ButtonCancel.Text = "キャンセル";
            }
            else
            {
                // Without a main form, the button closes the dialog instead, so it is labelled
                // accordingly.
                ButtonCancel.Text = "閉じる";
            }

            //発行条件コレクションの最大設定数(5個)
            SearchConditionCollection.MaxSearchConditionCount = 5;

            //発行条件の設定
            CreateSearchConditionItems();
            //発行条件コレクションの初期化(初期値は未設定)
            SearchConditionCollection.InitializeSearchConditionCollection(this.SearchItemList);

            //主担当部門の設定
            CodeSetSBumon.LimitLength = this.ReportController.SysInfo.BumonKeta;
            // The department field's IME mode comes from the per-item settings, so it matches the
            // rest of the program.
            CodeSetSBumon.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;

            //得意先区分の設定
            CodeSetTokuisakiKubun.LimitLength = this.ReportController.SysInfo.TokuisakiKubunKeta;
            // Same for the customer category code.
            CodeSetTokuisakiKubun.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiKubunCode;

            // The combo is rebuilt from SysInfo each time, so its five entries, indexes 0 to 4,
            // line up with GetComboIndex and GetComboKomokuID.
            LabeledComboBoxTokuisakiKubun.Items.Clear();
            // Index 0 corresponds to TokuisakiKubun1; the order of these Add calls must match the
            // switch in GetComboKomokuID.
            LabeledComboBoxTokuisakiKubun.Items.Add(this.ReportController.SysInfo.TokuisakiKubun1Mei);
            LabeledComboBoxTokuisakiKubun.Items.Add(this.ReportController.SysInfo.TokuisakiKubun2Mei);
            LabeledComboBoxTokuisakiKubun.Items.Add(this.ReportController.SysInfo.TokuisakiKubun3Mei);
            LabeledComboBoxTokuisakiKubun.Items.Add(this.ReportController.SysInfo.TokuisakiKubun4Mei);
            // Index 4 corresponds to TokuisakiKubun5.
            LabeledComboBoxTokuisakiKubun.Items.Add(this.ReportController.SysInfo.TokuisakiKubun5Mei);

            //得意先コードの桁数
            this.RangeCodeSetTokui.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            // The customer range uses the same IME mode as the individual customer fields below.
            this.RangeCodeSetTokui.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;

            //請求期間
            RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // The billing period stays disabled until a valid closing date is set;
            // UpdateSeikyuKikan enables it.
            RangeDate.Enabled = false;

            //締日->期間選択
            ButtonSelectTerm.Enabled = false;

            //得意先コード個別コードセット
            //桁数を設定
            CodeSetKobetsu1.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            // All twelve individual fields share the customer code length from SysInfo, overriding
            // the designer's LimitLength of 13.
            CodeSetKobetsu2.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu3.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu4.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu5.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu6.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu7.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu8.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu9.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu10.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu11.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu12.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;

            //日本語入力可否
            CodeSetKobetsu1.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            // All twelve individual fields share the customer code IME mode.
            CodeSetKobetsu2.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu3.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu4.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu5.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu6.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu7.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu8.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu9.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu10.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu11.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu12.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;

            // Selecting the list box entry for TitleNo fires SelectedIndexChanged, but
            // SelectedIndexChangedTitlesLabeledListBox returns early because the index already
            // equals TitleNo, so nothing is saved or reloaded here.
            TitleNameSet(LabeledListBoxOutputCondition);

            // Runs after the custom setup, so the base sees the configured controls.
            base.OnCreateControl();

            // Sets the left margin so the clear button's right edge lines up with
            // CodeSetKobetsu12's right edge; with the designer values (X 330, width 108, button
            // width 96) the margin is 330 + 108 - 96 = 342. Top, right and bottom margins are
            // kept.
            ClearTokuisakiButton.Margin = new System.Windows.Forms.Padding(
                this.CodeSetKobetsu12.Location.X + this.CodeSetKobetsu12.Width - this.ClearTokuisakiButton.Width,
                this.ClearTokuisakiButton.Margin.Top,
                this.ClearTokuisakiButton.Margin.Right,
                this.ClearTokuisakiButton.Margin.Bottom);
        }

        /// <summary>
        /// Only defers to the base; the loading of values is done through InitializeFormItemValues.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Records the direction of navigation before the key is handled, so the Validating events
        /// it triggers know whether to run strict checks.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // KeyCode strips the modifier bits, so Shift+Tab yields Tab here and Shift appears
            // only in modifiers.
            Keys key = (keyData & Keys.KeyCode);
            Keys modifiers = (keyData & Keys.Modifiers);

            // Forward movement: Tab or Enter without exactly Shift, or Right/Down with any
            // modifiers. For example Ctrl+Tab also counts as forward because modifiers is Ctrl,
            // not Shift.
            if ((modifiers != Keys.Shift
                && (key == Keys.Tab || key == Keys.Enter))
                || key == Keys.Right || key == Keys.Down)
            {
                // The Validating handlers will now show messages and cancel the move on bad input.
                IsValidate = true;
            }
            else if ((modifiers == Keys.Shift
                && (key == Keys.Tab || key == Keys.Enter))
                || key == Keys.Left || key == Keys.Up)
            {
                // Backward movement must not trap the user in a field, so the checks stay lenient.
                IsValidate = false;
            }
            else
            {
                //F5でOK
                if (keyData == Keys.F5)
                {
                    // F5 is compared against the full keyData, so Shift+F5 does not match;
                    // IsValidate is cleared so no field blocks the OK click with strict
                    // validation.
                    IsValidate = false;
                    // Runs the same path as clicking OK.
                    ButtonOK.PerformClick();
                    // Returning true marks the key as handled so the base does not process F5
                    // again.
                    return true;
                }
            }
            // Every other key, including those that set IsValidate above, still goes through
            // normal dialog key handling.
            return base.ProcessDialogKey(keyData);
        }

        protected override void ClickOkButton()
        {
            // The base performs the OK processing first; the caption change follows it.
            base.ClickOkButton();

            //キャンセルボタンの表示文言変更
            //「キャンセル」⇔「閉じる」
            if (!ReportController.UseMainForm)
            {
                // Without a main form the dialog stays open after OK, so the button reads as
                // close.
                ButtonCancel.Text = "閉じる";
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Cleared so a reopened dialog does not start in strict validation mode.
            IsValidate = false;
            
            // Base close processing runs after the flag is reset.
            base.OnClosed(e);
        }

        #endregion

        #region 出力条件の初期化と取得

        /// <summary>
        /// Copies the stored conditions for both modes and the shared print settings into the
        /// controls, then shows the panel for the current TitleNo. Also called after a mode switch,
        /// so it must tolerate being run on an already loaded form.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base loads its own controls first.
            base.InitializeFormItemValues();

            #region 発行条件
            // A ShimebiCode of 0 means no closing date has been chosen.
            if (this.ReportController.ConditionCollection[0].ShimebiCode != 0)
            {
                // Written unpadded here; UpdateSeikyuShimebi below rewrites it from the same value
                // in two-digit form, for example 5 becomes "05".
                CodeSetShimebi.CodeText = this.ReportController.ConditionCollection[0].ShimebiCode.ToString();
                // The stored name is shown with the code so no lookup is needed.
                CodeSetShimebi.NameText = this.ReportController.ConditionCollection[0].ShimebiName;
            }
            else
            { //締日が未設定の場合
                // Both parts are blanked so no stale text is left from the other mode.
                CodeSetShimebi.CodeText = string.Empty;
                CodeSetShimebi.NameText = string.Empty;
            }

            //締日による値の設定
            UpdateSeikyuShimebi();

            // The stored department code is placed in the field and then looked up, which fills in
            // its name or reverts the field if the code is not found.
            CodeSetSBumon.CodeText = this.ReportController.ConditionCollection[0].Syubumon;
            // ValidateCodeSetSyubumon reads IsValidate, so its behaviour here depends on the
            // flag's current state.
            ValidateCodeSetSyubumon(CodeSetSBumon.CodeText);

            // The field is set before the combo so that the SelectedIndexChanged handler fired by
            // the next line sees no change and does not clear the category code. Any KomokuID
            // other than the five categories gives -1, which leaves the combo unselected.
            m_SelectedIndexTokuisakiKubun = GetComboIndex(this.ReportController.CurrentCondition.SelectedTokuisakiKubun);
            // Triggers LabeledComboBoxTokuisakiKubun_SelectedIndexChanged, which does nothing
            // because the remembered index already matches.
            this.LabeledComboBoxTokuisakiKubun.SelectedIndex = m_SelectedIndexTokuisakiKubun;

            // The category code is checked against the category chosen in the combo just above, so
            // the combo must be set first.
            CodeSetTokuisakiKubun.CodeText = this.ReportController.ConditionCollection[0].TokuisakiKubun;
            ValidateCodeSetTokuisakiKubun(CodeSetTokuisakiKubun.CodeText);

            // The customer range is copied as stored, without a lookup.
            RangeCodeSetTokui.FromCodeText = this.ReportController.ConditionCollection[0].TokuisakiFrom;
            RangeCodeSetTokui.ToCodeText = this.ReportController.ConditionCollection[0].TokuisakiTo;

            CheckBoxIsPrintedSeikyu.Checked = this.ReportController.ConditionCollection[0].IsPrintedSeikyu;
            #endregion

            #region 発行条件（請求先単位）

            // Slot 1 holds the per-billing-destination conditions.
            this.CheckBoxOnlySeikyu.Checked = this.ReportController.ConditionCollection[1].OutputOnlySeikyu;

            // Each stored KomokuID is turned into KomokuID_Cond and then into the matching item
            // from SearchItemList; an unknown ID falls back to a fresh SearchItemNone. The same is
            // done for rows 1 to 4 below.
            SearchConditionCollection.InitializeSearchCondition(0, GetSearchItemList(KomokuIdToKomokuID_Cond(ReportController.ConditionCollection[1].SelectItem1)));
            SearchConditionCollection.InitializeSearchCondition(1, GetSearchItemList(KomokuIdToKomokuID_Cond(ReportController.ConditionCollection[1].SelectItem2)));
            SearchConditionCollection.InitializeSearchCondition(2, GetSearchItemList(KomokuIdToKomokuID_Cond(ReportController.ConditionCollection[1].SelectItem3)));
            SearchConditionCollection.InitializeSearchCondition(3, GetSearchItemList(KomokuIdToKomokuID_Cond(ReportController.ConditionCollection[1].SelectItem4)));
            SearchConditionCollection.InitializeSearchCondition(4, GetSearchItemList(KomokuIdToKomokuID_Cond(ReportController.ConditionCollection[1].SelectItem5)));

            // The From codes are written after the items are chosen, so each row already has its
            // selected item when its code is placed.
            SearchConditionCollection[0].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom1;
            SearchConditionCollection[1].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom2;
            SearchConditionCollection[2].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom3;
            SearchConditionCollection[3].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom4;
            SearchConditionCollection[4].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom5;

            // The To codes follow the same row order.
            SearchConditionCollection[0].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo1;
            SearchConditionCollection[1].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo2;
            SearchConditionCollection[2].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo3;
            SearchConditionCollection[3].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo4;
            SearchConditionCollection[4].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo5;

            //ロックチェックボックスを先にチェックを入れる場合に不具合が発生することがあったのでチェックを外してから設定する
            SearchConditionCollection.Checked = false;
            // Then the stored lock state is applied, after the false reset on the previous line.
            SearchConditionCollection.Checked = this.ReportController.ConditionCollection[1].SelectItemLock;
            // Redraws the collection after the lock change.
            SearchConditionCollection.Update();

            // The twelve individual codes are restored as stored, without lookups; CheckErr looks
            // them up later.
            this.CodeSetKobetsu1.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu1;
            this.CodeSetKobetsu2.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu2;
            this.CodeSetKobetsu3.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu3;
            this.CodeSetKobetsu4.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu4;
            this.CodeSetKobetsu5.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu5;
            this.CodeSetKobetsu6.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu6;
            this.CodeSetKobetsu7.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu7;
            this.CodeSetKobetsu8.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu8;
            this.CodeSetKobetsu9.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu9;
            this.CodeSetKobetsu10.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu10;
            this.CodeSetKobetsu11.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu11;
            this.CodeSetKobetsu12.CodeText = this.ReportController.ConditionCollection[1].TokuisakiKobetsu12;
            #endregion

            #region 発行条件（宛名印刷）

            // Print count, start row and start column are read from CurrentCondition, while
            // Retrieve writes them into both slots.
            NumberBoxCirculation.Text = this.ReportController.CurrentCondition.BasePrintCount.ToString();
            // Start row as text, checked against the designer limits 1 to 6.
            NumberBoxRow.Text = this.ReportController.CurrentCondition.PrintStartRow.ToString();
            // Start column as text, checked against the designer limits 1 to 4.
            NumberBoxColumn.Text = this.ReportController.CurrentCondition.PrintStartColumn.ToString();
            // PrintType is used directly as the radio index, so the enum order must match the
            // three designer items: 0 is the 4×6 sheet, 1 and 2 are the 2×6 sheets.
            this.MultiRadioButtonSealType.SelectedIndex = (int)this.ReportController.ConditionCollection[0].PrintType;
            // The single check box item, index 0, carries the contact-name flag.
            this.MultiCheckBoxTan.SetSelected(0, this.ReportController.ConditionCollection[0].IsSenpoTantosya);

            #endregion

            // TitleNo 0 shows the closing-date panel and 1 shows the per-billing-destination
            // panel; both panels sit at the same location, so exactly one is enabled and visible.
            if (this.ReportController.TitleNo == 0)
            { //最初にすべりこんでくる分考慮
                this.FlowLayoutPanel1.Enabled = true;
                this.FlowLayoutPanel1.Visible = true;

                this.FlowLayoutPanel2.Enabled = false;
                this.FlowLayoutPanel2.Visible = false;
            }
            else
            {
                this.FlowLayoutPanel1.Enabled = false;
                this.FlowLayoutPanel1.Visible = false;

                this.FlowLayoutPanel2.Enabled = true;
                this.FlowLayoutPanel2.Visible = true;
            }
        }

        /// <summary>
        /// Copies the controls back into ConditionCollection. Only one mode's block is written,
        /// chosen by ProgramKey, while the output category, print settings and selected index are
        /// written to both slots so the two modes stay in step.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            //入力途中のまま画面を切り替える場合のため、ここでCompleteする
            NumberBoxColumn.CompleteValue();
            // Both number boxes are completed before their Text is parsed below.
            NumberBoxRow.CompleteValue();

            //メニューの項番に応じて条件を保存する
            if (this.ReportController.CurrentCondition.ProgramKey == "H530001")
            {
            #region 発行条件
            // The code counts as set only when a name was resolved; a code typed without a valid
            // lookup is stored as 0, meaning unset.
            this.ReportController.ConditionCollection[0].ShimebiCode = PelrinixStringTool.IsNullOrEmpty(CodeSetShimebi.NameText) ? (short)0 : short.Parse(CodeSetShimebi.CodeText);
            // The period is stored even when the date range is disabled.
            this.ReportController.ConditionCollection[0].SeikyuKikanFrom = (IntDate)RangeDate.FromDate;
            this.ReportController.ConditionCollection[0].SeikyuKikanTo = (IntDate)RangeDate.ToDate;
            this.ReportController.ConditionCollection[0].IsPrintedSeikyu = CheckBoxIsPrintedSeikyu.Checked;
            // Same rule as the closing date: without a resolved name the department is stored as
            // empty.
            this.ReportController.ConditionCollection[0].Syubumon = PelrinixStringTool.IsNullOrEmpty(CodeSetSBumon.NameText) ? string.Empty : CodeSetSBumon.CodeText;
            // Index 0 to 4 becomes TokuisakiKubun1 to 5; -1 (nothing selected) becomes
            // KomokuID.None.
            this.ReportController.ConditionCollection[0].SelectedTokuisakiKubun = GetComboKomokuID(this.LabeledComboBoxTokuisakiKubun.SelectedIndex);
            // The category code is stored as typed, without the name check used for the
            // department.
            this.ReportController.ConditionCollection[0].TokuisakiKubun = CodeSetTokuisakiKubun.CodeText;
            this.ReportController.ConditionCollection[0].TokuisakiFrom = RangeCodeSetTokui.FromCodeText;
            this.ReportController.ConditionCollection[0].TokuisakiTo = RangeCodeSetTokui.ToCodeText;
            #endregion
            }
            else
            {
                #region 発行条件（請求先単位）

                // Slot 1 is the per-billing-destination mode; its fields are written only in this
                // branch.
                this.ReportController.ConditionCollection[1].OutputOnlySeikyu = CheckBoxOnlySeikyu.Checked;

                // Lock state is saved before the items it guards.
                this.ReportController.ConditionCollection[1].SelectItemLock = SearchConditionCollection.Checked;
                // Each row's selected item is cast to SearchConditionItem and mapped back to
                // KomokuID; rows 2 to 5 follow the same pattern.
                this.ReportController.ConditionCollection[1].SelectItem1 = SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[0].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem2 = SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[1].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem3 = SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[2].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem4 = SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[3].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem5 = SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[4].LabeledComboSelectedItem);

                // A row with no item selected keeps no range, so stale codes are not saved with a
                // blank item. The same rule is applied to rows 2 to 5 below.
                if (this.ReportController.ConditionCollection[1].SelectItem1 == KomokuID.None)
                {
                    // Both ends are cleared together, so a range is never half kept.
                    this.ReportController.ConditionCollection[1].SelectFrom1 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo1 = string.Empty;
                }
                else
                {
                    // Otherwise both ends are taken from the row as they stand.
                    this.ReportController.ConditionCollection[1].SelectFrom1 = SearchConditionCollection[0].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo1 = SearchConditionCollection[0].RangeCodeToCodeText;
                }

                // Row 2, same rule as row 1.
                if (this.ReportController.ConditionCollection[1].SelectItem2 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom2 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo2 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom2 = SearchConditionCollection[1].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo2 = SearchConditionCollection[1].RangeCodeToCodeText;
                }

                // Row 3, same rule.
                if (this.ReportController.ConditionCollection[1].SelectItem3 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom3 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo3 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom3 = SearchConditionCollection[2].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo3 = SearchConditionCollection[2].RangeCodeToCodeText;
                }

                // Row 4, same rule.
                if (this.ReportController.ConditionCollection[1].SelectItem4 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom4 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo4 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom4 = SearchConditionCollection[3].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo4 = SearchConditionCollection[3].RangeCodeToCodeText;
                }

                // Row 5, same rule.
                if (this.ReportController.ConditionCollection[1].SelectItem5 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom5 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo5 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom5 = SearchConditionCollection[4].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo5 = SearchConditionCollection[4].RangeCodeToCodeText;
                }

                // Trailing spaces are trimmed, so padded input is stored and later compared as the
                // bare code.
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu1 = CodeSetKobetsu1.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu2 = CodeSetKobetsu2.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu3 = CodeSetKobetsu3.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu4 = CodeSetKobetsu4.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu5 = CodeSetKobetsu5.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu6 = CodeSetKobetsu6.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu7 = CodeSetKobetsu7.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu8 = CodeSetKobetsu8.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu9 = CodeSetKobetsu9.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu10 = CodeSetKobetsu10.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu11 = CodeSetKobetsu11.CodeText.TrimEnd();
                this.ReportController.ConditionCollection[1].TokuisakiKobetsu12 = CodeSetKobetsu12.CodeText.TrimEnd();

                #endregion
            }

            // The output category comes from the base's radio index and is written to both slots.
            ReportController.ConditionCollection[0].OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;
            // Slot 1 gets the same value, so switching mode keeps it.
            ReportController.ConditionCollection[1].OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;

            // The radio index is cast straight to PrintType; this must match the cast in
            // InitializeFormItemValues.
            this.ReportController.ConditionCollection[0].PrintType = (BusinessEntity.BEH5300.PrintType)this.MultiRadioButtonSealType.SelectedIndex;
            this.ReportController.ConditionCollection[1].PrintType = (BusinessEntity.BEH5300.PrintType)this.MultiRadioButtonSealType.SelectedIndex;

            // The contact-name flag from item 0 is copied to both slots.
            this.ReportController.ConditionCollection[0].IsSenpoTantosya = this.MultiCheckBoxTan.GetSelected(0);
            this.ReportController.ConditionCollection[1].IsSenpoTantosya = this.MultiCheckBoxTan.GetSelected(0);
            // short.Parse relies on the number box holding digits; the designer bounds it to 1 to
            // 999.
            this.ReportController.ConditionCollection[0].BasePrintCount = short.Parse(NumberBoxCirculation.Text);
            this.ReportController.ConditionCollection[1].BasePrintCount = short.Parse(NumberBoxCirculation.Text);
            // Column text was completed at the start of this method, so partial input is not
            // parsed.
            this.ReportController.ConditionCollection[0].PrintStartColumn = short.Parse(NumberBoxColumn.Text);
            this.ReportController.ConditionCollection[1].PrintStartColumn = short.Parse(NumberBoxColumn.Text);
            // Row text was completed at the start of this method as well.
            this.ReportController.ConditionCollection[0].PrintStartRow = short.Parse(NumberBoxRow.Text);
            this.ReportController.ConditionCollection[1].PrintStartRow = short.Parse(NumberBoxRow.Text);

            // The list box index is stored in both slots; SelectedIndexChangedTitlesLabeledListBox
            // and CheckErr read it from slot 0.
            this.ReportController.ConditionCollection[0].SelectedIndex = this.LabeledListBoxOutputCondition.SelectedIndex;
            this.ReportController.ConditionCollection[1].SelectedIndex = this.LabeledListBoxOutputCondition.SelectedIndex;

        }

        #endregion

        #region リストボックスの項番クラスへの格納処理

        /// <summary>
        /// Selects the list box entry that matches the controller's TitleNo, so the list box and
        /// the visible panel agree when the dialog opens.
        /// </summary>
        protected void TitleNameSet(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // TitleNo 0 selects the first entry and 1 the second, matching the two designer items.
            labeledfListBoxTitles.SelectedIndex = this.ReportController.TitleNo;
        }
        #endregion

        #region コントロールの補助メソッド
        #region 発行条件
        /// <summary>
        /// Builds the nine choices offered to each search row, with digit limits and IME modes
        /// taken from SysInfo and KomokuItemImeMode. GetSearchItemList searches this list, so it
        /// must be built before InitializeFormItemValues runs.
        /// </summary>
        private void CreateSearchConditionItems()
        {
            // Replaces any earlier list; InitializeSearchConditionCollection in OnCreateControl
            // receives this instance.
            SearchItemList = new List<SearchConditionItem>()
            {
                new SearchItemNone(),
                new SearchItemTokui( ReportController.SysInfo.TokuisakiKeta, ReportController.KomokuItemImeMode.TokuisakiCode ),
                new SearchItemSyubumon( ReportController.SysInfo.BumonKeta, ReportController.KomokuItemImeMode.BumonCode ),
                new SearchItemSyuTantosya( ReportController.SysInfo.TantosyaKeta, ReportController.KomokuItemImeMode.TantousyaCode ),
                new SearchItemTKbn( KomokuID_Cond.TokuisakiKubun1, ReportController.SysInfo.TokuisakiKubun1Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode ),
                new SearchItemTKbn( KomokuID_Cond.TokuisakiKubun2, ReportController.SysInfo.TokuisakiKubun2Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode ),
                new SearchItemTKbn( KomokuID_Cond.TokuisakiKubun3, ReportController.SysInfo.TokuisakiKubun3Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode ),
                new SearchItemTKbn( KomokuID_Cond.TokuisakiKubun4, ReportController.SysInfo.TokuisakiKubun4Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode ),
                new SearchItemTKbn( KomokuID_Cond.TokuisakiKubun5, ReportController.SysInfo.TokuisakiKubun5Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode ),
            };
        }

        /// <summary>
        /// Maps the stored KomokuID to the search control's KomokuID_Cond for the nine supported
        /// items. For example KomokuID.TokuisakiKubun2 gives KomokuID_Cond.TokuisakiKubun2.
        /// </summary>
        private KomokuID_Cond KomokuIdToKomokuID_Cond( KomokuID id )
        {
            // Only the nine IDs that have a matching search item are listed.
            switch( id )
            {
                case KomokuID.None:
                    // None maps to None, so an empty row stays empty.
                    return KomokuID_Cond.None;
                case KomokuID.Tokui:
                    return KomokuID_Cond.Tokui;
                case KomokuID.Syubumon:      //主担当部門
                    return KomokuID_Cond.Syubumon;
                case KomokuID.SyuTantosya:    //主担当者
                    return KomokuID_Cond.SyuTantosya;
                case KomokuID.TokuisakiKubun1:     //得意先区分１
                    return KomokuID_Cond.TokuisakiKubun1;
                case KomokuID.TokuisakiKubun2:     //得意先区分２
                    return KomokuID_Cond.TokuisakiKubun2;
                case KomokuID.TokuisakiKubun3:     //得意先区分３
                    return KomokuID_Cond.TokuisakiKubun3;
                case KomokuID.TokuisakiKubun4:     //得意先区分４
                    return KomokuID_Cond.TokuisakiKubun4;
                case KomokuID.TokuisakiKubun5:     //得意先区分５
                    return KomokuID_Cond.TokuisakiKubun5;
            }
             // Any other KomokuID falls through to None, so an unsupported stored ID loads as an
             // empty row.
             return KomokuID_Cond.None;

        }

        /// <summary>
        /// Inverse of KomokuIdToKomokuID_Cond, used when saving rows; the two switches must list
        /// the same pairs for a save and reload to round-trip.
        /// </summary>
        private KomokuID SearchConditionItemToKomokuID( SearchConditionItem item )
        {
            // Reads the item's KomokuID_Cond, so the argument must be a non-null item.
            switch( item.KomokuID_Cond )
            {
                case KomokuID_Cond.None:
                    return KomokuID.None;
                case KomokuID_Cond.Tokui:
                    return KomokuID.Tokui;
                case KomokuID_Cond.Syubumon:         //主担当部門
                    return KomokuID.Syubumon;
                case KomokuID_Cond.SyuTantosya:      //主担当者
                    return KomokuID.SyuTantosya;
                case KomokuID_Cond.TokuisakiKubun1:     //得意先区分１
                    return KomokuID.TokuisakiKubun1;
                case KomokuID_Cond.TokuisakiKubun2:     //得意先区分２
                    return KomokuID.TokuisakiKubun2;
                case KomokuID_Cond.TokuisakiKubun3:     //得意先区分３
                    return KomokuID.TokuisakiKubun3;
                case KomokuID_Cond.TokuisakiKubun4:     //得意先区分４
                    return KomokuID.TokuisakiKubun4;
                case KomokuID_Cond.TokuisakiKubun5:     //得意先区分５
                    return KomokuID.TokuisakiKubun5;
            }
            // Unlisted values are saved as None, which also clears that row's range in
            // RetrieveFormItemValues.
            return KomokuID.None;
        }

        /// <summary>
        /// Returns the shared instance from SearchItemList whose KomokuID_Cond matches ID, so a row
        /// shows the same object the combo lists.
        /// </summary>
        private SearchConditionItem GetSearchItemList( KomokuID_Cond ID )
        {
            // Find returns the first match, or null if there is none.
            SearchConditionItem item = SearchItemList.Find( target => target.KomokuID_Cond == ID );

            if( item == null )
            {
                // The fallback is a new SearchItemNone, not the list's own None entry.
                item = new SearchItemNone();
            }

            return item;
        }



        #endregion
        #endregion

        #region ボタン等のイベントハンドラ

        #region リストボックスが変更された
        /// <summary>
        /// リストボックスが変更された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledListBoxOutputCondition_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Cleared first so the field validations triggered by the switch are lenient and do
            // not block it.
            IsValidate = false;
            //リストボックス内の値が変更された場合		
            SelectedIndexChangedTitlesLabeledListBox(LabeledListBoxOutputCondition);
        }

        /// <summary>
        /// Switches the dialog between the two modes: saves the current form, records the new
        /// index, updates TitleNo and reloads the controls, which flips the visible panel.
        /// </summary>
        protected override void SelectedIndexChangedTitlesLabeledListBox( PelrinixLabeledListBox labeledfListBoxTitles )
        {
            //同じ項番が選択された場合は何もしない
            //または、選択されない場合も何もしない。ー＞項番がなくなる
            if( labeledfListBoxTitles.SelectedIndex == this.ReportController.TitleNo || labeledfListBoxTitles.SelectedIndex == -1 )
            {
                // Returning here also covers the SelectedIndexChanged fired by TitleNameSet and by
                // InitializeFormItemValues, since the index then already equals TitleNo.
                return;
            }

            //出力条件を保存
            RetrieveFormItemValues();

            // Stored before TitleNo is updated so the next line can take it from slot 0.
            ReportController.ConditionCollection[0].SelectedIndex = ( short )labeledfListBoxTitles.SelectedIndex;

            //コンドローラ内の出力条件インデックスを更新する
            this.ReportController.TitleNo = ( short )ReportController.ConditionCollection[0].SelectedIndex;

            //画面に出力条件を反映する
            InitializeFormItemValues();

            // Clears the base class's OK-clicked flag once the mode has switched.
            m_IsOkButtonClicked = false;
        }

        #endregion
        #endregion

        #region エラーチェック
        /// <summary>
        /// Runs this report's checks in order and stops at the first failure, showing a message and
        /// focusing the field; only when all pass does the base run its own checks.
        /// </summary>
        protected override bool CheckErr()
        {
            // The department code is completed before any check, so its text is settled.
            CodeSetSBumon.CompleteCodeText();            // 主担当部門

            #region 発行条件
            // In mode 0 a closing date is required; the value is taken from CurrentCondition.
            if (ReportController.ConditionCollection[0].SelectedIndex == 0 && 
                ReportController.CurrentCondition.ShimebiCode == 0)
            {
                // The field name is put into the message format.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "締日"), this.ReportController.MainForm.Text);
                CodeSetShimebi.Focus();
                return false;
            }
            #endregion

            #region 発行条件（請求先単位）
            // The individual customer checks apply only in mode 1.
            if (ReportController.ConditionCollection[0].SelectedIndex == 1)
            {
                // The twelve fields are gathered in on-screen order so the loop can focus the
                // failing one.
                List<TormetoCodeSet> localCodeSets = new List<TormetoCodeSet>();
                localCodeSets.Add(CodeSetKobetsu1);
                localCodeSets.Add(CodeSetKobetsu2);
                localCodeSets.Add(CodeSetKobetsu3);
                localCodeSets.Add(CodeSetKobetsu4);
                localCodeSets.Add(CodeSetKobetsu5);
                localCodeSets.Add(CodeSetKobetsu6);
                localCodeSets.Add(CodeSetKobetsu7);
                localCodeSets.Add(CodeSetKobetsu8);
                localCodeSets.Add(CodeSetKobetsu9);
                localCodeSets.Add(CodeSetKobetsu10);
                localCodeSets.Add(CodeSetKobetsu11);
                localCodeSets.Add(CodeSetKobetsu12);

                // Each non-empty code is compared with every earlier field and then looked up. For
                // example, if fields 1 and 3 both hold "100", the pass i = 2, j = 0 reports the
                // duplicate and focuses field 3. Blank fields are skipped and can appear anywhere.
                for (int i = 0; i < localCodeSets.Count; i++)
                {
                    // Blank fields take part in no check, including the duplicate check.
                    if (!PelrinixStringTool.IsNullOrEmpty(localCodeSets[i].CodeText))
                    {
                        for (int j = 0; j < i; j++)
                        {
                            // Plain string equality on CodeText, so trailing spaces would make two
                            // codes differ.
                            if (localCodeSets[j].CodeText == localCodeSets[i].CodeText)
                            {
                                TormetoMessageBox.ShowExclamation(this, "得意先コードが重複しています。", this.ReportController.MainForm.Text);
                                localCodeSets[i].Focus();
                                return false;
                            }
                        }

                        // One master lookup per field; a null or empty result means the code is
                        // not registered.
                        BusinessEntityResult<List<BEMasterTms>> resultBeMasterTms = ReportController.GetTms(localCodeSets[i].CodeText);
                        if (resultBeMasterTms.Target == null || resultBeMasterTms.Target.Count == 0)
                        {
                            TormetoMessageBox.ShowExclamation(this, "得意先コードが未登録です。", this.ReportController.MainForm.Text);
                            localCodeSets[i].Focus();
                            return false;
                        }

                        // With the billing-only box ticked, a customer whose first record has a
                        // billing code different from its own code is refused.
                        if (CheckBoxOnlySeikyu.Checked)
                        {
                            if (resultBeMasterTms.Target[0].TorihikisakiCode != resultBeMasterTms.Target[0].SeikyusakiCode)
                            {
                                TormetoMessageBox.ShowExclamation(this, "請求先を持つ得意先は入力できません。", this.ReportController.MainForm.Text);
                                localCodeSets[i].Focus();
                                return false;
                            }
                        }


                        // A record locked by department permission is refused.
                        if (resultBeMasterTms.Target[0].BumonLockType == BumonLockType.Permission)
                        {
                            TormetoMessageBox.ShowExclamation(this, string.Format("この{0}は参照権限のない部門が設定されています。", "得意先"), this.ReportController.MainForm.Text);
                            localCodeSets[i].Focus();
                            return false;
                        }
                    }
                }
            }
            #endregion

            #region 発行条件（宛名印刷）

            // For sheet types other than index 0 the start column must be 1 or 2, the 2-wide
            // layouts; for index 0 the number box's own limit of 4 applies.
            if (MultiRadioButtonSealType.SelectedIndex != 0)
            { //1段の場合はチェックなし
                // int.Parse of the number box text; 3 or more is rejected.
                if (int.Parse(NumberBoxColumn.Text) >= 3)
                {
                    TormetoMessageBox.ShowExclamation(this, "入力値が正しくありません。", this.ReportController.MainForm.Text);
                    NumberBoxColumn.Focus();
                    return false;
                }
            }

            #endregion
            // The base checks run last, only after all of this report's checks pass.
            return base.CheckErr();
        }

        /// <summary>
        /// SetStatusMessageメソッドのオーバーライド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage( object sender, EventArgs e )
        {
            // Only defers to the base.
            base.SetStatusMessage( sender, e );
        }
        #endregion

        #region 会社一括用イベントハンドラ (MultiSelectClient参照)
        /// <summary>
        /// 得意先で参照ボタンを選択時に発生
        /// </summary>
        private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonTokui(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Opens the customer lookup for customers (Torihikisaki type), starting from the
            // event's initial code.
            PelrinixRefResult<BESakuinTms> result = new PelrinixRefResult<BESakuinTms>();
            // The lookup is anchored to the event's refer button; the second argument 0 and
            // OnOffType.None are passed through unchanged.
            result = pelrinixRefDialog.ShowTms(owner, e.ReferButton, SakuinMasterTypeTms.Torihikisaki, 0, OnOffType.None, e.InitializeCode);
            // The outcome is copied into the event args for the caller.
            e.DialogResult = result.DialogStatus;
            return result;
        }

        /// <summary>
        /// 請求先で参照ボタンを選択時に発生
        /// </summary>
        private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonSeikyu(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Same as the customer lookup, but for billing destinations (Seikyusaki type).
            PelrinixRefResult<BESakuinTms> result = new PelrinixRefResult<BESakuinTms>();
            result = pelrinixRefDialog.ShowTms(owner, e.ReferButton, SakuinMasterTypeTms.Seikyusaki, 0, OnOffType.None, e.InitializeCode);
            // Callers test DialogStatus against Cancel to decide whether to use Target.
            e.DialogResult = result.DialogStatus;
            return result;
        }

        /// <summary>
        /// 部門で参照ボタンを選択時に発生
        /// </summary>
        private PelrinixRefResult<BEEMSB> OnCodeSetClickReferButtonBumon(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // The department lookup is shown with BaseMultiOutputRange, the event's button and
            // initial code; the result is returned as is.
            return pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode);
        }

        /// <summary>
        /// 主担当者で参照ボタンを選択時に発生
        /// </summary>
        private PelrinixRefResult<BEEMST> OnCodeSetClickReferButtonTanto(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // The staff lookup is shown the same way as the department lookup.
            return pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode);
        }

        #endregion

        #region 発行条件
        #region イベントハンドラ(発行条件)
        #region 締日で参照ボタンを選択時に発生

        /// <summary>
        /// Shows the closing-date list and, when the user confirms, loads that closing date into
        /// the controller through GetSmb; null means nothing usable was chosen.
        /// </summary>
        private PelrinixRefResult<BESMB> OnCodeSetClickReferButtonShimebi(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BESMB> result = new PelrinixRefResult<BESMB>();

            // Anchored to CodeSetShimebi, with no application type filter.
            result = pelrinixRefDialog.ShowSmb(CodeSetShimebi, e.ReferButton, PelrinixKanApplicationType.None);

            //リターン情報がOK またはターゲットに値が設定されていた場合のみ処理する
            if (result.DialogStatus != DialogResult.OK || result.Target == null)
            {
                // Cancel or an empty selection gives null, which callers treat like Cancel.
                return null;
            }

            // 締日と締日日付区分情報を取得し、クラスに格納する
            if (!ReportController.GetSmb(result.Target.smb_smb, true))
            {
                // A failed GetSmb also gives null, so the field is not updated.
                return null;
            }

            // The result is returned only after GetSmb succeeded.
            return result;
        }

        /// <summary>
        /// 締日履歴で参照ボタンを選択時に発生
        /// </summary>
        private PelrinixRefResult<BESMBR> OnCodeSetClickReferButtonShimebiRireki(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e, short shimebi)
        {
            // Shows the closing-date history for the given code, anchored to RangeDate;
            // ButtonSelectTerm_Click copies the chosen period.
            return pelrinixRefDialog.ShowSmbr(RangeDate, e.ReferButton, PelrinixKanApplicationType.None, shimebi);
        }
        #endregion
        #region ValidatingHandler(発行条件)

        private TORMETO.Pelrinix.Common.PelrinixRefResult<TORMETO.Pelrinix.BusinessEntity.BEEMS> OnCodeSetClickReferButtonKubun(IWin32Window owner, PelrinixRefController pelrinixRefDialog, TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e, TORMETO.Pelrinix.BusinessEntity.EmsId selectEms)
        {
            // Shows the category master named by selectEms, anchored to BaseMultiOutputRange.
            return pelrinixRefDialog.ShowEms(this.BaseMultiOutputRange, e.ReferButton, selectEms, e.InitializeCode);
        }

        #endregion


        #endregion

        #region 発行条件（請求先単位）

        #region イベントハンドラ(発行条件（請求先単位）)

        /// <summary>
        /// Opens the lookup that matches the item selected in a search row and returns the chosen
        /// code, or an empty string when the user cancels, the lookup returns null, or the row's
        /// item is None or unlisted; callers treat empty as cancel.
        /// </summary>
        private string GetSearchConditionCollectionText( IWin32Window owner, Control refButton, PelrinixSearchCondition condition, string initializeCode )
        {
            // The row's selected combo item decides which master is shown.
            var selectedKomoku = (SearchConditionItem)condition.LabeledComboSelectedItem;
            // A new lookup controller is made for each click.
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            string resultCode = string.Empty;

            switch( selectedKomoku.KomokuID_Cond )
            {
                // Customer rows show billing destinations instead when the billing-only box is
                // ticked, as RangeCodeSetKobetsu_ClickReferButton2 does.
                case KomokuID_Cond.Tokui:
                    {
                        RefDataEventArgs eTokui = new RefDataEventArgs(KomokuID.Tokui, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var resultTokui = CheckBoxOnlySeikyu.Checked
                                          ? OnCodeSetClickReferButtonSeikyu(SearchConditionCollection, pelrinixRefDialog, eTokui)
                                          : OnCodeSetClickReferButtonTokui(SearchConditionCollection, pelrinixRefDialog, eTokui);
                        // Target is read only when a result came back and was not cancelled.
                        if (resultTokui != null && resultTokui.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = resultTokui.Target.TokuisakiCode;
                        }
                    }
                    break;

                // Department rows take the code from emsb_kbn.
                case KomokuID_Cond.Syubumon:    //主担当部門
                    {
                        RefDataEventArgs eBumon = new RefDataEventArgs(KomokuID.Syubumon, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var result = OnCodeSetClickReferButtonBumon(SearchConditionCollection, pelrinixRefDialog, eBumon);
                        if (result != null && result.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = result.Target.emsb_kbn;
                        }
                    }
                    break;
                // Staff rows take the code from emst_kbn.
                case KomokuID_Cond.SyuTantosya:      //主担当者
                    {
                        RefDataEventArgs eSyuTantosya = new RefDataEventArgs(KomokuID.SyuTantosya, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var result = OnCodeSetClickReferButtonTanto(SearchConditionCollection, pelrinixRefDialog, eSyuTantosya);
                        if (result != null && result.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = result.Target.emst_kbn;
                        }
                    }
                    break;

                // Each of the five category cases passes its own EmsId, so the lookup lists only
                // that category's codes; all of them return ems_kbn.
                case KomokuID_Cond.TokuisakiKubun1:     //得意先区分１
                    {
                        RefDataEventArgs eTokKubun1 = new RefDataEventArgs(KomokuID.TokuisakiKubun1, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var result = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, eTokKubun1, EmsId.TokuisakiKubun1);
                        if (result != null && result.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = result.Target.ems_kbn;
                        }
                    }
                    break;
                case KomokuID_Cond.TokuisakiKubun2:    //得意先区分２
                    {
                        RefDataEventArgs eTokKubun2 = new RefDataEventArgs(KomokuID.TokuisakiKubun2, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var result = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, eTokKubun2, EmsId.TokuisakiKubun2);
                        if (result != null && result.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = result.Target.ems_kbn;
                        }
                    }
                    break;
                case KomokuID_Cond.TokuisakiKubun3:    //得意先区分３
                    {
                        RefDataEventArgs eTokKubun3 = new RefDataEventArgs(KomokuID.TokuisakiKubun3, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var result = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, eTokKubun3, EmsId.TokuisakiKubun3);
                        if (result != null && result.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = result.Target.ems_kbn;
                        }
                    }
                    break;
                case KomokuID_Cond.TokuisakiKubun4:    //得意先区分４
                    {
                        RefDataEventArgs eTokKubun4 = new RefDataEventArgs(KomokuID.TokuisakiKubun4, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var result = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, eTokKubun4, EmsId.TokuisakiKubun4);
                        if (result != null && result.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = result.Target.ems_kbn;
                        }
                    }
                    break;
                case KomokuID_Cond.TokuisakiKubun5:    //得意先区分５
                    {
                        RefDataEventArgs eTokKubun5 = new RefDataEventArgs(KomokuID.TokuisakiKubun5, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, initializeCode);
                        var result = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, eTokKubun5, EmsId.TokuisakiKubun5);
                        if (result != null && result.DialogStatus != DialogResult.Cancel)
                        {
                            resultCode = result.Target.ems_kbn;
                        }
                    }
                    break;
            }
            // Stays empty unless a case set it.
            return resultCode;
        }

        /// <summary>
        /// Customer range From button: this lookup lists billing destinations whatever the
        /// billing-only box says, and writes the chosen code into the From side.
        /// </summary>
        private void RangeCodeSetTokui_ClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sender is the range control, so its From button anchors the lookup.
            Control refButton = ((TormetoRangeCodeSet)sender).FromReferButton;
            // The current From code seeds the lookup.
            RefDataEventArgs eTokui = new RefDataEventArgs(KomokuID.Tokui, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, RangeCodeSetTokui.FromCodeText);
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            var resultTokui = OnCodeSetClickReferButtonSeikyu(RangeCodeSetTokui, pelrinixRefDialog, eTokui);
            if (resultTokui != null && resultTokui.DialogStatus != DialogResult.Cancel)
            {
                RangeCodeSetTokui.FromCodeText = resultTokui.Target.TokuisakiCode;
            }
            else
            {
                // Cancelling the lookup cancels the button event.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same as the From handler, for the To side.
        /// </summary>
        private void RangeCodeSetTokui_ClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control refButton = ((TormetoRangeCodeSet)sender).ToReferButton;
            RefDataEventArgs eTokui = new RefDataEventArgs(KomokuID.Tokui, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, RangeCodeSetTokui.ToCodeText);
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            var resultTokui = OnCodeSetClickReferButtonSeikyu(RangeCodeSetTokui, pelrinixRefDialog, eTokui);
            if (resultTokui != null && resultTokui.DialogStatus != DialogResult.Cancel)
            {
                RangeCodeSetTokui.ToCodeText = resultTokui.Target.TokuisakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Department refer button: fills both code and name from the chosen department, or cancels
        /// the event.
        /// </summary>
        private void CodeSetSBumon_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control refButton = ((TormetoCodeSet)sender).ReferButton;
            // The current code seeds the lookup.
            RefDataEventArgs eBumon = new RefDataEventArgs(KomokuID.Syubumon, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, CodeSetSBumon.CodeText);
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            var resultBumon = OnCodeSetClickReferButtonBumon(CodeSetSBumon, pelrinixRefDialog, eBumon);
            if (resultBumon != null && resultBumon.DialogStatus != DialogResult.Cancel)
            {
                // Code and name are set together from emsb_kbn and emsb_str.
                CodeSetSBumon.CodeText = resultBumon.Target.emsb_kbn;
                CodeSetSBumon.NameText = resultBumon.Target.emsb_str;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Closing-date refer button: on a confirmed choice that GetSmb accepted, shows the code
        /// and name and reloads the billing period.
        /// </summary>
        private void CodeSetShimebi_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control refButton = ((TormetoCodeSet)sender).ReferButton;
            // No initial code is passed, so the lookup starts unfiltered.
            RefDataEventArgs eShimebi = new RefDataEventArgs(KomokuID.SimebiA, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, string.Empty);
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            var resultShimebi = OnCodeSetClickReferButtonShimebi(CodeSetShimebi, pelrinixRefDialog, eShimebi);
            if (resultShimebi != null && resultShimebi.DialogStatus != DialogResult.Cancel)
            {
                // smb_smb is written unpadded, for example 5 as "5".
                CodeSetShimebi.CodeText = resultShimebi.Target.smb_smb.ToString();
                CodeSetShimebi.NameText = resultShimebi.Target.smb_mei;
                // Enables the period controls and loads SeikyuKikanFrom/To from slot 0.
                UpdateSeikyuKikan();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Picks a billing period from the closing-date history and fills the date range with it.
        /// </summary>
        private void ButtonSelectTerm_Click(object sender, System.EventArgs e)
        {
            // The history needs a closing date, so an unset one stops here with a message.
            if (ReportController.ConditionCollection[0].ShimebiCode == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "締日が未入力です。", this.ReportController.MainForm.Text);
                CodeSetShimebi.Focus();
                return;
            }

            Control refButton = (Control)sender;
            RefDataEventArgs eShimebiRireki = new RefDataEventArgs(KomokuID.SimebiA, RefDataEventArgs.ClickControlType.Master, refButton, DialogResult.None, string.Empty);
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            // short.Parse of the field text; the guard above checks slot 0's code, not this text.
            var resultShimebiRireki = OnCodeSetClickReferButtonShimebiRireki(RangeDate, pelrinixRefDialog, eShimebiRireki, short.Parse(CodeSetShimebi.CodeText));
            if (resultShimebiRireki != null && resultShimebiRireki.DialogStatus != DialogResult.Cancel)
            {
                // Start and end dates come from the chosen history record.
                RangeDate.FromIntDate = resultShimebiRireki.Target.smbr_sseiymd;
                RangeDate.ToIntDate = resultShimebiRireki.Target.smbr_eseiymd;

                // Validates the range's child controls so the new dates are applied.
                RangeDate.ValidateChildren();
                
                // Moves focus forward from the button: forward, tab stops only, nested, wrapping.
                this.SelectNextControl((Control)sender, true, true, true, true);
            }
        }

        /// <summary>
        /// Category refer button: lists the category chosen in the combo and copies code and name
        /// only when the chosen code differs from the one shown.
        /// </summary>
        private void CodeSetTokuisakiKubun_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            // The combo index picks the EmsId through GetComboKomokuID, so the combo must be set
            // before the lookup is useful.
            var resultBumon = pelrinixRefDialog.ShowEms(this, CodeSetTokuisakiKubun.ReferButton, GetComboKomokuID(this.LabeledComboBoxTokuisakiKubun.SelectedIndex).ToEmsId(), CodeSetTokuisakiKubun.CodeText);
            // A null Target also counts as cancel here.
            if (resultBumon != null && resultBumon.DialogStatus != DialogResult.Cancel && resultBumon.Target != null)
            {
                // Choosing the code already shown leaves the fields untouched.
                if (CodeSetTokuisakiKubun.CodeText != resultBumon.Target.ems_kbn)
                {
                    CodeSetTokuisakiKubun.CodeText = resultBumon.Target.ems_kbn;
                    CodeSetTokuisakiKubun.NameText = resultBumon.Target.ems_str;
                }
            }
            else
            {
                // Cancel, a null result or a null Target cancels the event.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// From button of a search row: the sender is the row, and an empty result cancels the
        /// event.
        /// </summary>
        private void SearchConditionCollection_RangeCodeSetClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PelrinixSearchCondition condition = (PelrinixSearchCondition)sender;
            // The row's current From code seeds the lookup.
            string code =  GetSearchConditionCollectionText( SearchConditionCollection, condition.RangeCodeFromReferButton, condition, condition.RangeCodeFromCodeText );
            if (!PelrinixStringTool.IsNullOrEmpty(code))
            {
                condition.RangeCodeFromCodeText = code;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// To button of a search row; same logic as the From handler.
        /// </summary>
        private void SearchConditionCollection_RangeCodeSetClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PelrinixSearchCondition condition = (PelrinixSearchCondition)sender;

            // The row's current To code seeds the lookup.
            string code = GetSearchConditionCollectionText(SearchConditionCollection, condition.RangeCodeToReferButton, condition, condition.RangeCodeToCodeText);
            if (PelrinixStringTool.IsNullOrEmpty(code))
            {
                e.Cancel = true;
                return;
            }
            // Reached only when a code was returned.
            condition.RangeCodeToCodeText = code;
        }

        /// <summary>
        /// Shared by all twelve individual customer fields: the sender tells which field to fill.
        /// </summary>
        private void RangeCodeSetKobetsu_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TormetoCodeSet codeSet = (TormetoCodeSet)sender;
            // Starts the lookup with no initial code, unlike the range handlers.
            RefDataEventArgs eTokui = new RefDataEventArgs(KomokuID.Tokui, RefDataEventArgs.ClickControlType.Master, codeSet.ReferButton, DialogResult.None, string.Empty);
            var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            // The billing-only box picks billing destinations or customers, consistent with the
            // duplicate and billing checks in CheckErr.
            var resultTokui = CheckBoxOnlySeikyu.Checked
                              ? OnCodeSetClickReferButtonSeikyu(SearchConditionCollection, pelrinixRefDialog, eTokui)
                              : OnCodeSetClickReferButtonTokui(SearchConditionCollection, pelrinixRefDialog, eTokui);
            if (resultTokui != null && resultTokui.DialogStatus != DialogResult.Cancel)
            {
                // Only the code is set; these fields have no name part (MaxNameLength 0).
                codeSet.CodeText = resultTokui.Target.TokuisakiCode;
            }
            else
            {
                // Cancel or no result cancels the event.
                e.Cancel = true;
            }
        }
        #region ValidatingHandler(発行条件（請求先単位）)
        /// <summary>
        /// 締日コードセットのValidatingハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetShimebi_CodeTextValidating2( object sender, ValidatingEventArgs e )
        {
            // Trims both ends, so surrounding spaces do not count.
            string inputParam = CodeSetShimebi.CodeText.Trim();
            // Empty input becomes 0, for example "" gives 0 and "15" gives 15; short.Parse assumes
            // the field's number filter kept the text numeric.
            short newValue = ( String.IsNullOrEmpty( inputParam ) ? ( short )0 : short.Parse( inputParam ) );

            // Re-entering the current non-zero code only restores its name; 0 is never taken as
            // unchanged.
            if (ReportController.CurrentCondition.ShimebiCode == newValue &&
                newValue != 0)
            { //値が同じ場合はチェックしない
                // The name comes from CurrentCondition, not from a new lookup.
                CodeSetShimebi.NameText = ReportController.CurrentCondition.ShimebiName;
                // Reset so the next validation starts lenient.
                IsValidate = false;
                return;
            }

            // Forward navigation runs the strict branch: empty input, 00 and unknown codes are
            // each refused with the move cancelled. Backward navigation only reverts silently on
            // failure.
            if (IsValidate)
            {
                // Reset at once, so each forward key press gives at most one strict check.
                IsValidate = false;
                // Empty input is refused when moving forward.
                if (inputParam.Equals(string.Empty))
                {
                    TormetoMessageBox.ShowExclamation(this, "締日が未入力です。", this.ReportController.MainForm.Text);

                    // Cancelling keeps the focus in the field.
                    e.Cancel = true;

                    // The field is reverted to the previous code in two-digit form, for example 5
                    // becomes "05", or to blank if none was set.
                    if (ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        CodeSetShimebi.CodeText = string.Format("{0:00}", ReportController.CurrentCondition.ShimebiCode);
                    }
                    else
                    {
                        // No previous code, so the field is left blank.
                        CodeSetShimebi.CodeText = "";
                    }
                    return;
                }

                // A typed "00" parses to 0 and is refused with its own message.
                if (newValue == 0)
                {
                    TormetoMessageBox.ShowExclamation(this, "締日00コードは入力できません。", this.ReportController.MainForm.Text);

                    e.Cancel = true;

                    if (ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        // Reverted as in the empty case.
                        CodeSetShimebi.CodeText = string.Format("{0:00}", ReportController.CurrentCondition.ShimebiCode);
                    }
                    else
                    {
                        CodeSetShimebi.CodeText = "";
                    }
                    return;
                }

                // 締日と締日日付区分情報を取得し、クラスに格納する
                bool myResult = ReportController.GetSmb(newValue, true);
                // GetSmb failed, so the move is cancelled and the field reverted.
                if (!myResult)
                {
                    e.Cancel = true;

                    if (ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        // Reverted to the previous two-digit code.
                        CodeSetShimebi.CodeText = string.Format("{0:00}", ReportController.CurrentCondition.ShimebiCode);
                    }
                    else
                    {
                        CodeSetShimebi.CodeText = "";
                    }
                    return;
                }
            }
            else
            {
                // 締日と締日日付区分情報を取得し、クラスに格納する
                bool myResult = ReportController.GetSmb(newValue,false);
                // In lenient mode a failed lookup reverts code and name without cancelling the
                // move.
                if (!myResult)
                {
                    if (ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        CodeSetShimebi.CodeText = string.Format("{0:00}", ReportController.CurrentCondition.ShimebiCode);
                        // The name is restored as well, unlike in the strict branch.
                        CodeSetShimebi.NameText = ReportController.CurrentCondition.ShimebiName;
                    }
                    else
                    {
                        // No previous code, so the field is left blank.
                        CodeSetShimebi.CodeText = "";
                    }
                    // Returns before UpdateSeikyuShimebi, so the period controls keep their state.
                    return;
                }
            }

            // Success in either branch: the field and period are refreshed from slot 0.
            UpdateSeikyuShimebi();
        }

        /// <summary>
        /// Checks the closing-date field in strict mode; empty or 0 clears the stored code and
        /// disables the period, and otherwise GetSmb decides. Returns true only after the form was
        /// refreshed.
        /// </summary>
        private bool ValidateCodeSetSmb()
        {
            string inputParam = CodeSetShimebi.CodeText.Trim();
            // Empty text becomes 0 before parsing, so only numeric text reaches short.Parse.
            short newValue = (PelrinixStringTool.IsNullOrEmpty(inputParam) ? (short)0 : short.Parse(inputParam));

            // Both an empty field and "00" end up here.
            if (PelrinixStringTool.IsNullOrEmpty(inputParam) || newValue == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "締日が未入力です。", this.ReportController.MainForm.Text);
                CodeSetShimebi.CodeText = "";
                // Slot 0's code is reset to 0 so the rest of the form treats the date as unset.
                this.ReportController.ConditionCollection[0].ShimebiCode = 0;

                // The period can't be chosen without a closing date.
                ButtonSelectTerm.Enabled = false;
                RangeDate.Enabled = false;
                return false;
            }

            // 締日と締日日付区分情報を取得し、クラスに格納する
            bool myResult = this.ReportController.GetSmb(newValue,true);
            if (!myResult)
            {
                // The form is left untouched when GetSmb fails.
                return false;
            }

            // Refreshes the field and the period from slot 0.
            UpdateSeikyuShimebi();
            return true;
        }

        /// <summary>
        /// Shows slot 0's closing date in the field and updates the period controls; a code of 0
        /// disables and blanks them.
        /// </summary>
        private void UpdateSeikyuShimebi()
        {
            // 0 means unset, so the period is locked and the field cleared.
            if (ReportController.ConditionCollection[0].ShimebiCode == 0)
            {
                RangeDate.Enabled = false;
                ButtonSelectTerm.Enabled = false;
                CodeSetShimebi.CodeText = string.Empty;
                CodeSetShimebi.NameText = string.Empty;
                return;
            }

            // Two-digit format, for example 5 becomes "05" and 31 stays "31".
            CodeSetShimebi.CodeText = string.Format("{0:00}", ReportController.ConditionCollection[0].ShimebiCode);
            CodeSetShimebi.NameText = this.ReportController.ConditionCollection[0].ShimebiName;

            // Enables and fills the period for the code just written.
            UpdateSeikyuKikan();
        }

        /// <summary>
        /// Enables the period controls and loads the period from slot 0 when the field holds a
        /// closing date other than "00".
        /// </summary>
        private void UpdateSeikyuKikan()
        {
            // Returns without touching the controls, so they keep their current enabled state.
            if (String.IsNullOrEmpty(this.CodeSetShimebi.CodeText))
            {   //締日が未設定の場合は、処理しない
                return;
            }
            // Matches only the literal two-digit "00"; a single "0" passes on.
            if (this.CodeSetShimebi.CodeText.Equals("00")) {
                //締日が00の場合は、請求件も編集不可、期間選択も不可
                return;
            }

            // The range and the history button are enabled together.
            RangeDate.Enabled = true;
            ButtonSelectTerm.Enabled = true;

            // Dates come from slot 0, not from the history.
            RangeDate.FromIntDate = ReportController.ConditionCollection[0].SeikyuKikanFrom;
            RangeDate.ToIntDate = ReportController.ConditionCollection[0].SeikyuKikanTo;
        }
        /// <summary>
        /// 主担当部門コードでテキストが変更された場合。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetSBumon_CodeTextValidating2( object sender, ValidatingEventArgs e )
        {
            // Only trailing spaces are removed before comparing with the stored code.
            String inputParam = CodeSetSBumon.CodeText.TrimEnd();

            // Clearing the field clears the stored code, the name and the cached name, and never
            // cancels.
            if (inputParam == "")
            {
                ReportController.CurrentCondition.Syubumon = "";
                CodeSetSBumon.NameText = "";
                this.m_BumonMei = "";
                IsValidate = false;
                return;
            }

            // The unchanged code reuses the cached name from the last successful lookup instead of
            // looking it up again.
            if (ReportController.CurrentCondition.Syubumon == inputParam)
            {
                CodeSetSBumon.NameText = this.m_BumonMei;
                IsValidate = false;
                return;
            }

            // A failed lookup cancels the move only in strict mode; in lenient mode
            // ValidateCodeSetSyubumon has already reverted the field.
            if (!ValidateCodeSetSyubumon(inputParam))
            {
                if (IsValidate)
                {
                    e.Cancel = true;
                }
            }
            // Reset after every path that reaches here.
            IsValidate = false;
        }

        /// <summary>
        /// Looks up the department and, on success, stores the code and shows and caches the name.
        /// On failure it reverts the field to the stored code, first clearing the stored code if it
        /// was the one that failed.
        /// </summary>
        private bool ValidateCodeSetSyubumon(string newValue)
        {
            // IsValidate is passed through to GetBumon.
            BEMasterBumon result = this.ReportController.GetBumon(newValue, IsValidate);

            // Not found: for example with stored "001", typing "999" reverts the field to "001",
            // but a failed "001" clears both the stored code and the field.
            if (result == null)
            {
                // With no stored code the field is left as typed.
                if (ReportController.CurrentCondition.Syubumon != null)
                {
                    if (newValue == ReportController.CurrentCondition.Syubumon)
                    {
                        ReportController.CurrentCondition.Syubumon = string.Empty;
                    }

                    CodeSetSBumon.CodeText = ReportController.CurrentCondition.Syubumon;
                }

                // False tells the caller the code was not accepted.
                return false;
            }
            // The code returned by the master is stored and shown, replacing what was typed.
            ReportController.CurrentCondition.Syubumon = result.BumonCode;
            CodeSetSBumon.CodeText = result.BumonCode;
            // The cache is used by the unchanged-code shortcut in the Validating handler.
            this.m_BumonMei = result.BumonMei;
            CodeSetSBumon.NameText = result.BumonMei;
            return true;
        }
        /// <summary>
        /// 得意先区分-抽出分けリストが変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledComboBoxTokuisakiKubun_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Acts only on a real change of category; setting the same index, as
            // InitializeFormItemValues does, leaves the code alone.
            if( m_SelectedIndexTokuisakiKubun != this.LabeledComboBoxTokuisakiKubun.SelectedIndex )
            {
                // Remembered so the next event can tell whether the index really changed.
                m_SelectedIndexTokuisakiKubun = this.LabeledComboBoxTokuisakiKubun.SelectedIndex;
                // The code belonged to the previous category, so code, name, stored value and
                // cached name are all cleared.
                CodeSetTokuisakiKubun.CodeText = string.Empty;
                CodeSetTokuisakiKubun.NameText = string.Empty;
                ReportController.CurrentCondition.TokuisakiKubun = string.Empty;
                this.m_TokuisakiKubunMei = string.Empty;
            }
        }

        /// <summary>
        /// Name of the last category code that was found, reused when the same code and category
        /// are validated again.
        /// </summary>
        private string m_TokuisakiKubunMei = string.Empty;
        /// <summary>
        /// 得意先区分コード が変更された場合。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetTokuisakiKubun_CodeTextValidating2( object sender, ValidatingEventArgs e )
        {
            // Only trailing spaces are removed before comparing.
            String inputParam = CodeSetTokuisakiKubun.CodeText.TrimEnd();

            // An empty field clears the stored code, the name and the cache, and never cancels.
            if( String.IsNullOrEmpty( inputParam ) )
            {
                ReportController.CurrentCondition.TokuisakiKubun = string.Empty;
                CodeSetTokuisakiKubun.CodeText = string.Empty;
                CodeSetTokuisakiKubun.NameText = string.Empty;
                this.m_TokuisakiKubunMei = string.Empty;
                IsValidate = false;
                return;
            }

            // The shortcut needs both the same code and the same category; the same code under a
            // different category is looked up again.
            if (ReportController.CurrentCondition.TokuisakiKubun == inputParam &&
                this.LabeledComboBoxTokuisakiKubun.SelectedIndex == GetComboIndex(ReportController.CurrentCondition.SelectedTokuisakiKubun))
            {
                // Shows the cached name instead of calling the master again.
                CodeSetTokuisakiKubun.NameText = this.m_TokuisakiKubunMei;
                IsValidate = false;
                return;
            }

            // A failed lookup cancels only in strict mode.
            if (!ValidateCodeSetTokuisakiKubun(inputParam))
            {
                if (IsValidate)
                {
                    e.Cancel = true;
                }
            }
            // Reset after every path that reaches here.
            IsValidate = false;
        }

        /// <summary>
        /// Same rules as ValidateCodeSetSyubumon, with the lookup limited to the category chosen in
        /// the combo.
        /// </summary>
        private bool ValidateCodeSetTokuisakiKubun(string newValue)
        {
            // The combo index picks the category through GetComboKomokuID and ToEmsId.
            BEEMS result = this.ReportController.GetTokuisakiKubun(newValue, GetComboKomokuID(this.LabeledComboBoxTokuisakiKubun.SelectedIndex).ToEmsId(), IsValidate);

            // Not found: the field reverts to the stored code, which is cleared first when it was
            // the code that failed.
            if (result == null)
            {
                if (ReportController.CurrentCondition.TokuisakiKubun != null)
                {
                    if (newValue == ReportController.CurrentCondition.TokuisakiKubun)
                    {
                        ReportController.CurrentCondition.TokuisakiKubun = string.Empty;
                    }

                    CodeSetTokuisakiKubun.CodeText = ReportController.CurrentCondition.TokuisakiKubun;
                }

                // False tells the caller the code was not accepted.
                return false;
            }
            // The master's code and name replace the typed text.
            ReportController.CurrentCondition.TokuisakiKubun = result.ems_kbn;
            CodeSetTokuisakiKubun.CodeText = result.ems_kbn;
            // The cache is used by the unchanged-code shortcut in the Validating handler.
            this.m_TokuisakiKubunMei = result.ems_str;
            CodeSetTokuisakiKubun.NameText = result.ems_str;
            return true;
        }    
        #endregion
        #endregion

        #region 得意先コード個別

        /// <summary>
        /// Blanks all twelve individual customer fields in one step.
        /// </summary>
        private void ClearTokuisakiButton_Click( object sender, EventArgs e )
        {
            // ToList materializes the iterator before the loop sets each CodeText to empty; the
            // stored conditions change only on the next RetrieveFormItemValues.
            this.TokuisakiKobetsuCodeSets.ToList().ForEach( (target) => { target.CodeText = string.Empty; });
        }
        #endregion

        #region 対象切替 補助メソッド
        /// <summary>
        /// KomokuIDから「得意先区分X」のLabeledComboBoxのSelectedIndexを返す
        /// </summary>
        /// <param name="komokuId"></param>
        /// <returns></returns>
        private int GetComboIndex(KomokuID komokuId)
        {
            // TokuisakiKubun1 to 5 become combo indexes 0 to 4, for example TokuisakiKubun3 gives
            // 2.
            switch (komokuId)
            {
                case KomokuID.TokuisakiKubun1:
                    // Index order matches the Add order in OnCreateControl.
                    return 0;

                case KomokuID.TokuisakiKubun2:
                    return 1;

                case KomokuID.TokuisakiKubun3:
                    return 2;

                case KomokuID.TokuisakiKubun4:
                    return 3;

                case KomokuID.TokuisakiKubun5:
                    return 4;

                // Any other ID gives -1, which leaves the combo with nothing selected.
                default:
                    //エラー
                    return -1;
            }
        }

        /// <summary>
        /// LabeledComboBoxのSelectedIndexからKomokuIDを返す
        /// </summary>
        /// <param name="selectedIndex"></param>
        /// <returns></returns>
        private KomokuID GetComboKomokuID(int selectedIndex)
        {
            // Inverse of GetComboIndex: index 2 gives TokuisakiKubun3, which maps back to 2, and
            // -1 gives None, which maps back to -1.
            switch (selectedIndex)
            {
                case 0:
                    // Index 0 is the first category name added in OnCreateControl.
                    return KomokuID.TokuisakiKubun1;

                case 1:
                    return KomokuID.TokuisakiKubun2;

                case 2:
                    return KomokuID.TokuisakiKubun3;

                case 3:
                    return KomokuID.TokuisakiKubun4;

                case 4:
                    return KomokuID.TokuisakiKubun5;

                // Any other index, including -1, becomes KomokuID.None.
                default:
                    return KomokuID.None;
            }
        }
        #endregion

        #endregion
        #endregion
        #endregion

        #region Designer

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base disposes the remaining controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer component container; null unless the designer adds components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        // メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使って変更してください。
        // コード エディタを使って変更しないでください。
        private PelrinixLabeledListBox LabeledListBoxOutputCondition;
        /// <summary>
        /// Closing-date code field; its Validating and refer handlers above keep slot 0's
        /// ShimebiCode and the period controls in step.
        /// </summary>
        private TormetoCodeSet CodeSetShimebi;
        private TormetoCodeSet CodeSetSBumon;
        private TormetoButton ButtonSelectTerm;
        private TormetoCheckBox CheckBoxIsPrintedSeikyu;
        private Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetTokui;
        private TormetoRangeDate RangeDate;
        private TormetoFlowLayoutPanel FlowLayoutPanel1;
        private TormetoFlowLayoutPanel FlowLayoutPanel2;
        private TormetoCheckBox CheckBoxOnlySeikyu;
        /// <summary>
        /// Holds up to five search rows (MaxSearchConditionCount), each with an item combo and a
        /// From/To code range.
        /// </summary>
        private PelrinixSearchConditionCollection SearchConditionCollection;
        private TormetoCodeSet CodeSetKobetsu1;
        private TormetoCodeSet CodeSetKobetsu2;
        private TormetoCodeSet CodeSetKobetsu3;
        private TormetoCodeSet CodeSetKobetsu4;
        private TormetoCodeSet CodeSetKobetsu5;
        private TormetoCodeSet CodeSetKobetsu6;
        private TormetoCodeSet CodeSetKobetsu7;
        private TormetoCodeSet CodeSetKobetsu8;
        private TormetoCodeSet CodeSetKobetsu9;
        private TormetoCodeSet CodeSetKobetsu10;
        private TormetoCodeSet CodeSetKobetsu11;
        private TormetoCodeSet CodeSetKobetsu12;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoMultiRadioButton MultiRadioButtonSealType;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoLabeledLine tormetoLabeledLine3;
        private Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox NumberBoxCirculation;
        private TormetoLabel tormetoLabel3;
        private TormetoMultiCheckBox MultiCheckBoxTan;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoLabeledLine tormetoLabeledLine4;
        private TormetoLabel tormetoLabel4;
        private Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox NumberBoxColumn;
        private TormetoLabel tormetoLabel2;
        private TormetoLabel tormetoLabel6;
        private Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox NumberBoxRow;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoLabeledLine tormetoLabeledLine12;
        private TormetoButton ClearTokuisakiButton;
        private TormetoLabeledLine LabeledLineTokuisakiKubun;
        private TormetoLabeledComboBox LabeledComboBoxTokuisakiKubun;
        private TormetoCodeSet CodeSetTokuisakiKubun;
        /// <summary>
        /// Designer-built layout: FlowLayoutPanel1 and FlowLayoutPanel2 both sit at (127, 62), so
        /// InitializeFormItemValues shows one at a time. The list box offers two entries, one per
        /// mode, and the sheet radio has three items indexed 0 to 2. The number boxes are bounded
        /// to 1–999 copies, columns 1–4 and rows 1–6, and every refer and Validating handler above
        /// is wired here.
        /// </summary>
        private TormetoLabel tormetoLabel5; private void InitializeComponent()
        {
            this.LabeledListBoxOutputCondition = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeCodeSetTokui = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.CheckBoxIsPrintedSeikyu = new TORMETO.Controls.TormetoCheckBox();
            this.CodeSetSBumon = new TORMETO.Controls.TormetoCodeSet();
            this.ButtonSelectTerm = new TORMETO.Controls.TormetoButton();
            this.CodeSetShimebi = new TORMETO.Controls.TormetoCodeSet();
            this.FlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineTokuisakiKubun = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxTokuisakiKubun = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CodeSetTokuisakiKubun = new TORMETO.Controls.TormetoCodeSet();
            this.FlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxOnlySeikyu = new TORMETO.Controls.TormetoCheckBox();
            this.SearchConditionCollection = new TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchConditionCollection();
            this.tormetoLabeledLine12 = new TORMETO.Controls.TormetoLabeledLine();
            this.CodeSetKobetsu1 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu2 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu3 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu4 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu5 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu6 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu7 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu8 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu9 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu10 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu11 = new TORMETO.Controls.TormetoCodeSet();
            this.CodeSetKobetsu12 = new TORMETO.Controls.TormetoCodeSet();
            this.ClearTokuisakiButton = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonSealType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
            this.NumberBoxCirculation = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox();
            this.tormetoLabel3 = new TORMETO.Controls.TormetoLabel();
            this.MultiCheckBoxTan = new TORMETO.Controls.TormetoMultiCheckBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
            this.tormetoLabel4 = new TORMETO.Controls.TormetoLabel();
            this.NumberBoxColumn = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox();
            this.tormetoLabel2 = new TORMETO.Controls.TormetoLabel();
            this.tormetoLabel6 = new TORMETO.Controls.TormetoLabel();
            this.NumberBoxRow = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox();
            this.tormetoLabel5 = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 286);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(553, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(561, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(327, 479);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(423, 479);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(501, 479);
            // 
            // LabeledListBoxOutputCondition
            // 
            this.LabeledListBoxOutputCondition.DisplayHeightItemCount = 3;
            this.LabeledListBoxOutputCondition.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledListBoxOutputCondition.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabeledListBoxOutputCondition.LabelText = "発行条件(&U)";
            this.LabeledListBoxOutputCondition.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabeledListBoxOutputCondition.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabeledListBoxOutputCondition.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.LabeledListBoxOutputCondition.ListBoxHeight = 40;
            this.LabeledListBoxOutputCondition.ListBoxItems.AddRange(new object[] {
            "請求済の得意先",
            "特定の得意先"});
            this.LabeledListBoxOutputCondition.Location = new System.Drawing.Point(12, 62);
            this.LabeledListBoxOutputCondition.Margin = new System.Windows.Forms.Padding(0);
            this.LabeledListBoxOutputCondition.MaxTextLength = 17;
            this.LabeledListBoxOutputCondition.Name = "LabeledListBoxOutputCondition";
            this.LabeledListBoxOutputCondition.Size = new System.Drawing.Size(102, 60);
            this.LabeledListBoxOutputCondition.TabIndex = 1;
            this.LabeledListBoxOutputCondition.SelectedIndexChanged += new System.EventHandler(this.LabeledListBoxOutputCondition_SelectedIndexChanged);
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTextSize = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.DirectInput = false;
            this.RangeDate.EmptyIfDisabled = true;
            this.FlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.LabeledLineVisible = true;
            this.RangeDate.Location = new System.Drawing.Point(0, 55);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "請求期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.ShowCalendar = false;
            this.RangeDate.Size = new System.Drawing.Size(445, 40);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.TabStop = false;
            // 
            // RangeCodeSetTokui
            // 
            this.RangeCodeSetTokui.AutoTextSize = false;
            this.RangeCodeSetTokui.ClientProcess = null;
            this.RangeCodeSetTokui.FillZeroFlag = true;
            this.FlowLayoutPanel1.SetFlowBreak(this.RangeCodeSetTokui, true);
            this.RangeCodeSetTokui.LabeledLineVisible = true;
            this.RangeCodeSetTokui.Location = new System.Drawing.Point(0, 180);
            this.RangeCodeSetTokui.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeCodeSetTokui.MaxCodeLength = 15;
            this.RangeCodeSetTokui.MaxNameLength = 0;
            this.RangeCodeSetTokui.Name = "RangeCodeSetTokui";
            this.RangeCodeSetTokui.NameTextBackColor = System.Drawing.Color.Transparent;
            this.RangeCodeSetTokui.RangeGroupBoxText = "得意先コード(&M)";
            this.RangeCodeSetTokui.RangeGroupBoxVisible = false;
            this.RangeCodeSetTokui.Size = new System.Drawing.Size(445, 44);
            this.RangeCodeSetTokui.TabIndex = 7;
            this.RangeCodeSetTokui.TextBackColor = System.Drawing.Color.Transparent;
            this.RangeCodeSetTokui.TrimEndMode = true;
            this.RangeCodeSetTokui.TrimStartMode = true;
            this.RangeCodeSetTokui.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetTokui_ClickFromReferButton2);
            this.RangeCodeSetTokui.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetTokui_ClickToReferButton2);
            // 
            // CheckBoxIsPrintedSeikyu
            // 
            this.FlowLayoutPanel1.SetFlowBreak(this.CheckBoxIsPrintedSeikyu, true);
            this.CheckBoxIsPrintedSeikyu.Location = new System.Drawing.Point(6, 229);
            this.CheckBoxIsPrintedSeikyu.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CheckBoxIsPrintedSeikyu.MaxTextLength = 50;
            this.CheckBoxIsPrintedSeikyu.Name = "CheckBoxIsPrintedSeikyu";
            this.CheckBoxIsPrintedSeikyu.Size = new System.Drawing.Size(300, 20);
            this.CheckBoxIsPrintedSeikyu.TabIndex = 8;
            this.CheckBoxIsPrintedSeikyu.Text = "請求書を出力した得意先を対象とする(&Q)";
            this.CheckBoxIsPrintedSeikyu.UseVisualStyleBackColor = true;
            // 
            // CodeSetSBumon
            // 
            this.CodeSetSBumon.AutoTextSize = false;
            this.CodeSetSBumon.ClientProcess = null;
            this.CodeSetSBumon.FillZeroFlag = true;
            this.CodeSetSBumon.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.FlowLayoutPanel1.SetFlowBreak(this.CodeSetSBumon, true);
            this.CodeSetSBumon.GroupBoxVisible = false;
            this.CodeSetSBumon.LabeledLineVisible = true;
            this.CodeSetSBumon.LimitLength = 6;
            this.CodeSetSBumon.Location = new System.Drawing.Point(0, 127);
            this.CodeSetSBumon.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CodeSetSBumon.MaxCodeLength = 8;
            this.CodeSetSBumon.MaxNameLength = 32;
            this.CodeSetSBumon.Name = "CodeSetSBumon";
            this.CodeSetSBumon.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetSBumon.Size = new System.Drawing.Size(445, 48);
            this.CodeSetSBumon.TabIndex = 3;
            this.CodeSetSBumon.Text = "主担当部門(&L)";
            this.CodeSetSBumon.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetSBumon.TrimEndMode = true;
            this.CodeSetSBumon.TrimStartMode = true;
            this.CodeSetSBumon.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSBumon_ClickReferButton2);
            this.CodeSetSBumon.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSBumon_CodeTextValidating2);
            // 
            // ButtonSelectTerm
            // 
            this.FlowLayoutPanel1.SetFlowBreak(this.ButtonSelectTerm, true);
            this.ButtonSelectTerm.Location = new System.Drawing.Point(6, 100);
            this.ButtonSelectTerm.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.ButtonSelectTerm.MaxTextLength = 16;
            this.ButtonSelectTerm.Name = "ButtonSelectTerm";
            this.ButtonSelectTerm.Size = new System.Drawing.Size(96, 22);
            this.ButtonSelectTerm.TabIndex = 2;
            this.ButtonSelectTerm.TabStop = false;
            this.ButtonSelectTerm.Text = "期間選択(&K)...";
            this.ButtonSelectTerm.UseVisualStyleBackColor = true;
            this.ButtonSelectTerm.Click += new System.EventHandler(this.ButtonSelectTerm_Click);
            // 
            // CodeSetShimebi
            // 
            this.CodeSetShimebi.AutoRestore = true;
            this.CodeSetShimebi.AutoTextSize = false;
            this.CodeSetShimebi.ClientProcess = null;
            this.CodeSetShimebi.FillZeroFlag = true;
            this.CodeSetShimebi.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.FlowLayoutPanel1.SetFlowBreak(this.CodeSetShimebi, true);
            this.CodeSetShimebi.GroupBoxVisible = false;
            this.CodeSetShimebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetShimebi.LabeledLineVisible = true;
            this.CodeSetShimebi.LimitLength = 2;
            this.CodeSetShimebi.Location = new System.Drawing.Point(0, 0);
            this.CodeSetShimebi.MaxNameLength = 32;
            this.CodeSetShimebi.Name = "CodeSetShimebi";
            this.CodeSetShimebi.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetShimebi.Size = new System.Drawing.Size(445, 50);
            this.CodeSetShimebi.TabIndex = 0;
            this.CodeSetShimebi.Text = "請求締日(&J)";
            this.CodeSetShimebi.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetShimebi.TrimEndMode = true;
            this.CodeSetShimebi.TrimStartMode = true;
            this.CodeSetShimebi.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetShimebi_ClickReferButton2);
            this.CodeSetShimebi.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetShimebi_CodeTextValidating2);
            // 
            // FlowLayoutPanel1
            // 
            this.FlowLayoutPanel1.Controls.Add(this.CodeSetShimebi);
            this.FlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.FlowLayoutPanel1.Controls.Add(this.ButtonSelectTerm);
            this.FlowLayoutPanel1.Controls.Add(this.CodeSetSBumon);
            this.FlowLayoutPanel1.Controls.Add(this.LabeledLineTokuisakiKubun);
            this.FlowLayoutPanel1.Controls.Add(this.LabeledComboBoxTokuisakiKubun);
            this.FlowLayoutPanel1.Controls.Add(this.CodeSetTokuisakiKubun);
            this.FlowLayoutPanel1.Controls.Add(this.RangeCodeSetTokui);
            this.FlowLayoutPanel1.Controls.Add(this.CheckBoxIsPrintedSeikyu);
            this.FlowLayoutPanel1.Location = new System.Drawing.Point(127, 62);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new System.Drawing.Size(445, 298);
            this.FlowLayoutPanel1.TabIndex = 2;
            // 
            // LabeledLineTokuisakiKubun
            // 
            this.FlowLayoutPanel1.SetFlowBreak(this.LabeledLineTokuisakiKubun, true);
            this.LabeledLineTokuisakiKubun.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineTokuisakiKubun.Location = new System.Drawing.Point(0, 174);
            this.LabeledLineTokuisakiKubun.Name = "LabeledLineTokuisakiKubun";
            this.LabeledLineTokuisakiKubun.Size = new System.Drawing.Size(445, 20);
            this.LabeledLineTokuisakiKubun.TabIndex = 4;
            this.LabeledLineTokuisakiKubun.Text = "得意先区分(&N)";
            this.LabeledLineTokuisakiKubun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxTokuisakiKubun
            // 
            this.LabeledComboBoxTokuisakiKubun.ClientProcess = null;
            this.LabeledComboBoxTokuisakiKubun.DropDownWidth = 90;
            this.LabeledComboBoxTokuisakiKubun.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTokuisakiKubun.LabelText = "ComboBox";
            this.LabeledComboBoxTokuisakiKubun.Location = new System.Drawing.Point(6, 194);
            this.LabeledComboBoxTokuisakiKubun.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxTokuisakiKubun.MaxLabelLength = 0;
            this.LabeledComboBoxTokuisakiKubun.MaxTextLength = 15;
            this.LabeledComboBoxTokuisakiKubun.Name = "LabeledComboBoxTokuisakiKubun";
            this.LabeledComboBoxTokuisakiKubun.SelectedIndex = -1;
            this.LabeledComboBoxTokuisakiKubun.SelectedItem = null;
            this.LabeledComboBoxTokuisakiKubun.SelectedText = "";
            this.LabeledComboBoxTokuisakiKubun.SelectedValue = null;
            this.LabeledComboBoxTokuisakiKubun.Size = new System.Drawing.Size(90, 20);
            this.LabeledComboBoxTokuisakiKubun.TabIndex = 5;
            this.LabeledComboBoxTokuisakiKubun.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxTokuisakiKubun_SelectedIndexChanged);
            // 
            // CodeSetTokuisakiKubun
            // 
            this.CodeSetTokuisakiKubun.AutoTextSize = false;
            this.CodeSetTokuisakiKubun.AutoTopMargin = false;
            this.CodeSetTokuisakiKubun.ClientProcess = null;
            this.CodeSetTokuisakiKubun.FillZeroFlag = true;
            this.CodeSetTokuisakiKubun.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.FlowLayoutPanel1.SetFlowBreak(this.CodeSetTokuisakiKubun, true);
            this.CodeSetTokuisakiKubun.GroupBoxVisible = false;
            this.CodeSetTokuisakiKubun.LimitLength = 6;
            this.CodeSetTokuisakiKubun.Location = new System.Drawing.Point(95, 194);
            this.CodeSetTokuisakiKubun.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.CodeSetTokuisakiKubun.MaxCodeLength = 8;
            this.CodeSetTokuisakiKubun.MaxLabelLength = 0;
            this.CodeSetTokuisakiKubun.MaxNameLength = 32;
            this.CodeSetTokuisakiKubun.Name = "CodeSetTokuisakiKubun";
            this.CodeSetTokuisakiKubun.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetTokuisakiKubun.Size = new System.Drawing.Size(273, 20);
            this.CodeSetTokuisakiKubun.TabIndex = 6;
            this.CodeSetTokuisakiKubun.Text = "CodeSetTokuisakiKubun";
            this.CodeSetTokuisakiKubun.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetTokuisakiKubun.TrimEndMode = true;
            this.CodeSetTokuisakiKubun.TrimStartMode = true;
            this.CodeSetTokuisakiKubun.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetTokuisakiKubun_ClickReferButton2);
            this.CodeSetTokuisakiKubun.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetTokuisakiKubun_CodeTextValidating2);
            // 
            // FlowLayoutPanel2
            // 
            this.FlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.FlowLayoutPanel2.Controls.Add(this.CheckBoxOnlySeikyu);
            this.FlowLayoutPanel2.Controls.Add(this.SearchConditionCollection);
            this.FlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine12);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu1);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu2);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu3);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu4);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu5);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu6);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu7);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu8);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu9);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu10);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu11);
            this.FlowLayoutPanel2.Controls.Add(this.CodeSetKobetsu12);
            this.FlowLayoutPanel2.Controls.Add(this.ClearTokuisakiButton);
            this.FlowLayoutPanel2.Location = new System.Drawing.Point(127, 62);
            this.FlowLayoutPanel2.Name = "FlowLayoutPanel2";
            this.FlowLayoutPanel2.Size = new System.Drawing.Size(445, 308);
            this.FlowLayoutPanel2.TabIndex = 3;
            // 
            // tormetoLabeledLine1
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(470, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "発行範囲(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxOnlySeikyu
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.CheckBoxOnlySeikyu, true);
            this.CheckBoxOnlySeikyu.Location = new System.Drawing.Point(6, 20);
            this.CheckBoxOnlySeikyu.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxOnlySeikyu.MaxTextLength = 30;
            this.CheckBoxOnlySeikyu.Name = "CheckBoxOnlySeikyu";
            this.CheckBoxOnlySeikyu.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxOnlySeikyu.TabIndex = 1;
            this.CheckBoxOnlySeikyu.Text = "請求先のみを出力する(&J)";
            this.CheckBoxOnlySeikyu.UseVisualStyleBackColor = true;
            // 
            // SearchConditionCollection
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.SearchConditionCollection, true);
            this.SearchConditionCollection.Location = new System.Drawing.Point(6, 45);
            this.SearchConditionCollection.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.SearchConditionCollection.Name = "SearchConditionCollection";
            this.SearchConditionCollection.Size = new System.Drawing.Size(139, 21);
            this.SearchConditionCollection.TabIndex = 2;
            this.SearchConditionCollection.RangeCodeSetClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickFromReferButton2);
            this.SearchConditionCollection.RangeCodeSetClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickToReferButton2);
            // 
            // tormetoLabeledLine12
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine12, true);
            this.tormetoLabeledLine12.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine12.Location = new System.Drawing.Point(0, 71);
            this.tormetoLabeledLine12.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.tormetoLabeledLine12.Name = "tormetoLabeledLine12";
            this.tormetoLabeledLine12.Size = new System.Drawing.Size(470, 20);
            this.tormetoLabeledLine12.TabIndex = 3;
            this.tormetoLabeledLine12.Text = "得意先コード個別(&Y)";
            this.tormetoLabeledLine12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetKobetsu1
            // 
            this.CodeSetKobetsu1.AutoTopMargin = false;
            this.CodeSetKobetsu1.ClientProcess = null;
            this.CodeSetKobetsu1.FillZeroFlag = true;
            this.CodeSetKobetsu1.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu1.GroupBoxVisible = false;
            this.CodeSetKobetsu1.LimitLength = 13;
            this.CodeSetKobetsu1.Location = new System.Drawing.Point(6, 91);
            this.CodeSetKobetsu1.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CodeSetKobetsu1.MaxCodeLength = 15;
            this.CodeSetKobetsu1.MaxLabelLength = 0;
            this.CodeSetKobetsu1.MaxNameLength = 0;
            this.CodeSetKobetsu1.Name = "CodeSetKobetsu1";
            this.CodeSetKobetsu1.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu1.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu1.TabIndex = 11;
            this.CodeSetKobetsu1.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu1.TrimEndMode = true;
            this.CodeSetKobetsu1.TrimStartMode = true;
            this.CodeSetKobetsu1.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu2
            // 
            this.CodeSetKobetsu2.AutoTopMargin = false;
            this.CodeSetKobetsu2.ClientProcess = null;
            this.CodeSetKobetsu2.FillZeroFlag = true;
            this.CodeSetKobetsu2.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu2.GroupBoxVisible = false;
            this.CodeSetKobetsu2.LimitLength = 13;
            this.CodeSetKobetsu2.Location = new System.Drawing.Point(114, 91);
            this.CodeSetKobetsu2.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetKobetsu2.MaxCodeLength = 15;
            this.CodeSetKobetsu2.MaxLabelLength = 0;
            this.CodeSetKobetsu2.MaxNameLength = 0;
            this.CodeSetKobetsu2.Name = "CodeSetKobetsu2";
            this.CodeSetKobetsu2.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu2.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu2.TabIndex = 12;
            this.CodeSetKobetsu2.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu2.TrimEndMode = true;
            this.CodeSetKobetsu2.TrimStartMode = true;
            this.CodeSetKobetsu2.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu3
            // 
            this.CodeSetKobetsu3.AutoTopMargin = false;
            this.CodeSetKobetsu3.ClientProcess = null;
            this.CodeSetKobetsu3.FillZeroFlag = true;
            this.CodeSetKobetsu3.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu3.GroupBoxVisible = false;
            this.CodeSetKobetsu3.LimitLength = 13;
            this.CodeSetKobetsu3.Location = new System.Drawing.Point(222, 91);
            this.CodeSetKobetsu3.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetKobetsu3.MaxCodeLength = 15;
            this.CodeSetKobetsu3.MaxLabelLength = 0;
            this.CodeSetKobetsu3.MaxNameLength = 0;
            this.CodeSetKobetsu3.Name = "CodeSetKobetsu3";
            this.CodeSetKobetsu3.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu3.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu3.TabIndex = 13;
            this.CodeSetKobetsu3.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu3.TrimEndMode = true;
            this.CodeSetKobetsu3.TrimStartMode = true;
            this.CodeSetKobetsu3.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu4
            // 
            this.CodeSetKobetsu4.AutoTopMargin = false;
            this.CodeSetKobetsu4.ClientProcess = null;
            this.CodeSetKobetsu4.FillZeroFlag = true;
            this.CodeSetKobetsu4.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.FlowLayoutPanel2.SetFlowBreak(this.CodeSetKobetsu4, true);
            this.CodeSetKobetsu4.GroupBoxVisible = false;
            this.CodeSetKobetsu4.LimitLength = 13;
            this.CodeSetKobetsu4.Location = new System.Drawing.Point(330, 91);
            this.CodeSetKobetsu4.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.CodeSetKobetsu4.MaxCodeLength = 15;
            this.CodeSetKobetsu4.MaxLabelLength = 0;
            this.CodeSetKobetsu4.MaxNameLength = 0;
            this.CodeSetKobetsu4.Name = "CodeSetKobetsu4";
            this.CodeSetKobetsu4.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu4.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu4.TabIndex = 14;
            this.CodeSetKobetsu4.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu4.TrimEndMode = true;
            this.CodeSetKobetsu4.TrimStartMode = true;
            this.CodeSetKobetsu4.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu5
            // 
            this.CodeSetKobetsu5.AutoTopMargin = false;
            this.CodeSetKobetsu5.ClientProcess = null;
            this.CodeSetKobetsu5.FillZeroFlag = true;
            this.CodeSetKobetsu5.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu5.GroupBoxVisible = false;
            this.CodeSetKobetsu5.LimitLength = 13;
            this.CodeSetKobetsu5.Location = new System.Drawing.Point(6, 110);
            this.CodeSetKobetsu5.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetKobetsu5.MaxCodeLength = 15;
            this.CodeSetKobetsu5.MaxLabelLength = 0;
            this.CodeSetKobetsu5.MaxNameLength = 0;
            this.CodeSetKobetsu5.Name = "CodeSetKobetsu5";
            this.CodeSetKobetsu5.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu5.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu5.TabIndex = 15;
            this.CodeSetKobetsu5.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu5.TrimEndMode = true;
            this.CodeSetKobetsu5.TrimStartMode = true;
            this.CodeSetKobetsu5.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu6
            // 
            this.CodeSetKobetsu6.AutoTopMargin = false;
            this.CodeSetKobetsu6.ClientProcess = null;
            this.CodeSetKobetsu6.FillZeroFlag = true;
            this.CodeSetKobetsu6.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu6.GroupBoxVisible = false;
            this.CodeSetKobetsu6.LimitLength = 13;
            this.CodeSetKobetsu6.Location = new System.Drawing.Point(114, 110);
            this.CodeSetKobetsu6.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu6.MaxCodeLength = 15;
            this.CodeSetKobetsu6.MaxLabelLength = 0;
            this.CodeSetKobetsu6.MaxNameLength = 0;
            this.CodeSetKobetsu6.Name = "CodeSetKobetsu6";
            this.CodeSetKobetsu6.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu6.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu6.TabIndex = 16;
            this.CodeSetKobetsu6.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu6.TrimEndMode = true;
            this.CodeSetKobetsu6.TrimStartMode = true;
            this.CodeSetKobetsu6.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu7
            // 
            this.CodeSetKobetsu7.AutoTopMargin = false;
            this.CodeSetKobetsu7.ClientProcess = null;
            this.CodeSetKobetsu7.FillZeroFlag = true;
            this.CodeSetKobetsu7.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu7.GroupBoxVisible = false;
            this.CodeSetKobetsu7.LimitLength = 13;
            this.CodeSetKobetsu7.Location = new System.Drawing.Point(222, 110);
            this.CodeSetKobetsu7.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu7.MaxCodeLength = 15;
            this.CodeSetKobetsu7.MaxLabelLength = 0;
            this.CodeSetKobetsu7.MaxNameLength = 0;
            this.CodeSetKobetsu7.Name = "CodeSetKobetsu7";
            this.CodeSetKobetsu7.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu7.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu7.TabIndex = 17;
            this.CodeSetKobetsu7.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu7.TrimEndMode = true;
            this.CodeSetKobetsu7.TrimStartMode = true;
            this.CodeSetKobetsu7.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu8
            // 
            this.CodeSetKobetsu8.AutoTopMargin = false;
            this.CodeSetKobetsu8.ClientProcess = null;
            this.CodeSetKobetsu8.FillZeroFlag = true;
            this.CodeSetKobetsu8.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.FlowLayoutPanel2.SetFlowBreak(this.CodeSetKobetsu8, true);
            this.CodeSetKobetsu8.GroupBoxVisible = false;
            this.CodeSetKobetsu8.LimitLength = 13;
            this.CodeSetKobetsu8.Location = new System.Drawing.Point(330, 110);
            this.CodeSetKobetsu8.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu8.MaxCodeLength = 15;
            this.CodeSetKobetsu8.MaxLabelLength = 0;
            this.CodeSetKobetsu8.MaxNameLength = 0;
            this.CodeSetKobetsu8.Name = "CodeSetKobetsu8";
            this.CodeSetKobetsu8.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu8.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu8.TabIndex = 18;
            this.CodeSetKobetsu8.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu8.TrimEndMode = true;
            this.CodeSetKobetsu8.TrimStartMode = true;
            this.CodeSetKobetsu8.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu9
            // 
            this.CodeSetKobetsu9.AutoTopMargin = false;
            this.CodeSetKobetsu9.ClientProcess = null;
            this.CodeSetKobetsu9.FillZeroFlag = true;
            this.CodeSetKobetsu9.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu9.GroupBoxVisible = false;
            this.CodeSetKobetsu9.LimitLength = 13;
            this.CodeSetKobetsu9.Location = new System.Drawing.Point(6, 129);
            this.CodeSetKobetsu9.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetKobetsu9.MaxCodeLength = 15;
            this.CodeSetKobetsu9.MaxLabelLength = 0;
            this.CodeSetKobetsu9.MaxNameLength = 0;
            this.CodeSetKobetsu9.Name = "CodeSetKobetsu9";
            this.CodeSetKobetsu9.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu9.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu9.TabIndex = 19;
            this.CodeSetKobetsu9.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu9.TrimEndMode = true;
            this.CodeSetKobetsu9.TrimStartMode = true;
            this.CodeSetKobetsu9.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu10
            // 
            this.CodeSetKobetsu10.AutoTopMargin = false;
            this.CodeSetKobetsu10.ClientProcess = null;
            this.CodeSetKobetsu10.FillZeroFlag = true;
            this.CodeSetKobetsu10.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu10.GroupBoxVisible = false;
            this.CodeSetKobetsu10.LimitLength = 13;
            this.CodeSetKobetsu10.Location = new System.Drawing.Point(114, 129);
            this.CodeSetKobetsu10.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu10.MaxCodeLength = 15;
            this.CodeSetKobetsu10.MaxLabelLength = 0;
            this.CodeSetKobetsu10.MaxNameLength = 0;
            this.CodeSetKobetsu10.Name = "CodeSetKobetsu10";
            this.CodeSetKobetsu10.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu10.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu10.TabIndex = 20;
            this.CodeSetKobetsu10.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu10.TrimEndMode = true;
            this.CodeSetKobetsu10.TrimStartMode = true;
            this.CodeSetKobetsu10.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu11
            // 
            this.CodeSetKobetsu11.AutoTopMargin = false;
            this.CodeSetKobetsu11.ClientProcess = null;
            this.CodeSetKobetsu11.FillZeroFlag = true;
            this.CodeSetKobetsu11.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.CodeSetKobetsu11.GroupBoxVisible = false;
            this.CodeSetKobetsu11.LimitLength = 13;
            this.CodeSetKobetsu11.Location = new System.Drawing.Point(222, 129);
            this.CodeSetKobetsu11.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu11.MaxCodeLength = 15;
            this.CodeSetKobetsu11.MaxLabelLength = 0;
            this.CodeSetKobetsu11.MaxNameLength = 0;
            this.CodeSetKobetsu11.Name = "CodeSetKobetsu11";
            this.CodeSetKobetsu11.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu11.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu11.TabIndex = 21;
            this.CodeSetKobetsu11.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu11.TrimEndMode = true;
            this.CodeSetKobetsu11.TrimStartMode = true;
            this.CodeSetKobetsu11.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // CodeSetKobetsu12
            // 
            this.CodeSetKobetsu12.AutoTopMargin = false;
            this.CodeSetKobetsu12.ClientProcess = null;
            this.CodeSetKobetsu12.FillZeroFlag = true;
            this.CodeSetKobetsu12.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Spase;
            this.FlowLayoutPanel2.SetFlowBreak(this.CodeSetKobetsu12, true);
            this.CodeSetKobetsu12.GroupBoxVisible = false;
            this.CodeSetKobetsu12.LimitLength = 13;
            this.CodeSetKobetsu12.Location = new System.Drawing.Point(330, 129);
            this.CodeSetKobetsu12.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.CodeSetKobetsu12.MaxCodeLength = 15;
            this.CodeSetKobetsu12.MaxLabelLength = 0;
            this.CodeSetKobetsu12.MaxNameLength = 0;
            this.CodeSetKobetsu12.Name = "CodeSetKobetsu12";
            this.CodeSetKobetsu12.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu12.Size = new System.Drawing.Size(108, 20);
            this.CodeSetKobetsu12.TabIndex = 22;
            this.CodeSetKobetsu12.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetKobetsu12.TrimEndMode = true;
            this.CodeSetKobetsu12.TrimStartMode = true;
            this.CodeSetKobetsu12.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKobetsu_ClickReferButton2);
            // 
            // ClearTokuisakiButton
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.ClearTokuisakiButton, true);
            this.ClearTokuisakiButton.Location = new System.Drawing.Point(0, 154);
            this.ClearTokuisakiButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ClearTokuisakiButton.MaxTextLength = 16;
            this.ClearTokuisakiButton.Name = "ClearTokuisakiButton";
            this.ClearTokuisakiButton.Size = new System.Drawing.Size(96, 22);
            this.ClearTokuisakiButton.TabIndex = 23;
            this.ClearTokuisakiButton.TabStop = false;
            this.ClearTokuisakiButton.Text = "全得意先消去(&X)";
            this.ClearTokuisakiButton.UseVisualStyleBackColor = true;
            this.ClearTokuisakiButton.Click += new System.EventHandler(this.ClearTokuisakiButton_Click);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonSealType);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxTan);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 370);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(560, 107);
            this.tormetoFlowLayoutPanel1.TabIndex = 6;
            // 
            // MultiRadioButtonSealType
            // 
            this.MultiRadioButtonSealType.AutoTextSize = false;
            this.MultiRadioButtonSealType.BindingEntity = null;
            this.MultiRadioButtonSealType.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButtonSealType, true);
            this.MultiRadioButtonSealType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "24[4×6]面<連続>", 20, ""));
            this.MultiRadioButtonSealType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "12[2×6]面<連続>", 20, ""));
            this.MultiRadioButtonSealType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "12[2×6]面<単票>", 20, ""));
            this.MultiRadioButtonSealType.LabeledLineVisible = true;
            this.MultiRadioButtonSealType.Location = new System.Drawing.Point(0, 6);
            this.MultiRadioButtonSealType.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButtonSealType.MaxTextLength = 91;
            this.MultiRadioButtonSealType.Name = "MultiRadioButtonSealType";
            this.MultiRadioButtonSealType.Size = new System.Drawing.Size(560, 40);
            this.MultiRadioButtonSealType.TabIndex = 1;
            this.MultiRadioButtonSealType.TargetProperty = null;
            this.MultiRadioButtonSealType.Text = "タックシールの種類(&D)";
            this.MultiRadioButtonSealType.XMargin = 9;
            this.MultiRadioButtonSealType.YMargin = 6;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.NumberBoxCirculation);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel3);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 51);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(128, 49);
            this.tormetoFlowLayoutPanel2.TabIndex = 2;
            // 
            // tormetoLabeledLine3
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine3, true);
            this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine3.Location = new System.Drawing.Point(3, 1);
            this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
            this.tormetoLabeledLine3.Size = new System.Drawing.Size(117, 20);
            this.tormetoLabeledLine3.TabIndex = 1;
            this.tormetoLabeledLine3.Text = "発行部数(&E)";
            this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumberBoxCirculation
            // 
            this.NumberBoxCirculation.AutoRestore = true;
            this.NumberBoxCirculation.CellValue = "1";
            this.NumberBoxCirculation.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxCirculation.IntegerDigit = ((short)(3));
            this.NumberBoxCirculation.Location = new System.Drawing.Point(9, 21);
            this.NumberBoxCirculation.Margin = new System.Windows.Forms.Padding(9, 1, 0, 0);
            this.NumberBoxCirculation.MaxLimit = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.NumberBoxCirculation.MaxTextLength = 5;
            this.NumberBoxCirculation.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberBoxCirculation.Name = "NumberBoxCirculation";
            this.NumberBoxCirculation.Size = new System.Drawing.Size(30, 20);
            this.NumberBoxCirculation.TabIndex = 2;
            this.NumberBoxCirculation.TableType = typeof(string);
            this.NumberBoxCirculation.Text = "1";
            this.NumberBoxCirculation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumberBoxCirculation.ZeroSuppress = false;
            // 
            // tormetoLabel3
            // 
            this.tormetoLabel3.Location = new System.Drawing.Point(41, 21);
            this.tormetoLabel3.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.tormetoLabel3.MaxTextLength = 3;
            this.tormetoLabel3.Name = "tormetoLabel3";
            this.tormetoLabel3.Size = new System.Drawing.Size(18, 20);
            this.tormetoLabel3.TabIndex = 3;
            this.tormetoLabel3.Text = "部";
            // 
            // MultiCheckBoxTan
            // 
            this.MultiCheckBoxTan.AutoLayout = false;
            this.MultiCheckBoxTan.ClientProcess = null;
            this.MultiCheckBoxTan.GroupBoxVisible = false;
            this.MultiCheckBoxTan.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "先方担当者名", 16, ""));
            this.MultiCheckBoxTan.LabeledLineVisible = true;
            this.MultiCheckBoxTan.Location = new System.Drawing.Point(127, 52);
            this.MultiCheckBoxTan.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.MultiCheckBoxTan.MaxTextLength = 20;
            this.MultiCheckBoxTan.Name = "MultiCheckBoxTan";
            this.MultiCheckBoxTan.SelectedIndices = new int[0];
            this.MultiCheckBoxTan.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTan.Size = new System.Drawing.Size(120, 40);
            this.MultiCheckBoxTan.TabIndex = 3;
            this.MultiCheckBoxTan.Text = "出力項目(&F)";
            this.MultiCheckBoxTan.XMargin = 6;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine4);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabel4);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.NumberBoxColumn);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabel2);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabel6);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.NumberBoxRow);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabel5);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(246, 51);
            this.tormetoFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(314, 47);
            this.tormetoFlowLayoutPanel3.TabIndex = 4;
            // 
            // tormetoLabeledLine4
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine4, true);
            this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine4.Location = new System.Drawing.Point(3, 1);
            this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
            this.tormetoLabeledLine4.Size = new System.Drawing.Size(311, 20);
            this.tormetoLabeledLine4.TabIndex = 1;
            this.tormetoLabeledLine4.Text = "印字開始シール位置(&H)";
            this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tormetoLabel4
            // 
            this.tormetoLabel4.Location = new System.Drawing.Point(6, 21);
            this.tormetoLabel4.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.tormetoLabel4.MaxTextLength = 4;
            this.tormetoLabel4.Name = "tormetoLabel4";
            this.tormetoLabel4.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel4.TabIndex = 2;
            this.tormetoLabel4.Text = "横";
            // 
            // NumberBoxColumn
            // 
            this.NumberBoxColumn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.NumberBoxColumn.AutoRestore = true;
            this.NumberBoxColumn.CellValue = "1";
            this.NumberBoxColumn.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxColumn.IntegerDigit = ((short)(1));
            this.NumberBoxColumn.Location = new System.Drawing.Point(30, 21);
            this.NumberBoxColumn.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.NumberBoxColumn.MaxLength = 4;
            this.NumberBoxColumn.MaxLimit = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.NumberBoxColumn.MaxTextLength = 5;
            this.NumberBoxColumn.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberBoxColumn.Name = "NumberBoxColumn";
            this.NumberBoxColumn.Size = new System.Drawing.Size(30, 20);
            this.NumberBoxColumn.TabIndex = 3;
            this.NumberBoxColumn.TableType = typeof(string);
            this.NumberBoxColumn.Text = "1";
            this.NumberBoxColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumberBoxColumn.ZeroSuppress = false;
            // 
            // tormetoLabel2
            // 
            this.tormetoLabel2.Location = new System.Drawing.Point(60, 21);
            this.tormetoLabel2.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.tormetoLabel2.MaxTextLength = 7;
            this.tormetoLabel2.Name = "tormetoLabel2";
            this.tormetoLabel2.Size = new System.Drawing.Size(42, 20);
            this.tormetoLabel2.TabIndex = 4;
            this.tormetoLabel2.Text = "列目";
            // 
            // tormetoLabel6
            // 
            this.tormetoLabel6.Location = new System.Drawing.Point(101, 21);
            this.tormetoLabel6.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoLabel6.MaxTextLength = 4;
            this.tormetoLabel6.Name = "tormetoLabel6";
            this.tormetoLabel6.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel6.TabIndex = 5;
            this.tormetoLabel6.Text = "縦";
            // 
            // NumberBoxRow
            // 
            this.NumberBoxRow.AutoRestore = true;
            this.NumberBoxRow.CellValue = "1";
            this.NumberBoxRow.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxRow.IntegerDigit = ((short)(1));
            this.NumberBoxRow.Location = new System.Drawing.Point(125, 21);
            this.NumberBoxRow.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.NumberBoxRow.MaxLength = 6;
            this.NumberBoxRow.MaxLimit = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.NumberBoxRow.MaxTextLength = 5;
            this.NumberBoxRow.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberBoxRow.Name = "NumberBoxRow";
            this.NumberBoxRow.Size = new System.Drawing.Size(30, 20);
            this.NumberBoxRow.TabIndex = 6;
            this.NumberBoxRow.TableType = typeof(string);
            this.NumberBoxRow.Text = "1";
            this.NumberBoxRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumberBoxRow.ZeroSuppress = false;
            // 
            // tormetoLabel5
            // 
            this.tormetoLabel5.Location = new System.Drawing.Point(155, 21);
            this.tormetoLabel5.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.tormetoLabel5.MaxTextLength = 7;
            this.tormetoLabel5.Name = "tormetoLabel5";
            this.tormetoLabel5.Size = new System.Drawing.Size(42, 20);
            this.tormetoLabel5.TabIndex = 7;
            this.tormetoLabel5.Text = "行目";
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 535);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.Controls.Add(this.LabeledListBoxOutputCondition);
            this.Controls.Add(this.FlowLayoutPanel2);
            this.Controls.Add(this.FlowLayoutPanel1);
            this.Name = "ConditionDialog";
            this.OutputRangeVisible = false;
            this.StatusMessage = "出力の種類を選択。";
            this.Text = "H5300ConditionDialog";
            this.Controls.SetChildIndex(this.FlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.LabeledListBoxOutputCondition, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.FlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanel2.ResumeLayout(false);
            this.FlowLayoutPanel2.PerformLayout();
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
