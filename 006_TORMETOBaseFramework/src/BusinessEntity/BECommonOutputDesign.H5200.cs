/*
 * Adds a read-only view that decodes the Layout bytes of an output design into text.
 */
using System.IO;
using System.Text;

namespace TORMETO.BaseFramework
{
    public partial class BECommonOutputDesign
    {
        /// <summary>デザインファイルの内容（<see cref="Layout"/>）を文字列で返します。文字コードは先頭の BOM で判断し、なければ UTF-8 です。</summary>
        public string DesignLayout
        {
            get
            {
                // A null Layout gives an empty string rather than an exception from MemoryStream.
                if (this.Layout == null)
                {
                    return string.Empty;
                }
                // The final true lets the reader switch encoding when the bytes begin with a byte
                // order mark, such as UTF-16. Disposing the reader also disposes the MemoryStream.
                using (StreamReader reader = new StreamReader(new MemoryStream(this.Layout), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
