/*
 * Reads the deal item settings and remark settings through DAFactory-created data access objects
 * and returns them together in one BEDealInitialSetting, opening a data session first if none is
 * open.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [取引仕訳の初期設定] のビジネス コンポーネントです。取引データの項目の設定と摘要の設定を合わせて返します。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCDealInitialSetting : BusinessComponentBase
    {
        /// <summary>取引仕訳の初期設定（項目の設定・摘要の設定）を返します。</summary>
        public virtual BusinessEntityResult<BEDealInitialSetting> Find()
        {
            var result = new BusinessEntityResult<BEDealInitialSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Both lists are read in the same session, and neither is filtered or reordered here.
            result.Target = new BEDealInitialSetting
            {
                DealItemSettingList = DAFactory.Instance.CreateDADealItemSetting().Select(),
                DealRemSettingList = DAFactory.Instance.CreateDADealRemSetting().Select(),
            };
            return result;
        }
    }
}
