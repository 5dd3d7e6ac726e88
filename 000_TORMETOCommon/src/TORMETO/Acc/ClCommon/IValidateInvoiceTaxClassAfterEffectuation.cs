using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// インボイス制度の施行後、1 つの伝票に経過措置の対象の税区分と対象外の税区分が混在していないかを調べます。
    /// </summary>
    public interface IValidateInvoiceTaxClassAfterEffectuation
    {
        /// <summary>伝票の仕訳に経過措置の対象の税区分と対象外の税区分が混在しているか</summary>
        bool ContainsInconsistentTaxClass(List<BEDealReceivedJournal> journals, IInputSlipRefMasterContainer masterContainer);

        /// <summary>混在を知らせるメッセージです。</summary>
        string CreateMessage();
    }
}
