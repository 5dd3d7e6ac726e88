using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域情報整合性確認拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppDataAreaValidationPlugin
    {
        /// <summary>データ領域を処理する時に確認処理が呼ばれます。
        /// BCCommonDataArea.Validate()の中から呼び出されます。
        /// </summary>
        /// <param name="errorMessage">
        /// 【出力】エラーメッセージ
        /// </param>
        /// <param name="beSourceDataAreas">
        /// 【参照】データ領域一覧
        /// </param>
        /// <param name="beTargetDataArea">
        /// 【参照】データ領域
        /// </param>
        bool OnValidateDataAreaInfo(List<BECommonDataArea> beSourceDataAreas, BECommonDataArea beTargetDataArea, out string errorMessage);
    }
}
