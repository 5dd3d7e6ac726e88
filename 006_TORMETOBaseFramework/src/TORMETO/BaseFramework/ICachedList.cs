namespace TORMETO.BaseFramework
{
    /// <summary>
    /// マスタのキャッシュリストです。
    /// </summary>
    public interface ICachedList
    {
        /// <summary>Retrieve イベントで全件を取得し直し、その結果を返します。</summary>
        BusinessResult SyncFull();
    }
}
