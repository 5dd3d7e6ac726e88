/*
 * Wraps one TormetoNumberBox in a labeled container and passes its properties straight through, so
 * all number state lives in the inner box. Only the inner box's TextChanged is re-raised, through
 * this control's OnTextChanged. Other inner events stay on NumberBox, which is exposed for callers
 * that need them. Entering the container hands focus on to the inner box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きの数の入力
    /// </summary>
    [DefaultEvent("TextChanged")]
    public class TormetoLabeledNumberBox : TormetoLabeledControlBase
    {
        private readonly TormetoNumberBox m_NumberBox = new TormetoNumberBox();

        public TormetoLabeledNumberBox()
        {
            m_NumberBox.AutoTextSize = false;
            // Going through OnTextChanged makes this control the sender of TextChanged and runs
            // any override in derived classes.
            m_NumberBox.TextChanged += (s, e) => OnTextChanged(e);
                        Controls.Add(m_NumberBox);
        }

        [Browsable(false)]
        public TormetoNumberBox NumberBox
        {
            get { return m_NumberBox; }
        }

        protected override Control InputControl
        {
            get { return m_NumberBox; }
        }

        /// <summary>
        /// Text and NumberText are both kept by the inner box; this class does not convert between
        /// them.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return m_NumberBox.Text; }
            set { m_NumberBox.Text = value; }
        }

        /// <summary>表示の文字列</summary>
        public string NumberText
        {
            get { return m_NumberBox.NumberText; }
            set { m_NumberBox.NumberText = value; }
        }

        [DefaultValue((short)0)]
        public short IntegerDigit
        {
            get { return m_NumberBox.IntegerDigit; }
            set { m_NumberBox.IntegerDigit = value; }
        }

        public decimal MaxLimit
        {
            get { return m_NumberBox.MaxLimit; }
            set { m_NumberBox.MaxLimit = value; }
        }

        [DefaultValue(0)]
        public int LimitLength
        {
            get { return m_NumberBox.LimitLength; }
            set { m_NumberBox.LimitLength = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return m_NumberBox.TextAlign; }
            set { m_NumberBox.TextAlign = value; }
        }

        [DefaultValue(false)]
        public bool ShowCalculator
        {
            get { return m_NumberBox.ShowCalculator; }
            set { m_NumberBox.ShowCalculator = value; }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return m_NumberBox.MaxLength; }
            // Zero or a negative value maps to 32767, the default. Example: setting 0 stores
            // 32767.
            set { m_NumberBox.MaxLength = value > 0 ? value : 32767; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return m_NumberBox.ReadOnly; }
            set { m_NumberBox.ReadOnly = value; }
        }

        public int SelectionStart
        {
            get { return m_NumberBox.SelectionStart; }
            set { m_NumberBox.SelectionStart = value; }
        }

        public void SelectAll()
        {
            m_NumberBox.SelectAll();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Focus moves on into the inner box so typing can start right away.
            m_NumberBox.Focus();
        }
    }
}
