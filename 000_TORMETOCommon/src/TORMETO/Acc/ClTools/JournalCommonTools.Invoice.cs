/*
 * Matches a line's tax class to the invoice issuer type of a hojo. IsReferableHojoIdForInvoice
 * decides whether a hojo can supply that type, and FindReferenceHojoId chooses which hojo on the
 * slip to use. SwitchTaxClassForInvoice maps the tax class through the target ids stored on it,
 * and NeedsAdjustMatchTaxClassForInvoice tells when a debit class must be matched again after the
 * credit hojo changes. Every master lookup goes through the container that is passed in.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>
        /// 補助科目からインボイス発行事業者区分を取れるか（通常の補助科目で、区分が「その他」でない）を返します。
        /// </summary>
        public static bool IsReferableHojoIdForInvoice(int hojoId, IInputSlipRefMasterContainer masterContainer)
        {
            // 0 means no hojo and returns false without a lookup.
            if (hojoId == 0)
            {
                return false;
            }
            BEHojoSimple hojo = masterContainer.GetHojo(hojoId);
            // Only regular Hojo types whose issuer type is not Other qualify; a hojo missing from
            // the container fails.
            return hojo != null && hojo.HojoType == HojoType.Hojo && hojo.InvoiceIssuerType != InvoiceIssuerType.Other;
        }

        /// <summary>
        /// 伝票の行の消費税区分をインボイスに合わせるときに参照する補助科目の ID です: その行のその側の補助から区分が取れればそれ、
        /// 取れなければその行から上の行へ、反対の側の補助を順に見ます。見つからなければ 0 です。
        /// </summary>
        public static int FindReferenceHojoId(BEInputSlip slip, int row, DrCrMode drCr, IInputSlipRefMasterContainer masterContainer)
        {
            return FindReferenceHojoId(slip.DataList, row, drCr, masterContainer);
        }

        /// <summary>明細の一覧（行）で、参照する補助科目の ID を探します（FindReferenceHojoId と同じ規則）。</summary>
        public static int FindReferenceHojoId<T>(List<T> dataList, int row, DrCrMode drCr, IInputSlipRefMasterContainer masterContainer) where T : IDrCrKmkAndHojo
        {
            T data = dataList[row];
            int hojoId = drCr == DrCrMode.Dr ? data.DrHojoId : data.CrHojoId;
            if (IsReferableHojoIdForInvoice(hojoId, masterContainer))
            {
                return hojoId;
            }
            // The loop starts at row itself, so the opposite side of the same row is tried first,
            // then the rows above, up to row 0. For row 2 on the debit side the order is: debit of
            // row 2, then credit of rows 2, 1 and 0. Rows below are never looked at, and row must
            // be a valid index.
            for (int j = row; 0 <= j; j--)
            {
                hojoId = drCr == DrCrMode.Dr ? dataList[j].CrHojoId : dataList[j].DrHojoId;
                if (IsReferableHojoIdForInvoice(hojoId, masterContainer))
                {
                    return hojoId;
                }
            }
            return 0;
        }

        /// <summary>
        /// 補助科目のインボイス発行事業者区分に合わせた消費税区分を返します。補助科目から区分が取れなければ元の区分、元の区分がなければ null です。
        /// 切り替えた区分の経過措置の開始日より前の日付なら、適格請求書の区分にします。
        /// </summary>
        public static BETaxClass SwitchTaxClassForInvoice(int taxClassId, IntDate date, int hojoId, IInputSlipRefMasterContainer masterContainer)
        {
            BETaxClass taxClass = masterContainer.GetTaxClass(taxClassId);
            if (taxClass == null || !IsReferableHojoIdForInvoice(hojoId, masterContainer))
            {
                return taxClass;
            }

            BETaxClass switchTaxClass;
            // GetHojo cannot be null here because the referable check passed. Each issuer type
            // maps to its own target id on the original class; any other value throws.
            switch (masterContainer.GetHojo(hojoId).InvoiceIssuerType)
            {
                case InvoiceIssuerType.Eligible:
                    switchTaxClass = masterContainer.GetTaxClass(taxClass.InvoiceEligibleId);
                    break;
                case InvoiceIssuerType.IneligibleTransitionalApplicable:
                    switchTaxClass = masterContainer.GetTaxClass(taxClass.InvoiceIneligibleTransitionalApplicableId);
                    break;
                case InvoiceIssuerType.IneligibleTransitionalNotApplicable:
                    switchTaxClass = masterContainer.GetTaxClass(taxClass.InvoiceIneligibleTransitionalNotApplicableId);
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("InvoiceIssuerType");
            }
            // If the target class is not found, the original class is kept.
            if (switchTaxClass == null)
            {
                return taxClass;
            }
            // Before the target's transitional start date the eligible class is used instead; if
            // that lookup fails too, the original is returned.
            if (date < switchTaxClass.InvoiceTransitionalApplicableStartDate)
            {
                return masterContainer.GetTaxClass(taxClass.InvoiceEligibleId) ?? taxClass;
            }
            return switchTaxClass;
        }

        /// <summary>
        /// 相手側の補助科目が後から決まったとき、借方の消費税区分を切り替え直すかを返します。
        /// 借方に区分があり、借方の補助科目からは発行事業者区分が取れず、貸方の補助科目から取れるときです。
        /// </summary>
        public static bool NeedsAdjustMatchTaxClassForInvoice(int crHojoId, int drHojoId, int drTaxClassId, IInputSlipRefMasterContainer masterContainer)
        {
            return drTaxClassId != 0
                && !IsReferableHojoIdForInvoice(drHojoId, masterContainer)
                && IsReferableHojoIdForInvoice(crHojoId, masterContainer);
        }
    }
}
