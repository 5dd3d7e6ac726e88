/*
 * Read-write contract over one input slip data line: the Kmk, Hojo, Sho, Bu and tax class ids,
 * amounts, a parallel set of Match values, a stamp and three reserve slots, while the two
 * GetDefaultTaxClassId overloads pick a tax class id from a BEKmk or a BEHojoSimple.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public interface IInputSlipDataAccessor
    {
        /// <summary>
        /// インボイス対応で仕訳入力(変形)に移行する場合にTrue。
        /// </summary>
        bool NeedsSwitchTaxClassForInvoice { get; }

        int Id { get; set; }

        int KmkId { get; set; }

        int HojoId { get; set; }

        int ShoId { get; set; }

        int BuId { get; set; }

        int TaxClassId { get; set; }

        TORMETO.BaseFramework.TaxCalcMode TaxCalcMode { get; set; }

        bool IsManualSetTaxCalcMode { get; set; }

        /// <summary>
        /// Money, TaxMoney and TaxOrgMoney are decimal, so amounts keep exact decimal fractions.
        /// </summary>
        decimal Money { get; set; }

        decimal TaxMoney { get; set; }

        decimal TaxOrgMoney { get; set; }

        int MatchId { get; set; }

        decimal MatchMoney { get; set; }

        decimal MatchTaxMoney { get; set; }

        TORMETO.BaseFramework.TaxCalcMode MatchTaxCalcMode { get; set; }

        StampMode Stamp { get; set; }

        int Reserve1 { get; set; }

        int Reserve2 { get; set; }

        int Reserve3 { get; set; }

        /// <summary>
        /// 科目に最も適した設定をする為の税区分IDを取得する。
        /// </summary>
        int GetDefaultTaxClassId(BEKmk kmk);

        /// <summary>
        /// 補助科目に最も適した設定をする為の税区分IDを取得する。
        /// </summary>
        int GetDefaultTaxClassId(BEHojoSimple hojo);
    }
}
