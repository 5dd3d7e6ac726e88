using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class OutputDocumentHeader
    {
        /// <summary>出力方法（プレビュー、印刷、PDF、Excel、テキスト ファイルなど）</summary>
        public OutputType OutputType { get; set; }

        /// <summary>テキスト ファイルに出力するときの項目の区切り</summary>
        public TextFileSeparator TextFileSeparator { get; set; }
    }
}
