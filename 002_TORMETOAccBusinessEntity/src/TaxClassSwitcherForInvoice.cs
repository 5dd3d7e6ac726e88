/*
 * Chooses the tax class to use under the invoice system from the issuer type of a slip's hojo.
 * Switch looks up the given tax class, takes the issuer type from the main accessor via
 * GetInvoiceIssuerType or else from a matched side, and follows the class's link for that type,
 * falling back to the eligible link before the transitional start date. NeedsSwitchMatchTaxClass
 * decides from a matched accessor's tax class and hojo whether that class is a switch target.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    public static class TaxClassSwitcherForInvoice
    {
        public static BETaxClass Switch(int taxClassId, IntDate date, IInputSlipDataAccessor mainAccessor, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipRefMasterContainer masterContainer)
        {
            IInputSlipDataAccessor localResolvedMainAccessor = null != mainAccessor ? mainAccessor : null;
            IInputSlipRefMasterContainer localResolvedMasterContainer = null != masterContainer ? masterContainer : null;

            // Comp is read only when the container is non-null, so a null container reaches the
            // validator as a null argument instead of throwing here.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, localResolvedMainAccessor, localResolvedMasterContainer, localResolvedMasterContainer != null ? localResolvedMasterContainer.Comp : null);

            BETaxClass taxClass = masterContainer.GetTaxClass(taxClassId);
            InvoiceIssuerType issuerType;
            InvoiceIssuerType? mainInvoiceIssuerType = GetInvoiceIssuerType(mainAccessor, masterContainer);
            // The main side's hojo takes priority over matchInvoiceIssuerType; with neither, the
            // looked-up class is returned unchanged.
            if (mainInvoiceIssuerType.HasValue)
            {
                issuerType = mainInvoiceIssuerType.Value;
            }
            else if (matchInvoiceIssuerType.HasValue)
            {
                issuerType = matchInvoiceIssuerType.Value;
            }
            else
            {
                return taxClass;
            }

            BETaxClass switchTaxClass;
            // Each issuer type follows its own link id on the original class; any enum value other
            // than these three throws.
            switch (issuerType)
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

            BETaxClass committedTaxClass = switchTaxClass;
            BETaxClass resultTaxClass = committedTaxClass;
            // Before the switched class's InvoiceTransitionalApplicableStartDate, the eligible
            // link is used instead; e.g. an IneligibleTransitionalApplicable hojo on a date before
            // that class's start date gets the class linked by InvoiceEligibleId.
            if (date < committedTaxClass.InvoiceTransitionalApplicableStartDate)
            {
                resultTaxClass = masterContainer.GetTaxClass(taxClass.InvoiceEligibleId);
            }

            // When the result has the original id, the originally looked-up instance is returned.
            if (taxClass.Id == resultTaxClass.Id)
            {
                return taxClass;
            }
            else
            {
                return resultTaxClass;
            }
        }

        //補助科目に設定されたインボイス発行事業者区分を取得する
        public static InvoiceIssuerType? GetInvoiceIssuerType(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer )
        {
            IInputSlipDataAccessor localResolvedAccessor = null != accessor ? accessor : null;
            IInputSlipRefMasterContainer localResolvedMasterContainer = null != masterContainer ? masterContainer : null;

            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, localResolvedAccessor, localResolvedMasterContainer, localResolvedMasterContainer != null ? localResolvedMasterContainer.Comp : null);

            BEKmk kmk = masterContainer.GetKmk(accessor.KmkId);
            // No issuer type is reported when the kmk is unknown or has no hojo, or when the hojo
            // id is not found.
            if (null == kmk || 0 == kmk.HojoCount)
            {
                return null;
            }

            BEHojoSimple hojo = masterContainer.GetHojo(accessor.HojoId);
            if (null == hojo)
            {
                return null;
            }

            //補助科目の種類が通常以外、またはインボイス発行事業者区分がその他の場合は対象外
            if (hojo.HojoType != HojoType.Hojo || hojo.InvoiceIssuerType == InvoiceIssuerType.Other)
            {
                return null;
            }

            return hojo.InvoiceIssuerType;
        }

        public static bool NeedsSwitchMatchTaxClass(IInputSlipDataAccessor matchAccessor, IInputSlipRefMasterContainer masterContainer)
        {
            IInputSlipRefMasterContainer localResolvedMasterContainer = null != masterContainer ? masterContainer : null;

            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, localResolvedMasterContainer, localResolvedMasterContainer != null ? localResolvedMasterContainer.Comp : null);

            //対象となるAccessorが渡されていない
            if (null == matchAccessor)
            {
                return false;
            }

            // The hojo is fetched before the checks, even for HojoId 0; only the final two tests
            // use it.
            BEHojoSimple hojo = masterContainer.GetHojo(matchAccessor.HojoId);

            //課税取引区分の未指定の場合はスイッチ対象外
            if(matchAccessor.TaxClassId == 0)
            {
                return false;
            }

            //補助科目の指定が不要な場合はスイッチ対象
            if (!matchAccessor.NeedsWriteHojo(masterContainer))
            {
                return true;
            }

            //補助科目が未指定の場合はスイッチ対象
            if (matchAccessor.HojoId == 0)
            {
                return true;
            }

            // Past the blank-id check the hojo must exist; the final test is true exactly when
            // GetInvoiceIssuerType would return null for this hojo.
            if (null == hojo)
            {
                return false;
            }

            //補助科目の種類が通常以外、またはインボイス発行事業者区分がその他の場合はスイッチ対象
            return hojo.HojoType != HojoType.Hojo || hojo.InvoiceIssuerType == InvoiceIssuerType.Other;
        }
    }
}
