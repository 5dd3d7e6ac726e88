/*
 * Constructors for the print condition, plus a property that switches font sizing between
 * automatic only and graded steps.
 */
using System.Drawing.Printing;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class PrintCondition
    {
        /// <summary>既定の印刷条件を作ります。</summary>
        public PrintCondition()
        {
        }

        /// <summary>
        /// プログラムの利用者の、用紙と向きを既定にした印刷条件を作ります。
        /// </summary>
        /// <param name="clientInfo">プログラムの情報（保存した条件は ProfileSection で読むため、ここでは使いません）</param>
        /// <param name="paperKind">用紙</param>
        /// <param name="paperDirection">向き</param>
        public PrintCondition(ClientProcessInfo clientInfo, PaperKind paperKind, PaperDirection paperDirection)
        {
            // Only paper kind and direction are set here, and clientInfo is not read.
            this.PaperKind = paperKind;
            this.PaperDirection = paperDirection;
        }

        /// <summary>文字の大きさは自動だけ（段階を選ばせない）なら true</summary>
        public bool AutoFontOnly
        {
            get { return !this.UseFontGradation; }
            set
            {
                // AutoFontOnly is the inverse of UseFontGradation, so setting either one changes
                // the other.
                this.UseFontGradation = !value;
                if (value)
                {
                    // Turning automatic-only on also resets the gradation count to 0. Turning it
                    // off leaves the count unchanged.
                    this.PrintFontGradations = 0;
                }
            }
        }
    }
}
