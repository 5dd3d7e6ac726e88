/*
 * Checks a received-journal entry's manager, its debit side (MainElements) and its credit side
 * (MatchElements) against required-item and range rules, and stops at the first rule that fails.
 * The public overload null-checks its arguments, looks up both sides' account records through the
 * reference master, and passes them to the private overload, which runs the checks in a fixed
 * order. Each failure is returned as a RequiresItemValidateResult holding one item name, converted
 * through CellName for the company in referenceMaster.Comp. Because each check returns at once,
 * the check order decides which single field the caller is told about.
 */
namespace TORMETO.Acc.Client.Journal.AI40
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClTools;

    /// <summary>
    /// 入力済みの値のValidateを行います
    /// 本クラスは必要項目、入力値の整合性判定を保持している
    /// </summary>
    internal class ValidateValues
    {
        /// <summary>
        /// 以下の必要項目条件を満たしているかを調査する
        /// </summary>
        /// <param name="target">データ</param>
        /// <param name="referenceMaster">参照データマスター</param>
        /// <returns>判定結果</returns>
        public static ValidateValues.RequiresItemValidateResult ValidateCellInputValues(
            TORMETO.Acc.BusinessEntity.BEDealReceivedJournal target, IReferenceMaster referenceMaster)
        {
            // パラメータのNullチェック
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, target, referenceMaster);

            // Both lookups use the side's KmkId even when it is zero. If a lookup returns null,
            // the private overload skips the BU, tax-class and sub-account checks for that side,
            // but the checks based only on KmkId still run.
            TORMETO.Acc.BusinessEntity.BEKmk drKmk = referenceMaster.GetKmk(target.MainElements.KmkId, false);
            TORMETO.Acc.BusinessEntity.BEKmk crKmk = referenceMaster.GetKmk(target.MatchElements.KmkId, false);

            // 入力済みの値からValidateを行います。
            return ValidateCellInputValues(target, referenceMaster, drKmk, crKmk);
        }

        /// <summary>
        /// 取得済みの科目を利用してValidateを行う
        /// </summary>
        /// <param name="target">渡仕訳用データ</param>
        /// <param name="referenceMaster">参照用マスター</param>
        /// <returns>判定結果</returns>
        private static ValidateValues.RequiresItemValidateResult ValidateCellInputValues(
            TORMETO.Acc.BusinessEntity.BEDealReceivedJournal target, IReferenceMaster referenceMaster
            , TORMETO.Acc.BusinessEntity.BEKmk drKmk, TORMETO.Acc.BusinessEntity.BEKmk crKmk)
        {
            // 担当者
            if (target.MgrId < 1)
            {
                // Any MgrId of zero or below fails here, before every other rule, so a missing
                // manager hides all other errors.
                return new RequiresItemValidateResult(CellName.ConvertToItemName("MgrCaption", referenceMaster.Comp));
            }

            // 部コード。科目[借方]の取引BU入力が「必須」の場合
            if (drKmk != null && JournalCommonTools.GetBuEnabled(drKmk, referenceMaster.Comp))
            {
                // BU is required only when the debit account was found and GetBuEnabled returns
                // true for this company. A BuId of zero counts as not entered.
                if (target.MainElements.BuId == 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("BuCodeMain", referenceMaster.Comp));
                }
            }
            // 部コード。科目[貸方]の取引BU入力が「必須」の場合
            if (crKmk != null && JournalCommonTools.GetBuEnabled(crKmk, referenceMaster.Comp))
            {
                if (target.MatchElements.BuId == 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("BuCodeMatch", referenceMaster.Comp));
                }
            }

            // 消費区分コード[借方]。科目[借方]が取得できた場合。
            if (drKmk != null)
            {
                // Tax class is required whenever the side's account was found, with no other
                // condition on the account.
                if (target.MainElements.TaxClassId == 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("TaxClassCodeMain", referenceMaster.Comp));
                }
            }
            // 消費区分コード[貸方]。科目[貸方]が取得できた場合。
            if (crKmk != null)
            {
                if (target.MatchElements.TaxClassId == 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("TaxClassCodeMatch", referenceMaster.Comp));
                }
            }

            // 金額[借方]が範囲外の場合
            if (target.MainElements.Money < -9999999999
                || 99999999999 < target.MainElements.Money)
            {
                // Debit amounts must lie between -9999999999 and 99999999999 inclusive; for
                // example, 99999999999 passes and 100000000000 fails. These range checks come
                // before the zero-amount checks, so an out-of-range value is reported here first.
                return new RequiresItemValidateResult(CellName.ConvertToItemName("MoneyTextMain", referenceMaster.Comp));
            }
            // 金額[貸方]が範囲外の場合
            if (target.MatchElements.Money < -9999999999
                || 99999999999 < target.MatchElements.Money)
            {
                return new RequiresItemValidateResult(CellName.ConvertToItemName("MoneyTextMatch", referenceMaster.Comp));
            }

            // 消費税額[借方]が範囲外の場合
            if (target.MainElements.TaxMoney < -999999999
                || 9999999999 < target.MainElements.TaxMoney)
            {
                // Tax amounts use bounds one digit shorter, from -999999999 to 9999999999
                // inclusive; for example, 10000000000 fails.
                return new RequiresItemValidateResult(CellName.ConvertToItemName("ConsumptionTaxTextMain", referenceMaster.Comp));
            }
            // 消費税額[貸方]が範囲外の場合
            if (target.MatchElements.TaxMoney < -999999999
                || 9999999999 < target.MatchElements.TaxMoney)
            {
                return new RequiresItemValidateResult(CellName.ConvertToItemName("ConsumptionTaxTextMatch", referenceMaster.Comp));
            }

            // 金額[借方]。科目[借方]が入力されている場合。
            if (target.MainElements.KmkId != 0)
            {
                // A zero amount is rejected only when the side has an account code, whether or not
                // that account was found in the master.
                if (target.MainElements.Money == 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("MoneyTextMain", referenceMaster.Comp));
                }
            }
            // 金額[貸方]。科目[貸方]が入力されている場合。
            if (target.MatchElements.KmkId != 0)
            {
                if (target.MatchElements.Money == 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("MoneyTextMatch", referenceMaster.Comp));
                }
            }

            // 借方項目に入力がある場合、科目[借方]
            if (target.MainElements.KmkId == 0)
            {
                // This is the reverse rule: with no account code, any non-zero sub-account, ShoId,
                // BU, amount or tax class on the side is reported against the account code field.
                if (target.MainElements.HojoId != 0
                    || target.MainElements.ShoId != 0
                    || target.MainElements.BuId != 0
                    || target.MainElements.Money != 0
                    || target.MainElements.TaxClassId != 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("KmkCodeMain", referenceMaster.Comp));
                }
            }
            // 貸方項目に入力がある場合、科目[貸方]
            if (target.MatchElements.KmkId == 0)
            {
                if (target.MatchElements.HojoId != 0
                    || target.MatchElements.ShoId != 0
                    || target.MatchElements.BuId != 0
                    || target.MatchElements.Money != 0
                    || target.MatchElements.TaxClassId != 0)
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("KmkCodeMatch", referenceMaster.Comp));
                }
            }

            // When neither side has an account code, any text in the summary, number display or
            // management number fields is reported against the debit account code field; no
            // credit-side field name is used in this block.
            if (target.MainElements.KmkId == 0
                && target.MatchElements.KmkId == 0)
            {
                // 摘要
                if (!string.IsNullOrEmpty(target.JournalSummary.SummaryText))
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("KmkCodeMain", referenceMaster.Comp));
                }

                // 番号表示
                if (!string.IsNullOrEmpty(target.JournalSummary.Number1))
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("KmkCodeMain", referenceMaster.Comp));
                }

                // 管理番号
                if (!string.IsNullOrEmpty(target.JournalSummary.Number2))
                {
                    return new RequiresItemValidateResult(CellName.ConvertToItemName("KmkCodeMain", referenceMaster.Comp));
                }
            }

            // 科目[借方]が取得できた場合。
            if (drKmk != null)
            {
                // 補助科目が1件以上の場合。
                if (drKmk.HojoCount > 0)
                {
                    // As on the credit side, the CyuCount check below follows this one directly, so
                    // both can apply to the same account.
                    if (target.MainElements.HojoId == 0)
                    {
                        return new RequiresItemValidateResult(CellName.ConvertToItemName("HojoCodeMain", referenceMaster.Comp));
                    }
                }

                if (drKmk.CyuCount > 0)
                {
                    if (target.MainElements.HojoId == 0)
                    {
                        // The HojoCount check above returns first when HojoId is zero. So this
                        // CyuCount failure is reached only when the account's HojoCount is zero.
                        return new RequiresItemValidateResult(CellName.ConvertToItemName("CyuCodeMain", referenceMaster.Comp));
                    }

                    // The sub-account record is fetched only after HojoId is known to be non-zero.
                    // Its ShoCount decides whether ShoId must also be entered.
                    BEHojoSimple drHojo = referenceMaster.GetHojo(target.MainElements.KmkId, target.MainElements.HojoId, true);
                    if (drHojo.ShoCount > 0)
                    {
                        if (target.MainElements.ShoId == 0)
                        {
                            return new RequiresItemValidateResult(CellName.ConvertToItemName("ShoCodeMain", referenceMaster.Comp));
                        }
                    }
                }
            }

            // 科目[貸方]が取得できた場合。
            if (crKmk != null)
            {
                // 補助科目が1件以上の場合。
                if (crKmk.HojoCount > 0)
                {
                    if (target.MatchElements.HojoId == 0)
                    {
                        return new RequiresItemValidateResult(CellName.ConvertToItemName("HojoCodeMatch", referenceMaster.Comp));
                    }
                }

                // This follows the same order as the debit side. With a non-zero HojoCount and a
                // zero HojoId, the HojoCodeMatch result above wins over CyuCodeMatch.
                if (crKmk.CyuCount > 0)
                {
                    if (target.MatchElements.HojoId == 0)
                    {
                        return new RequiresItemValidateResult(CellName.ConvertToItemName("CyuCodeMatch", referenceMaster.Comp));
                    }

                    // This lookup uses the credit side's KmkId and HojoId, so a required ShoId is
                    // judged per side, not shared with the debit side.
                    BEHojoSimple crHojo = referenceMaster.GetHojo(target.MatchElements.KmkId, target.MatchElements.HojoId, true);
                    if (crHojo.ShoCount > 0)
                    {
                        if (target.MatchElements.ShoId == 0)
                        {
                            return new RequiresItemValidateResult(CellName.ConvertToItemName("ShoCodeMatch", referenceMaster.Comp));
                        }
                    }
                }
            }

            // This line is reached only when every rule has passed. The parameterless constructor
            // leaves ErrorItemName null, which Success treats as passing.
            return new RequiresItemValidateResult();
        }

        /// <summary>
        /// エラーセル(名前)を格納している
        /// </summary>
        public static string ErrorCellName { get; set; }

        /// <summary>
        /// 必要項目の判定結果
        /// </summary>
        internal class RequiresItemValidateResult
        {
            /// <summary>
            /// 引数なしコンストラクタ
            /// </summary>
            public RequiresItemValidateResult()
            {
            }

            /// <summary>
            /// 引数ありコンストラクタ
            /// </summary>
            /// <param name="errorItemName">エラー項目名</param>
            public RequiresItemValidateResult(string errorItemName)
            {
                // ErrorItemName has only a getter, so it is set only here. A null or empty name
                // passed in would still make Success true.
                this.ErrorItemName = errorItemName;
            }

            /// <summary>
            /// 判定結果
            /// </summary>
            public bool Success
            {
                get
                {
                    // Success is computed, not stored: it is true when ErrorItemName is null or
                    // empty. A caller should read ErrorItemName only when Success is false.
                    return string.IsNullOrEmpty(this.ErrorItemName);
                }
            }

            /// <summary>
            /// 失敗した場合のエラーとなった項目名
            /// </summary>
            public string ErrorItemName { get; }
        }
    }
}
