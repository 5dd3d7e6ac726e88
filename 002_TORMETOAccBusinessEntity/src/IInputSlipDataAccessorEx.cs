/*
 * Extension methods on IInputSlipDataAccessor that set or reset its tax calculation mode, decide
 * whether a hojo must be entered, pick an invoice-aware tax class and recompute tax from a
 * tax-included amount. Methods that change money values delegate the tax arithmetic to BEInputSlip
 * or BEJournalTool and report whether anything changed.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;

    public static class IInputSlipDataAccessorEx
    {
        public static Boolean WriteManualTaxCalcMode(this IInputSlipDataAccessor accessor, TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer masterContainer)
        {
            if (null == accessor)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(accessor));
            }
            if (null == masterContainer)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(masterContainer));
            }

            var isChanged = BEInputSlip.WriteTaxCalcMode(accessor,
                taxCalcMode,
                masterContainer
            );

            // Set after the write and whether or not anything changed, marking the mode as chosen
            // by hand.
            accessor.IsManualSetTaxCalcMode = true;

            return isChanged;
        }

        public static Boolean ResetManualTaxCalcMode(this IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            if (null == accessor)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(accessor));
            }
            if (null == masterContainer)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(masterContainer));
            }

            // Clearing the flag and restoring the company default go together; e.g. a TaxInclude
            // slip under a TaxSeparate company gets TaxSeparate and its tax recalculated, while an
            // already matching slip is left as is and false is returned.
            accessor.IsManualSetTaxCalcMode = false;

            var isChanged = !(accessor.TaxCalcMode == masterContainer.Comp.TaxCalcMode);
            accessor.TaxCalcMode = masterContainer.Comp.TaxCalcMode;

            if (isChanged)
            {
                BEInputSlip.CalcTaxMoney(accessor, masterContainer);
            }

            return isChanged;
        }

        public static Boolean NeedsWriteHojo(this IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            IInputSlipDataAccessor localResolvedMainAccessor = null != accessor ? accessor : null;
            IInputSlipRefMasterContainer localResolvedMasterContainer = null != masterContainer ? masterContainer : null;

            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, localResolvedMainAccessor, localResolvedMasterContainer);

            //科目未指定の場合同様に補助科目は存在しない為、処理パフォーマンスアップのための補助科目存在チェックをしない
            if(accessor.IsEmptyKmk())
            {
                return false;
            }

            // A kmk missing from the master container counts as needing no hojo; otherwise a
            // HojoCount of 3 gives true and 0 gives false.
            BEKmk kmk = masterContainer.GetKmk(accessor.KmkId);
            if (null == kmk)
            {
                return false;
            }
            
            return (0 < kmk.HojoCount);
        }

        /// <summary>
        /// 科目指定をしていない仕訳の独自チェック
        /// </summary>
        /// <param name="accessor"></param>
        /// <returns>true:科目未指定である / false:科目が指定されている</returns>
        public static Boolean IsEmptyKmk(this IInputSlipDataAccessor accessor)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, accessor);
            // Only 0 counts as unspecified; any other id, even one missing from the masters,
            // counts as specified.
            return accessor.KmkId == 0;
        }

        /// <summary>
        /// 課税取引区分のスイッチング処理
        /// Accessorの行う事はAccessorの仕事としてメソッドを定義し、
        /// 行う事はAccessorでなくとも実行できる事をTaxClassSwitcherForInvoiceで切り分けて。
        /// </summary>
        /// <typeparam name="TContainer"></typeparam>
        /// <param name="accessor"></param>
        /// <param name="taxClassId"></param>
        /// <param name="date"></param>
        /// <param name="matchInvoiceIssuerType"></param>
        /// <param name="masterContainer"></param>
        /// <returns></returns>
        public static BETaxClass SwitchForInvoice<TContainer>(this IInputSlipDataAccessor accessor, int taxClassId, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, TContainer masterContainer)
            where TContainer : IInputSlipRefMasterContainer
        {
            IInputSlipDataAccessor localResolvedMainAccessor = null != accessor ? accessor : null;
            IInputSlipRefMasterContainer localResolvedMasterContainer = masterContainer;

            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, localResolvedMainAccessor, localResolvedMasterContainer);

            // When the accessor does not ask for an invoice switch, the id is looked up unchanged;
            // otherwise TaxClassSwitcherForInvoice chooses a class from the hojo's or the matched
            // side's issuer type.
            if (!accessor.NeedsSwitchTaxClassForInvoice)
            {
                return masterContainer.GetTaxClass(taxClassId);
            }
            
            return TaxClassSwitcherForInvoice.Switch(taxClassId, date, accessor, matchInvoiceIssuerType, (IInputSlipRefMasterContainer)masterContainer);
        }
        
        /// <summary>
        /// 外税の場合は税込金額として税額を計算し、金額・税額を更新する
        /// </summary>
        /// <param name="accessor"></param>
        /// <param name="masterContainer"></param>
        /// <returns></returns>
        public static Boolean CalcTaxMoneyForTaxIncludedMoney(this IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            if (null == accessor)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(accessor));
            }
            if (null == masterContainer)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(masterContainer));
            }

            // Works on local copies so the stored values can be compared before being overwritten.
            var calcTaxMode = accessor.TaxCalcMode;
            var drMoneyCash = accessor.Money;

            // A TaxSeparate amount is turned into a gross one and calculated as TaxInclude; e.g.
            // Money 1000 with TaxMoney 100 passes 1100, and a computed tax of 100 brings Money
            // back to 1000.
            if (calcTaxMode == TaxCalcMode.TaxSeparate)
            {
                calcTaxMode = TaxCalcMode.TaxInclude;
                drMoneyCash += accessor.TaxMoney;
            }

            var calcTaxMoneyCash = BEJournalTool.CalcTaxMoney(
                accessor.TaxClassId,
                drMoneyCash,
                calcTaxMode,
                accessor.KmkId,
                accessor.HojoId,
                accessor.ShoId,
                masterContainer
                );

            // Compares the original mode, since calcTaxMode may have been switched above; other
            // modes keep Money unchanged and only take the new tax.
            if (accessor.TaxCalcMode == TaxCalcMode.TaxSeparate)
            {
                drMoneyCash -= calcTaxMoneyCash;
            }

            // Reports a change if any of the three stored values differs from its new one,
            // including a TaxMoney that differed from TaxOrgMoney.
            bool isChanged = (accessor.TaxOrgMoney != calcTaxMoneyCash) || (accessor.TaxMoney != calcTaxMoneyCash) || (accessor.Money != drMoneyCash);

            accessor.Money = drMoneyCash;
            accessor.TaxOrgMoney = calcTaxMoneyCash;
            // TaxMoney is reset to the computed tax, discarding any separate value it held.
            accessor.TaxMoney = accessor.TaxOrgMoney;

            return isChanged;
        }
    }
}
