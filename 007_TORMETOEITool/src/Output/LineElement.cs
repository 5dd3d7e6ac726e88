/*
 * Collects the string elements of one output line and keeps Height as the running sum of their
 * heights. Each element's Size must therefore be set before it is added.
 */
using System.Collections.Generic;

namespace TORMETO.OutputTools
{
    internal class LineElement
    {
        public List<StringElement> StringElements { get; private set; }
        public int ElementsCount { get { return StringElements.Count; } }
        public float Height { get; set; }

        public LineElement()
        {
            StringElements = new List<StringElement>();
            this.Height = 0;
        }
        public void AddElement(StringElement strElement)
        {
            StringElements.Add(strElement);
            this.Height += strElement.Size.Height;
        }
    }
}
