/*
 * Holds a slip summary: a free summary text plus two number strings. Each string is turned from
 * null into empty and trimmed of trailing whitespace on assignment. Validate checks the text
 * length, and for the two numbers also runs CheckHarfCharacters and CheckSpace. It collects every
 * failure message and stores them for GetInvalidMessage. Copying and cloning are left entirely to
 * BusinessEntityBase.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;

    using TORMETO.BaseFramework;

    /// <summary>
    /// 伝票摘要のエンティティです。
    /// </summary>
    [Serializable()]
    public class BEDealJournalSummary : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region コンストラクタ

        /// <summary>
        /// 引数なしのコンストラクタ
        /// </summary>
        public BEDealJournalSummary()
            : base()
        {
        }
        #endregion

        #region プロパティ
        /// <summary>摘要の文字列長 = 256</summary>
        public const int SummaryTextLength = 256;
        private string m_SummaryText = string.Empty;
        public string SummaryText
        {
            get => this.m_SummaryText;
            // Null becomes empty and trailing whitespace is cut before storing, so "abc  " is kept
            // as "abc" and Validate checks a length of 3.
            set => this.m_SummaryText = (value ?? string.Empty).TrimEnd();
        }

        private string m_Number1 = string.Empty;
        public string Number1
        {
            get => this.m_Number1;
            // Number1 and Number2 normalise input the same way; leading whitespace is kept.
            set => this.m_Number1 = (value ?? string.Empty).TrimEnd();
        }

        private string m_Number2 = string.Empty;
        public string Number2
        {
            get => this.m_Number2;
            set => this.m_Number2 = (value ?? string.Empty).TrimEnd();
        }

        /// <summary>数字1の文字列長 = 6</summary>
        public const int Number1Length = 6;

        /// <summary>数字2の文字列長 = 23</summary>
        public const int Number2Length = 23;
        #endregion

        #region 検証
        /// <summary>ビジネスエンティティが不正であると判定します。</summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// Cleared at the start of every Validate call and set only when a check fails.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// ビジネスエンティティの有効性をチェックします。
        /// </summary>
        /// <returns>ビジネスエンティティが有効であればtrue、無効であればfalse。</returns>
        public bool Validate()
        {
            var message = new StringBuilder();

            // 初期化
            this.m_InvalidMessage = string.Empty;

            // 摘要
            try
            {
                // Each check has its own try block, so one failure does not skip the others.
                ValidateSummary(this.SummaryText);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 数字1
            try
            {
                // Number1 is held to Number1Length (6) and Number2 to Number2Length (23), with the
                // same character checks for both.
                ValidateNumber(this.Number1, Number1Length, "数字1");
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 数字2
            try
            {
                ValidateNumber(this.Number2, Number2Length, "数字2");
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // メッセージがあれば
            if (0 < message.Length)
            {
                this.m_InvalidMessage = message.ToString();
                return false;
            }

            // 正常
            return true;
        }

        /// <summary>
        /// Always throws on error, since throwOnError is fixed to true; Validate catches the
        /// TormetoBEException.
        /// </summary>
        private bool ValidateSummary(string itemValue)
        {
            return BusinessEntityBase.ValidateItemHelper(true, () =>
            {
                // The caption passed is 文字列, and the value itself doubles as the tag.
                EntityValidator.CheckLength(itemValue, SummaryTextLength, "文字列", itemValue);
            });
        }

        private bool ValidateNumber(string itemValue, int length, string itemName)
        {
            return BusinessEntityBase.ValidateItemHelper(true, () =>
            {
                // If CheckLength throws, the later checks in this lambda do not run, so an
                // overlong value reports only its length failure.
                EntityValidator.CheckLength(itemValue, length, itemName, itemValue);
                EntityValidator.CheckHarfCharacters(itemValue, itemName, itemValue);
                AccEntityValidator.CheckSpace(itemValue, itemName, itemValue);
            });
        }
        #endregion

        #region コピー
        /// <summary>
        /// 指定したオブジェクトにこのオブジェクトのコピーを代入します。
        /// </summary>
        /// <param name="obj">代入先のオブジェクト</param>
        public void CopyTo(BEDealJournalSummary obj)
        {
            // Delegates wholly to base.CopyTo; no field is copied here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーを返します。
        /// </summary>
        /// <returns>コピーしたオブジェクト</returns>
        public new BEDealJournalSummary Clone()
        {
            // The new modifier hides the base Clone only to return this type; the copy itself
            // comes from base.Clone.
            return (BEDealJournalSummary)base.Clone();
        }

        /// <summary>
        /// 自身のコピーをシリアライズを用いて返します。
        /// </summary>
        /// <returns>コピーしたオブジェクト</returns>
        public new BEDealJournalSummary CloneBySerializer()
        {
            return (BEDealJournalSummary)base.CloneBySerializer();
        }
        #endregion
    }
}
