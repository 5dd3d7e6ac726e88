using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 企業連携拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppCompanyChainPlugin
    {
        /// <summary>各サブシステムで拡張処理を行う場合はここでおこなってください。
        /// BCCommonDataArea.OnCorrectForUpdateCompanyChainIdsの中から呼び出しています。
        /// </summary>
        /// <param name="beUpdateDataAreas">
        /// 【参照】基幹業務における更新対象データ領域
        /// </param>
        BusinessResult OnCorrectForUpdateCompanyChainIds(List<BECommonDataArea> beUpdateDataAreas);
    }
}
