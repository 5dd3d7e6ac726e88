/*
 * Adds the end-side heading of the range code input; setting it stores null as an empty string and
 * re-runs the control's layout.
 */
using System.ComponentModel;

namespace TORMETO.Pelrinix.UIParts.Code
{
    public partial class PelrinixRangeCodeSet
    {
        private string m_ToGroupBoxText = string.Empty;

        /// <summary>終了側の見出し（枠で囲むときに終了のコードの上に出す文字。空なら見出し RangeGroupBoxText だけ）</summary>
        [DefaultValue("")]
        public string ToGroupBoxText
        {
            get { return this.m_ToGroupBoxText; }
            set { this.m_ToGroupBoxText = value ?? string.Empty; this.PerformLayout(); }
        }
    }
}
