/*
 * Lays out a date range input as one row: heading label, start date picker, a tilde, then the end
 * date picker. Date changes, date fixes, focus entry and focus leaving of the pickers are raised
 * again as this control's own events, with this control as sender. Most settings are forwarded to
 * both pickers, with getters reading only the start picker; RangeEnabled and RangeDirectInput
 * instead switch each side through a RangeInputTarget. Exchange and Validate compare the two
 * IntDate values and leave empty dates alone. OnLayout sizes every child from the font,
 * MaxLabelLength and DisplayStyle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Controls
{
    /// <summary>
    /// 日付の範囲の入力（開始 ～ 終了）。見出しは RangeGroupBoxText。
    /// </summary>
    public class TormetoRangeDate : UserControl
    {
        private readonly TormetoLabel m_Label = new TormetoLabel();
        private readonly TormetoDate m_From = new TormetoDate();
        private readonly Label m_Tilde = new Label();
        private readonly TormetoDate m_To = new TormetoDate();
        /// <summary>
        /// -1 measures the label from its text, 0 hides the label, and a positive value fixes its
        /// width in half-width characters. OnLayout treats any negative value like -1.
        /// </summary>
        private int m_MaxLabelLength = -1;

        public TormetoRangeDate()
        {
            // OnLayout sets the label width, so the label's automatic sizing is off.
            m_Label.AutoSize = false;
            m_Label.AutoTextSize = false;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            m_Tilde.Text = "～";
            // The tilde's width also comes from OnLayout.
            m_Tilde.AutoSize = false;
            m_Tilde.TextAlign = ContentAlignment.MiddleCenter;
            // OnLayout sets the picker widths from DisplayStyle, so the pickers' own AutoTextSize
            // is off.
            m_From.AutoTextSize = false;
            m_To.AutoTextSize = false;
            // Each event is raised again with this control as sender. The FixDateEventArgs object
            // is passed on as it is, so whatever a handler writes into it is what the picker's
            // raiser sees.
            m_From.DateChanged += (s, e) => DateChangedFrom?.Invoke(this, e);
            m_To.DateChanged += (s, e) => DateChangedTo?.Invoke(this, e);
            m_From.FixInputDate += (s, e) => FixInputDateFrom?.Invoke(this, e);
            m_To.FixInputDate += (s, e) => FixInputDateTo?.Invoke(this, e);
            m_From.Enter += (s, e) => EnterFrom?.Invoke(this, e);
            m_To.Enter += (s, e) => EnterTo?.Invoke(this, e);
            m_From.Leave += (s, e) => LeaveFrom?.Invoke(this, e);
            m_To.Leave += (s, e) => LeaveTo?.Invoke(this, e);
            Controls.AddRange(new Control[] { m_Label, m_From, m_Tilde, m_To });
        }

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>開始の入力</summary>
        [Browsable(false)]
        public TormetoDate DateFrom
        {
            get { return m_From; }
        }

        /// <summary>終了の入力</summary>
        [Browsable(false)]
        public TormetoDate DateTo
        {
            get { return m_To; }
        }

        /// <summary>見出し</summary>
        public string RangeGroupBoxText
        {
            get { return m_Label.Text; }
            // Re-lays out the row because, with a negative MaxLabelLength, the label width is
            // measured from this text.
            set { m_Label.Text = value; PerformLayout(); }
        }

        [DefaultValue(false)]
        public bool RangeGroupBoxVisible { get; set; }

        /// <summary>見出しの幅（半角文字数）。0 は見出しを出さず、指定しなければ見出しの文字に合わせます。</summary>
        [DefaultValue(-1)]
        public int MaxLabelLength
        {
            get { return m_MaxLabelLength; }
            set { m_MaxLabelLength = value; PerformLayout(); }
        }

        /// <summary>
        /// When true, OnLayout resizes the control so that it ends at the right edge of the end
        /// picker.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoTextSize { get; set; } = true;

        [DefaultValue(true)]
        public bool AutoTopMargin { get; set; } = true;

        /// <summary>
        /// FromIntDate and FromDate are two views of the start picker, and ToIntDate and ToDate are
        /// two views of the end picker.
        /// </summary>
        [Browsable(false)]
        public IntDate FromIntDate
        {
            get { return m_From.IntDate; }
            set { m_From.IntDate = value; }
        }

        [Browsable(false)]
        public IntDate ToIntDate
        {
            get { return m_To.IntDate; }
            set { m_To.IntDate = value; }
        }

        [Browsable(false)]
        public DateTime FromDate
        {
            get { return m_From.Date; }
            set { m_From.Date = value; }
        }

        [Browsable(false)]
        public DateTime ToDate
        {
            get { return m_To.Date; }
            set { m_To.Date = value; }
        }

        /// <summary>
        /// Like the forwarded settings below, the setter writes both pickers while the getter reads
        /// the start picker. Values set directly through DateFrom or DateTo can therefore make the
        /// two pickers differ.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowEmpty
        {
            get { return m_From.AllowEmpty; }
            set { m_From.AllowEmpty = value; m_To.AllowEmpty = value; }
        }

        [DefaultValue(false)]
        public bool EmptyIfDisabled
        {
            get { return m_From.EmptyIfDisabled; }
            set { m_From.EmptyIfDisabled = value; m_To.EmptyIfDisabled = value; }
        }

        [DefaultValue(CalendarStyle.Default)]
        public CalendarStyle CalendarStyle
        {
            get { return m_From.CalendarStyle; }
            set { m_From.CalendarStyle = value; m_To.CalendarStyle = value; }
        }

        [DefaultValue(DateDisplayStyle.YearMonthDay)]
        public DateDisplayStyle DisplayStyle
        {
            get { return m_From.DisplayStyle; }
            // Re-lays out the row because the picker width depends on DisplayStyle.
            set { m_From.DisplayStyle = value; m_To.DisplayStyle = value; PerformLayout(); }
        }

        /// <summary>
        /// Input limits are set per side; nothing here ties the start limits to the end limits.
        /// </summary>
        public IntDate InputFromMinDate
        {
            get { return m_From.InputMinDate; }
            set { m_From.InputMinDate = value; }
        }

        public IntDate InputFromMaxDate
        {
            get { return m_From.InputMaxDate; }
            set { m_From.InputMaxDate = value; }
        }

        public IntDate InputToMinDate
        {
            get { return m_To.InputMinDate; }
            set { m_To.InputMinDate = value; }
        }

        public IntDate InputToMaxDate
        {
            get { return m_To.InputMaxDate; }
            set { m_To.InputMaxDate = value; }
        }

        /// <summary>入力できる側</summary>
        [DefaultValue(RangeInputTarget.Both)]
        public RangeInputTarget RangeEnabled
        {
            get { return m_RangeEnabled; }
            set
            {
                m_RangeEnabled = value;
                m_From.Enabled = value == RangeInputTarget.Both || value == RangeInputTarget.From;
                m_To.Enabled = value == RangeInputTarget.Both || value == RangeInputTarget.To;
            }
        }

        /// <summary>
        /// Starts as Both without running the setter, so the pickers keep their own Enabled state
        /// until RangeEnabled is assigned.
        /// </summary>
        private RangeInputTarget m_RangeEnabled = RangeInputTarget.Both;

        [DefaultValue(true)]
        public bool GengoEnabled
        {
            get { return m_From.GengoEnabled; }
            set { m_From.GengoEnabled = value; m_To.GengoEnabled = value; }
        }

        [DefaultValue(true)]
        public bool YearEnabled
        {
            get { return m_From.YearEnabled; }
            set { m_From.YearEnabled = value; m_To.YearEnabled = value; }
        }

        [DefaultValue(true)]
        public bool MonthEnabled
        {
            get { return m_From.MonthEnabled; }
            set { m_From.MonthEnabled = value; m_To.MonthEnabled = value; }
        }

        [DefaultValue(true)]
        public bool DayEnabled
        {
            get { return m_From.DayEnabled; }
            set { m_From.DayEnabled = value; m_To.DayEnabled = value; }
        }

        /// <summary>日付の入力欄の背景色</summary>
        public Color TextBackColor
        {
            // The getter reads only the start picker's BackColor.
            get { return m_From.BackColor; }
            set { m_From.BackColor = value; m_To.BackColor = value; }
        }

        [DefaultValue("")]
        public string MonthLabel
        {
            get { return m_From.MonthLabel; }
            set { m_From.MonthLabel = value; m_To.MonthLabel = value; }
        }

        /// <summary>直接入力できる側</summary>
        [DefaultValue(RangeInputTarget.Both)]
        public RangeInputTarget RangeDirectInput
        {
            get { return m_RangeDirectInput; }
            set
            {
                m_RangeDirectInput = value;
                m_From.DirectInput = value == RangeInputTarget.Both || value == RangeInputTarget.From;
                m_To.DirectInput = value == RangeInputTarget.Both || value == RangeInputTarget.To;
            }
        }

        /// <summary>
        /// Starts as Both without running the setter. The DirectInput property below writes the
        /// same picker flags without updating this field.
        /// </summary>
        private RangeInputTarget m_RangeDirectInput = RangeInputTarget.Both;

        [DefaultValue(false)]
        public bool LabeledLineVisible { get; set; }

        /// <summary>案内の文（ステータスに出す）</summary>
        public string Messages { get; set; } = "開始日と終了日を入力してください。";

        /// <summary>入力中の文字を確定する</summary>
        public void CompleteCurrent()
        {
            // The start picker is completed before the end picker.
            m_From.Complete();
            m_To.Complete();
        }

        /// <summary>開始が終了より後ならば入れ替える</summary>
        public void Exchange()
        {
            // Swaps only when both dates are set and start is strictly later than end. Equal
            // dates, or an empty side, leave both unchanged.
            if (!m_From.IntDate.IsEmpty() && !m_To.IntDate.IsEmpty() && m_From.IntDate > m_To.IntDate)
            {
                // The start value is kept in a local because the next assignment overwrites it.
                IntDate from = m_From.IntDate;
                m_From.IntDate = m_To.IntDate;
                m_To.IntDate = from;
            }
        }

        public void FocusFrom()
        {
            m_From.Focus();
        }

        public void FocusTo()
        {
            m_To.Focus();
        }

        /// <summary>
        /// One tooltip serves every ShowPopupTo call.
        /// </summary>
        private readonly ToolTip m_PopupTip = new ToolTip();

        /// <summary>終了日の下に案内を出す</summary>
        public void ShowPopupTo(string message)
        {
            // The tip appears at the end picker's left edge, just below it (offset by its height),
            // and hides after 3000 ms.
            m_PopupTip.Show(message, m_To, 0, m_To.Height, 3000);
        }

        [DefaultValue(null)]
        public object Holidays
        {
            get { return m_From.Holidays; }
            set { m_From.Holidays = value; m_To.Holidays = value; }
        }

        public DateItemType FirstFocusItem
        {
            get { return m_From.FirstFocusItem; }
            set { m_From.FirstFocusItem = value; m_To.FirstFocusItem = value; }
        }

        [DefaultValue(true)]
        public bool DirectInput
        {
            get { return m_From.DirectInput; }
            set { m_From.DirectInput = value; m_To.DirectInput = value; }
        }

        [DefaultValue(true)]
        public bool ShowCalendar
        {
            get { return m_From.ShowCalendar; }
            set { m_From.ShowCalendar = value; m_To.ShowCalendar = value; }
        }

        /// <summary>
        /// new hides UserControl.ImeMode, so the forwarding applies only through a TormetoRangeDate
        /// reference.
        /// </summary>
        public new ImeMode ImeMode
        {
            get { return m_From.ImeMode; }
            set { m_From.ImeMode = value; m_To.ImeMode = value; }
        }

        /// <summary>開始が終了より後ならば false</summary>
        public bool Validate()
        {
            // Returns true when either side is empty or start is not later than end. This method
            // hides ContainerControl.Validate(), so a call through a ContainerControl reference
            // runs the base validation instead.
            return m_From.IntDate.IsEmpty() || m_To.IntDate.IsEmpty() || m_From.IntDate <= m_To.IntDate;
        }

        public event EventHandler DateChangedFrom;
        public event EventHandler DateChangedTo;
        public event EventHandler<FixDateEventArgs> FixInputDateFrom;
        public event EventHandler<FixDateEventArgs> FixInputDateTo;
        public event EventHandler EnterFrom;
        public event EventHandler EnterTo;
        public event EventHandler LeaveFrom;
        public event EventHandler LeaveTo;

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // A positive MaxLabelLength fixes the width through TextSizing.WidthOf, and 0 gives 0.
            // A negative value measures the text plus 4 pixels, or gives 0 when the text is empty,
            // and a width of 0 hides the label.
            int labelWidth = m_MaxLabelLength > 0 ? TextSizing.WidthOf(Font, m_MaxLabelLength, 4)
                : (m_MaxLabelLength == 0 || string.IsNullOrEmpty(m_Label.Text) ? 0 : TextRenderer.MeasureText(m_Label.Text, Font).Width + 4);
            // Year-month display takes 9 half-width characters and every other style takes 12;
            // both pickers get the same width.
            int dateLength = DisplayStyle == DateDisplayStyle.YearMonth ? 9 : 12;
            int dateWidth = TextSizing.WidthOf(Font, dateLength, 8);
            int tildeWidth = TextSizing.WidthOf(Font, 2, 4);
            // The row height follows the start picker.
            int height = m_From.Height;
            m_Label.Visible = labelWidth > 0;
            m_Label.SetBounds(0, 0, labelWidth, height);
            // Positions accumulate. For example, labelWidth 50, dateWidth 90 and tildeWidth 20 put
            // the start picker at 50, the tilde at 140 and the end picker at 160, so m_To.Right
            // and the control width become 250.
            m_From.SetBounds(labelWidth, 0, dateWidth, height);
            m_Tilde.SetBounds(labelWidth + dateWidth, 0, tildeWidth, height);
            m_To.SetBounds(labelWidth + dateWidth + tildeWidth, 0, dateWidth, height);
            // With AutoTextSize false the children are placed the same way, but the control keeps
            // its own size.
            if (AutoTextSize)
            {
                Size = new Size(m_To.Right, height);
            }
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // Alt plus the heading's mnemonic letter focuses the start picker.
            if (CanSelect && IsMnemonic(charCode, m_Label.Text))
            {
                m_From.Focus();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
