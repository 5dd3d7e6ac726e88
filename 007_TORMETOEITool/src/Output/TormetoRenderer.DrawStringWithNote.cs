/*
 * Adds a DrawString overload that takes an extra note, forwards to the five-argument DrawString
 * and drops the note.
 */
using System.Drawing;

namespace TORMETO.OutputTools
{
    public abstract partial class TormetoRenderer
    {
        /// <summary>
        /// 文字列を描きます。<paramref name="note"/> は描く文字に加えない付帯の文字列（伝票の出力では空）で、この出力では使いません。
        /// </summary>
        public void DrawString(string s, Font font, Color color, RectangleF layoutRectangle, TormetoStringFormat tormetoFormat, string note)
        {
            // note is not passed on, so it never reaches the drawn output.
            this.DrawString(s, font, color, layoutRectangle, tormetoFormat);
        }
    }
}
