/*
 * Computes the printable area from the paper kind, orientation and margins, converting paper
 * millimetres and margin tenths of a millimetre into Document units.
 */
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>
        /// 用紙（PaperKind・PaperDirection）から余白（1/10 ミリ）を除いた、印刷できる範囲の大きさを帳票設計の単位（Document、1/300 インチ）で返します。
        /// </summary>
        /// <param name="outputType">出力の種類（どの種類も同じ用紙の設定を使います）</param>
        public SizeF GetOutputAreaSize(OutputType outputType)
        {
            Size paper = TORMETO.UITools.PrinterTool.PaperSizeFromPeperKind(this.PaperKind);
            float rate = OutputUtility.GetUnitRateFromGraphicUnit(GraphicsUnit.Document, OutputUtility.Unit.Millimeter);
            float marginRate = OutputUtility.GetUnitRateFromGraphicUnit(GraphicsUnit.Document, OutputUtility.Unit.MillimeterDivide10);
            // Longwise keeps the paper's width and height, and any other direction swaps them.
            float width = (this.PaperDirection == PaperDirection.Longwise ? paper.Width : paper.Height) * rate;
            float height = (this.PaperDirection == PaperDirection.Longwise ? paper.Height : paper.Width) * rate;
            // The left and right margins are subtracted from the width, and the top and bottom
            // margins from the height, after both are scaled by the margin rate.
            return new SizeF(width - (this.MarginLeft + this.MarginRight) * marginRate, height - (this.MarginTop + this.MarginBottom) * marginRate);
        }
    }
}
