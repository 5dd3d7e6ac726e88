namespace TORMETO.BaseFramework
{
    /// <summary>アドインのスクリプトカタログの種類です。</summary>
    public enum CustomScriptCatalogType
    {
        /// <summary>テーブル定義。</summary>
        Schema,
        /// <summary>データ。</summary>
        Data,
    }
}
