/*
 * Exposes the first two bookmark levels as properties that forward to GetBookMark and SetBookMark
 * with levels 1 and 2.
 */
namespace TORMETO.OutputTools
{
    public partial class DocumentContext
    {
        /// <summary>しおりの１階層目の名称（ページ処理中に設定します）</summary>
        public string BookMark1
        {
            get { return this.GetBookMark(1); }
            set { this.SetBookMark(1, value); }
        }

        /// <summary>しおりの２階層目の名称（ページ処理中に設定します）</summary>
        public string BookMark2
        {
            get { return this.GetBookMark(2); }
            set { this.SetBookMark(2, value); }
        }
    }
}
