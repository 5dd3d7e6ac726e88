/*
 * One search-condition line: a dropdown of SearchConditionItem objects and several editors, of
 * which only the group matching the item's DisplayType is shown. Changing the item runs
 * OnSelectedItemChanged. It switches visibility, empties every editor, lets the item set up the
 * line through item.Initialize(this), and finally raises SelectedItemChanged. Refer clicks on the
 * code range are raised again with this line as sender, so one handler can serve many lines. The
 * pass-through properties let the item and outside code set code, text and date options without
 * reaching into the inner controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.Code;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件の１行です。左の一覧で項目（SearchConditionItem）を選ぶと、その項目の入力欄（コードの範囲、文字列、
    /// 文字列の範囲、日付の範囲）を右に表示します。参照ボタンを押すと、この行を sender にしてイベントを起こします。
    /// </summary>
    public partial class PelrinixSearchCondition : UserControl
    {
        /// <summary>
        /// Items are chosen from a fixed list because DropDownList blocks typed entries.
        /// </summary>
        private readonly TormetoComboBox m_Combo = new TormetoComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        /// <summary>
        /// Every editor starts hidden, and OnSelectedItemChanged decides which ones to show.
        /// </summary>
        private readonly PelrinixRangeCodeSet m_RangeCode = new PelrinixRangeCodeSet() { Visible = false };
        private readonly TormetoTextBox m_TextBox = new TormetoTextBox() { Visible = false, Width = 200 };
        private readonly TormetoTextBox m_RangeTextFrom = new TormetoTextBox() { Visible = false, Width = 150 };
        /// <summary>
        /// The mark is shown only with the two range text boxes, between start and end.
        /// </summary>
        private readonly System.Windows.Forms.Label m_RangeTextMark = new System.Windows.Forms.Label() { Visible = false, Text = "～", AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };
        private readonly TormetoTextBox m_RangeTextTo = new TormetoTextBox() { Visible = false, Width = 150 };
        private readonly TormetoRangeDate m_RangeDate = new TormetoRangeDate() { Visible = false };
        /// <summary>
        /// WrapContents is off, so the dropdown and the visible editor always stay on one line.
        /// </summary>
        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel() { Dock = DockStyle.Fill, WrapContents = false, AutoSize = true };

        /// <summary>コンストラクタ</summary>
        public PelrinixSearchCondition()
        {
            // The order here is the left-to-right order on screen, with the dropdown first.
            this.m_Panel.Controls.AddRange(new Control[] { this.m_Combo, this.m_RangeCode, this.m_TextBox, this.m_RangeTextFrom, this.m_RangeTextMark, this.m_RangeTextTo, this.m_RangeDate });
            this.Controls.Add(this.m_Panel);
            this.AutoSize = true;
            // Every selection change, from the user or from code, goes through
            // OnSelectedItemChanged.
            this.m_Combo.SelectedIndexChanged += (sender, e) => this.OnSelectedItemChanged();
            // The sender is replaced by this line, but the same CancelEventArgs is passed on. A
            // Cancel set by a handler therefore reaches the range control.
            this.m_RangeCode.ClickFromReferButton2 += (sender, e) => this.RangeCodeSetClickFromReferButton2?.Invoke(this, e);
            this.m_RangeCode.ClickToReferButton2 += (sender, e) => this.RangeCodeSetClickToReferButton2?.Invoke(this, e);
        }

        #region イベント

        /// <summary>コードの範囲の開始の参照ボタンを押したときに起きます（sender はこの行）。</summary>
        public event EventHandler<CancelEventArgs> RangeCodeSetClickFromReferButton2;

        /// <summary>コードの範囲の終了の参照ボタンを押したときに起きます（sender はこの行）。</summary>
        public event EventHandler<CancelEventArgs> RangeCodeSetClickToReferButton2;

        /// <summary>選んだ項目が変わったときに起きます。</summary>
        public event EventHandler SelectedItemChanged;

        #endregion

        #region 項目

        /// <summary>選べる項目を入れます（先頭を選びます）。</summary>
        public void SetItems(IEnumerable<SearchConditionItem> items)
        {
            // Clearing also drops any items added through LabeledComboSelectedItem.
            this.m_Combo.Items.Clear();
            foreach (SearchConditionItem item in items)
            {
                this.m_Combo.Items.Add(item);
            }
            // Selecting index 0 runs OnSelectedItemChanged, so the editors match the first item as
            // soon as this returns. An empty sequence leaves nothing selected.
            this.m_Combo.SelectedIndex = this.m_Combo.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>選んでいる項目（SearchConditionItem）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object LabeledComboSelectedItem
        {
            get { return this.m_Combo.SelectedItem; }
            set
            {
                // A value not yet in the list is appended and selected. For example, with three
                // items it is added at index 3.
                int index = this.m_Combo.Items.IndexOf(value);
                // Null skips the append, and index -1 clears the selection.
                if (index < 0 && value != null)
                {
                    index = this.m_Combo.Items.Add(value);
                }
                this.m_Combo.SelectedIndex = index;
            }
        }

        /// <summary>項目を選べるなら true（項目の固定では false）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LabeledComboEnabled
        {
            // When false the user cannot change the item, but code can still set it.
            get { return this.m_Combo.Enabled; }
            set { this.m_Combo.Enabled = value; }
        }

        private void OnSelectedItemChanged()
        {
            // Anything that is not a SearchConditionItem, or no selection at all, counts as type
            // None: every editor is hidden and Initialize is not called.
            SearchConditionItem item = this.m_Combo.SelectedItem as SearchConditionItem;
            ControlType type = item != null ? item.DisplayType : ControlType.None;
            // SingeLimit shows the code range like Range does, but the next line hides the end
            // refer button, so only the start is looked up.
            this.m_RangeCode.Visible = type == ControlType.Range || type == ControlType.SingeLimit;
            this.m_RangeCode.ToReferButton.Visible = type == ControlType.Range;
            this.m_TextBox.Visible = type == ControlType.TextBox;
            // The chained assignment gives all three range-text controls the same visibility.
            this.m_RangeTextFrom.Visible = this.m_RangeTextMark.Visible = this.m_RangeTextTo.Visible = type == ControlType.RangeTextBox;
            this.m_RangeDate.Visible = type == ControlType.RangeDate;
            // Every editor is emptied before Initialize, so no value from the previous item
            // survives. Any default the item sets in Initialize is kept.
            this.RangeCodeFromCodeText = string.Empty;
            this.RangeCodeToCodeText = string.Empty;
            this.m_TextBox.Text = string.Empty;
            this.m_RangeTextFrom.Text = string.Empty;
            this.m_RangeTextTo.Text = string.Empty;
            // The date range clears to IntDate.Empty, which SetRangeDateInput allows through
            // AllowEmpty.
            this.m_RangeDate.FromIntDate = IntDate.Empty;
            this.m_RangeDate.ToIntDate = IntDate.Empty;
            if (item != null)
            {
                // Initialize runs after visibility and clearing, so its settings on this line,
                // such as code length or IME mode, are final.
                item.Initialize(this);
            }
            // Raised last, so listeners see the new item's visibility, values and settings.
            this.SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region コードの範囲

        /// <summary>開始のコード</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RangeCodeFromCodeText
        {
            get { return this.m_RangeCode.FromCodeText; }
            set { this.m_RangeCode.FromCodeText = value; }
        }

        /// <summary>終了のコード</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RangeCodeToCodeText
        {
            get { return this.m_RangeCode.ToCodeText; }
            set { this.m_RangeCode.ToCodeText = value; }
        }

        /// <summary>開始の参照ボタン</summary>
        [Browsable(false)]
        public Control RangeCodeFromReferButton
        {
            get { return this.m_RangeCode.FromReferButton; }
        }

        /// <summary>終了の参照ボタン</summary>
        [Browsable(false)]
        public Control RangeCodeToReferButton
        {
            get { return this.m_RangeCode.ToReferButton; }
        }

        /// <summary>コードの入力の IME</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImeMode RangeCodeSetImeMode
        {
            // The mode applies to the whole range control, so start and end share it.
            get { return this.m_RangeCode.ImeMode; }
            set { this.m_RangeCode.ImeMode = value; }
        }

        /// <summary>コードの入力欄の幅（文字数）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RangeCodeMaxCodeLength
        {
            get { return this.m_RangeCode.MaxCodeLength; }
            set { this.m_RangeCode.MaxCodeLength = value; }
        }

        /// <summary>コードの桁数</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RangeCodeLimitLength
        {
            get { return this.m_RangeCode.LimitLength; }
            set { this.m_RangeCode.LimitLength = value; }
        }

        /// <summary>コードに入力できる文字</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AllowTextFlags RangeCodeFilterCodeTextFlags
        {
            get { return this.m_RangeCode.AllowCodeTextFlags; }
            set { this.m_RangeCode.AllowCodeTextFlags = value; }
        }

        /// <summary>コードを桁数まで 0 で埋めるなら true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RangeCodeFillZeroFlag
        {
            get { return this.m_RangeCode.FillZeroFlag; }
            set { this.m_RangeCode.FillZeroFlag = value; }
        }

        /// <summary>コードの後ろの空白を除くなら true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RangeCodeTrimEndMode
        {
            get { return this.m_RangeCode.TrimEndMode; }
            set { this.m_RangeCode.TrimEndMode = value; }
        }

        /// <summary>コードの前の空白を除くなら true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RangeCodeTrimStartMode
        {
            get { return this.m_RangeCode.TrimStartMode; }
            set { this.m_RangeCode.TrimStartMode = value; }
        }

        #endregion

        #region 文字列

        /// <summary>文字列</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextBoxText
        {
            get { return this.m_TextBox.Text; }
            // Null becomes an empty string, so the getter never returns null.
            set { this.m_TextBox.Text = value ?? string.Empty; }
        }

        /// <summary>文字列の範囲（開始）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RangeTextTextFrom
        {
            get { return this.m_RangeTextFrom.Text; }
            set { this.m_RangeTextFrom.Text = value ?? string.Empty; }
        }

        /// <summary>文字列の範囲（終了）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RangeTextTextTo
        {
            get { return this.m_RangeTextTo.Text; }
            set { this.m_RangeTextTo.Text = value ?? string.Empty; }
        }

        /// <summary>文字列の入力を整えます（IME、入力できる文字、長さ）。範囲の入力欄も同じにします。</summary>
        public void SetTextBoxInput(ImeMode imeMode, AllowTextFlags allowTextFlags, int maxTextLength)
        {
            // The same settings go to all three boxes, so a TextBox item and a RangeTextBox item
            // share one configuration.
            foreach (TormetoTextBox box in new[] { this.m_TextBox, this.m_RangeTextFrom, this.m_RangeTextTo })
            {
                box.ImeMode = imeMode;
                box.AllowTextFlags = allowTextFlags;
                // MaxLength and MaxTextLength get the same value, so the standard limit and the
                // control's own limit agree.
                box.MaxLength = maxTextLength;
                box.MaxTextLength = maxTextLength;
            }
        }

        #endregion

        #region 日付の範囲

        /// <summary>日付の範囲（開始）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate RangeDateFromIntDate
        {
            get { return this.m_RangeDate.FromIntDate; }
            set { this.m_RangeDate.FromIntDate = value; }
        }

        /// <summary>日付の範囲（終了）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate RangeDateToIntDate
        {
            get { return this.m_RangeDate.ToIntDate; }
            set { this.m_RangeDate.ToIntDate = value; }
        }

        /// <summary>日付の範囲の暦と、入力で最初にフォーカスを置く項目を整えます。</summary>
        public void SetRangeDateInput(CalendarStyle calendarStyle, DateItemType firstFocusItem)
        {
            this.m_RangeDate.CalendarStyle = calendarStyle;
            this.m_RangeDate.FirstFocusItem = firstFocusItem;
            // AllowEmpty is always set here, whatever the arguments. This matches
            // OnSelectedItemChanged, which resets both dates to IntDate.Empty.
            this.m_RangeDate.AllowEmpty = true;
        }

        /// <summary>入力中の日付を確定します。</summary>
        public void RangeDateCompleteCurrent()
        {
            // This finishes the date being typed in the range control, so the properties return
            // the entered value.
            this.m_RangeDate.CompleteCurrent();
        }

        /// <summary>開始が終了より後なら入れ替えます。</summary>
        public void RangeDateExchange()
        {
            // Only the date range control's order is changed; the code and text editors are
            // untouched.
            this.m_RangeDate.Exchange();
        }

        #endregion
    }
}
