namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 出力エンティティの項目を出す先です。
    /// </summary>
    public enum OutputTarget
    {
        /// <summary>Excel のブック</summary>
        Book,
    }
}
