/*
 * Null-tolerant checks used during journal entry: reverse charge tax classes, consumption tax
 * kmks, whether the debit and credit kmks differ, and the tip text for a tax class cell.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の入力で確かめることと、税区分の案内です。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>リバースチャージ（特定課税仕入の取扱い）の導入と一緒に使い始めた税区分か（null は false）</summary>
        public static bool IsReverseChargeTaxClass(BETaxClass taxClass)
        {
            // A tax class counts as reverse charge only because its StartDate equals
            // BETaxClass.AppliedReverseChargeDate.
            return taxClass != null && taxClass.StartDate == BETaxClass.AppliedReverseChargeDate;
        }

        /// <summary>消費税の科目（仮払消費税・仮受消費税）か（null は false）</summary>
        public static bool IsConsumptionTaxKmk(BEKmk kmk)
        {
            return kmk != null && (kmk.SpecialMode == KmkSpecialMode.TaxPaid || kmk.SpecialMode == KmkSpecialMode.TaxReceived);
        }

        /// <summary>借方と貸方の科目の組み合わせがよいか: 両方に同じ科目を入れたときは確かめるよう false です。</summary>
        public static bool CheckInputJournal(BEKmk drKmk, BEKmk crKmk)
        {
            // A missing side passes; only the same Id on both sides fails.
            return drKmk == null || crKmk == null || drKmk.Id != crKmk.Id;
        }

        /// <summary>税区分の案内（説明、なければ名称）です。税区分がなければ空文字列です。</summary>
        public static string GetTaxClassPopupText(int taxClassId, List<BETaxClass> taxClassList)
        {
            // A null list or no matching id gives an empty string. A non-empty Caption is
            // preferred over Name.
            BETaxClass taxClass = taxClassList == null ? null : taxClassList.Find(item => item.Id == taxClassId);
            if (taxClass == null)
            {
                return string.Empty;
            }
            return string.IsNullOrEmpty(taxClass.Caption) ? taxClass.Name : taxClass.Caption;
        }
    }
}
