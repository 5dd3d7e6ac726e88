using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 税率改正の施行日以後の日付に、改正前の（使用期間を過ぎた）税区分が指定されていないかを調べます。
    /// </summary>
    public interface IValidateTaxClassAfterEffectuation
    {
        /// <summary>日付ではもう使えない改正前の税区分が指定されているか</summary>
        bool ContainsOldTaxClass(BEDealJournalElements elements, IntDate date, DrCrMode drCrMode, IInputSlipRefMasterContainer masterContainer);

        /// <summary>確かめるメッセージです。</summary>
        /// <param name="dateCaption">日付の項目名</param>
        /// <param name="koyomiMode">暦の表示</param>
        string CreateMessage(string dateCaption, KoyomiMode koyomiMode);
    }
}
