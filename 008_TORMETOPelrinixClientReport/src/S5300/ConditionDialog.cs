/*
 * Collects the output conditions for a seal-label report. It keeps two condition entries:
 * ConditionCollection[0] holds the closing-day settings (period, department, supplier class,
 * supplier range), and ConditionCollection[1] holds five search-item rows plus twelve individual
 * supplier codes. The title list's index, stored as ReportController.TitleNo, decides which of the
 * two overlapping panels is shown. InitializeFormItemValues copies both entries into the controls,
 * and RetrieveFormItemValues copies them back. Switching titles runs the copy back first, then the
 * reload. ProcessDialogKey sets IsValidate, which decides whether a code's validating handler
 * shows errors and keeps focus. Reference buttons open lookup dialogs through
 * PelrinixRefController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.Tools;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
	/// <summary>
    /// S5300CtrlSealCondition の概要の説明です。
	/// </summary>
	internal class ConditionDialog : PelrinixReportConditionDialogBase
	{
		/// <summary>
		/// Designer component container; Dispose releases it only when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Two-entry title list. Its selected index becomes TitleNo and
        /// ConditionCollection[0].SelectedIndex; 0 shows FlowLayoutPanel1 and any other value shows
        /// FlowLayoutPanel2.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox LabeledListBoxOutputCondition;
        private TormetoCodeSet CodeSetShimebi;
        private TormetoCodeSet CodeSetSBumon;
        private TormetoButton ButtonSelectTerm;
        private TormetoCheckBox CheckBoxIsPrintedShiharai;
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetShire;
        private TormetoRangeDate RangeDate;
        private TormetoFlowLayoutPanel FlowLayoutPanel1;
        private TormetoFlowLayoutPanel FlowLayoutPanel2;
        private TormetoCheckBox CheckBoxOnlyShiharai;
        /// <summary>
        /// Holds the search rows; OnCreateControl caps them at five, matching the SelectItem1–5,
        /// SelectFrom1–5 and SelectTo1–5 fields of ConditionCollection[1].
        /// </summary>
        private PelrinixSearchConditionCollection SearchConditionCollection;
        /// <summary>
        /// The twelve individual supplier code boxes, numbered 1–12. CheckErr checks each non-empty
        /// box for duplicates and against the supplier master.
        /// </summary>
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
        private PelrinixNumberBox NumberBoxCirculation;
        private TormetoLabel tormetoLabel3;
        private TormetoMultiCheckBox MultiCheckBoxTan;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoLabeledLine tormetoLabeledLine4;
        private TormetoLabel tormetoLabel4;
        private PelrinixNumberBox NumberBoxRow;
        private TormetoLabel tormetoLabel5;
        private TormetoLabel tormetoLabel6;
        private PelrinixNumberBox NumberBoxColumn;
        private TormetoLabel tormetoLabel2;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoLabeledLine tormetoLabeledLine12;
        private TormetoButton ClearShiresakiButton;
        private TormetoLabeledLine LabeledLineShiresakiKubun;
        private TormetoLabeledComboBox LabeledComboBoxShiresakiKubun;
        private TormetoCodeSet CodeSetShiresakiKubun;
        /// <summary>
        /// Last combo index the dialog has accepted.
        /// LabeledComboBoxShiresakiKubun_SelectedIndexChanged compares against it, so the kubun
        /// code is cleared only on a real change.
        /// </summary>
        private int m_SelectedIndexShiresakiKubun = 0;

        /// <summary>コントローラを取得します。</summary>
        private ReportController ReportController { get { return (ReportController)base.ReportController; } }

        /// <summary>検索項目のリストを取得／設定します。</summary>
        private List<SearchConditionItem> SearchItemList { get; set; }
        		
		/// <summary>仕入先コード個別のコードセットを取得します。</summary>
		private IEnumerable<TormetoCodeSet> ShiresakiKobetsuCodeSets
		{
			// Iterator that yields the twelve individual code boxes lazily, in order 1 to 12;
			// ClearShiresakiButton_Click uses it to blank them all.
			get
			{
				yield return this.CodeSetKobetsu1;
				yield return this.CodeSetKobetsu2;
				yield return this.CodeSetKobetsu3;
				yield return this.CodeSetKobetsu4;
				yield return this.CodeSetKobetsu5;
				yield return this.CodeSetKobetsu6;
				yield return this.CodeSetKobetsu7;
				yield return this.CodeSetKobetsu8;
				yield return this.CodeSetKobetsu9;
				yield return this.CodeSetKobetsu10;
				yield return this.CodeSetKobetsu11;
				yield return this.CodeSetKobetsu12;
			}
		}

		/// <summary>部門名称（入力データ保存用）</summary>
		private string m_BumonMei = "";

        /// <summary>仕入先区分名称（入力データ保存用）</summary>
        private string m_ShiresakiKubunMei = string.Empty;

        /// <summary>バリデート(TrueならFalseで補正してバリデート実行)</summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// Builds the designer controls only. Digit limits, IME modes and the kubun combo items are
        /// applied later, in OnCreateControl.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

        #region オーバーライドメソッド
        /// <summary>
        /// Adds nothing to the base behaviour when the output category changes.
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();
        }
        #endregion

        #region ウインドウメソッド


        /// <summary>
        /// クリエイトコントロール。
        /// </summary>
        protected override void OnCreateControl()
        {
            // Caption depends on UseMainForm. ClickOkButton sets the same caption again after OK
            // when the main form is not used.
            if (this.ReportController.UseMainForm)
            {
                ButtonCancel.Text = "キャンセル";
            }
            else
            {
                ButtonCancel.Text = "閉じる";
            }

            // The cap of five matches the five SelectItem fields. CreateSearchConditionItems must
            // run before InitializeSearchConditionCollection, because it is what fills
            // SearchItemList.
            this.SearchConditionCollection.MaxSearchConditionCount = 5;
            CreateSearchConditionItems();
            this.SearchConditionCollection.InitializeSearchConditionCollection(this.SearchItemList);

            //検索コントロールの初期化
            this.CodeSetSBumon.LimitLength = this.ReportController.SysInfo.BumonKeta;
            // Digit count and IME mode come from system settings and override the designer's
            // LimitLength of 6.
            this.CodeSetSBumon.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;

            // 仕入先区分検索コントロールの初期化
            this.CodeSetShiresakiKubun.LimitLength = this.ReportController.SysInfo.ShireKubunKeta;
            this.CodeSetShiresakiKubun.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiKubunCode;
            // The five kubun names are added in order. Index 0–4 maps to ShiresakiKubun1–5 through
            // GetComboKomokuID and GetComboIndex, so this order must not change.
            this.LabeledComboBoxShiresakiKubun.Items.Clear();
            this.LabeledComboBoxShiresakiKubun.Items.Add(this.ReportController.SysInfo.ShireKubun1Mei);
            this.LabeledComboBoxShiresakiKubun.Items.Add(this.ReportController.SysInfo.ShireKubun2Mei);
            this.LabeledComboBoxShiresakiKubun.Items.Add(this.ReportController.SysInfo.ShireKubun3Mei);
            this.LabeledComboBoxShiresakiKubun.Items.Add(this.ReportController.SysInfo.ShireKubun4Mei);
            this.LabeledComboBoxShiresakiKubun.Items.Add(this.ReportController.SysInfo.ShireKubun5Mei);

            // The supplier range uses the same digit count as the twelve individual boxes set
            // below.
            this.RangeCodeSetShire.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.RangeCodeSetShire.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;

            //日付
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            //締日
            this.RangeDate.Enabled = false;
            // Both start disabled. UpdateSeisanKikan enables them once CodeSetShimebi holds a
            // code.
            this.ButtonSelectTerm.Enabled = false;

            // Each individual box gets ShireKeta, replacing the designer's LimitLength of 13.
            this.CodeSetKobetsu1.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu2.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu3.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu4.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu5.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu6.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu7.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu8.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu9.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu10.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu11.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetKobetsu12.LimitLength = this.ReportController.SysInfo.ShireKeta;

            // All twelve boxes share the supplier-code IME mode, like RangeCodeSetShire.
            this.CodeSetKobetsu1.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu2.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu3.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu4.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu5.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu6.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu7.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu8.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu9.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu10.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu11.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.CodeSetKobetsu12.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            // Selects the list entry for the current TitleNo. If this raises SelectedIndexChanged,
            // SelectedIndexChangedTitlesLabeledListBox does nothing, because the index equals
            // TitleNo.
            this.TitleNameSet(this.LabeledListBoxOutputCondition);
            // The base call runs before the margin below is computed from CodeSetKobetsu12's
            // location and width.
            base.OnCreateControl();

            // Sets the button's left margin so its right edge lines up with CodeSetKobetsu12's
            // right edge. With the designer values (X 330, width 108, button width 96), the margin
            // is 330 + 108 − 96 = 342.
            this.ClearShiresakiButton.Margin =
                new Padding(
                    this.CodeSetKobetsu12.Location.X + this.CodeSetKobetsu12.Width - this.ClearShiresakiButton.Width,
                    this.ClearShiresakiButton.Margin.Top,
                    this.ClearShiresakiButton.Margin.Right,
                    this.ClearShiresakiButton.Margin.Bottom);
        }

        /// <summary>
        /// ロード。ウインドウのプロパティがコントロールされる前に行われる
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {

            // No dialog-specific load work; the base does it all.
            base.OnLoad(e);
        }

        /// <summary>
        /// ダイアログでキーが押された場合の処理
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Splits the key into its key code and its modifier bits, so Tab and Return can be
            // told apart from Shift+Tab and Shift+Return.
            Keys k = keyData & Keys.KeyCode;
            Keys m = keyData & Keys.Modifiers;

            // A forward move (Tab or Return without Shift, or Right or Down with any modifier)
            // sets IsValidate, so the next validating handler reports errors and may cancel. A
            // backward move clears it, so leaving a field backwards is never blocked.
            if ((m != Keys.Shift && (k == Keys.Tab || k == Keys.Return))
                || (k == Keys.Right || k == Keys.Down))
            {
                // 右、下、Tab、RETURN時
                IsValidate = true;
            }
            else if ((m == Keys.Shift && (k == Keys.Tab || k == Keys.Return))
                || (k == Keys.Left || k == Keys.Up))
            {
                // 左、上、SHIFT Tab時
                IsValidate = false;
            }
            else if (keyData == Keys.F5)
            {
                // F5 compares the whole key value, so only plain F5 matches. It submits through
                // ButtonOK with validation off, and returns true so the base does not handle the
                // key again.
                IsValidate = false;
                ButtonOK.PerformClick();
                return true;
            }

            // Any other key leaves IsValidate as it was.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// ウィンドウが閉じられた時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Clears the flag so no later validating handler sees a stale forward-move state.
            IsValidate = false;
            base.OnClosed(e);
        }

        /// <summary>
        /// フォームの詳細Itemsを初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values load first. Both condition entries are then written into both panels,
            // whatever TitleNo is; only the final block picks the visible panel.
            base.InitializeFormItemValues();

            // A code of 0 means no closing day, so code and name are emptied.
            if(this.ReportController.ConditionCollection[0].ShimebiCode != 0)
            {
                CodeSetShimebi.CodeText = this.ReportController.ConditionCollection[0].ShimebiCode.ToString();
                CodeSetShimebi.NameText = this.ReportController.ConditionCollection[0].ShimebiName;
            }
            else
            {
                CodeSetShimebi.CodeText = string.Empty;
                CodeSetShimebi.NameText = string.Empty;
            }

            // UpdateSeisanShimebi redraws the code as two digits from the stored value (5 becomes
            // "05"). It also enables or disables the period controls and loads SeisanKikanFrom and
            // SeisanKikanTo.
            this.UpdateSeisanShimebi();
            // The stored department code is looked up again, which fills the name and m_BumonMei.
            // If the lookup fails, the box and the stored code are reset as
            // ValidateCodeSetSyubumon describes.
            this.CodeSetSBumon.CodeText = this.ReportController.ConditionCollection[0].Syubumon;
            this.ValidateCodeSetSyubumon(this.CodeSetSBumon.CodeText);

            // m_SelectedIndexShiresakiKubun is set before SelectedIndex, so the
            // SelectedIndexChanged handler sees no change and does not clear the kubun code loaded
            // just after.
            this.m_SelectedIndexShiresakiKubun = this.GetComboIndex(this.ReportController.CurrentCondition.SelectedShiresakiKubun);
            this.LabeledComboBoxShiresakiKubun.SelectedIndex = this.m_SelectedIndexShiresakiKubun;

            // The kubun code is checked against the master of the kind chosen in the combo, and
            // the name is filled from that master.
            this.CodeSetShiresakiKubun.CodeText = this.ReportController.ConditionCollection[0].ShiresakiKubun;
            this.ValidateCodeSetShiresakiKubun(this.CodeSetShiresakiKubun.CodeText);

            this.RangeCodeSetShire.FromCodeText = this.ReportController.ConditionCollection[0].ShiresakiFrom;
            this.RangeCodeSetShire.ToCodeText = this.ReportController.ConditionCollection[0].ShiresakiTo;

            // The printed-statement flag belongs to entry 0, while the payee-only flag comes from
            // entry 1.
            this.CheckBoxIsPrintedShiharai.Checked = this.ReportController.ConditionCollection[0].IsPrintedShiharai;

            this.CheckBoxOnlyShiharai.Checked = this.ReportController.ConditionCollection[1].OutputOnlyShiharai;

            // 各コンボボックスに必要な項目を選択肢に追加
            this.SearchConditionCollection.InitializeSearchCondition(0,
                this.GetSearchItemList(KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[1].SelectItem1)));
            // Row i (0–4) gets the SearchConditionItem whose KomokuID_Cond matches the stored
            // SelectItem(i+1). An id with no match falls back to a new SearchItemNone from
            // GetSearchItemList.
            this.SearchConditionCollection.InitializeSearchCondition(1,
                this.GetSearchItemList(KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[1].SelectItem2)));
            this.SearchConditionCollection.InitializeSearchCondition(2,
                this.GetSearchItemList(KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[1].SelectItem3)));
            this.SearchConditionCollection.InitializeSearchCondition(3,
                this.GetSearchItemList(KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[1].SelectItem4)));
            this.SearchConditionCollection.InitializeSearchCondition(4,
                this.GetSearchItemList(KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[1].SelectItem5)));

            // Range texts are restored after each row's item is chosen: From for rows 0–4 here,
            // then To below.
            this.SearchConditionCollection[0].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom1;
            this.SearchConditionCollection[1].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom2;
            this.SearchConditionCollection[2].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom3;
            this.SearchConditionCollection[3].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom4;
            this.SearchConditionCollection[4].RangeCodeFromCodeText = this.ReportController.ConditionCollection[1].SelectFrom5;

            this.SearchConditionCollection[0].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo1;
            this.SearchConditionCollection[1].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo2;
            this.SearchConditionCollection[2].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo3;
            this.SearchConditionCollection[3].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo4;
            this.SearchConditionCollection[4].RangeCodeToCodeText = this.ReportController.ConditionCollection[1].SelectTo5;

            // Forced to false first, so that a stored true is assigned after false rather than
            // onto an earlier true.
            this.SearchConditionCollection.Checked = false;
            this.SearchConditionCollection.Checked = this.ReportController.ConditionCollection[1].SelectItemLock;
            SearchConditionCollection.Update();

            // The twelve codes are restored as plain text without a master lookup. CheckErr checks
            // them when the dialog is confirmed.
            this.CodeSetKobetsu1.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu1;
            this.CodeSetKobetsu2.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu2;
            this.CodeSetKobetsu3.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu3;
            this.CodeSetKobetsu4.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu4;
            this.CodeSetKobetsu5.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu5;
            this.CodeSetKobetsu6.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu6;
            this.CodeSetKobetsu7.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu7;
            this.CodeSetKobetsu8.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu8;
            this.CodeSetKobetsu9.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu9;
            this.CodeSetKobetsu10.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu10;
            this.CodeSetKobetsu11.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu11;
            this.CodeSetKobetsu12.CodeText = this.ReportController.ConditionCollection[1].ShiresakiKobetsu12;

            // Copies, start row and start column come from CurrentCondition. The seal type index
            // is the PrintType value of entry 0, cast to int.
            this.NumberBoxCirculation.Text = this.ReportController.CurrentCondition.BasePrintCount.ToString();
            this.NumberBoxRow.Text = this.ReportController.CurrentCondition.PrintStartRow.ToString();
            this.NumberBoxColumn.Text = this.ReportController.CurrentCondition.PrintStartColumn.ToString();
            this.MultiRadioButtonSealType.SelectedIndex = (int)this.ReportController.ConditionCollection[0].PrintType;
            // Index 0 is the only item of MultiCheckBoxTan: the contact-person-name output flag.
            this.MultiCheckBoxTan.SetSelected(0, this.ReportController.ConditionCollection[0].IsSenpoTantosya);

            // Both panels sit at the same location (127, 62), so only one is enabled and visible.
            // Title 0 gets the closing-day panel, and every other title gets the search and
            // individual panel.
            if (this.ReportController.TitleNo == 0)
            {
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

        protected override void RetrieveFormItemValues()
        {


            // Finishes any pending input in the row and column boxes, so the text parsed below is
            // the box's final value.
            this.NumberBoxColumn.CompleteValue();
            this.NumberBoxRow.CompleteValue();
            // The program key picks which entry receives the title-specific fields: this key
            // writes entry 0 only, and any other key writes entry 1 only. The shared print
            // settings after the branch go to both entries.
            if (this.ReportController.CurrentCondition.ProgramKey == "S530001")
            {
                // A closing day counts only if its name is showing. Typed text with no resolved
                // name is stored as 0; otherwise "05" parses to 5.
                this.ReportController.ConditionCollection[0].ShimebiCode = PelrinixStringTool.IsNullOrEmpty(
                    this.CodeSetShimebi.NameText) ? (short)0 : Int16.Parse(CodeSetShimebi.CodeText);
                // The period is stored as IntDate values taken from the date range control.
                this.ReportController.ConditionCollection[0].SeisanKikanFrom = (IntDate)this.RangeDate.FromDate;
                this.ReportController.ConditionCollection[0].SeisanKikanTo = (IntDate)this.RangeDate.ToDate;
                this.ReportController.ConditionCollection[0].IsPrintedShiharai = this.CheckBoxIsPrintedShiharai.Checked;

                // Same rule as the closing day: a department code without a resolved name is
                // stored as empty.
                this.ReportController.ConditionCollection[0].Syubumon =
                    PelrinixStringTool.IsNullOrEmpty(this.CodeSetSBumon.NameText) ?
                    string.Empty : this.CodeSetSBumon.CodeText;

                // Combo index 0–4 becomes ShiresakiKubun1–5. Index −1 (no selection) becomes
                // KomokuID.None.
                this.ReportController.ConditionCollection[0].SelectedShiresakiKubun =
                    this.GetComboKomokuID(this.LabeledComboBoxShiresakiKubun.SelectedIndex);

                // Unlike the department, the kubun code is stored as typed, with no check of its
                // name.
                this.ReportController.ConditionCollection[0].ShiresakiKubun = this.CodeSetShiresakiKubun.CodeText;

                this.ReportController.ConditionCollection[0].ShiresakiFrom = this.RangeCodeSetShire.FromCodeText;
                this.ReportController.ConditionCollection[0].ShiresakiTo = this.RangeCodeSetShire.ToCodeText;
            }
            else
            {
                //検索項目１-5取得
                this.ReportController.ConditionCollection[1].OutputOnlyShiharai = this.CheckBoxOnlyShiharai.Checked;

                // The lock state and the five item ids are stored. Each row's selected combo item
                // is converted from KomokuID_Cond back to KomokuID.
                this.ReportController.ConditionCollection[1].SelectItemLock = SearchConditionCollection.Checked;
                this.ReportController.ConditionCollection[1].SelectItem1 =
                    this.SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[0].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem2 =
                    this.SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[1].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem3 =
                    this.SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[2].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem4 =
                    this.SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[3].LabeledComboSelectedItem);
                this.ReportController.ConditionCollection[1].SelectItem5 =
                    this.SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[4].LabeledComboSelectedItem);

                // 範囲指定欄の値は指定可能な項目の設定によって切り替え
                if (this.ReportController.ConditionCollection[1].SelectItem1 == KomokuID.None)
                {
                    // 項目１が指定可能な設定でない場合は、
                    // 空文字を強制的にセットする
                    this.ReportController.ConditionCollection[1].SelectFrom1 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo1 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom1 = this.SearchConditionCollection[0].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo1 = this.SearchConditionCollection[0].RangeCodeToCodeText;
                }

                // Rows 2–5 follow the same rule as row 1: no item means empty From and To, so
                // range text left in a hidden row is never saved.
                if (this.ReportController.ConditionCollection[1].SelectItem2 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom2 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo2 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom2 = this.SearchConditionCollection[1].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo2 = this.SearchConditionCollection[1].RangeCodeToCodeText;
                }

                if (this.ReportController.ConditionCollection[1].SelectItem3 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom3 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo3 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom3 = this.SearchConditionCollection[2].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo3 = this.SearchConditionCollection[2].RangeCodeToCodeText;
                }

                if (this.ReportController.ConditionCollection[1].SelectItem4 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom4 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo4 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom4 = this.SearchConditionCollection[3].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo4 = this.SearchConditionCollection[3].RangeCodeToCodeText;
                }

                if (this.ReportController.ConditionCollection[1].SelectItem5 == KomokuID.None)
                {
                    this.ReportController.ConditionCollection[1].SelectFrom5 = string.Empty;
                    this.ReportController.ConditionCollection[1].SelectTo5 = string.Empty;
                }
                else
                {
                    this.ReportController.ConditionCollection[1].SelectFrom5 = this.SearchConditionCollection[4].RangeCodeFromCodeText;
                    this.ReportController.ConditionCollection[1].SelectTo5 = this.SearchConditionCollection[4].RangeCodeToCodeText;
                }

                // The individual codes are copied as plain text, including empty boxes. Gaps
                // between filled boxes are kept as they are.
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu1 = this.CodeSetKobetsu1.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu2 = this.CodeSetKobetsu2.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu3 = this.CodeSetKobetsu3.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu4 = this.CodeSetKobetsu4.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu5 = this.CodeSetKobetsu5.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu6 = this.CodeSetKobetsu6.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu7 = this.CodeSetKobetsu7.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu8 = this.CodeSetKobetsu8.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu9 = this.CodeSetKobetsu9.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu10 = this.CodeSetKobetsu10.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu11 = this.CodeSetKobetsu11.CodeText;
                this.ReportController.ConditionCollection[1].ShiresakiKobetsu12 = this.CodeSetKobetsu12.CodeText;
            }

            // Output category, seal type, contact flag, copies and start position are written
            // identically into both entries, so a title switch keeps them in step.
            this.ReportController.ConditionCollection[0].OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;
            this.ReportController.ConditionCollection[1].OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;

            this.ReportController.ConditionCollection[0].PrintType = (TORMETO.Pelrinix.BusinessEntity.BES5300.PrintType)this.MultiRadioButtonSealType.SelectedIndex;
            this.ReportController.ConditionCollection[1].PrintType = (TORMETO.Pelrinix.BusinessEntity.BES5300.PrintType)this.MultiRadioButtonSealType.SelectedIndex;

            this.ReportController.ConditionCollection[0].IsSenpoTantosya = this.MultiCheckBoxTan.GetSelected(0);
            this.ReportController.ConditionCollection[1].IsSenpoTantosya = this.MultiCheckBoxTan.GetSelected(0);
            
            // Int16.Parse needs digit text here. The designer limits the boxes to 1–999 copies,
            // column 1–4 and row 1–6.
            this.ReportController.ConditionCollection[0].BasePrintCount = Int16.Parse(this.NumberBoxCirculation.Text);
            this.ReportController.ConditionCollection[1].BasePrintCount = Int16.Parse(this.NumberBoxCirculation.Text);

            this.ReportController.ConditionCollection[0].PrintStartColumn =
                Int16.Parse(this.NumberBoxColumn.Text);
            this.ReportController.ConditionCollection[1].PrintStartColumn =
                Int16.Parse(this.NumberBoxColumn.Text);

            this.ReportController.ConditionCollection[0].PrintStartRow =
                Int16.Parse(this.NumberBoxRow.Text);
            this.ReportController.ConditionCollection[1].PrintStartRow =
                Int16.Parse(this.NumberBoxRow.Text);

            //Listページ選択時はデータの状態を保存する

            this.ReportController.ConditionCollection[0].SelectedIndex = this.LabeledListBoxOutputCondition.SelectedIndex;
            // The title index is saved into both entries.
            this.ReportController.ConditionCollection[1].SelectedIndex = this.LabeledListBoxOutputCondition.SelectedIndex;
        }

        /// <summary>
        /// ラジオボタンの選択肢を作成する。
        /// </summary>
        /// <param name="labeledfListBoxTitles"></param>
        protected void TitleNameSet(TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // Selects the list entry whose index equals the current TitleNo.
            labeledfListBoxTitles.SelectedIndex = this.ReportController.TitleNo;
        }

        protected override void ClickOkButton()
        {
            // After the base OK processing, the cancel button reads as a close button when the
            // main form is not in use, matching the caption set in OnCreateControl.
            base.ClickOkButton();

            if (!this.ReportController.UseMainForm)
            {
                this.ButtonCancel.Text = "閉じる";
            }
        }

        /// <summary>
        /// 検索項目の一覧を作成します。
        /// </summary>
        private void CreateSearchConditionItems()
        {
            // Nine selectable items, with SearchItemNone first. Each carries its own digit count
            // and IME mode. GetSearchItemList picks the first entry whose KomokuID_Cond matches,
            // so each id should appear only once.
            this.SearchItemList = new List<SearchConditionItem>
            {
                new SearchItemNone(),
                new SearchItemShire(this.ReportController.SysInfo.ShireKeta, this.ReportController.KomokuItemImeMode.ShiresakiCode),
                new SearchItemSyubumon(this.ReportController.SysInfo.BumonKeta, this.ReportController.KomokuItemImeMode.BumonCode),
                new SearchItemSyuTantosya(this.ReportController.SysInfo.TantosyaKeta, this.ReportController.KomokuItemImeMode.TantousyaCode),
                new SearchItemSKbn(KomokuID_Cond.ShiresakiKubun1, this.ReportController.SysInfo.ShireKubun1Mei, this.ReportController.SysInfo.ShireKubunKeta, this.ReportController.KomokuItemImeMode.ShiresakiKubunCode),
                new SearchItemSKbn(KomokuID_Cond.ShiresakiKubun2, this.ReportController.SysInfo.ShireKubun2Mei, this.ReportController.SysInfo.ShireKubunKeta, this.ReportController.KomokuItemImeMode.ShiresakiKubunCode),
                new SearchItemSKbn(KomokuID_Cond.ShiresakiKubun3, this.ReportController.SysInfo.ShireKubun3Mei, this.ReportController.SysInfo.ShireKubunKeta, this.ReportController.KomokuItemImeMode.ShiresakiKubunCode),
                new SearchItemSKbn(KomokuID_Cond.ShiresakiKubun4, this.ReportController.SysInfo.ShireKubun4Mei, this.ReportController.SysInfo.ShireKubunKeta, this.ReportController.KomokuItemImeMode.ShiresakiKubunCode),
                new SearchItemSKbn(KomokuID_Cond.ShiresakiKubun5, this.ReportController.SysInfo.ShireKubun5Mei, this.ReportController.SysInfo.ShireKubunKeta, this.ReportController.KomokuItemImeMode.ShiresakiKubunCode),
            };
        }

        /// <summary>
        /// 項目ＩＤを検索条件用の項目ＩＤに変換します。
        /// </summary>
        /// <param name="id">項目ＩＤ。</param>
        /// <returns>検索条件用の項目ＩＤ。</returns>
        private KomokuID_Cond KomokuIdToKomokuID_Cond(KomokuID id)
        {
            // Maps stored ids to search-item ids one to one; only Tanto is renamed, to SyuTantou.
            // Any id not listed, for example KomokuID.Shimebi, becomes None.
            switch (id)
            {
                case KomokuID.None:
                    return KomokuID_Cond.None;
                case KomokuID.Shiresaki:
                    return KomokuID_Cond.Shiresaki;
                case KomokuID.Bumon:
                    return KomokuID_Cond.Bumon;
                case KomokuID.Tanto:
                    return KomokuID_Cond.SyuTantou;
                case KomokuID.ShiresakiKubun1:
                    return KomokuID_Cond.ShiresakiKubun1;
                case KomokuID.ShiresakiKubun2:
                    return KomokuID_Cond.ShiresakiKubun2;
                case KomokuID.ShiresakiKubun3:
                    return KomokuID_Cond.ShiresakiKubun3;
                case KomokuID.ShiresakiKubun4:
                    return KomokuID_Cond.ShiresakiKubun4;
                case KomokuID.ShiresakiKubun5:
                    return KomokuID_Cond.ShiresakiKubun5;
                default:
                    return KomokuID_Cond.None;
            }
        }

        /// <summary>
        /// 検索条件項目から項目ＩＤを取得します。
        /// </summary>
        /// <param name="item">検索条件項目。</param>
        /// <returns>項目ＩＤ。</returns>
        private KomokuID SearchConditionItemToKomokuID(SearchConditionItem item)
        {
            // Inverse of KomokuIdToKomokuID_Cond for the nine listed values; anything else maps to
            // KomokuID.None.
            switch (item.KomokuID_Cond)
            {
                case KomokuID_Cond.None:
                    return KomokuID.None;
                case KomokuID_Cond.Shiresaki:
                    return KomokuID.Shiresaki;
                case KomokuID_Cond.Bumon:
                    return KomokuID.Bumon;
                case KomokuID_Cond.SyuTantou:
                    return KomokuID.Tanto;
                case KomokuID_Cond.ShiresakiKubun1:
                    return KomokuID.ShiresakiKubun1;
                case KomokuID_Cond.ShiresakiKubun2:
                    return KomokuID.ShiresakiKubun2;
                case KomokuID_Cond.ShiresakiKubun3:
                    return KomokuID.ShiresakiKubun3;
                case KomokuID_Cond.ShiresakiKubun4:
                    return KomokuID.ShiresakiKubun4;
                case KomokuID_Cond.ShiresakiKubun5:
                    return KomokuID.ShiresakiKubun5;
                default:
                    return KomokuID.None;
            }
        }

        /// <summary>
        /// 指定した項目ＩＤの検索条件項目を取得します。
        /// </summary>
        /// <param name="ID">項目ＩＤ。</param>
        /// <returns>指定した項目ＩＤを持つ検索条件項目。</returns>
        private SearchConditionItem GetSearchItemList(KomokuID_Cond ID)
        {
            // List.Find returns the first match or null. A null result is replaced by a new
            // SearchItemNone, which is not an entry of SearchItemList.
            SearchConditionItem item = this.SearchItemList.Find(target => target.KomokuID_Cond == ID);

            if (item == null)
            {
                item = new SearchItemNone();
            }

            return item;
        }

        /// <summary>
        /// 条件保存タイトルが変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledListBoxOutputCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Validation is switched off before the switch, so a validating handler triggered by
            // the focus change reports no errors.
            this.IsValidate = false;
            SelectedIndexChangedTitlesLabeledListBox(LabeledListBoxOutputCondition);
        }


        /// <summary>
        /// LabeledListBoxのSelectedIndex変更時
        /// </summary>
        /// <param name="labeledfListBoxTitles"></param>
        protected override void SelectedIndexChangedTitlesLabeledListBox(TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // Ignores −1 (no selection) and a reselection of the current title. Otherwise it saves
            // the controls first, then moves TitleNo to the new index, then reloads.
            // InitializeFormItemValues uses the new TitleNo to choose the visible panel.
            if (labeledfListBoxTitles.SelectedIndex != this.ReportController.TitleNo && labeledfListBoxTitles.SelectedIndex != -1)
            {
                RetrieveFormItemValues();
                this.ReportController.ConditionCollection[0].SelectedIndex = (short)labeledfListBoxTitles.SelectedIndex;
                this.ReportController.TitleNo = (short)this.ReportController.ConditionCollection[0].SelectedIndex;
                // レポート内容表示フォーム表示時に必要な画面反映処理
                InitializeFormItemValues();
                // Resets the base class's OK-clicked flag after the switch.
                m_IsOkButtonClicked = false;
            }
            
        }

        /// <summary>
        /// 独自入力チェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {
            // Completes the department code text before any check reads the form.
            this.CodeSetSBumon.CompleteCodeText();

            // 支払締日入力チェック
            if (this.ReportController.ConditionCollection[0].SelectedIndex == 0
                && this.ReportController.CurrentCondition.ShimebiCode == 0)
            {
                // The check reads the stored closing-day code of the current condition, not the
                // text in CodeSetShimebi.
                TormetoMessageBox.ShowExclamation(this, String.Format("{0}を入力してください。", "締日"),
                    this.ReportController.MainForm.Text);
                this.CodeSetShimebi.Focus();
                return false;
            }

            // Title 1 checks boxes 1–12 in order and skips empty ones, so gaps are allowed. The
            // first failure focuses the failing box and returns false. Boxes 2 and 5 both holding
            // "100" fail on box 5.
            if (this.ReportController.ConditionCollection[0].SelectedIndex == 1)
            {
                // 仕入先 個別入力
                var CodeSets = new List<TormetoCodeSet>();
                // The list order matches box numbers 1 to 12, so a duplicate is always reported on
                // the later box.
                CodeSets.Add(CodeSetKobetsu1);
                CodeSets.Add(CodeSetKobetsu2);
                CodeSets.Add(CodeSetKobetsu3);
                CodeSets.Add(CodeSetKobetsu4);
                CodeSets.Add(CodeSetKobetsu5);
                CodeSets.Add(CodeSetKobetsu6);
                CodeSets.Add(CodeSetKobetsu7);
                CodeSets.Add(CodeSetKobetsu8);
                CodeSets.Add(CodeSetKobetsu9);
                CodeSets.Add(CodeSetKobetsu10);
                CodeSets.Add(CodeSetKobetsu11);
                CodeSets.Add(CodeSetKobetsu12);

                for (int i = 0; i < CodeSets.Count; i++)
                {
                    if (PelrinixStringTool.IsNullOrEmpty(CodeSets[i].CodeText) == false)
                    {
                        // 同じコードが入力されていないかチェック
                        for (int j = 0; j < i; j++)
                        {
                            // Exact string comparison of the two code texts; it is only made
                            // against boxes before index i.
                            if (CodeSets[j].CodeText == CodeSets[i].CodeText)
                            {
                                TormetoMessageBox.ShowExclamation(this, "仕入先コードが重複しています。",
                                    this.ReportController.MainForm.Text);
                                CodeSets[i].Focus();
                                return false;
                            }
                        }

                        // 仕入先マスタチェック
                        BusinessEntityResult<List<BEMasterRms>> RmsMasters
                            = this.ReportController.GetRms(CodeSets[i].CodeText);

                        //エラーありは失敗
                        if (RmsMasters.Target == null || RmsMasters.Target.Count == 0)
                        {
                            TormetoMessageBox.ShowExclamation(this, "仕入先コードが未登録です。",
                                this.ReportController.MainForm.Text);
                            CodeSets[i].Focus();
                            return false;
                        }

                        if (this.CheckBoxOnlyShiharai.Checked)
                        {
                            // When payee-only output is checked, a supplier whose TorihikisakiCode
                            // differs from its ShiharaisakiCode is rejected. Only the first master
                            // row is examined.
                            if (RmsMasters.Target[0].TorihikisakiCode != RmsMasters.Target[0].ShiharaisakiCode)
                            {
                                TormetoMessageBox.ShowExclamation(this, "支払先を持つ仕入先は入力できません。",
                                    this.ReportController.MainForm.Text);
                                CodeSets[i].Focus();
                                return false;
                            }
                        }

                        // 部門ロックチェック
                        if (RmsMasters.Target[0].BumonLockType == BumonLockType.NocanReference)
                        {
                            TormetoMessageBox.ShowExclamation(this, string.Format("この{0}は参照権限のない部門が設定されています。", "仕入先"),
                                this.ReportController.MainForm.Text);
                            CodeSets[i].Focus();
                            return false;
                        }
                    }
                }
            }

            // Seal types other than index 0 are the 2-across layouts in the designer's item list,
            // so the column must be 1 or 2. Type index 1 with column 3 fails here.
            if (this.MultiRadioButtonSealType.SelectedIndex != 0 &&
                Int32.Parse(this.NumberBoxColumn.Text) >= 3)
            {
                TormetoMessageBox.ShowExclamation(this,
                    "入力値が正しくありません。",
                    this.ReportController.MainForm.Text);

                this.NumberBoxColumn.Focus();
                return false;
            }

            // The base checks run only after all of the dialog's own checks have passed.
            return base.CheckErr();
        }

        /// <summary>
        /// ステータスバーにメッセージを出力します。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベントデータ。</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Adds nothing to the base status message handling.
            base.SetStatusMessage(sender, e);
        }


        #endregion

        #region 固有イベント

        #region 支払先コードイベント
        /// <summary>
        /// Opens the supplier lookup anchored at RangeCodeSetShire. The dialog status goes into e,
        /// and the method returns the chosen entity, or a new empty one if nothing was chosen, so
        /// callers test ShiresakiCode for emptiness.
        /// </summary>
        private BESakuinRms OnCodeSetClickReferButtonShire(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            BESakuinRms retBESakuin = new BESakuinRms();

            PelrinixRefResult<BESakuinRms> result = pelrinixRefDialog.ShowRms(
                this.RangeCodeSetShire, e.ReferButton, SakuinMasterTypeRms.Shiresaki, 0, OnOffType.OutputOff,
                e.InitializeCode, BumonOutputType.UseUserSetting);

            e.DialogResult = result.DialogStatus;

            if (result.Target != null)
            {
                retBESakuin = result.Target;
            }

            return retBESakuin;
        }

        /// <summary>
        /// Same as the supplier lookup, but searches the payee master type; e carries the dialog
        /// status back.
        /// </summary>
        private BESakuinRms OnCodeSetClickReferButtonShiharai(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            BESakuinRms retBESakuin = new BESakuinRms();

            PelrinixRefResult<BESakuinRms> result = pelrinixRefDialog.ShowRms(
                this.RangeCodeSetShire, e.ReferButton, SakuinMasterTypeRms.Shiharaisaki, 0, OnOffType.OutputOff,
                e.InitializeCode, BumonOutputType.UseUserSetting);

            e.DialogResult = result.DialogStatus;

            if (result.Target != null)
            {
                retBESakuin = result.Target;
            }

            return retBESakuin;
        }

        #endregion

        #region 部門コードイベント

        /// <summary>
        /// Department lookup anchored at BaseMultiOutputRange. It returns a new empty BEEMSB when
        /// nothing is chosen, so callers test emsb_kbn.
        /// </summary>
        private BEEMSB OnCodeSetClickReferButtonBumon(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            BEEMSB retBEEMSB = new BEEMSB();

            PelrinixRefResult<BEEMSB> result = pelrinixRefDialog.ShowEmsb(
                this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.UseUserSetting);

            e.DialogResult = result.DialogStatus;

            if (result.Target != null)
            {
                retBEEMSB = result.Target;
            }

            return retBEEMSB;
        }

        #endregion

        #region 担当者コードイベント

        /// <summary>
        /// Staff lookup; it returns a new empty BEEMST when nothing is chosen.
        /// </summary>
        private BEEMST OnCodeSetClickReferButtonTanto(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            BEEMST retBEEMST = new BEEMST();

            PelrinixRefResult<BEEMST> result = pelrinixRefDialog.ShowEmst(
                this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.UseUserSetting);

            e.DialogResult = result.DialogStatus;

            if (result.Target != null)
            {
                retBEEMST = result.Target;
            }

            return retBEEMST;
        }

        #endregion

        #region 締日コードイベント
        /// <summary>
        /// Returns null if the lookup is not confirmed with OK, if it returns no target, or if
        /// ReportController.GetSmb rejects the chosen code. Otherwise it returns the lookup result
        /// itself.
        /// </summary>
        private PelrinixRefResult<BESMB> OnCodeSetClickReferButtonShimebi(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
		{
			PelrinixRefResult<BESMB> retBESMB = new PelrinixRefResult<BESMB>();
            // 検索を行い、選択された締日マスタ情報を返す。
            retBESMB = pelrinixRefDialog.ShowSmb(this.BaseMultiOutputRange, e.ReferButton,
				PelrinixKanApplicationType.Shiharai, BumonOutputType.UseUserSetting);
			//キヤンセル時は何もしない
			if ( retBESMB.DialogStatus != DialogResult.OK || retBESMB.Target == null)
			{
				return null;
			}
			if ( !this.ReportController.GetSmb(retBESMB.Target.smb_smb, true))
			{
				return null;
			}
			return retBESMB;
		}
		// 参照された締日で計算した締期間を返す
		private BESMBR OnCodeSetClickReferButtonShimebiRireki(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e, short shimebi)
		{
			BESMBR retBESMBR = new BESMBR();

            PelrinixRefResult<BESMBR> result = pelrinixRefDialog.ShowSmbr(
				this.BaseMultiOutputRange, e.ReferButton, PelrinixKanApplicationType.Shiharai, shimebi);

			e.DialogResult = result.DialogStatus;

			if ( result.Target != null )
			{
				retBESMBR = result.Target;
			}

			return retBESMBR;
		}
		#endregion

		#region 条件検索項目コードイベント

		/// <summary>
		/// Master lookup for the given EmsId; it returns a new empty BEEMS when nothing is chosen.
		/// </summary>
		private BEEMS OnCodeSetClickReferButtonKubun(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e, EmsId selectEms)
		{
			BEEMS retBEEMS = new BEEMS();

            PelrinixRefResult<BEEMS> result = pelrinixRefDialog.ShowEms(
				this.BaseMultiOutputRange, e.ReferButton, selectEms, e.InitializeCode );

			e.DialogResult = result.DialogStatus;

			if ( result.Target != null )
			{
				retBEEMS = result.Target;
			}

			return retBEEMS;
		}

		/// <summary>
		/// 検索条件項目の呼び出して、検索条件コントロールを開き、選択された項目を返します。
		/// </summary>
		/// <param name="condition">検索条件項目。</param>
		/// <param name="refButton">検索画面を開くための参照ボタン。</param>
		/// <returns>選択された項目。選択されないなら、空値を返します。</returns>
		private string GetSearchConditionCollectionText(PelrinixSearchCondition condition, Control refButton)
		{
			// The row's selected item decides which lookup opens, with the row's current code as
			// the initial value. Items not listed in the switch, including None, leave the result
			// empty, and the calling handler then cancels.
			SearchConditionItem item = (SearchConditionItem)condition.LabeledComboSelectedItem;
			PelrinixRefController pelrinixProxy = new PelrinixRefController(
				this.ReportController.SysInfo, this.ReportController.ClientInfo);

			RefDataEventArgs e;
			string selectedCode = string.Empty;

			switch (item.KomokuID_Cond)
			{
				case KomokuID_Cond.Shiresaki:
					e = new RefDataEventArgs(KomokuID.Shiresaki, RefDataEventArgs.ClickControlType.ReferButton,
						refButton, DialogResult.None, condition.CodeSetCodeText);
					// Searches payees instead of suppliers while the payee-only box is checked.
					selectedCode = (this.CheckBoxOnlyShiharai.Checked ?
						this.OnCodeSetClickReferButtonShiharai(pelrinixProxy, e) :
						this.OnCodeSetClickReferButtonShire(pelrinixProxy, e)).ShiresakiCode;
					break;
				case KomokuID_Cond.Bumon:
					e = new RefDataEventArgs(KomokuID.Bumon, RefDataEventArgs.ClickControlType.ReferButton, refButton,
						DialogResult.None, condition.CodeSetCodeText);
					selectedCode = this.OnCodeSetClickReferButtonBumon(pelrinixProxy, e).emsb_kbn;
					break;
				case KomokuID_Cond.SyuTantou:
					e = new RefDataEventArgs(KomokuID.Tanto, RefDataEventArgs.ClickControlType.ReferButton, refButton,
						DialogResult.None, condition.CodeSetCodeText);
					selectedCode = this.OnCodeSetClickReferButtonTanto(pelrinixProxy, e).emst_kbn;
					break;
				case KomokuID_Cond.ShiresakiKubun1:
					e = new RefDataEventArgs(KomokuID.ShiresakiKubun1, RefDataEventArgs.ClickControlType.ReferButton,
						refButton, DialogResult.None, condition.CodeSetCodeText);
					selectedCode = this.OnCodeSetClickReferButtonKubun(pelrinixProxy, e, EmsId.ShiresakiKubun1).ems_kbn;
					break;
				case KomokuID_Cond.ShiresakiKubun2:
					e = new RefDataEventArgs(KomokuID.ShiresakiKubun2, RefDataEventArgs.ClickControlType.ReferButton,
						refButton, DialogResult.None, condition.CodeSetCodeText);
					selectedCode = this.OnCodeSetClickReferButtonKubun(pelrinixProxy, e, EmsId.ShiresakiKubun2).ems_kbn;
					break;
				case KomokuID_Cond.ShiresakiKubun3:
					e = new RefDataEventArgs(KomokuID.ShiresakiKubun3, RefDataEventArgs.ClickControlType.ReferButton,
						refButton, DialogResult.None, condition.CodeSetCodeText);
					selectedCode = this.OnCodeSetClickReferButtonKubun(pelrinixProxy, e, EmsId.ShiresakiKubun3).ems_kbn;
					break;
				case KomokuID_Cond.ShiresakiKubun4:
					e = new RefDataEventArgs(KomokuID.ShiresakiKubun4, RefDataEventArgs.ClickControlType.ReferButton,
						refButton, DialogResult.None, condition.CodeSetCodeText);
					selectedCode = this.OnCodeSetClickReferButtonKubun(pelrinixProxy, e, EmsId.ShiresakiKubun4).ems_kbn;
					break;
				case KomokuID_Cond.ShiresakiKubun5:
					e = new RefDataEventArgs(KomokuID.ShiresakiKubun5, RefDataEventArgs.ClickControlType.ReferButton,
						refButton, DialogResult.None, condition.CodeSetCodeText);
					selectedCode = this.OnCodeSetClickReferButtonKubun(pelrinixProxy, e, EmsId.ShiresakiKubun5).ems_kbn;
					break;
			}
			return selectedCode;
		}

		#endregion

		#region コード

		#region 支払先コード
		/// <summary>
        /// RangeCodeSetShire.FromReferButtonをクリックしたときの処理(独自処理をしない)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetShire_ClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sender is the range control. Its From button anchors the lookup, and the current
            // From text is the initial code.
            Control refButton = ((TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet)sender).FromReferButton;
            RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.Shiresaki,
                RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, RangeCodeSetShire.FromCodeText);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(
                this.ReportController.SysInfo, this.ReportController.ClientInfo);
            BESakuinRms shiresaki = this.OnCodeSetClickReferButtonShiharai(pelrinixRefDialog, refDataEventArgs);
            // On cancel the search returns a new, empty entity, so the range end is left as it is
            // and the click is cancelled.
            if (!PelrinixStringTool.IsNullOrEmpty(shiresaki.ShiresakiCode))
            {
                this.RangeCodeSetShire.FromCodeText = shiresaki.ShiresakiCode;
            }
            else
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// RangeCodeSetShire.ToReferButtonをクリックしたときの処理(独自処理をしない)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetShire_ClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Mirrors the From handler for the range end, using the To button and the To text.
            Control refButton = ((TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet)sender).ToReferButton;
            RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.Shiresaki,
                RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, RangeCodeSetShire.ToCodeText);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(
                this.ReportController.SysInfo, this.ReportController.ClientInfo);
            BESakuinRms shiresaki = this.OnCodeSetClickReferButtonShiharai(pelrinixRefDialog, refDataEventArgs);
            if (!PelrinixStringTool.IsNullOrEmpty(shiresaki.ShiresakiCode))
            {
                this.RangeCodeSetShire.ToCodeText = shiresaki.ShiresakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region 主担当部門コード
        private void CodeSetSBumon_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Anchors the department lookup at the sender's reference button, using the current
            // code as the initial value.
            Control refButton = ((TormetoCodeSet)sender).ReferButton;

            RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.Bumon,
                RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, this.CodeSetSBumon.CodeText);

            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(
                this.ReportController.SysInfo, this.ReportController.ClientInfo);

            BEEMSB emsb = this.OnCodeSetClickReferButtonBumon(pelrinixRefDialog, refDataEventArgs);
            // Only code and name are set here; CurrentCondition.Syubumon and m_BumonMei stay
            // unchanged. If CodeTextValidating2 runs later, the code differs from the stored one
            // and is looked up again.
            if (!PelrinixStringTool.IsNullOrEmpty(emsb.emsb_kbn.ToString()))
            {
                this.CodeSetSBumon.CodeText = emsb.emsb_kbn;
                this.CodeSetSBumon.NameText = emsb.emsb_str;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region 支払締日
        private void CodeSetShimebi_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The closing-day lookup starts with no initial code.
            Control refButton = ((TormetoCodeSet)sender).ReferButton;

            RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.Shimebi,
                RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, string.Empty);

            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(
                this.ReportController.SysInfo, this.ReportController.ClientInfo);

            PelrinixRefResult<BESMB> target = this.OnCodeSetClickReferButtonShimebi(pelrinixRefDialog, refDataEventArgs);
            // After a successful pick, UpdateSeisanKikan enables the period controls and loads the
            // stored period from entry 0. The code is shown unformatted until the next redraw.
            if (target != null && target.DialogStatus != DialogResult.Cancel)
            {
                this.CodeSetShimebi.CodeText = target.Target.smb_smb.ToString();
                this.CodeSetShimebi.NameText = target.Target.smb_mei;
                this.UpdateSeisanKikan();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Picks a period from the closing history of the current closing day. The stored
        /// closing-day code must be nonzero, and the text in CodeSetShimebi is parsed as that day.
        /// </summary>
        private void ButtonSelectTerm_Click(object sender, EventArgs e)
        {
            // 締日コードのチェック

            if (this.ReportController.ConditionCollection[0].ShimebiCode == 0)
            {
                TormetoMessageBox.ShowExclamation(this,
                    "締日を入力してください。",
                    this.ReportController.MainForm.Text);
                this.CodeSetShimebi.Focus();
                return;
            }

            Control refButton = (Control)sender;
            RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.Shimebi,
                RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, string.Empty);

            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(
                this.ReportController.SysInfo, this.ReportController.ClientInfo);

            BESMBR smbr = this.OnCodeSetClickReferButtonShimebiRireki(
                pelrinixRefDialog, refDataEventArgs, Int16.Parse(this.CodeSetShimebi.CodeText));
            // Only an OK result fills the range; any other result leaves the dates unchanged.
            if (refDataEventArgs.DialogResult == DialogResult.OK)
            {
                this.RangeDate.FromIntDate = smbr.smbr_sseiymd;
                this.RangeDate.ToIntDate = smbr.smbr_eseiymd;
                // Moves focus forward to the next tab stop, including nested controls and wrapping
                // around.
                this.SelectNextControl((Control)(sender), true, true, true, true);
            }
        }

        #endregion

        #region 仕入先区分
        /// <summary>
        /// The lookup searches the master of the kind chosen in the combo, starting from the
        /// current code.
        /// </summary>
        private void CodeSetShiresakiKubun_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(
                this.ReportController.SysInfo, this.ReportController.ClientInfo);

            PelrinixRefResult<BEEMS> result = pelrinixRefDialog.ShowEms(
                this, this.CodeSetShiresakiKubun.ReferButton,
                this.GetComboKomokuID(this.LabeledComboBoxShiresakiKubun.SelectedIndex).ToEmsId(),
                this.CodeSetShiresakiKubun.CodeText);

            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the code already entered returns without changing the name and without
                // cancelling.
                if (this.CodeSetShiresakiKubun.CodeText == result.Target.ems_kbn)
                {
                    return;
                }
                this.CodeSetShiresakiKubun.CodeText = result.Target.ems_kbn;
                this.CodeSetShiresakiKubun.NameText = result.Target.ems_str;
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 条件検索項目
        /// <summary>
		/// 項目範囲FROMの参考ボタンをクリックしときの処理（独自処理をしない）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントデータ</param>
		private void SearchConditionCollection_RangeCodeSetClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The sender is one search row. Its From reference button anchors the lookup started
			// by GetSearchConditionCollectionText.
			PelrinixSearchCondition collection = (PelrinixSearchCondition)sender;
			string selectedCode = string.Empty;
			selectedCode = GetSearchConditionCollectionText(collection, collection.RangeCodeFromReferButton);

			// An empty result covers a cancelled lookup and rows whose item has no lookup; either
			// way the click is cancelled.
			if ( !PelrinixStringTool.IsNullOrEmpty( selectedCode ) )
			{
				collection.RangeCodeFromCodeText = selectedCode;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 項目範囲TOの参考ボタンをクリックしときの処理（独自処理をしない）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントデータ</param>
		private void SearchConditionCollection_RangeCodeSetClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Mirrors the From handler for the To side of the row.
            PelrinixSearchCondition collection = (PelrinixSearchCondition)sender;
			string selectedCode = string.Empty;
			selectedCode = GetSearchConditionCollectionText(collection, collection.RangeCodeToReferButton);

			if ( !PelrinixStringTool.IsNullOrEmpty( selectedCode ) )
			{
				collection.RangeCodeToCodeText = selectedCode;
			}else
			{
				e.Cancel = true;
			}
		}
		#endregion

		#region コード個別
		private void RangeCodeSetKobetsu_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Shared by all twelve boxes; the sender is the clicked box, and the lookup starts
			// with no initial code.
			TormetoCodeSet codeSet = (TormetoCodeSet)sender;

			RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.Shiresaki,
				RefDataEventArgs.ClickControlType.ReferButton, codeSet.ReferButton, DialogResult.None, string.Empty);

            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(
                this.ReportController.SysInfo, this.ReportController.ClientInfo);

            // The payee-only box is read at click time, choosing between the payee and supplier
            // lookups.
            BESakuinRms rms = ( this.CheckBoxOnlyShiharai.Checked ?
                this.OnCodeSetClickReferButtonShiharai(pelrinixRefDialog, refDataEventArgs) :
                this.OnCodeSetClickReferButtonShire(pelrinixRefDialog, refDataEventArgs) );
			if ( !PelrinixStringTool.IsNullOrEmpty(rms.ShiresakiCode))
			{
				codeSet.CodeText = rms.ShiresakiCode;
			}else
			{
				e.Cancel = true;
			}
		}
		#endregion

		#region コードバリデート
		private void CodeSetShimebi_CodeTextValidating2(object sender, ValidatingEventArgs e)
		{

            // The designer allows digits only, at most 2, so short.Parse sees up to two digits;
            // empty text counts as 0.
            string CodeText = this.CodeSetShimebi.CodeText.Trim();
            short iShimebi = string.IsNullOrEmpty(CodeText) ? (short)0 : short.Parse(CodeText);

            // A nonzero code equal to the stored one needs no lookup; its stored name is restored
            // and validation is switched off.
            if (this.ReportController.CurrentCondition.ShimebiCode == iShimebi && iShimebi != 0)
            {
                CodeSetShimebi.NameText = this.ReportController.CurrentCondition.ShimebiName;
                this.IsValidate = false;
                return;
            }

            if (this.IsValidate)
            {
                // The flag is cleared at once, so one forward move triggers at most one round of
                // checks.
                this.IsValidate = false;

                // 未入力
                if (string.IsNullOrEmpty(CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, "締日が未入力です。", this.ReportController.MainForm.Text);
                    e.Cancel = true;

                    // The previous stored code is restored as two digits (5 becomes "05"), or the
                    // box is emptied when nothing is stored.
                    if (this.ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        this.CodeSetShimebi.CodeText = String.Format("{0:00}",
                            this.ReportController.CurrentCondition.ShimebiCode);
                    }
                    else
                    {
                        this.CodeSetShimebi.CodeText = "";
                    }
                    return;
                }

                // "00" passes the empty check but parses to 0, so it gets its own message.
                if (iShimebi == 0)
                {
                    TormetoMessageBox.ShowExclamation(this, "締日00コードは入力できません。", this.ReportController.MainForm.Text);
                    e.Cancel = true;

                    if (this.ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        this.CodeSetShimebi.CodeText = String.Format("{0:00}",
                            this.ReportController.CurrentCondition.ShimebiCode);
                    }
                    else
                    {
                        this.CodeSetShimebi.CodeText = "";
                    }
                    return;
                }


                // The master check with its second argument true; on failure the move is cancelled
                // and the previous code is restored.
                if (!this.ReportController.GetSmb(iShimebi, true))
                {
                    e.Cancel = true;

                    if (this.ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        this.CodeSetShimebi.CodeText = String.Format("{0:00}",
                            this.ReportController.CurrentCondition.ShimebiCode);
                    }
                    else
                    {
                        this.CodeSetShimebi.CodeText = "";
                    }
                    return;
                }
            }
            else
            {
                // On a backward move the check runs with false and never cancels. On failure the
                // previous code and name are restored silently, and focus may still leave.
                if (!this.ReportController.GetSmb(iShimebi, false))
                {
                    if (this.ReportController.CurrentCondition.ShimebiCode != 0)
                    {
                        this.CodeSetShimebi.CodeText = String.Format("{0:00}",
                            this.ReportController.CurrentCondition.ShimebiCode);
                        this.CodeSetShimebi.NameText =
                            this.ReportController.CurrentCondition.ShimebiName;
                    }
                    else
                    {
                        this.CodeSetShimebi.CodeText = "";
                    }
                    return;
                }
            }

            // Redraws from ConditionCollection[0], so the code and name shown come from the stored
            // condition, not from the typed text.
            this.UpdateSeisanShimebi();   

        }

        /// <summary>
        /// Treats empty and zero alike: it shows a message, clears the stored closing day and
        /// disables the period controls. Otherwise it checks the master and redraws the closing day
        /// on success.
        /// </summary>
        private bool ValidateCodeSetSmb()
		{
            string CodeText = this.CodeSetShimebi.CodeText.Trim();
            short iShimebi = PelrinixStringTool.IsNullOrEmpty(CodeText) ? (short)0 : Int16.Parse(CodeText);
			// 共通コントロールのチェックより、締日の必須チェックのみを行う。
			if(PelrinixStringTool.IsNullOrEmpty(CodeText)
				|| iShimebi == 0 )
			{
                TormetoMessageBox.ShowExclamation(this, "締日が未入力です。",
					this.ReportController.MainForm.Text);
                this.CodeSetShimebi.CodeText = "";
                this.ReportController.ConditionCollection[0].ShimebiCode = 0;
                this.ButtonSelectTerm.Enabled = false;
                this.RangeDate.Enabled = false;
				return false;
			}
	        if ( !this.ReportController.GetSmb(iShimebi, true))
		    {
			    return false;
		    }
            this.UpdateSeisanShimebi();
			return true;
		}

        /// <summary>
        /// Stored code 0 clears the box and disables the period controls. Otherwise the code is
        /// shown as two digits ("{0:00}", so 12 stays "12"), followed by the name and the stored
        /// period.
        /// </summary>
        private void UpdateSeisanShimebi()
        {
            // 精算締日
            if (this.ReportController.ConditionCollection[0].ShimebiCode == 0)
            {
                this.RangeDate.Enabled = false;
                this.ButtonSelectTerm.Enabled = false;
                this.CodeSetShimebi.CodeText = string.Empty;
                this.CodeSetShimebi.NameText = string.Empty;
            }
            else
            {
                this.CodeSetShimebi.CodeText =
                    String.Format("{0:00}", this.ReportController.ConditionCollection[0].ShimebiCode);
                this.CodeSetShimebi.NameText = this.ReportController.ConditionCollection[0].ShimebiName;
                this.UpdateSeisanKikan();
            }
        }

        /// <summary>
        /// Keys on the box text rather than the stored code. With text present, it enables the
        /// controls and loads SeisanKikanFrom and SeisanKikanTo from entry 0.
        /// </summary>
        private void UpdateSeisanKikan()
        {
            if (string.IsNullOrEmpty(this.CodeSetShimebi.CodeText))
            {
                this.RangeDate.Enabled = false;
                this.ButtonSelectTerm.Enabled = false;
                this.CodeSetShimebi.CodeText = string.Empty;
                this.CodeSetShimebi.NameText = string.Empty;
            }
            else
            {
                this.RangeDate.Enabled = true;
                this.ButtonSelectTerm.Enabled = true;
                this.RangeDate.FromIntDate = this.ReportController.ConditionCollection[0].SeisanKikanFrom;
                this.RangeDate.ToIntDate = this.ReportController.ConditionCollection[0].SeisanKikanTo;
            }
        }

		/// <summary>
		/// 部門コードのTextが変更されたときの処理（独自検証が共通検証にプラスされる）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントデータ</param>
		private void CodeSetSBumon_CodeTextValidating2(object sender, ValidatingEventArgs e)
		{
            // Only trailing blanks are trimmed. An empty code clears the stored department and the
            // cached name, and it never cancels.
            string newValue = this.CodeSetSBumon.CodeText.TrimEnd();

            if (newValue == string.Empty)
            {
                this.ReportController.CurrentCondition.Syubumon = string.Empty;
                this.CodeSetSBumon.NameText = string.Empty;
                this.m_BumonMei = string.Empty;
                this.IsValidate = false;
                return;
            }
            else if (this.ReportController.CurrentCondition.Syubumon == newValue)
            {
                // An unchanged code restores the cached name without a master lookup.
                this.CodeSetSBumon.NameText = this.m_BumonMei;
                this.IsValidate = false;
                return;
            }

            // 値が変更されている場合のみ検証する
            if (!this.ValidateCodeSetSyubumon(newValue) && this.IsValidate)
            {
                // A failed lookup keeps focus only when moving forward. IsValidate is cleared on
                // every path through this handler.
                e.Cancel = true;
            }

            this.IsValidate = false;
        }

		/// <summary>
		/// 主担当部門コード検証
		/// </summary>
		/// <returns>検証結果</returns>
		private bool ValidateCodeSetSyubumon(string newValue)
		{
			// The lookup receives IsValidate unchanged. On failure, a stored code equal to the
			// failed input is dropped, and the box shows the stored code: stored "001" with typed
			// "999" shows "001" again, while stored "999" empties both.
			BEMasterBumon bumon
				= this.ReportController.GetBumon(newValue, this.IsValidate);
			if ( bumon == null )
			{
				if ( this.ReportController.CurrentCondition.Syubumon != null )
				{
					if ( newValue == this.ReportController.CurrentCondition.Syubumon )
					{
						this.ReportController.CurrentCondition.Syubumon = string.Empty;
					}

					this.CodeSetSBumon.CodeText = this.ReportController.CurrentCondition.Syubumon;
				}
				return false;
			}
			// On success the master's own BumonCode is stored and shown, replacing the typed text,
			// and its name is cached for the unchanged-code shortcut.
			this.ReportController.CurrentCondition.Syubumon = bumon.BumonCode;
			this.CodeSetSBumon.CodeText = bumon.BumonCode;
			this.m_BumonMei = bumon.BumonMei;
			this.CodeSetSBumon.NameText = bumon.BumonMei;
			return true;
		}
        #endregion

        #region 仕入先区分

        /// <summary>
        /// 仕入先区分コンボボックスの選択が変更されたときに発生します。
        /// </summary>
        /// <param name="sender">イベント送信者。</param>
        /// <param name="e">イベントデータ。</param>
        private void LabeledComboBoxShiresakiKubun_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real index change clears the code, name, stored kubun and cached name.
            // Setting the same index, as InitializeFormItemValues does, keeps them.
            if (this.m_SelectedIndexShiresakiKubun != this.LabeledComboBoxShiresakiKubun.SelectedIndex)
            {
                this.m_SelectedIndexShiresakiKubun = this.LabeledComboBoxShiresakiKubun.SelectedIndex;
                this.CodeSetShiresakiKubun.CodeText = string.Empty;
                this.CodeSetShiresakiKubun.NameText = string.Empty;
                this.ReportController.CurrentCondition.ShiresakiKubun = string.Empty;
                this.m_ShiresakiKubunMei = string.Empty;
            }
        }

        /// <summary>
		/// 仕入先区分コードのTextが変更されたときの処理
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントデータ</param>
        private void CodeSetShiresakiKubun_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Only trailing blanks are trimmed. An empty code clears the stored kubun, the box,
            // the name and the cache, and it never cancels.
            string newValue = this.CodeSetShiresakiKubun.CodeText.TrimEnd();

            if (string.IsNullOrEmpty(newValue))
            {
                this.ReportController.CurrentCondition.ShiresakiKubun = string.Empty;
                this.CodeSetShiresakiKubun.CodeText = string.Empty;
                this.CodeSetShiresakiKubun.NameText = string.Empty;
                this.m_ShiresakiKubunMei = string.Empty;
                this.IsValidate = false;
                return;
            }
            else if (newValue == this.ReportController.CurrentCondition.ShiresakiKubun
                && this.LabeledComboBoxShiresakiKubun.SelectedIndex
                == this.GetComboIndex(this.ReportController.CurrentCondition.SelectedShiresakiKubun))
            {
                // The shortcut needs both the same code and the same kubun kind in the combo, so
                // the same code under a different kind is looked up again.
                this.CodeSetShiresakiKubun.NameText = this.m_ShiresakiKubunMei;
                this.IsValidate = false;
                return;
            }

            // 値が変更されている場合のみ検証する
            if (!this.ValidateCodeSetShiresakiKubun(newValue) && this.IsValidate)
            {
                // A failed lookup keeps focus only when moving forward; IsValidate is cleared on
                // every path.
                e.Cancel = true;
            }

            this.IsValidate = false;
        }

		/// <summary>
		/// 仕入先区分コード検証
		/// </summary>
		/// <returns>検証結果</returns>
		private bool ValidateCodeSetShiresakiKubun(string newValue)
		{
			// Same logic as the department check, but the lookup searches the master of the kind
			// chosen in the combo, and the cache is m_ShiresakiKubunMei.
			BEEMS kubun
				= this.ReportController.GetShiresakiKubun(newValue,
                    this.GetComboKomokuID(this.LabeledComboBoxShiresakiKubun.SelectedIndex).ToEmsId(), this.IsValidate);
			if ( kubun == null )
			{
				if ( this.ReportController.CurrentCondition.ShiresakiKubun != null )
				{
					if ( newValue == this.ReportController.CurrentCondition.ShiresakiKubun )
					{
						this.ReportController.CurrentCondition.ShiresakiKubun = string.Empty;
					}

					this.CodeSetShiresakiKubun.CodeText = this.ReportController.CurrentCondition.ShiresakiKubun;
				}
				return false;
			}
			this.ReportController.CurrentCondition.ShiresakiKubun = kubun.ems_kbn;
			this.CodeSetShiresakiKubun.CodeText = kubun.ems_kbn;
			this.m_ShiresakiKubunMei = kubun.ems_str;
            this.CodeSetShiresakiKubun.NameText = kubun.ems_str;
			return true;
		}
		#endregion

		#endregion

		#region ボタン
		private void ClearShiresakiButton_Click(object sender, EventArgs e)
		{
			// ToList materializes the twelve boxes before each code is blanked. Entry 1 keeps the
			// old codes until RetrieveFormItemValues runs.
			this.ShiresakiKobetsuCodeSets.ToList()
				.ForEach(target => target.CodeText = string.Empty);
		}
		#endregion
		#endregion
		#region 他クラスメソッド

		/// <summary>
		/// 仕入先区分の項目ＩＤからコンボボックスのインデックスを取得します。
		/// </summary>
		/// <param name="komokuId">項目ＩＤ。</param>
		/// <returns>コンボボックスのインデックス。該当しない場合は-1。</returns>
		private int GetComboIndex(KomokuID komokuId)
		{
			// Maps ShiresakiKubun1–5 to combo index 0–4, and any other id to −1 (no selection). It
			// is the inverse of GetComboKomokuID for these five ids.
			switch (komokuId)
			{
				case KomokuID.ShiresakiKubun1:
					return 0;
				case KomokuID.ShiresakiKubun2:
					return 1;
				case KomokuID.ShiresakiKubun3:
					return 2;
				case KomokuID.ShiresakiKubun4:
					return 3;
				case KomokuID.ShiresakiKubun5:
					return 4;
				default:
					return -1;
			}
		}

		/// <summary>
		/// コンボボックスのインデックスから仕入先区分の項目ＩＤを取得します。
		/// </summary>
		/// <param name="selectedIndex">コンボボックスのインデックス。</param>
		/// <returns>項目ＩＤ。</returns>
		private KomokuID GetComboKomokuID(int selectedIndex)
		{
			// Maps combo index 0–4 to ShiresakiKubun1–5; −1 or any other index gives
			// KomokuID.None.
			switch (selectedIndex)
			{
				case 0:
					return KomokuID.ShiresakiKubun1;
				case 1:
					return KomokuID.ShiresakiKubun2;
				case 2:
					return KomokuID.ShiresakiKubun3;
				case 3:
					return KomokuID.ShiresakiKubun4;
				case 4:
					return KomokuID.ShiresakiKubun5;
				default:
					return KomokuID.None;
			}
		}
		#endregion
        #region デザイナで生成されたコード
        /// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit dispose; the base dispose
			// always runs afterwards.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
        {
            this.LabeledListBoxOutputCondition = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeCodeSetShire = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.CheckBoxIsPrintedShiharai = new TORMETO.Controls.TormetoCheckBox();
            this.CodeSetSBumon = new TORMETO.Controls.TormetoCodeSet();
            this.ButtonSelectTerm = new TORMETO.Controls.TormetoButton();
            this.CodeSetShimebi = new TORMETO.Controls.TormetoCodeSet();
            this.FlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineShiresakiKubun = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxShiresakiKubun = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CodeSetShiresakiKubun = new TORMETO.Controls.TormetoCodeSet();
            this.FlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxOnlyShiharai = new TORMETO.Controls.TormetoCheckBox();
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
            this.ClearShiresakiButton = new TORMETO.Controls.TormetoButton();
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
            // UserControlOutputCategory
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
            this.RadioOutputType.Size = new System.Drawing.Size(561, 39);
            this.ButtonOK.Location = new System.Drawing.Point(327, 479);
            this.ButtonCancel.Location = new System.Drawing.Point(423, 479);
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
            "精算済の仕入先",
            "特定の仕入先"});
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
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Default;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.DirectInput = false;
            this.RangeDate.EmptyIfDisabled = true;
            this.FlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.LabeledLineVisible = true;
            this.RangeDate.Location = new System.Drawing.Point(0, 55);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "精算期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.ShowCalendar = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 40);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.TabStop = false;
            // 
            // RangeCodeSetShire
            // 
            this.RangeCodeSetShire.AutoTextSize = false;
            this.RangeCodeSetShire.ClientProcess = null;
            this.RangeCodeSetShire.FillZeroFlag = true;
            this.FlowLayoutPanel1.SetFlowBreak(this.RangeCodeSetShire, true);
            this.RangeCodeSetShire.LabeledLineVisible = true;
            this.RangeCodeSetShire.LimitLength = 13;
            this.RangeCodeSetShire.Location = new System.Drawing.Point(0, 180);
            this.RangeCodeSetShire.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeCodeSetShire.MaxCodeLength = 15;
            this.RangeCodeSetShire.MaxNameLength = 0;
            this.RangeCodeSetShire.Name = "RangeCodeSetShire";
            this.RangeCodeSetShire.NameTextBackColor = System.Drawing.Color.Transparent;
            this.RangeCodeSetShire.RangeGroupBoxText = "仕入先コード(&M)";
            this.RangeCodeSetShire.RangeGroupBoxVisible = false;
            this.RangeCodeSetShire.Size = new System.Drawing.Size(422, 44);
            this.RangeCodeSetShire.TabIndex = 7;
            this.RangeCodeSetShire.TextBackColor = System.Drawing.Color.Transparent;
            this.RangeCodeSetShire.TrimEndMode = true;
            this.RangeCodeSetShire.TrimStartMode = true;
            this.RangeCodeSetShire.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetShire_ClickFromReferButton2);
            this.RangeCodeSetShire.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetShire_ClickToReferButton2);
            // 
            // CheckBoxIsPrintedShiharai
            // 
            this.FlowLayoutPanel1.SetFlowBreak(this.CheckBoxIsPrintedShiharai, true);
            this.CheckBoxIsPrintedShiharai.Location = new System.Drawing.Point(6, 223);
            this.CheckBoxIsPrintedShiharai.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxIsPrintedShiharai.MaxTextLength = 50;
            this.CheckBoxIsPrintedShiharai.Name = "CheckBoxIsPrintedShiharai";
            this.CheckBoxIsPrintedShiharai.Size = new System.Drawing.Size(300, 20);
            this.CheckBoxIsPrintedShiharai.TabIndex = 8;
            this.CheckBoxIsPrintedShiharai.Text = "支払明細書を出力した仕入先を対象とする(&Q)";
            this.CheckBoxIsPrintedShiharai.UseVisualStyleBackColor = true;
            // 
            // CodeSetSBumon
            // 
            this.CodeSetSBumon.AutoTextSize = false;
            this.CodeSetSBumon.ClientProcess = null;
            this.CodeSetSBumon.FillZeroFlag = true;
            this.CodeSetSBumon.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetSBumon.Size = new System.Drawing.Size(422, 48);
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
            this.CodeSetShimebi.AutoTextSize = false;
            this.CodeSetShimebi.ClientProcess = null;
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
            this.CodeSetShimebi.Size = new System.Drawing.Size(422, 50);
            this.CodeSetShimebi.TabIndex = 0;
            this.CodeSetShimebi.Text = "支払締日(&J)";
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
            this.FlowLayoutPanel1.Controls.Add(this.LabeledLineShiresakiKubun);
            this.FlowLayoutPanel1.Controls.Add(this.LabeledComboBoxShiresakiKubun);
            this.FlowLayoutPanel1.Controls.Add(this.CodeSetShiresakiKubun);
            this.FlowLayoutPanel1.Controls.Add(this.RangeCodeSetShire);
            this.FlowLayoutPanel1.Controls.Add(this.CheckBoxIsPrintedShiharai);
            this.FlowLayoutPanel1.Location = new System.Drawing.Point(127, 62);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new System.Drawing.Size(445, 298);
            this.FlowLayoutPanel1.TabIndex = 2;
            // 
            // LabeledLineShiresakiKubun
            // 
            this.FlowLayoutPanel1.SetFlowBreak(this.LabeledLineShiresakiKubun, true);
            this.LabeledLineShiresakiKubun.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineShiresakiKubun.Location = new System.Drawing.Point(0, 174);
            this.LabeledLineShiresakiKubun.Name = "LabeledLineShiresakiKubun";
            this.LabeledLineShiresakiKubun.Size = new System.Drawing.Size(422, 20);
            this.LabeledLineShiresakiKubun.TabIndex = 4;
            this.LabeledLineShiresakiKubun.Text = "仕入先区分(&N)";
            this.LabeledLineShiresakiKubun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxShiresakiKubun
            // 
            this.LabeledComboBoxShiresakiKubun.ClientProcess = null;
            this.LabeledComboBoxShiresakiKubun.DropDownWidth = 90;
            this.LabeledComboBoxShiresakiKubun.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxShiresakiKubun.LabelText = "ComboBox";
            this.LabeledComboBoxShiresakiKubun.Location = new System.Drawing.Point(6, 194);
            this.LabeledComboBoxShiresakiKubun.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxShiresakiKubun.MaxLabelLength = 0;
            this.LabeledComboBoxShiresakiKubun.MaxTextLength = 15;
            this.LabeledComboBoxShiresakiKubun.Name = "LabeledComboBoxShiresakiKubun";
            this.LabeledComboBoxShiresakiKubun.SelectedIndex = -1;
            this.LabeledComboBoxShiresakiKubun.SelectedItem = null;
            this.LabeledComboBoxShiresakiKubun.SelectedText = "";
            this.LabeledComboBoxShiresakiKubun.SelectedValue = null;
            this.LabeledComboBoxShiresakiKubun.Size = new System.Drawing.Size(90, 20);
            this.LabeledComboBoxShiresakiKubun.TabIndex = 5;
            this.LabeledComboBoxShiresakiKubun.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxShiresakiKubun_SelectedIndexChanged);
            // 
            // CodeSetShiresakiKubun
            // 
            this.CodeSetShiresakiKubun.AutoTextSize = false;
            this.CodeSetShiresakiKubun.AutoTopMargin = false;
            this.CodeSetShiresakiKubun.ClientProcess = null;
            this.CodeSetShiresakiKubun.FillZeroFlag = true;
            this.CodeSetShiresakiKubun.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
            this.FlowLayoutPanel1.SetFlowBreak(this.CodeSetShiresakiKubun, true);
            this.CodeSetShiresakiKubun.GroupBoxVisible = false;
            this.CodeSetShiresakiKubun.Location = new System.Drawing.Point(95, 194);
            this.CodeSetShiresakiKubun.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.CodeSetShiresakiKubun.MaxCodeLength = 8;
            this.CodeSetShiresakiKubun.MaxLabelLength = 0;
            this.CodeSetShiresakiKubun.MaxNameLength = 32;
            this.CodeSetShiresakiKubun.Name = "CodeSetShiresakiKubun";
            this.CodeSetShiresakiKubun.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetShiresakiKubun.Size = new System.Drawing.Size(267, 22);
            this.CodeSetShiresakiKubun.TabIndex = 6;
            this.CodeSetShiresakiKubun.Text = "CodeSetShiresakiKubun";
            this.CodeSetShiresakiKubun.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetShiresakiKubun.TrimEndMode = true;
            this.CodeSetShiresakiKubun.TrimStartMode = true;
            this.CodeSetShiresakiKubun.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetShiresakiKubun_ClickReferButton2);
            this.CodeSetShiresakiKubun.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetShiresakiKubun_CodeTextValidating2);
            // 
            // FlowLayoutPanel2
            // 
            this.FlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.FlowLayoutPanel2.Controls.Add(this.CheckBoxOnlyShiharai);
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
            this.FlowLayoutPanel2.Controls.Add(this.ClearShiresakiButton);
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
            // CheckBoxOnlyShiharai
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.CheckBoxOnlyShiharai, true);
            this.CheckBoxOnlyShiharai.Location = new System.Drawing.Point(6, 20);
            this.CheckBoxOnlyShiharai.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxOnlyShiharai.MaxTextLength = 30;
            this.CheckBoxOnlyShiharai.Name = "CheckBoxOnlyShiharai";
            this.CheckBoxOnlyShiharai.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxOnlyShiharai.TabIndex = 1;
            this.CheckBoxOnlyShiharai.Text = "支払先のみを出力する(&J)";
            this.CheckBoxOnlyShiharai.UseVisualStyleBackColor = true;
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
            this.tormetoLabeledLine12.Size = new System.Drawing.Size(446, 20);
            this.tormetoLabeledLine12.TabIndex = 3;
            this.tormetoLabeledLine12.Text = "仕入先コード個別(&Y)";
            this.tormetoLabeledLine12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetKobetsu1
            // 
            this.CodeSetKobetsu1.AutoTopMargin = false;
            this.CodeSetKobetsu1.ClientProcess = null;
            this.CodeSetKobetsu1.FillZeroFlag = true;
            this.CodeSetKobetsu1.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu2.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu3.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu4.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu5.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu6.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu7.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu8.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu9.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu10.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu11.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            this.CodeSetKobetsu12.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndDash;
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
            // ClearShiresakiButton
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.ClearShiresakiButton, true);
            this.ClearShiresakiButton.Location = new System.Drawing.Point(0, 154);
            this.ClearShiresakiButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ClearShiresakiButton.MaxTextLength = 16;
            this.ClearShiresakiButton.Name = "ClearShiresakiButton";
            this.ClearShiresakiButton.Size = new System.Drawing.Size(96, 22);
            this.ClearShiresakiButton.TabIndex = 23;
            this.ClearShiresakiButton.TabStop = false;
            this.ClearShiresakiButton.Text = "全仕入先消去(&X)";
            this.ClearShiresakiButton.UseVisualStyleBackColor = true;
            this.ClearShiresakiButton.Click += new System.EventHandler(this.ClearShiresakiButton_Click);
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
            this.tormetoFlowLayoutPanel1.TabIndex = 5;
            // 
            // MultiRadioButtonSealType
            // 
            this.MultiRadioButtonSealType.AutoTextSize = false;
            this.MultiRadioButtonSealType.BindingEntity = null;
            this.MultiRadioButtonSealType.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButtonSealType, true);
            this.MultiRadioButtonSealType.ItemList.Add(
                new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "24[4×6]面<連続>", 20, ""));
            this.MultiRadioButtonSealType.ItemList.Add(
                new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "12[2×6]面<連続>", 20, ""));
            this.MultiRadioButtonSealType.ItemList.Add(
                new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "12[2×6]面<単票>", 20, ""));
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
            this.MultiCheckBoxTan.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "先方担当者名", 16, ""));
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
            this.Text = "S5300ConditionDialog";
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
		#endregion
	}
}
