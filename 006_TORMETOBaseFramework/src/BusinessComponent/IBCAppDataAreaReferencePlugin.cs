namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］ 参照データ領域拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppDataAreaReferencePlugin
    {
        /// <summary>
        /// 会計事務所連携からのデータ領域の割り当て処理を解除するとき(ID＝000にした)に呼び出されます。
        /// BCCommonDataArea.CleanupDataAreaReferenceの中から呼び出されます。
        /// </summary>
        /// <param name="dataArea">
        /// 【参照】データ領域:nullの場合がある。(1つのデータ領域IDで複数の会計事務所からの参照が割り当てられていて、
        /// 特定のデータ領域ではなく、全データ領域で割り当て解除する場合)。
        /// </param>
        BusinessResult OnCleanupDataAreaReference(string dataArea);
    }
}
