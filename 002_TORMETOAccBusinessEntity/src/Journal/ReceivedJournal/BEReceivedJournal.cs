using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 受入仕訳
    /// </summary>
    [Serializable]
    public class BEReceivedJournal : BusinessEntityBase, IBusinessEntityBase, IKmkMasterLock, IBuMasterLock, IMgrMasterLock
    {
        internal const string EntityName = "受入仕訳";

        /// <summary>
        /// Set by Validate: reset to empty at the start of each call and filled with the collected
        /// messages when any check fails; GetInvalidMessage returns it.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// <see cref="BEReceivedJournal"/> の新しいインスタンスを初期化します。
        /// </summary>
        internal BEReceivedJournal(MLTransactionDetailId id, BETransactionDetailKey key)
        {
            // Only key is null-checked; id is stored as given.
            if (key == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("key");
            }

            Id = id;
            Key = key;
        }

        public MLTransactionDetailId Id { get; }

        /// <summary>
        /// 取引明細キーを取得します。
        /// </summary>
        internal BETransactionDetailKey Key { get; }

        /// <summary>
        /// 取引明細キーを取得します。
        /// </summary>
        public TransactionDetailKey TransactionDetailKey => Key?.TransactionDetailKey;

        /// <summary>
        /// Zero means no MgrId: ClearMgr resets it to 0, and Validate compares it against 0 only
        /// when IsJournalCreate is true.
        /// </summary>
        public int MgrId { get; internal set; }
        /// <summary>
        /// Main is the account side of the first row and Match is its counter side; CreateAccessor
        /// builds accessors for both from these element sets, using the transaction's activity
        /// type.
        /// </summary>
        public BEJournalElements MainElements { get; internal set; }
        public BEJournalElements MatchElements { get; internal set; }
        public BEJournalSummary JournalSummary { get; internal set; }
        /// <summary>
        /// FeeElements and FeeJournalSummary are used only when the transaction is a deposit and
        /// the fee value is non-zero; see CreateJournal and NeedsFee.
        /// </summary>
        public BEJournalFeeElements FeeElements { get; internal set; }
        public BEJournalSummary FeeJournalSummary { get; internal set; }
        public BEReceivedJournalStatus Status { get; internal set; }

        /// <summary>
        /// 仕訳を作成するかどうかを設定・取得します。
        /// </summary>
        public bool IsJournalCreate { get; set; }

        /// <summary>
        /// 取引明細情報を取得・設定します。
        /// </summary>
        internal BETransactionDetail Detail { get; set; }

        /// <summary>
        /// 取引日を取得します。
        /// </summary>
        public IntDate TradingDate => Detail.TradingDate;
        /// <summary>
        /// 預り金額を取得します。
        /// </summary>
        public decimal Deposits => Detail.Deposits;
        /// <summary>
        /// お支払い金額を取得します。
        /// </summary>
        public decimal Withdrawals => Detail.Withdrawals;

        #region IKmkMasterLock メンバ

        /// <summary>
        /// 科目マスタのロックタイプを設定・取得します。
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        #endregion

        #region IMgrMasterLock メンバ

        /// <summary>
        /// 会計区分のロックタイプを設定・取得します。
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        #endregion

        #region IBuMasterLock メンバ

        /// <summary>
        /// 部門マスタのロックタイプを設定・取得します。
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        #endregion

        #region ロジック

        #region 仕訳の作成

        /// <summary>
        /// 受入仕訳から仕訳を作成します。
        /// </summary>
        public IEnumerable<BEInputSlipData> CreateJournal(IInputSlipRefMasterContainerReceivedJournal masterContainer)
        {
            // Builds a fresh slip on each call, so repeated calls do not share rows; Detail,
            // MainElements, MatchElements, JournalSummary, FeeElements and FeeJournalSummary must
            // all be set first.
            var slip = new BEInputSlip();
            var data = new BEInputSlipData();
            slip.DataList.Add(data);

            // A deposit puts the account side on the debit and the counter side on the credit; any
            // other activity type reverses both sides.
            var mainDrCrMode = (TransactionDetailKey.AccountActivityType == AccountActivityType.Deposit) ? DrCrMode.Dr : DrCrMode.Cr;
            var matchDrCrMode = (mainDrCrMode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr;
            // The slip holds only the row just added, so this is 0, and the summary, numbers and
            // final adjustment all target the first row.
            var targetRowNo = slip.DataList.Count - 1;

            var mainAccessor = data.CreateAccessor(mainDrCrMode);
            // AdjustSetting must run before CalcMainMoney, because CalcMainMoney reads KmkId,
            // TaxCalcMode, TaxClassId, HojoId and ShoId back from this accessor.
            AdjustSetting(mainAccessor, MainElements, MgrId, TradingDate, masterContainer);
            // A deposit uses Detail.Deposits and any other type uses Detail.Withdrawals; the fee
            // calculation below reuses the same value.
            var sourceMoney = (TransactionDetailKey.AccountActivityType == AccountActivityType.Deposit) ? Detail.Deposits : Detail.Withdrawals;
            // The amount written is the value after CalcMainMoney, so an inclusive-tax setting on
            // the main side writes the net amount. For example, 11000 becomes 10000 when the tax
            // calculation returns 1000.
            BEInputSlip.WriteMoney(mainAccessor, CalcMainMoney(sourceMoney, mainAccessor, masterContainer), masterContainer);

            // No amount is written to the counter side here; it is left to AdjustDiffMoneyZero at
            // the end.
            var matchAccessor = data.CreateAccessor(matchDrCrMode);
            AdjustSetting(matchAccessor, MatchElements, MgrId, TradingDate, masterContainer);

            // Null summary, Number1 or Number2 values are written to the main row as empty
            // strings.
            slip.OverwriteSummary(targetRowNo, JournalSummary.SummaryText ?? string.Empty);
            slip.WriteNumber1(targetRowNo, JournalSummary.Number1 ?? string.Empty);
            slip.WriteNumber2(targetRowNo, JournalSummary.Number2 ?? string.Empty);

            // A fee row is only possible for deposits, matching the test in NeedsFee.
            if (TransactionDetailKey.AccountActivityType == AccountActivityType.Deposit)
            {
                    // 手数料
                var fee = FeeElements.GetFeeValue(sourceMoney, masterContainer.FeeClassCollection);
                // A zero fee adds no row, so the result then has a single row.
                if (fee != decimal.Zero)
                {
                    var feeData = new BEInputSlipData();
                    slip.DataList.Add(feeData);
                    var feeTargetRowNo = slip.DataList.Count - 1;

                    // The fee row sits on the same side as the account side; on a deposit that is
                    // the debit.
                    var feeAccessor = feeData.CreateAccessor(mainDrCrMode);
                    AdjustSetting(feeAccessor, FeeElements, MgrId, TradingDate, masterContainer);
                    // The fee is written as GetFeeValue returned it, without the inclusive-tax
                    // deduction applied to the main amount.
                    BEInputSlip.WriteMoney(feeAccessor, fee, masterContainer);

                    // Unlike the main row, the fee summary and numbers are passed through without
                    // replacing null.
                    slip.OverwriteSummary(feeTargetRowNo, FeeJournalSummary.SummaryText);
                    slip.WriteNumber1(feeTargetRowNo, FeeJournalSummary.Number1);
                    slip.WriteNumber2(feeTargetRowNo, FeeJournalSummary.Number2);
                }
            }

            // Runs after any fee row has been added, on the counter side of the first row, the
            // only side not yet given an amount.
            slip.AdjustDiffMoneyZero(targetRowNo, matchDrCrMode, masterContainer);

            // Returns one row, or two when a deposit carries a non-zero fee.
            return slip.DataList;
        }

        /// <summary>
        /// Copies an element set into an accessor in a fixed order: KmkId, then HojoId, ShoId and
        /// BuId, then the tax class, then the tax calculation mode. Passing true and null arguments
        /// differs from the interactive Input* methods, which pass false and the opposite side's
        /// accessor.
        /// </summary>
        private static void AdjustSetting(IInputSlipDataAccessor accessor, BEJournalElements journalElements, int mgrId, IntDate date, IInputSlipRefMasterContainer container)
        {
            // With no KmkId nothing is written, not even the tax calculation mode, and the
            // accessor keeps whatever CreateAccessor gave it.
            if (journalElements.KmkId == default(int))
            {
                return;
            }

            BEInputSlip.WriteKmk(accessor, container.GetKmk(journalElements.KmkId), date, null, null, container, true);
            // A zero id clears the field instead of leaving an older value on the accessor; the
            // same rule applies to ShoId and BuId below.
            if (journalElements.HojoId == default(int))
            {
                BEInputSlip.ClearHojo(accessor);
            }
            else
            {
                BEInputSlip.WriteHojo(accessor, container.GetHojo(journalElements.HojoId), date, null, null, container, true);
            }
            if (journalElements.ShoId == default(int))
            {
                BEInputSlip.ClearSho(accessor);
            }
            else
            {
                // ShoId is looked up with GetHojo, the same lookup used for HojoId.
                BEInputSlip.WriteSho(accessor, container.GetHojo(journalElements.ShoId), date, null, container, true);
            }
            if (journalElements.BuId == default(int))
            {
                BEInputSlip.ClearBu(accessor);
            }
            else
            {
                BEInputSlip.WriteBu(accessor, mgrId, container.GetBu(journalElements.BuId), container);
            }

            // 先程の設定で勝手に変更されることがあるからここは後ろに書く
            if (journalElements.TaxClassId != default(int))
            {
                // A zero TaxClassId keeps the tax class that the earlier writes left in place.
                BEInputSlip.WriteDirectTaxClass(accessor, container.GetTaxClass(journalElements.TaxClassId), container);
            }

            // The calculation mode is written on every path that gets past the KmkId check,
            // whether or not a tax class was set.
            BEInputSlip.WriteTaxCalcMode(accessor, journalElements.TaxCalcMode, container);
        }

        /// <summary>
        /// Returns the amount to write on the account side. For an inclusive-tax (内税) row on an
        /// ordinary account, the tax included in the gross amount is backed out (内税) and then
        /// subtracted. In every other case the amount is returned unchanged.
        /// </summary>
        private static decimal CalcMainMoney(decimal money, IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer container)
        {
            // もし内税なら逆算して減算
            // 税区分は直接入力部品の設定済みの正規化した税区分を利用します
            // 仕訳区分は消込できるのは「通常」「決済」のみなので区分は見ません
            var kmk = container.GetKmk(accessor.KmkId);
            // The deduction is skipped when the KmkId's special mode is TaxPaid or TaxReceived,
            // even if the mode is inclusive tax; a missing Kmk would throw here because
            // SpecialMode is read without a null check.
            if ((accessor.TaxCalcMode == TaxCalcMode.内税) && (kmk.SpecialMode != KmkSpecialMode.TaxPaid && kmk.SpecialMode != KmkSpecialMode.TaxReceived))
            {
                var tax = BEJournalTool.CalcTaxMoney(accessor.TaxClassId, money, TaxCalcMode.内税, accessor.KmkId, accessor.HojoId, accessor.ShoId, container);
                return money - tax;
            }
            return money;
        }
        #endregion

        #region データ操作

        /// <summary>
        /// 口座側の勘定科目を設定します。
        /// </summary>
        public bool InputMainKmk(BEKmk kmk, IInputSlipRefMasterContainer masterContainer)
        {
            // The opposite side's accessor is passed along, together with the invoice issuer type
            // read from it, so writing the main side can take the counter side into account. The
            // Match variants below mirror this with the sides swapped.
            var op = CreateAccessor(BEJournalElements.JournalElementType.Match);
            return BEInputSlip.WriteKmk(
                CreateAccessor(BEJournalElements.JournalElementType.Main), kmk, TradingDate, TaxClassSwitcherForInvoice.GetInvoiceIssuerType(op, masterContainer), op, masterContainer, false);
        }

        /// <summary>
        /// 口座側の勘定科目をクリアします。
        /// </summary>
        public bool ClearMainKmk(IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.ClearKmk(CreateAccessor(BEJournalElements.JournalElementType.Main), masterContainer);
        }

        /// <summary>
        /// 相手側の勘定科目を設定します。
        /// </summary>
        public bool InputMatchKmk(BEKmk kmk, IInputSlipRefMasterContainer masterContainer)
        {
            var op = CreateAccessor(BEJournalElements.JournalElementType.Main);
            return BEInputSlip.WriteKmk(
                CreateAccessor(BEJournalElements.JournalElementType.Match), kmk, TradingDate, TaxClassSwitcherForInvoice.GetInvoiceIssuerType(op, masterContainer), op, masterContainer, false);
        }

        /// <summary>
        /// 相手側の勘定科目をクリアします。
        /// </summary>
        public bool ClearMatchKmk(IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.ClearKmk(CreateAccessor(BEJournalElements.JournalElementType.Match), masterContainer);
        }

        /// <summary>
        /// Fee-side writes pass null for the issuer type and for the opposite accessor, so the fee
        /// row never looks at the main or match side.
        /// </summary>
        public bool InputFeeKmk(BEKmk kmk, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteKmk(
                CreateAccessor(BEJournalElements.JournalElementType.Fee), kmk, TradingDate, null, null, masterContainer, false);
        }

        public bool ClearFeeKmk(IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.ClearKmk(CreateAccessor(BEJournalElements.JournalElementType.Fee), masterContainer);
        }

        /// <summary>
        /// 口座側の補助を設定します。
        /// </summary>
        public bool InputMainHojo(BEHojoSimple hojo, IInputSlipRefMasterContainer masterContainer)
        {
            var op = CreateAccessor(BEJournalElements.JournalElementType.Match);
            return BEInputSlip.WriteHojo(
                CreateAccessor(BEJournalElements.JournalElementType.Main), hojo, TradingDate, TaxClassSwitcherForInvoice.GetInvoiceIssuerType(op, masterContainer), op, masterContainer, false);
        }

        /// <summary>
        /// 相手側の補助を設定します。
        /// </summary>
        public bool InputMatchHojo(BEHojoSimple hojo, IInputSlipRefMasterContainer masterContainer)
        {
            var op = CreateAccessor(BEJournalElements.JournalElementType.Main);
            return BEInputSlip.WriteHojo(
                CreateAccessor(BEJournalElements.JournalElementType.Match), hojo, TradingDate, TaxClassSwitcherForInvoice.GetInvoiceIssuerType(op, masterContainer), op, masterContainer, false);
        }

        public bool InputFeeHojo(BEHojoSimple hojo, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteHojo(CreateAccessor(BEJournalElements.JournalElementType.Fee), hojo, TradingDate, null, null, masterContainer, false);
        }

        /// <summary>
        /// 口座側の細目を設定します。
        /// </summary>
        public bool InputMainSho(BEHojoSimple sho, IInputSlipRefMasterContainer masterContainer)
        {
            var op = CreateAccessor(BEJournalElements.JournalElementType.Match);
            // WriteSho takes the issuer type but no opposite accessor, unlike WriteKmk and
            // WriteHojo.
            return BEInputSlip.WriteSho(CreateAccessor(BEJournalElements.JournalElementType.Main), sho, TradingDate, TaxClassSwitcherForInvoice.GetInvoiceIssuerType(op, masterContainer), masterContainer, false);
        }

        /// <summary>
        /// 相手側の細目を設定します。
        /// </summary>
        public bool InputMatchSho(BEHojoSimple sho, IInputSlipRefMasterContainer masterContainer)
        {
            var op = CreateAccessor(BEJournalElements.JournalElementType.Main);
            return BEInputSlip.WriteSho(CreateAccessor(BEJournalElements.JournalElementType.Match), sho, TradingDate, TaxClassSwitcherForInvoice.GetInvoiceIssuerType(op, masterContainer), masterContainer, false);
        }

        public bool InputFeeSho(BEHojoSimple sho, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteSho(CreateAccessor(BEJournalElements.JournalElementType.Fee), sho, TradingDate, null, masterContainer, false);
        }

        /// <summary>
        /// 口座側の直接入力する税区分を設定します。
        /// </summary>
        public bool InputMainTaxClass(BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteDirectTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Main), taxClass, masterContainer);
        }

        /// <summary>
        /// 相手側の直接入力する税区分を設定します。
        /// </summary>
        public bool InputMatchTaxClass(BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteDirectTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Match), taxClass, masterContainer);
        }

        public bool InputFeeTaxClass(BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteDirectTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Fee), taxClass, masterContainer);
        }

        /// <summary>
        /// 相手側の差額調整用の税区分を設定します。
        /// </summary>
        internal bool InputMatchAdjustmentTaxClass(BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
        {
            var op = CreateAccessor(BEJournalElements.JournalElementType.Main);
            // Only taxClass.Id is passed on, so a null taxClass throws before anything is written.
            return BEInputSlip.WriteAdjustmentTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Match), taxClass.Id, TradingDate, TaxClassSwitcherForInvoice.GetInvoiceIssuerType(op, masterContainer), masterContainer, false);
        }

        internal bool InputFeeAdjustmentTaxClass(BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteAdjustmentTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Fee), taxClass.Id, TradingDate, null, masterContainer, false);
        }

        /// <summary>
        /// 口座側の税計算区分を設定します。
        /// </summary>
        public bool InputMainTaxCalcMode(TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteTaxCalcMode(CreateAccessor(BEJournalElements.JournalElementType.Main), taxCalcMode, masterContainer);
        }

        /// <summary>
        /// 相手側の税計算区分を設定します。
        /// </summary>
        public bool InputMatchTaxCalcMode(TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteTaxCalcMode(CreateAccessor(BEJournalElements.JournalElementType.Match), taxCalcMode, masterContainer);
        }
        public bool InputFeeTaxCalcMode(TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteTaxCalcMode(CreateAccessor(BEJournalElements.JournalElementType.Fee), taxCalcMode, masterContainer);
        }

        /// <summary>
        /// 会計区分を設定します。
        /// </summary>
        public bool InputMgr(BEMgr mgr)
        {
            // Returns false without clearing anything when the id is unchanged, so selecting the
            // same MgrId again keeps the existing Bu values.
            if (mgr == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("mgr");
            }

            if (this.MgrId == mgr.Id)
            {
                return false;
            }

            // WriteBu is always given MgrId, so a change of MgrId clears the Bu on all three
            // sides, including the fee side, whether or not a fee row will be made.
            this.MgrId = mgr.Id;
            BEInputSlip.ClearBu(CreateAccessor(BEJournalElements.JournalElementType.Main));
            BEInputSlip.ClearBu(CreateAccessor(BEJournalElements.JournalElementType.Match));
            BEInputSlip.ClearBu(CreateAccessor(BEJournalElements.JournalElementType.Fee));
            return true;
        }

        /// <summary>
        /// 会計区分をクリアします。
        /// </summary>
        public bool ClearMgr()
        {
            // Zero is the empty state; clearing an already empty MgrId reports no change and
            // leaves Bu as it is.
            if (this.MgrId == 0)
            {
                return false;
            }

            this.MgrId = 0;
            BEInputSlip.ClearBu(CreateAccessor(BEJournalElements.JournalElementType.Main));
            BEInputSlip.ClearBu(CreateAccessor(BEJournalElements.JournalElementType.Match));
            BEInputSlip.ClearBu(CreateAccessor(BEJournalElements.JournalElementType.Fee));
            return true;
        }

        /// <summary>
        /// 口座側の部門を設定します。
        /// </summary>
        public bool InputMainBu(BEBu bu, IInputSlipRefMasterContainer masterContainer)
        {
            // Uses the MgrId currently stored, so InputMgr should come before InputMainBu,
            // InputMatchBu or InputFeeBu; a later InputMgr with a new id clears them again.
            return BEInputSlip.WriteBu(CreateAccessor(BEJournalElements.JournalElementType.Main), this.MgrId, bu, masterContainer);
        }

        /// <summary>
        /// 相手側の部門を設定します。
        /// </summary>
        public bool InputMatchBu(BEBu bu, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteBu(CreateAccessor(BEJournalElements.JournalElementType.Match), this.MgrId, bu, masterContainer);
        }     

        public bool InputFeeBu(BEBu bu, IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlip.WriteBu(CreateAccessor(BEJournalElements.JournalElementType.Fee), this.MgrId, bu, masterContainer);
        }

        #endregion

        #region 必要データの判断

        /// <summary>
        /// 口座側が補助登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsMainHojo(IInputSlipRefMasterContainer masterContainer)
        {
            // With no KmkId nothing is required; otherwise a HojoCount above zero on the looked-up
            // Kmk means a HojoId is needed. The Cyu checks and the match and fee variants follow
            // the same pattern.
            return (this.MainElements.KmkId != default(int)) && (masterContainer.GetKmk(this.MainElements.KmkId).HojoCount > default(int));
        }

        /// <summary>
        /// 口座側が中分類の登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsMainCyu(IInputSlipRefMasterContainer masterContainer)
        {
            return (this.MainElements.KmkId != default(int)) && (masterContainer.GetKmk(this.MainElements.KmkId).CyuCount > default(int));
        }

        /// <summary>
        /// 口座側が細目の登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsMainSho(IInputSlipRefMasterContainer masterContainer)
        {
            // This uses HojoId rather than KmkId. A Sho is needed only when the looked-up Hojo
            // exists, is of type Cyu, and has ShoCount above zero; a missing Hojo returns false.
            var hojo = masterContainer.GetHojo(this.MainElements.HojoId);
            return (hojo != null) && ((hojo.HojoType == HojoType.Cyu) && (hojo.ShoCount > default(int)));
        }

        /// <summary>
        /// 相手側が補助登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsMatchHojo(IInputSlipRefMasterContainer masterContainer)
        {
            return (this.MatchElements.KmkId != default(int)) && (masterContainer.GetKmk(this.MatchElements.KmkId).HojoCount > default(int));
        }

        /// <summary>
        /// 相手側が中分類の登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsMatchCyu(IInputSlipRefMasterContainer masterContainer)
        {
            return (this.MatchElements.KmkId != default(int)) && (masterContainer.GetKmk(this.MatchElements.KmkId).CyuCount > default(int));
        }

        /// <summary>
        /// 相手側が細目の登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsMatchSho(IInputSlipRefMasterContainer masterContainer)
        {
            var hojo = masterContainer.GetHojo(this.MatchElements.HojoId);
            return (hojo != null) && ((hojo.HojoType == HojoType.Cyu) && (hojo.ShoCount > default(int)));
        }

        /// <summary>
        /// 手数料側が補助登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsFeeHojo(IInputSlipRefMasterContainer masterContainer)
        {
            return (this.FeeElements.KmkId != default(int)) && (masterContainer.GetKmk(this.FeeElements.KmkId).HojoCount > default(int));
        }

        /// <summary>
        /// 手数料側が中分類の登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsFeeCyu(IInputSlipRefMasterContainer masterContainer)
        {
            return (this.FeeElements.KmkId != default(int)) && (masterContainer.GetKmk(this.FeeElements.KmkId).CyuCount > default(int));
        }

        /// <summary>
        /// 手数料側が細目の登録を必要とするかどうかを取得します。
        /// </summary>
        public bool NeedsFeeSho(IInputSlipRefMasterContainer masterContainer)
        {
            var hojo = masterContainer.GetHojo(this.FeeElements.HojoId);
            return (hojo != null) && ((hojo.HojoType == HojoType.Cyu) && (hojo.ShoCount > default(int)));
        }

        /// <summary>
        /// 口座側の部門を登録する必要があるかどうかを取得します。
        /// </summary>
        public bool NeedsMainBu(IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlipData.NeedsWriteBu(CreateAccessor(BEJournalElements.JournalElementType.Main), masterContainer);
        }


        /// <summary>
        /// 相手側の部門を登録する必要があるかどうかを取得します。
        /// </summary>
        public bool NeedsMatchBu(IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlipData.NeedsWriteBu(CreateAccessor(BEJournalElements.JournalElementType.Match), masterContainer);
        }

        /// <summary>
        /// 手数料仕訳を作成する必要があるかどうかを取得します。
        /// </summary>
        public bool NeedsFee(IInputSlipRefMasterContainerReceivedJournal masterContainer)
        {
            // Same condition as the fee branch in CreateJournal, so true here means CreateJournal
            // will add a fee row; a withdrawal returns false without consulting
            // FeeClassCollection.
            if (TransactionDetailKey.AccountActivityType != AccountActivityType.Deposit)
            {
                return false;
            }
            return FeeElements.GetFeeValue(Detail.Deposits, masterContainer.FeeClassCollection) != decimal.Zero;

        }

        public bool NeedsFeeBu(IInputSlipRefMasterContainer masterContainer)
        {
            return BEInputSlipData.NeedsWriteBu(CreateAccessor(BEJournalElements.JournalElementType.Fee), masterContainer);
        }

        /// <summary>
        /// 口座側の税区分を変更できるかどうかを取得します。
        /// </summary>
        public bool CanChangeMainTaxClass(IInputSlipRefMasterContainer masterContainer)
        {
            return CanChangeTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Main), masterContainer);
        }

        /// <summary>
        /// 相手側の税区分を変更できるかどうかを取得します。
        /// </summary>
        public bool CanChangeMatchTaxClass(IInputSlipRefMasterContainer masterContainer)
        {
            return CanChangeTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Match), masterContainer);
        }

        public bool CanChangeFeeTaxClass(IInputSlipRefMasterContainer masterContainer)
        {
            return CanChangeTaxClass(CreateAccessor(BEJournalElements.JournalElementType.Fee), masterContainer);
        }

        private bool CanChangeTaxClass(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            // A KmkId with no master entry, including an empty side, reports that the tax class
            // cannot be changed.
            var kmk = masterContainer.GetKmk(accessor.KmkId);
            if (kmk == null)
            {
                return false;
            }
            return kmk.IsExpansionType(KmkExpansionFlags.税区分変更可);
        }

        /// <summary>
        /// 摘要を上書きします。
        /// </summary>
        public bool OverwriteSummary(string summary)
        {
            // The length adjustment runs before the comparison, so input that differs only past
            // the allowed length can report no change. The stored text is replaced only after
            // ValidateSummary returns.
            var adjustedSummary = BEJournalTool.AdjustRemTextLength(summary);
            var changed = !string.Equals(JournalSummary.SummaryText, adjustedSummary, StringComparison.Ordinal);
            BEInputSlipData.ValidateSummary(adjustedSummary, true, adjustedSummary);

            JournalSummary.SummaryText = adjustedSummary;
            return changed;
        }

        public bool AppendSummary(string summary)
        {
            // String concatenation treats a null SummaryText as empty. The length adjustment
            // applies to the combined text, not just the appended part.
            var adjustedSummary = BEJournalTool.AdjustRemTextLength(JournalSummary.SummaryText + summary);
            var changed = !string.Equals(JournalSummary.SummaryText, adjustedSummary, StringComparison.Ordinal);
            BEInputSlipData.ValidateSummary(adjustedSummary, true, adjustedSummary);

            JournalSummary.SummaryText = adjustedSummary;
            return changed;
        }

        public bool OverwriteFeeSummary(string summary)
        {
            var adjustedSummary = BEJournalTool.AdjustRemTextLength(summary);
            var changed = !string.Equals(FeeJournalSummary.SummaryText, adjustedSummary, StringComparison.Ordinal);
            BEInputSlipData.ValidateSummary(adjustedSummary, true, adjustedSummary);

            FeeJournalSummary.SummaryText = adjustedSummary;
            return changed;
        }

        public bool AppendFeeSummary(string summary)
        {
            var adjustedSummary = BEJournalTool.AdjustRemTextLength(FeeJournalSummary.SummaryText + summary);
            var changed = !string.Equals(FeeJournalSummary.SummaryText, adjustedSummary, StringComparison.Ordinal);
            BEInputSlipData.ValidateSummary(adjustedSummary, true, adjustedSummary);

            FeeJournalSummary.SummaryText = adjustedSummary;
            return changed;
        }

        /// <summary>
        /// 番号1を設定します。
        /// </summary>
        public bool InputNumber1(string number1)
        {
            // Unlike the summaries, the numbers get no length adjustment: validation runs first
            // and the value is stored as given, including null.
            BEInputSlipData.ValidateNumber1(number1, true, number1);
            var changed = !string.Equals(JournalSummary.Number1, number1, StringComparison.Ordinal);

            JournalSummary.Number1 = number1;
            return changed;
        }

        /// <summary>
        /// 番号2を設定します。
        /// </summary>
        public bool InputNumber2(string number2)
        {
            BEInputSlipData.ValidateNumber2(number2, true, number2);
            var changed = !string.Equals(JournalSummary.Number2, number2, StringComparison.Ordinal);

            JournalSummary.Number2 = number2;
            return changed;
        }

        public bool InputFeeNumber1(string number1)
        {
            BEInputSlipData.ValidateNumber1(number1, true, number1);
            var changed = !string.Equals(FeeJournalSummary.Number1, number1, StringComparison.Ordinal);

            FeeJournalSummary.Number1 = number1;
            return changed;
        }

        public bool InputFeeNumber2(string number2)
        {
            BEInputSlipData.ValidateNumber2(number2, true, number2);
            var changed = !string.Equals(FeeJournalSummary.Number2, number2, StringComparison.Ordinal);

            FeeJournalSummary.Number2 = number2;
            return changed;
        }
        #endregion

        /// <summary>
        /// アクセサーを作成します。
        /// </summary>
        private IInputSlipDataAccessor CreateAccessor(BEJournalElements.JournalElementType elementType)
        {
            // Each call builds a new accessor from the current element set and activity type, so
            // the Dr/Cr side follows the transaction; an unknown element type throws.
            switch (elementType)
            {
                case BEJournalElements.JournalElementType.Main:
                    return MainElements.CreateAccessor(TransactionDetailKey.AccountActivityType);
                case BEJournalElements.JournalElementType.Match:
                    return MatchElements.CreateAccessor(TransactionDetailKey.AccountActivityType);
                case BEJournalElements.JournalElementType.Fee:
                    return FeeElements.CreateAccessor(TransactionDetailKey.AccountActivityType);
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("JournalElementType");
            }
        }
        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        public BEReceivedJournal Clone() => (BEReceivedJournal)CloneBySerializer();

        /// <summary>
        /// Clone goes through this serializer-based copy and does not copy properties one by one.
        /// </summary>
        public BEReceivedJournal CloneBySerializer() => (BEReceivedJournal)base.CloneBySerializer();

        #endregion

        public string GetInvalidMessage() => m_InvalidMessage;

        /// <summary>
        /// オブジェクトが不正な場合は例外を、正当な場合はtrueを返します。
        /// </summary>
        public bool Validate()
        {
            // Each check has its own try block so that one failure does not hide the others; only
            // TormetoBEException is caught, so any other exception leaves Validate.
            var errorMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;

            try
            {
                ValidateEntity(Key, "取引明細キー");
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            // When no journal is to be created, only Key is checked, so incomplete elements or a
            // zero MgrId still pass.
            if (IsJournalCreate)
            {
                try
                {
                    ValidateMgrId(MgrId);
                }
                catch (TormetoBEException ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }

                try
                {
                    ValidateEntity(MainElements, "口座設定項目");
                }
                catch (TormetoBEException ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }

                try
                {
                    ValidateEntity(MatchElements, "相手設定項目");
                }
                catch (TormetoBEException ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }

                try
                {
                    ValidateEntity(FeeElements, "手数料設定項目");
                }
                catch (TormetoBEException ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }

                try
                {
                    ValidateEntity(JournalSummary, "摘要");
                }
                catch (TormetoBEException ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }

                try
                {
                    ValidateEntity(FeeJournalSummary, "手数料摘要");
                }
                catch (TormetoBEException ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }

                try
                {
                    ValidateEntity(Detail, "取引明細情報");
                }
                catch (TormetoBEException ex)
                {
                    errorMessage.AppendLine(ex.Message);
                }
            }

            // Messages are joined line by line; any message at all makes the entity invalid.
            if (errorMessage.Length > 0)
            {
                m_InvalidMessage = errorMessage.ToString();
                return false;
            }

            return true;
        }

        private bool ValidateMgrId(int mgrId)
        {
            return ValidateItemHelper(true, () =>
            {
                // The lambda passes the id to EntityValidator.CheckGreater with a lower bound of
                // 0; Validate records only a TormetoBEException that comes out of this.
                EntityValidator.CheckGreater(mgrId, 0, TermTool.会計区分 + "ID", mgrId);
            });
        }

        private bool ValidateEntity(IBusinessEntityBase entity, string itemName)
        {
            // A null part counts as valid. Only a part whose own Validate returns false raises an
            // exception, named after itemName.
            if (entity != null && entity.Validate() == false)
            {
                throw new TormetoBEException(itemName, $"{itemName} が不正です。", entity);
            }
            return true;
        }
    }
}
