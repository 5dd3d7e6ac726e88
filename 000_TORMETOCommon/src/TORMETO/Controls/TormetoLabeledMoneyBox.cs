/*
 * Wraps one TormetoMoneyBox in a labeled container and passes its properties straight through, so
 * the amount, limits and text all live in the inner box. TextChanged, Validating and Validated of
 * the inner box are re-raised through this control's own On methods, so subscribers on the labeled
 * control receive them. Entering the container hands focus on to the inner box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きの金額の入力
    /// </summary>
    [DefaultEvent("TextChanged")]
    public class TormetoLabeledMoneyBox : TormetoLabeledControlBase
    {
        private readonly TormetoMoneyBox m_MoneyBox = new TormetoMoneyBox();

        public TormetoLabeledMoneyBox()
        {
            m_MoneyBox.AutoTextSize = false;
            // Going through OnTextChanged, OnValidating and OnValidated makes this control the
            // sender and runs any overrides of those methods in derived classes.
            m_MoneyBox.TextChanged += (s, e) => OnTextChanged(e);
            m_MoneyBox.Validating += (s, e) => OnValidating(e);
            m_MoneyBox.Validated += (s, e) => OnValidated(e);
            Controls.Add(m_MoneyBox);
        }

        [Browsable(false)]
        public TormetoMoneyBox MoneyBox
        {
            get { return m_MoneyBox; }
        }

        protected override Control InputControl
        {
            get { return m_MoneyBox; }
        }

        /// <summary>
        /// The text is stored only in the inner box; the container's own Text is never set.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return m_MoneyBox.Text; }
            set { m_MoneyBox.Text = value; }
        }

        [Browsable(false)]
        public decimal Money
        {
            // The amount comes from the inner box as a decimal, with no rounding or limit check
            // added here.
            get { return m_MoneyBox.Money; }
            set { m_MoneyBox.Money = value; }
        }

        public decimal MaxLimit
        {
            get { return m_MoneyBox.MaxLimit; }
            set { m_MoneyBox.MaxLimit = value; }
        }

        public decimal MinLimit
        {
            get { return m_MoneyBox.MinLimit; }
            set { m_MoneyBox.MinLimit = value; }
        }

        [DefaultValue(false)]
        public bool AllowMinus
        {
            get { return m_MoneyBox.AllowMinus; }
            set { m_MoneyBox.AllowMinus = value; }
        }

        [DefaultValue(0)]
        public int Digit
        {
            get { return m_MoneyBox.Digit; }
            set { m_MoneyBox.Digit = value; }
        }

        [DefaultValue(0)]
        public int MinusDigit
        {
            get { return m_MoneyBox.MinusDigit; }
            set { m_MoneyBox.MinusDigit = value; }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return m_MoneyBox.MaxLength; }
            // Zero or a negative value maps to 32767, the default. Example: setting 0 or -5 stores
            // 32767.
            set { m_MoneyBox.MaxLength = value > 0 ? value : 32767; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return m_MoneyBox.ReadOnly; }
            set { m_MoneyBox.ReadOnly = value; }
        }

        public int SelectionStart
        {
            get { return m_MoneyBox.SelectionStart; }
            set { m_MoneyBox.SelectionStart = value; }
        }

        public void SelectAll()
        {
            m_MoneyBox.SelectAll();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Focus moves on into the inner box so typing can start right away.
            m_MoneyBox.Focus();
        }
    }
}
