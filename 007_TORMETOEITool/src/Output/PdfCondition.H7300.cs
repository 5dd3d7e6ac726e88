using System;
using System.Drawing;
using System.Drawing.Printing;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>この印刷条件を保存するプロファイルの区画の名前（用紙ごとに分けるとき）</summary>
        public string ProfileSection { get; set; }

        /// <summary>文字の大きさの段階の数（0 なら段階なし）</summary>
        public int PrintFontGradations { get; set; }

        /// <summary>行の高さを段階で変えるなら true</summary>
        public bool UseRowHeightGradation { get; set; }

        /// <summary>列の幅を段階で変えるなら true</summary>
        public bool UseColoumnWidthGradation { get; set; }

        /// <summary>文字の大きさを段階で変えるなら true</summary>
        public bool UseFontGradation { get; set; }

        private bool m_PrintConditionLoaded;

        /// <summary>
        /// 印刷条件を読みます。この環境では用紙の設定はこの印刷条件そのものが持ち続けるので（プロファイルの区画には保存しません）、
        /// 初めて読むときだけ、<paramref name="useDefault"/> が true なら用紙と向きを既定にします。２回目からは今の値のままです。
        /// </summary>
        /// <param name="useDefault">初めて読むとき用紙と向きを既定にするなら true</param>
        public void LoadPrintCondition(bool useDefault)
        {
            if (!this.m_PrintConditionLoaded && useDefault)
            {
                this.PaperKind = this.DefaultPaperKind;
                this.PaperDirection = this.DefaultPaperDirection;
            }
            this.m_PrintConditionLoaded = true;
        }

        /// <summary>
        /// 出力できる範囲の大きさ（ミリメートル：用紙の大きさから余白を引いたもの。横向きなら幅と高さを入れ替えます）を返します。
        /// </summary>
        /// <param name="outputType">出力の種類（どの出力も同じ用紙の設定を使います）</param>
        public SizeF GetOutputAreaSize(OutputType outputType)
        {
            Size paper = TORMETO.UITools.PrinterTool.PaperSizeFromPeperKind(this.PaperKind);
            float width = paper.Width * 0.254f;
            float height = paper.Height * 0.254f;
            if (this.PaperDirection == PaperDirection.Landscape)
            {
                float w = width;
                width = height;
                height = w;
            }
            return new SizeF(Math.Max(0f, width - this.MarginLeft - this.MarginRight), Math.Max(0f, height - this.MarginTop - this.MarginBottom));
        }
    }
}
