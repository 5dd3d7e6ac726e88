namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の権限の種類（処理ごとの権限の PermType の名前）です。
    /// </summary>
    public static partial class PelrinixPermTypes
    {
        /// <summary>メモ（CSV データの出力）</summary>
        public const string Memo = "Memo";
    }
}
