/*
 * Pairs a NumericUpDown with an optional check box that switches input on and off, beside a
 * caption. UpdateInputEnabled derives the up-down's Enabled state from InputEnabled, CheckVisible
 * and the check box, and recomputes it whenever any of them changes. ValueChanged and
 * CheckedChanged are re-raised with this control as sender. OnLayout places the check box to the
 * right of the up-down when it is shown.
 */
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
        private readonly CheckBox m_CheckBox = new CheckBox();
        /// <summary>
        /// This is combined with the check box in UpdateInputEnabled, not assigned to Enabled
        /// directly.
        /// </summary>
        private bool m_InputEnabled = true;

        public TormetoLabeledNumericUpDown()
        {
            m_UpDown.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            m_CheckBox.AutoSize = true;
            m_CheckBox.Visible = false;
            // Starts checked, so turning CheckVisible on does not disable input until the user
            // unchecks the box.
            m_CheckBox.Checked = true;
            m_CheckBox.CheckedChanged += (s, e) =>
            {
                // The enabled state is updated before handlers run, so they already see the new
                // state.
                UpdateInputEnabled();
                CheckedChanged?.Invoke(this, e);
            };
            Controls.Add(m_UpDown);
            Controls.Add(m_CheckBox);
        }

        /// <summary>チェックボックスの状態（外すと入力できない）</summary>
        [DefaultValue(true)]
        public bool Checked
        {
            get { return m_CheckBox.Checked; }
            set { m_CheckBox.Checked = value; }
        }

        public event EventHandler CheckedChanged;

        /// <summary>入力できる</summary>
        [DefaultValue(true)]
        public bool InputEnabled
        {
            get { return m_InputEnabled; }
            set { m_InputEnabled = value; UpdateInputEnabled(); }
        }

        public decimal Increment
        {
            get { return m_UpDown.Increment; }
            set { m_UpDown.Increment = value; }
        }

        private void UpdateInputEnabled()
        {
            // InputEnabled false always disables input. Otherwise a hidden check box is ignored
            // and a visible one decides. Example: CheckVisible true and unchecked gives a disabled
            // up-down.
            m_UpDown.Enabled = m_InputEnabled && (!CheckVisible || m_CheckBox.Checked);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (m_CheckBox.Visible)
            {
                // The check box sits 4 pixels right of the up-down and is vertically centered on
                // it. The control's width is then stretched to end at the check box's right edge.
                m_CheckBox.Location = new System.Drawing.Point(m_UpDown.Right + 4, (m_UpDown.Height - m_CheckBox.Height) / 2);
                Width = m_CheckBox.Right;
            }
        }

        protected override Control InputControl
        {
            get { return m_UpDown; }
        }

        public decimal Value
        {
            get { return m_UpDown.Value; }
            // Out-of-range values are clamped, not rejected. Example: with Minimum 0 and Maximum
            // 100, setting 150 stores 100 and -5 stores 0.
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
                // This only lowers Maximum. LimitLength 3 caps it at 999, but a later, larger
                // LimitLength does not raise it again, and a later Maximum assignment replaces the
                // cap. Zero or a negative value leaves Maximum alone.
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

        /// <summary>入力の可否を切り替えるチェックボックスを出す</summary>
        [DefaultValue(false)]
        public bool CheckVisible
        {
            get { return m_CheckVisible; }
            // The flag is stored first because UpdateInputEnabled reads CheckVisible.
            // PerformLayout then runs OnLayout to place the check box.
            set { m_CheckVisible = value; m_CheckBox.Visible = value; UpdateInputEnabled(); PerformLayout(); }
        }

        private bool m_CheckVisible;

        public event EventHandler ValueChanged;
    }
}
