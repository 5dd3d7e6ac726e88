using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きの数値の上下ボタン入力
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class TormetoLabeledNumericUpDown : TormetoLabeledControlBase
    {
        private readonly NumericUpDown m_UpDown = new NumericUpDown();

        public TormetoLabeledNumericUpDown()
        {
            m_UpDown.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            Controls.Add(m_UpDown);
        }

        protected override Control InputControl
        {
            get { return m_UpDown; }
        }

        public decimal Value
        {
            get { return m_UpDown.Value; }
            set { m_UpDown.Value = Math.Max(m_UpDown.Minimum, Math.Min(m_UpDown.Maximum, value)); }
        }

        public decimal Minimum
        {
            get { return m_UpDown.Minimum; }
            set { m_UpDown.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return m_UpDown.Maximum; }
            set { m_UpDown.Maximum = value; }
        }

        [DefaultValue(0)]
        public int DecimalPlaces
        {
            get { return m_UpDown.DecimalPlaces; }
            set { m_UpDown.DecimalPlaces = value; }
        }

        /// <summary>入力できる桁数（最大値を 10^桁-1 にする）</summary>
        [DefaultValue(0)]
        public int LimitLength
        {
            get { return m_LimitLength; }
            set
            {
                m_LimitLength = value;
                if (value > 0)
                {
                    m_UpDown.Maximum = Math.Min(m_UpDown.Maximum, (decimal)Math.Pow(10, value) - 1);
                }
            }
        }

        private int m_LimitLength;

        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign
        {
            get { return m_UpDown.TextAlign; }
            set { m_UpDown.TextAlign = value; }
        }

        /// <summary>値を確認済みとして表示する</summary>
        [DefaultValue(false)]
        public bool CheckVisible { get; set; }

        public event EventHandler ValueChanged;
    }
}
