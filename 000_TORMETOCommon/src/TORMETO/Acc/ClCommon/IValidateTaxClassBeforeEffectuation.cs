using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 税率改正の施行日より前の日付に、施行日から使う（事前登録の）税区分が指定されていないかを調べます。
    /// </summary>
    public interface IValidateTaxClassBeforeEffectuation
    {
        /// <summary>日付ではまだ使えない新しい税区分が指定されているか</summary>
        bool ContainsNewTaxClass(BEDealJournalElements elements, IntDate date, IInputSlipRefMasterContainer masterContainer);

        /// <summary>確かめるメッセージです。</summary>
        /// <param name="dateCaption">日付の項目名</param>
        /// <param name="koyomiMode">暦の表示</param>
        string CreateMessage(string dateCaption, KoyomiMode koyomiMode);
    }
}
