using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域検索拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppDataAreaFindPlugin
    {
        /// <summary>データ領域を検索する処理の終わりに呼ばれます。
        /// BCCommonDataArea.Find()の中から呼び出されます。
        /// </summary>
        /// <param name="beDataAreas">
        /// 【参照】検索されたデータ領域一覧
        /// </param>
        List<BECommonDataArea> OnFindDataAreas(List<BECommonDataArea> beDataAreas);
    }
}
