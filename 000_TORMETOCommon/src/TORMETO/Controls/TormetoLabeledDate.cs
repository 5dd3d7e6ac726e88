/*
 * Wraps one TormetoDate in a labeled container and presents it as a single control. Almost every
 * property reads and writes straight through to the inner date box, so this class keeps no date
 * state of its own. The inner box's DateChanged and FixInputDate are re-raised from this control,
 * and entering the container passes focus on to the inner box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きの日付の入力
    /// </summary>
    [DefaultEvent("DateChanged")]
    public class TormetoLabeledDate : TormetoLabeledControlBase
    {
        /// <summary>
        /// This is the only input control. It is created with the instance and added to Controls in
        /// the constructor, so its lifetime follows this container.
        /// </summary>
        private readonly TormetoDate m_Date = new TormetoDate();

        public TormetoLabeledDate()
        {
            m_Date.AutoTextSize = false;
            // Handlers receive this labeled control as sender, not the inner box. The event args
            // are passed on unchanged.
            m_Date.DateChanged += (s, e) => DateChanged?.Invoke(this, e);
            m_Date.FixInputDate += (s, e) => FixInputDate?.Invoke(this, e);
            Controls.Add(m_Date);
        }

        [Browsable(false)]
        public TormetoDate DateBox
        {
            get { return m_Date; }
        }

        /// <summary>
        /// Hands the inner date box to the base class as its input part.
        /// </summary>
        protected override Control InputControl
        {
            get { return m_Date; }
        }

        [Browsable(false)]
        public IntDate IntDate
        {
            // IntDate and Date both read and write the inner box. This class adds no conversion
            // between them.
            get { return m_Date.IntDate; }
            set { m_Date.IntDate = value; }
        }

        [Browsable(false)]
        public DateTime Date
        {
            get { return m_Date.Date; }
            set { m_Date.Date = value; }
        }

        [DefaultValue(false)]
        public bool AllowEmpty
        {
            get { return m_Date.AllowEmpty; }
            set { m_Date.AllowEmpty = value; }
        }

        [DefaultValue(CalendarStyle.Default)]
        public CalendarStyle CalendarStyle
        {
            get { return m_Date.CalendarStyle; }
            set { m_Date.CalendarStyle = value; }
        }

        [DefaultValue(DateDisplayStyle.YearMonthDay)]
        public DateDisplayStyle DisplayStyle
        {
            get { return m_Date.DisplayStyle; }
            set { m_Date.DisplayStyle = value; }
        }

        public DateTime InputMinDate
        {
            get { return m_Date.InputMinDate; }
            set { m_Date.InputMinDate = value; }
        }

        public DateTime InputMaxDate
        {
            get { return m_Date.InputMaxDate; }
            set { m_Date.InputMaxDate = value; }
        }

        [DefaultValue(true)]
        public bool GengoEnabled
        {
            get { return m_Date.GengoEnabled; }
            set { m_Date.GengoEnabled = value; }
        }

        [DefaultValue(true)]
        public bool YearEnabled
        {
            get { return m_Date.YearEnabled; }
            set { m_Date.YearEnabled = value; }
        }

        [DefaultValue("")]
        public string MonthLabel
        {
            get { return m_Date.MonthLabel; }
            set { m_Date.MonthLabel = value; }
        }

        /// <summary>入力中の文字を確定する</summary>
        public void Complete()
        {
            // Passes the call on, so pending typed characters are committed by the inner box.
            m_Date.Complete();
        }

        [DefaultValue(null)]
        public object Holidays
        {
            get { return m_Date.Holidays; }
            set { m_Date.Holidays = value; }
        }

        public DateItemType FirstFocusItem
        {
            get { return m_Date.FirstFocusItem; }
            set { m_Date.FirstFocusItem = value; }
        }

        public bool IsEmpty
        {
            // This is read-only here; emptiness is decided entirely by the inner box.
            get { return m_Date.IsEmpty; }
        }

        public event EventHandler DateChanged;

        public event EventHandler<FixDateEventArgs> FixInputDate;

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Entering the labeled container moves focus into the inner date box, so tabbing onto
            // the control lands in the editable part.
            m_Date.Focus();
        }
    }
}
