namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の画面がステータスバーに出すガイドの文です。
    /// </summary>
    public static partial class PelrinixMessages
    {
        /// <summary>ガイドを出さない項目（ステータスバーを空けます）</summary>
        public const string GUIDE_NOTSET = "";
    }
}
