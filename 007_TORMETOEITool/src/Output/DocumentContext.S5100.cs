using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class DocumentContext
    {
        /// <summary>プレビュー（画面で見るだけ）の出力なら true</summary>
        public bool IsPreview
        {
            get { return this.OutputType == OutputType.Preview; }
        }
    }
}
