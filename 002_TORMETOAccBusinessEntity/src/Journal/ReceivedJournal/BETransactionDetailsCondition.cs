/*
 * Holds the conditions for importing deposit-related journal entries: a list of account infos
 * built from either bank or card settings, plus an optional period. Construction turns each
 * setting into an MLAccountInfo. Validate checks the accounts and the period, gathers any
 * TormetoBEException messages into one text and stores it for GetInvalidMessage. CopyTo fills an
 * existing instance by rebuilding each account info and cloning the period, while Clone makes a
 * new instance through the serializer.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 預り金仕訳取込条件
    /// </summary>
    [Serializable]
    public class BETransactionDetailsCondition : BusinessEntityBase
    {
        /// <summary>
        /// Starts empty and is reset by each Validate call, so GetInvalidMessage returns text from
        /// the latest validation only.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="banks">預金種目が「その他」の銀行設定一覧(IBusinessEntity)</param>
        /// <exception cref="TormetoBEException">引数がnull</exception>
        public BETransactionDetailsCondition(IEnumerable<BEMLBankSetting> banks)
        {
            if (banks == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("banks");
            }

            // Each bank keeps its DepositType, but MLAccountInfo turns it into Other whenever the
            // account ID has an industry type. ToArray evaluates the selection once, so later
            // changes to the source sequence do not affect this list.
            this.MLAccountInfos = banks.Select((bank) => new MLAccountInfo(bank.MLAccountId, bank.DepositType)).ToArray();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cards">預金種目が「その他」カード設定一覧</param>
        /// <exception cref="TormetoBEException">引数がnull</exception>
        public BETransactionDetailsCondition(IEnumerable<BEMLCardSetting> cards)
        {
            if (cards == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("cards");
            }

            // Cards have no deposit type of their own, so every card account is passed as Other.
            this.MLAccountInfos = cards.Select((card) => new MLAccountInfo(card.MLAccountId, AccountKind.Other)).ToArray();
        }

        #region public プロパティ

        /// <summary>
        /// 処理の対象とする口座情報の一覧
        /// </summary>
        /// <remarks>
        /// [予あ子銀行特殊対応]<br />
        /// 銀行設定の預金種目が「その他」の場合は明細の預金種目に関係なく「その他」として扱う。<br />
        /// カード設定はすべて「その他」である。<br />
        /// </remarks>
        internal IEnumerable<MLAccountInfo> MLAccountInfos { get; private set; }

        /// <summary>
        /// 処理対象期間
        /// </summary>
        public PeriodDate PeriodDate { get; private set; }

        #endregion public プロパティ


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="banks">預金種目が「その他」の銀行設定一覧(IBusinessEntity)</param>
        /// <param name="periodDate">処理対象期間</param>
        /// <exception cref="TormetoBEException">引数がnull</exception>
        public BETransactionDetailsCondition(IEnumerable<BEMLBankSetting> banks, PeriodDate periodDate)
            : this(banks)
        {
            // The chained constructor runs first, so a null banks argument throws before
            // PeriodDate is set. A null periodDate is kept and later skipped by validation.
            this.PeriodDate = periodDate;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cards">預金種目が「その他」カード設定一覧</param>
        /// <param name="periodDate">処理対象期間</param>
        /// <exception cref="TormetoBEException">引数がnull</exception>
        public BETransactionDetailsCondition(IEnumerable<BEMLCardSetting> cards, PeriodDate periodDate)
            : this(cards)
        {
            this.PeriodDate = periodDate;
        }

        #region BusinessEntityBase以外のメソッド

        /// <summary>
        /// 検証エラー内容を取得する
        /// </summary>
        /// <returns>検証エラー内容</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #endregion BusinessEntityBase以外のメソッド

        #region BusinessEntityBase

        /// <summary>
        /// 検証を行う。
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            // Messages from both checks are collected, so a failing account check does not hide a
            // period error.
            var errBuilder = new StringBuilder();

            // Clearing first stops a message from an earlier failed call from surviving a later
            // pass.
            this.m_InvalidMessage = string.Empty;

            try
            {
                // Only TormetoBEException is caught; any other exception type propagates out of
                // Validate.
                this.ValidateAccountInfos(this.MLAccountInfos);
            }
            catch (TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }

            try
            {
                this.ValidatePeriodDate(this.PeriodDate);
            }
            catch (TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }

            // With one or more messages, the joined text becomes the stored message and the result
            // is false. Each message ends in a newline.
            if (errBuilder.Length > 0)
            {
                this.m_InvalidMessage = errBuilder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The result is not used by Validate; only a TormetoBEException thrown from a check
        /// counts as a failure.
        /// </summary>
        private bool ValidateAccountInfos(IEnumerable<MLAccountInfo> accountInfos)
        {
            // LINQ All stops at the first account for which the helper returns false. Within one
            // account, the checks run in order: null, deposit type, then industry type.
            return accountInfos.All((accountInfo) => ValidateItemHelper(true, () =>
            {
                EntityValidator.CheckNull(accountInfo, "口座情報", accountInfo);
                EntityValidator.CheckEnum(accountInfo.DepositType, typeof(AccountKind), "口座情報の預金種目", accountInfo);
                EntityValidator.CheckEnum(accountInfo.AccountId.IndustryType, typeof(MLIndustryType), "口座情報の業種", accountInfo);
            }));
        }

        private bool ValidatePeriodDate(PeriodDate periodDate)
        {
            // A null period counts as valid.
            if (periodDate == null)
            {
                return true;
            }

            return ValidateItemHelper(true, () =>
            {
                // Each end is checked on its own against the IntDate.MinDate to MaxDate range. The
                // order of the two dates is not compared here.
                EntityValidator.CheckDateRange(periodDate.DateFrom, IntDate.MinDate, IntDate.MaxDate, false, "開始日", periodDate.DateFrom);
                EntityValidator.CheckDateRange(periodDate.DateTo, IntDate.MinDate, IntDate.MaxDate, false, "終了日", periodDate.DateTo);
            });
        }

        /// <summary>
        /// 自インスタンスの内容を指定されたオブジェクトへコピーする
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BETransactionDetailsCondition obj)
        {
            // New MLAccountInfo objects are built, so the deposit type passes through the
            // constructor rule again; it is already Other whenever the industry type is set, so
            // the value does not change.
            obj.MLAccountInfos = this.MLAccountInfos?.Select((info) => new MLAccountInfo(info.AccountId, info.DepositType, info.LatestDetailId)).ToArray();
            // The period is cloned rather than shared, and a null period stays null.
            obj.PeriodDate = this.PeriodDate?.Clone();
            // The stored message is copied too, so the target reports the same validation result
            // without running Validate.
            obj.m_InvalidMessage = this.m_InvalidMessage;
        }

        /// <summary>
        /// シリアライザを使用してインスタンスコピーを作成する
        /// </summary>
        /// <returns>インスタンスコピー</returns>
        public BETransactionDetailsCondition Clone()
        {
            // Produces a new instance through the serializer, whereas CopyTo fills an instance the
            // caller already has.
            return this.CloneBySerializer();
        }

        /// <summary>
        /// シリアライザを使用してインスタンスコピーを作成する
        /// </summary>
        /// <returns>インスタンスコピー</returns>
        public new BETransactionDetailsCondition CloneBySerializer()
        {
            // The new modifier hides the base method, so callers get the derived type without
            // casting.
            return (BETransactionDetailsCondition)base.CloneBySerializer();
        }
        #endregion BusinessEntityBase
    }
}
