namespace TORMETO.BaseFramework
{
    /// <summary>BPContextで使用するキーの定数値をまとめたクラス</summary>
    public static class BPContextCacheKeys
    {
        /// <summary>利用者名情報</summary>
        public const string UserNames = "UserNames";
        /// <summary>ログオン利用者情報</summary>
        public const string LogOnAreaUsers = "LogOnAreaUsers";
        /// <summary>データベーススキーマ情報</summary>
        public const string DatabaseSchema = "DatabaseSchema";
    }
}
