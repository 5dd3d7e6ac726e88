using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.TreePanel
{
    /// <summary>
    /// 索引の 1 項目（どの帳票の何行目か、字下げと表示文字列）です。
    /// </summary>
    public class AccPaperIndexInformation
    {
        /// <summary>帳票（タブ）の番号</summary>
        public int PaperIndex { get; set; }

        /// <summary>帳票の行番号（-1 は帳票そのもの）</summary>
        public int RowIndex { get; set; }

        /// <summary>字下げ（索引の階層）</summary>
        public IndentCount Indent { get; set; }

        /// <summary>字下げを除いた表示文字列</summary>
        public string TextWithoutIndent { get; set; }
    }
}
