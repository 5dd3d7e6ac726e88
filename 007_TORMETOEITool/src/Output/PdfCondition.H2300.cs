using System.Drawing;
using System.Drawing.Printing;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>
        /// 用紙の印字できる大きさ（用紙の大きさと向きから余白（mm）を引いたもの。帳票設計の単位：1/300 インチ）です。
        /// </summary>
        /// <param name="outputType">出力先の種類</param>
        public SizeF GetOutputAreaSize(OutputType outputType)
        {
            SizeF paper;
            switch (this.PaperKind)
            {
                case PaperKind.A3:
                    paper = new SizeF(297f, 420f);
                    break;
                case PaperKind.B4:
                    paper = new SizeF(257f, 364f);
                    break;
                case PaperKind.B5:
                    paper = new SizeF(182f, 257f);
                    break;
                default:
                    paper = new SizeF(210f, 297f);
                    break;
            }
            if (this.PaperDirection == PaperDirection.Crosswise)
            {
                paper = new SizeF(paper.Height, paper.Width);
            }
            const float unitsPerMm = 300f / 25.4f;
            return new SizeF((paper.Width - this.MarginLeft - this.MarginRight) * unitsPerMm,
                (paper.Height - this.MarginTop - this.MarginBottom) * unitsPerMm);
        }
    }
}
