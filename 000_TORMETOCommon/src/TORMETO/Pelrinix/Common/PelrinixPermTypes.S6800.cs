namespace TORMETO.Pelrinix.Common
{
    public static partial class PelrinixPermTypes
    {
        /// <summary>登録・出力（プレビュー・印刷）</summary>
        public const string Ins = "Ins";

        /// <summary>集計表の印刷</summary>
        public const string PrintSyuukeihyou = "PrintSyuukeihyou";
    }
}
