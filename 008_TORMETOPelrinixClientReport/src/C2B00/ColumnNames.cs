/*
 * Column-name constants for the C2B00 report; each public value is built at compile time by
 * joining the private Col prefix to a suffix, so all four values start with "Col".
 */
namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Private prefix used only inside this class; changing it renames every column value below
        /// at once.
        /// </summary>
        private const string Col = "Col";

        public const string Kotei = Col + "Kotei";                   // 工程
        public const string SyohinCode2 = Col + "SyohinCode2";       // 商品コード２
        /// <summary>
        /// The member is KikakuKataban but the value is Col + "Kikaku", giving "ColKikaku" rather
        /// than "ColKikakuKataban".
        /// </summary>
        public const string KikakuKataban = Col + "Kikaku";          // 規格型番       
        public const string Tani = Col + "Tani";                     // 単位
    }
}
