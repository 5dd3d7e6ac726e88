namespace TORMETO.OutputTools
{
    /// <summary>
    /// 伝票の印刷条件です（用紙・余白に加えて、書出し位置）。
    /// </summary>
    public partial class PrintCondition : PdfCondition
    {
        /// <summary>書出し位置（1 枚目の何番目の伝票欄から印刷するか。1 から）</summary>
        public int StartParagraph { get; set; } = 1;

        /// <summary>2 行目のタイトル文字位置の補正</summary>
        public int Paragraph2 { get; set; }
    }
}
