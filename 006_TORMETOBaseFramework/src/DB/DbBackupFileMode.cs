namespace TORMETO.BaseFramework.DB
{
    /// <summary>バックアップファイルの開き方です。</summary>
    public enum DbBackupFileMode
    {
        /// <summary>新しく作って書き込みます。</summary>
        Write,
        /// <summary>データを読みます（スキーマがあれば読み飛ばします）。</summary>
        Read,
        /// <summary>スキーマを読み、続けてデータを読みます。</summary>
        Schema,
    }
}
