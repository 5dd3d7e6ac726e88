/*
 * Holds one tax-breakdown row of deal data, keyed by DealDataId and LineNumber. Each row carries a
 * TaxClassification with its rate, amount and tax amount, plus a table name and captions handed to
 * the validators as item names. The static Validate* methods hold the per-field rules and take
 * their caption from the constants, so callers supply only the value, the throw flag and the tag.
 * Validate runs the checks for every field except TaxRate, collects the failure messages and
 * stores them for GetInvalidMessage. Copying and cloning are handed to BusinessEntityBase, and
 * DisplayEntity always returns MasterName.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>取引データ税内訳情報のエンティティ。</summary>
    [Serializable()]
    public class BEDealTaxBreakdown : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity
    {
        /// <summary>物理名。</summary>
        public const string PhysicalTableName = "DealTaxBreakdown";

        /// <summary>名称。</summary>
        public const string MasterName = "取引データ税内訳情報";

        /// <summary>取引データIDの論理名。</summary>
        public const string DealDataIdCaption = "取引データID";

        /// <summary>取引データID。</summary>
        private int m_DealDataId;

        /// <summary>行番号の論理名。</summary>
        public const string LineNumberCaption = "行番号";

        /// <summary>行番号。</summary>
        private int m_LineNumber;

        /// <summary>課税分類の論理名。</summary>
        public const string TaxClassificationCaption = "課税分類";

        /// <summary>課税分類。</summary>
        private TaxClassification m_TaxClassification;

        /// <summary>課税分類ごとの税率の論理名。</summary>
        public const string TaxRateCaption = "課税分類ごとの税率";

        /// <summary>課税分類ごとの税率。</summary>
        private short m_TaxRate;

        /// <summary>課税分類ごとの金額の論理名。</summary>
        public const string MoneyCaption = "課税分類ごとの金額";

        /// <summary>課税分類ごとの金額。</summary>
        private decimal m_Money;

        /// <summary>課税分類ごとの消費税額の論理名。</summary>
        public const string TaxMoneyCaption = "課税分類ごとの消費税額";

        /// <summary>課税分類ごとの消費税額。</summary>
        private decimal m_TaxMoney;

        #region 項目チェック系の変換メソッド

        /// <summary>
        /// Each static check throws TormetoBEException when throwOnError is true; tag is passed to
        /// the validator alongside the caption.
        /// </summary>
        public static bool ValidateDealDataId(int dealDataId, bool throwOnError, object tag)
            => BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 0 is the bound handed to CheckGreater, the same as for LineNumber below.
                EntityValidator.CheckGreater(dealDataId, 0, DealDataIdCaption, tag);
            });

        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
            => BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(lineNumber, 0, LineNumberCaption, tag);
            });

        public static bool ValidateTaxClassification(TaxClassification taxClassification, bool throwOnError, object tag)
            => BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // TaxClassification is checked against its own enum type.
                EntityValidator.CheckEnum(taxClassification, typeof(TaxClassification), TaxClassificationCaption, tag);
            });

        public static bool ValidateMoney(decimal money, bool throwOnError, object tag)
            => BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // The bounds here are -9999999999 and 99999999999, one digit shorter than
                // BEDealJournalElements.ValidateMoney; for example, 100000000000 lies beyond the
                // upper bound.
                EntityValidator.CheckGreater(money, -9999999999M, MoneyCaption, tag);
                EntityValidator.CheckLessThan(money, 99999999999M, MoneyCaption, tag);
                EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
            });

        public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag)
            => BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // Tax amounts are one digit shorter again: -999999999 and 9999999999.
                EntityValidator.CheckGreater(taxMoney, -999999999M, TaxMoneyCaption, tag);
                EntityValidator.CheckLessThan(taxMoney, 9999999999M, TaxMoneyCaption, tag);
                EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);
            });
        #endregion

        #region インスタンスに対する検証メソッド

        /// <summary>
        /// Empty until Validate finds a failure; each Validate call clears it first.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        public bool Validate()
        {
            var message = new StringBuilder();

            m_InvalidMessage = string.Empty;

            // Each check runs in its own try so that one failure does not skip the checks after
            // it; only TormetoBEException is caught, any other exception propagates.
            try
            {
                // Each value is also passed as its own tag.
                ValidateDealDataId(DealDataId, true, DealDataId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                ValidateLineNumber(LineNumber, true, LineNumber);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                ValidateTaxClassification(TaxClassification, true, TaxClassification);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                ValidateMoney(Money, true, Money);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                ValidateTaxMoney(TaxMoney, true, TaxMoney);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // A non-empty builder means at least one check failed; the newline-joined messages are
            // kept for GetInvalidMessage.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }

            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>取引データIDを取得または設定します。</summary>
        [ToStringParameter()]
        public int DealDataId
        {
            get { return m_DealDataId; }
            set { m_DealDataId = value; }
        }

        /// <summary>行番号を取得または設定します。</summary>
        public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }

        /// <summary>課税分類を取得または設定します。</summary>
        public TaxClassification TaxClassification
        {
            get { return m_TaxClassification; }
            set { m_TaxClassification = value; }
        }

        /// <summary>課税分類ごとの税率を取得または設定します。</summary>
        public short TaxRate
        {
            // TaxRate is stored as a short and is not checked by Validate.
            get { return m_TaxRate; }
            set { m_TaxRate = value; }
        }

        /// <summary>課税分類ごとの金額を取得または設定します。</summary>
        public decimal Money
        {
            get { return m_Money; }
            set { m_Money = value; }
        }

        /// <summary>課税分類ごとの消費税額を取得または設定します。</summary>
        public decimal TaxMoney
        {
            get { return m_TaxMoney; }
            set { m_TaxMoney = value; }
        }
        #endregion
        #region IBusinessEntityBase メンバ
        /// <summary>バリデーションで発見されたエラーの一覧をテキストで返します。</summary>
        /// <returns>エラー一覧のテキスト。</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
        #endregion
        #region コピー関連
        /// <summary>指定したオブジェクトにこのオブジェクトのコピーを代入します。</summary>
        /// <param name="obj">代入先のオブジェクト。</param>
        public void CopyTo(BEDealTaxBreakdown obj)
        {
            // Delegates to base.CopyTo only.
            base.CopyTo(obj);
        }
        /// <summary>自身のコピーを返します。</summary>
        /// <returns>コピーされたオブジェクト。</returns>
        public new BEDealTaxBreakdown Clone()
        {
            // Hides the base Clone only to return this type.
            return (BEDealTaxBreakdown)base.Clone();
        }
        #endregion
        #region IMasterEntity プロパティ

        /// <summary>表示用のエンティティ名を取得します。</summary>
        /// <value>エンティティ名。</value>
        /// <remarks>同一エンティティで名称が複数あり画面によって違う場合は、
        /// プロパティまたは他の手段で切り替えてください。</remarks>
        public string DisplayEntity
        {
            get
            {
                // The builder holds only MasterName, so the result always equals MasterName.
                StringBuilder message = new StringBuilder();
                message.Append(MasterName);
                return message.ToString();
            }
        }
        #endregion

    }
}
