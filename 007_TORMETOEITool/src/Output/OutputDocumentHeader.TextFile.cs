using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class OutputDocumentHeader
    {
        /// <summary>テキスト ファイルに出力するときの項目の区切り</summary>
        public TextFileSeparator TextFileSeparator { get; set; }
    }
}
