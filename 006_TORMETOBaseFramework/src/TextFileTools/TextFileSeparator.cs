namespace TORMETO.BaseFramework
{
    /// <summary>
    /// テキスト ファイルの項目の区切りです。区切り文字がないとき（Non）は、項目スキーマの桁数で項目を切り出す固定長です。
    /// </summary>
    public enum TextFileSeparator
    {
        /// <summary>区切り文字なし（固定長）</summary>
        Non,
        /// <summary>カンマ区切り</summary>
        Comma,
        /// <summary>タブ区切り</summary>
        Tab,
        /// <summary>固定長</summary>
        FixedLength = Non,
        /// <summary>固定長（別名）</summary>
        Fixed = Non,
        /// <summary>カンマ区切り（別名）</summary>
        Csv = Comma,
    }
}
