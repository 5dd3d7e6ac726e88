namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// しおり（PDF のブックマーク）を持つ出力行です。キーのコードと名称がしおりの見出しになります。
    /// </summary>
    public interface IPelrinixBookMarkOutputEntity : IPelrinixOutputEntity
    {
        /// <summary>しおりのコード</summary>
        string BookMarkCode { get; }

        /// <summary>しおりの名称１</summary>
        string BookMarkMei1 { get; }

        /// <summary>しおりの名称２</summary>
        string BookMarkMei2 { get; }
    }
}
