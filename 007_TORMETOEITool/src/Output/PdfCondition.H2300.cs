using System.Drawing;
using System.Drawing.Printing;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>印刷条件を分けて持つ名前（帳票ごと）</summary>
        public string ProfileSection { get; set; }

        /// <summary>行の高さを段階で変えるか</summary>
        public bool UseRowHeightGradation { get; set; } = true;

        /// <summary>列の幅を段階で変えるか</summary>
        public bool UseColoumnWidthGradation { get; set; } = true;

        /// <summary>文字の大きさを段階で変えるか</summary>
        public bool UseFontGradation { get; set; } = true;

        /// <summary>文字の階調（0 は完全階調を使わない）</summary>
        public int PrintFontGradations { get; set; }

        /// <summary>
        /// 印刷条件を読み直します。useDefault なら用紙の大きさと向きを初期値（DefaultPaperKind・DefaultPaperDirection）にします。
        /// </summary>
        /// <param name="useDefault">初期値にするなら true</param>
        public void LoadPrintCondition(bool useDefault)
        {
            if (useDefault)
            {
                this.PaperKind = this.DefaultPaperKind;
                this.PaperDirection = this.DefaultPaperDirection;
            }
        }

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
