/*
 * LabelTextAlign is a second name for TextAlign and reads and writes the value label's alignment.
 */
using System.Drawing;

namespace TORMETO.Pelrinix.UIParts.Label
{
    public partial class PelrinixLabeledLabel
    {
        /// <summary>値の文字の位置（TextAlign と同じ）</summary>
        public ContentAlignment LabelTextAlign
        {
            get { return this.TextAlign; }
            set { this.TextAlign = value; }
        }
    }
}
