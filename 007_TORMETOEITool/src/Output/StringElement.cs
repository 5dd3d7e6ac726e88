/*
 * Holds one piece of text, fixed at construction, and its size, which is set afterwards.
 */
using System.Drawing;

namespace TORMETO.OutputTools
{
    internal class StringElement
    {
        public string Text { get; private set; }
        public SizeF  Size { get; set; }
        public StringElement( string text )
        {
            Text = text;
        }
    }
}
