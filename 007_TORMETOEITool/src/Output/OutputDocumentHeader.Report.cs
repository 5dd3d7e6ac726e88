using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票プログラム（Pelrinix）のコントローラーが読む出力の種類です。
    /// </summary>
    public partial class OutputDocumentHeader
    {
        /// <summary>
        /// 出力の種類を取得または設定します。このエンジンは PDF を描くので（プレビューも印刷も PDF を通ります）、既定は Pdf です。
        /// </summary>
        public OutputType OutputType { get; set; } = OutputType.Pdf;
    }
}
