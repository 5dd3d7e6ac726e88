/*
 * Shows one row made of a caption label, a "from" number box, a tilde label and a "to" number box.
 * The two int properties read and write the boxes' text, with empty text read as 0 and 0 written
 * as empty text. OnLayout places each child with explicit bounds based on character widths from
 * ControlSizeUnit. Setting the caption text or its width calls PerformLayout, so the row is placed
 * again at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TextBox
{
    /// <summary>
    /// 伝票番号の範囲（開始～終了）を入力する WinForm部品です。未入力の番号は 0 です。
    /// </summary>
    public class AccRangeJournalNumber : TORMETO.BaseFramework.UserControlBase
    {
        /// <summary>番号欄の幅（半角文字数）</summary>
        private const int NumberLength = 10;

        private readonly TormetoLabel m_Label = new TormetoLabel();
        private readonly TormetoNumberBox m_NumberFrom = new TormetoNumberBox();
        private readonly TormetoLabel m_Tilde = new TormetoLabel();
        private readonly TormetoNumberBox m_NumberTo = new TormetoNumberBox();
        /// <summary>
        /// Caption width in half-width characters. The setter keeps it at 0 or more, and 0 hides
        /// the label in OnLayout.
        /// </summary>
        private int m_LabelTextLength;

        public AccRangeJournalNumber()
        {
            this.m_Label.AutoSize = false;
            this.m_Label.TextAlign = ContentAlignment.MiddleLeft;
            this.m_Tilde.AutoSize = false;
            this.m_Tilde.Text = "～";
            this.m_Tilde.TextAlign = ContentAlignment.MiddleCenter;
            // int に収まる桁数まで
            this.m_NumberFrom.IntegerDigit = 9;
            this.m_NumberTo.IntegerDigit = 9;
            // The children are positioned only by SetBounds in OnLayout, not by docking.
            this.Controls.AddRange(new Control[] { this.m_Label, this.m_NumberFrom, this.m_Tilde, this.m_NumberTo });
        }

        /// <summary>見出しのテキスト</summary>
        [DefaultValue(""), Category("ACC")]
        public string LabelText
        {
            get { return this.m_Label.Text; }
            set { this.m_Label.Text = value; this.PerformLayout(); }
        }

        /// <summary>見出しの幅（半角文字数、0 は見出しを表示しない）</summary>
        [DefaultValue(0), Category("ACC")]
        public int LabelTextLength
        {
            get { return this.m_LabelTextLength; }
            // A negative value is clamped, so -3 is stored as 0 and the caption is hidden.
            set { this.m_LabelTextLength = Math.Max(0, value); this.PerformLayout(); }
        }

        /// <summary>開始の伝票番号（未入力は 0）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumberFrom
        {
            get { return ToNumber(this.m_NumberFrom.NumberText); }
            set { this.m_NumberFrom.NumberText = ToText(value); }
        }

        /// <summary>終了の伝票番号（未入力は 0）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumberTo
        {
            get { return ToNumber(this.m_NumberTo.NumberText); }
            set { this.m_NumberTo.NumberText = ToText(value); }
        }

        private static int ToNumber(string text)
        {
            int number;
            // NumberStyles.None accepts digits only, so empty text, a sign, spaces, separators or
            // a value above int.MaxValue all give 0. Nine integer digits (at most 999,999,999)
            // always fit in an int.
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number) ? number : 0;
        }

        private static string ToText(int number)
        {
            // 0 is shown as an empty box, and the getter reads that empty text back as 0.
            return number == 0 ? string.Empty : number.ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            ControlSizeUnit unit = new ControlSizeUnit(this);
            // When the unit reports a base height of 0, the method returns before changing any
            // child, so the children keep their earlier bounds.
            if (unit.BaseHeight == 0)
            {
                return;
            }
            int height = unit.ControlHeight;
            int labelWidth = this.m_LabelTextLength > 0 ? unit.GetControlWidth(this.m_LabelTextLength) : 0;
            int numberWidth = unit.GetControlWidth(NumberLength);
            int tildeWidth = unit.GetControlWidth(2);
            this.m_Label.Visible = labelWidth > 0;
            this.m_Label.SetBounds(0, 0, labelWidth, height);
            // Each box starts at the previous control's Right, so these calls must run in this
            // order. For example, with no caption, From starts at x=0, the tilde starts at
            // From.Right and To starts at tilde.Right.
            this.m_NumberFrom.SetBounds(labelWidth, 0, numberWidth, height);
            this.m_Tilde.SetBounds(this.m_NumberFrom.Right, 0, tildeWidth, height);
            this.m_NumberTo.SetBounds(this.m_Tilde.Right, 0, numberWidth, height);
        }
    }
}
