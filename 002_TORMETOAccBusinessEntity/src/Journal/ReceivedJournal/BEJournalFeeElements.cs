/*
 * Extends the journal element with fee settings: no fee, a fixed amount, or a fee class looked up
 * by ID. GetFeeValue works out the fee for an amount. It branches on SelectedFeeType, and for a
 * fee class it finds the class by FeeId and picks one of up to three fee amounts by comparing the
 * amount with shifted range bounds. Instances are always created with ElementType Fee. Validate
 * runs the base checks first, then three of its own, and keeps the combined text in a field
 * separate from the base class's message.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;

    /// <summary>
    /// 入金\出金伝票の外部入力機能で使用する「手数料」に関する情報を格納するビジネスエンティティ
    /// </summary>
    [Serializable]
    public class BEJournalFeeElements : BEJournalElements
    {
        /// <summary>
        /// 定額に設定できる手数料の最大値
        /// </summary>
        public const decimal MaxFixedFeeValue = 99999;

        /// <summary>
        /// 入力エラーの文言 GetInvalidMessage()が返す文字列
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 手数料のタイプ
        /// </summary>
        public FeeType SelectedFeeType { get; set; }

        /// <summary>
        /// Matched against BEFeeClass.Id when SelectedFeeType is FeeClass.
        /// </summary>
        public int FeeId { get; set; }

        /// <summary>
        /// 定額を選択した場合の、手数料の額
        /// </summary>
        public decimal FixedFeeValue { get; set; }

        /// <summary>
        /// BEJournalFeeElementsのインスタンスを初期化
        /// </summary>
        public BEJournalFeeElements() : base(JournalElementType.Fee)
        {
        }

        /// <summary>
        /// 手数料区分から手数料額を取得する
        /// </summary>
        ///
        /// <param name="value">出納\入金の金額</param>
        /// <param name="feeClassCollection">手数料区分の一覧</param>
        ///
        /// <returns>対象の手数料区分における出納\入金金額の手数料の額</returns>
        public decimal GetFeeValue(decimal value, IEnumerable<BEFeeClass> feeClassCollection)
        {
            switch (SelectedFeeType)
            {
                case FeeType.None:
                    return 0;

                case FeeType.FixedFee:
                    return FixedFeeValue;

                case FeeType.FeeClass:
                    // The collection is needed only in this case, so None and FixedFee work even
                    // when it is null.
                    if (feeClassCollection == null) throw AccExceptionFactory.CreateArgumentNullException(nameof(feeClassCollection));

                    BEFeeClass feeClass = feeClassCollection.FirstOrDefault(delegate (BEFeeClass feeClassInner) { return feeClassInner.Id == FeeId; });

                    // If no class carries FeeId, this throws InvalidOperationException; if several
                    // share the ID, the first one wins.
                    if (feeClass == null) throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);

                    return GetFeeValue(value, feeClass);

                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("FeeType");
            }
        }

        /// <summary>
        /// 手数料区分から手数料額を取得する
        /// </summary>
        ///
        /// <param name="value">出納\入金の金額</param>
        /// <param name="feeClass">手数料区分</param>
        ///
        /// <returns>対象の手数料区分における出納\入金金額の手数料の額</returns>
        private decimal GetFeeValue(decimal value, BEFeeClass feeClass)
        {
            // 範囲2が0以外で、妥当な値の場合
            if (feeClass.FeeRange2 != 0 && value >= feeClass.FeeRange2 + feeClass.FeeMoney2 - feeClass.FeeMoney3)
            {
                // Each tier bound is a range value shifted by the difference between neighbouring
                // fees. With FeeRange1 30000, FeeMoney1 220 and FeeMoney2 440, the second tier
                // starts at 30000 + 220 - 440 = 29780, so 29780 yields 440 and 29779 yields 220. A
                // FeeRange2 of 0 skips the third tier entirely.
                return feeClass.FeeMoney3;
            }
            else if (value >= feeClass.FeeRange1 + feeClass.FeeMoney1 - feeClass.FeeMoney2)
            {
                return feeClass.FeeMoney2;
            }
            else return feeClass.FeeMoney1;
        }

        /// <summary>
        /// GetInvalidMessage() 入力エラーの詳細メッセージを取得する。Stringを返す。
        /// Validateがエラーを返した場合に、このメッセージが取得できます。
        /// </summary>
        ///
        /// <returns>GetInvalidMessage 入力エラーの詳細メッセージを返す。</returns>
        public override string GetInvalidMessage()
        {
            // Reads this class's own m_InvalidMessage, which hides the base field of the same
            // name; Validate merges the base message into it.
            return m_InvalidMessage;
        }

        /// <summary>
        /// Validate  かんたん取引の入力エラーチェックを実施する。
        /// 不正な項目がれば入力エラーの詳細メッセージへ保持。
        /// OK：True　NG：Falseを返す
        /// </summary>
        /// <returns>入力エラーの場合、入力エラーの詳細メッセージへ保持　OK：True　NG：False 
        /// </returns>
        public override bool Validate()
        {
            // The base result is ignored and its message is read back on the next line instead, so
            // any base failure leaves the builder non-empty and this method returns false.
            base.Validate();

            var builder = new StringBuilder(base.GetInvalidMessage());
            m_InvalidMessage = string.Empty;

            // 手数料区分
            try
            { ValidateFeeType(SelectedFeeType); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 手数料ID
            try
            { ValidateFeeId(FeeId); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 定額の手数料金額
            try
            { ValidateFixedFeeValue(FixedFeeValue); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // The message lists base failures first, then fee type, fee ID and fixed amount
            // failures, in that order.
            if (builder.Length > 0)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 手数料区分の入力チェック
        /// </summary>
        /// <param name="feeType"></param>
        /// <returns></returns>
        private bool ValidateFeeType(FeeType feeType)
        {
            return ValidateItemHelper(true, () =>
            {
                EntityValidator.CheckEnum(feeType, typeof(FeeType), "手数料区分", feeType);
            });
        }

        private bool ValidateFeeId(int feeId)
        {
            return ValidateItemHelper(true, () =>
            {
                EntityValidator.CheckGreater(feeId, 0, "手数料区分ID", feeId);
            });
        }

        private bool ValidateFixedFeeValue(decimal fixedFeeValue)
        {
            return ValidateItemHelper(true, () =>
            {
                // The three checks share one item name, and the first that throws ends the lambda,
                // so this field contributes at most one message per call; the upper bound is
                // MaxFixedFeeValue.
                EntityValidator.CheckGreater(fixedFeeValue, 0, "定額金額", fixedFeeValue);
                EntityValidator.CheckLessThan(fixedFeeValue, MaxFixedFeeValue, "定額金額", fixedFeeValue);
                EntityValidator.CheckZeroEnd(fixedFeeValue, 0, "定額金額", fixedFeeValue);
            });

        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <returns></returns>
        public new BEJournalFeeElements Clone()
        {
            // The parameterless constructor fixes ElementType to Fee; CopyTo resolves to the
            // inherited BEJournalElements version.
            var feeElements = new BEJournalFeeElements();
            CopyTo(feeElements);
            return feeElements;
        }

        /// <summary>
        /// Serializer版のクローン作成
        /// </summary>
        /// <returns></returns>
        public new BEJournalFeeElements CloneBySerializer()
        {
            return (BEJournalFeeElements)base.CloneBySerializer();
        }
    }
}
