/*
 * Holds the filters for a BEApprovalSeal search and checks them before use. Id, SealType and
 * PatternNumber each have three parts: a single value, an operator, and a list for In searches.
 * The first setter called for a field picks that field's operator, but only while the operator is
 * still None. Validate checks each field through BEApprovalSeal's static validators and joins
 * every message into one string, which GetInvalidMessage then returns. Ordering and the cache flag
 * are only stored here; this class does not read them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 承認シール情報検索の条件クラスです。
    /// </summary>
    [Serializable()]
    public class BEApprovalSealCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 列挙型

        /// <summary>
        /// 承認シール情報の並び替え順を列挙します。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 並び替えなし
            /// </summary>
            None = 0,

            /// <summary>
            /// パターン番号順
            /// </summary>
            PatternNumber = 1
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// Zero counts as "no Id given": ValidateId skips the single-value check when Id is 0.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// Starts as None so that the first assignment to Id or IdCollection can choose Equal or
        /// ColumnIn.
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
        /// <summary>
        /// Starts as an empty list, so ValidateCollection gets a non-null list unless a caller
        /// assigns null through the setter.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// Unlike Id and PatternNumber, this value is validated even when left at its default of
        /// SealType.None.
        /// </summary>
        private SealType m_SealType = SealType.None;
        private WhereQueryOperator m_SealTypeOperator = WhereQueryOperator.None;
        private List<SealType> m_SealTypeCollection = new List<SealType>();

        /// <summary>
        /// Zero counts as "no pattern number given": ValidatePatternNumber skips the single-value
        /// check when the value is 0.
        /// </summary>
        private int m_PatternNumber;
        private WhereQueryOperator m_PatternNumberOperator = WhereQueryOperator.None;
        private List<int> m_PatternNumberCollection = new List<int>();

        /// <summary>
        /// Stored only. It defaults to false and is not read anywhere in this class.
        /// </summary>
        private bool m_ByCache;

        /// <summary>
        /// By default results are ordered by PatternNumber. m_OrderByDirection defaults to true,
        /// which the OrderByDirection summary describes as ascending.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.PatternNumber;
        private bool m_OrderByDirection = true;

        /// <summary>
        /// Stays empty until a call to Validate fails, and is reset at the start of every Validate
        /// call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// <see cref="BEApprovalSealCondition"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BEApprovalSealCondition(){}

        /// <summary>
        /// <see cref="BEApprovalSealCondition"/> クラスの新しいインスタンスを初期化し、
        /// 指定した <see cref="BEApprovalSeal"/> クラスを条件に設定します。
        /// </summary>
        /// <param name="entityValue">承認シール情報クラス</param>
        public BEApprovalSealCondition(BEApprovalSeal entityValue)
        {
            // Copies only the Id, so the operator becomes Equal. SealType and PatternNumber stay
            // unfiltered. entityValue must not be null, or this line throws a
            // NullReferenceException.
            this.Id = entityValue.Id;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 承認シールIDを取得または設定します。
        /// </summary>
        /// <remarks>
        /// また、<see cref="BEApprovalSealCondition.IdOperator"/> を
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.Equal" /> に設定します。
        /// </remarks>
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
                // The operator is promoted only from None. For example, if IdCollection is set
                // first (operator becomes ColumnIn) and Id is set later, the operator stays
                // ColumnIn. An operator set explicitly beforehand is also kept.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 承認シールIDのIn検索の配列を取得または設定します。
        /// </summary>
        /// <remarks>
        /// また、<see cref="BEApprovalSealCondition.IdOperator"/> を
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.ColumnIn" /> に設定します。
        /// </remarks>
        public List<int> IdCollection
        {
            get
            {
                return m_IdCollection;
            }
            set
            {
                m_IdCollection = value;
                // A null list is stored as given. The operator still changes to ColumnIn if it was
                // None.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.ColumnIn;
                }
            }
        }

        /// <summary>
        /// 承認シールID検索の演算子を取得または設定します。
        /// </summary>
        /// <remarks>
        ///  <see cref="BEApprovalSealCondition.Id"/> または
        /// <see cref="BEApprovalSealCondition.IdCollection"/> を設定した時点で、
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.None" /> の場合は自動的に変更されます。
        /// </remarks>
        public WhereQueryOperator IdOperator
        {
            get
            {
                return m_IdOperator;
            }
            set
            {
                // Setting this back to None lets the next assignment to Id or IdCollection choose
                // the operator again.
                m_IdOperator = value;
            }
        }

        /// <summary>
        /// 封印種別を取得または設定します。
        /// </summary>
        /// <remarks>
        /// また、<see cref="BEApprovalSealCondition.SealTypeOperator"/> を
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.Equal" /> に設定します。
        /// </remarks>
        public SealType SealType
        {
            get
            {
                return m_SealType;
            }
            set
            {
                m_SealType = value;
                // Same rule as Id: a SealType assignment switches the operator to Equal only while
                // it is still None.
                if (m_SealTypeOperator == WhereQueryOperator.None)
                {
                    m_SealTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 封印種別のIn検索の配列を取得または設定します。
        /// </summary>
        /// <remarks>
        /// また、<see cref="BEApprovalSealCondition.SealTypeOperator"/> を
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.ColumnIn" /> に設定します。
        /// </remarks>
        public List<SealType> SealTypeCollection
        {
            get
            {
                return m_SealTypeCollection;
            }
            set
            {
                m_SealTypeCollection = value;
                // Same rule as IdCollection: the operator switches to ColumnIn only while it is
                // still None.
                if (m_SealTypeOperator == WhereQueryOperator.None)
                {
                    m_SealTypeOperator = WhereQueryOperator.ColumnIn;
                }
            }
        }

        /// <summary>
        /// 封印種別検索の演算子を取得または設定します。
        /// </summary>
        /// <remarks>
        ///  <see cref="BEApprovalSealCondition.SealType"/> または
        /// <see cref="BEApprovalSealCondition.SealTypeCollection"/> を設定した時点で、
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.None" /> の場合は自動的に変更されます。
        /// </remarks>
        public WhereQueryOperator SealTypeOperator
        {
            get
            {
                return m_SealTypeOperator;
            }
            set
            {
                m_SealTypeOperator = value;
            }
        }

        /// <summary>
        /// 印影パターン番号を取得または設定します。
        /// </summary>
        /// <remarks>
        /// また、<see cref="BEApprovalSealCondition.PatternNumberOperator"/> を
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.Equal" /> に設定します。
        /// </remarks>
        public int PatternNumber
        {
            get
            {
                return m_PatternNumber;
            }
            set
            {
                m_PatternNumber = value;
                // The operator switches to Equal only if neither PatternNumberCollection nor an
                // explicit operator set it first.
                if (m_PatternNumberOperator == WhereQueryOperator.None)
                {
                    m_PatternNumberOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 印影パターン番号のIn検索の配列を取得または設定します。
        /// </summary>
        /// <remarks>
        /// また、<see cref="BEApprovalSealCondition.PatternNumberOperator"/> を
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.ColumnIn" /> に設定します。
        /// </remarks>
        public List<int> PatternNumberCollection
        {
            get
            {
                return m_PatternNumberCollection;
            }
            set
            {
                m_PatternNumberCollection = value;
                // The operator switches to ColumnIn only while it is still None. A null list is
                // stored as given.
                if (m_PatternNumberOperator == WhereQueryOperator.None)
                {
                    m_PatternNumberOperator = WhereQueryOperator.ColumnIn;
                }
            }
        }

        /// <summary>
        /// 印影パターン番号検索の演算子を取得または設定します。
        /// </summary>
        /// <remarks>
        ///  <see cref="BEApprovalSealCondition.PatternNumber"/> または
        /// <see cref="BEApprovalSealCondition.PatternNumberCollection"/> を設定した時点で、
        /// <see cref="TORMETO.BaseFramework.WhereQueryOperator.None" /> の場合は自動的に変更されます。
        /// </remarks>
        public WhereQueryOperator PatternNumberOperator
        {
            get
            {
                return m_PatternNumberOperator;
            }
            set
            {
                m_PatternNumberOperator = value;
            }
        }

        /// <summary>
        /// 取得データの並び順を設定します。
        /// </summary>
        public OrderByType OrderBy
        {
            get
            {
                return m_OrderBy;
            }
            set
            {
                m_OrderBy = value;
            }
        }

        /// <summary>
        /// 取得データを昇順に並び替えます
        /// </summary>
        public bool OrderByDirection
        {
            get
            {
                return m_OrderByDirection;
            }
            set
            {
                m_OrderByDirection = value;
            }
        }

        /// <summary>
        /// キャッシュを使用するかどうかを取得または設定します。
        /// </summary>
        /// <remarks>
        /// trueの場合、キャッシュを使用します。
        /// </remarks>
        public bool ByCache
        {
            get
            {
                return m_ByCache;
            }
            set
            {
                m_ByCache = value;
            }
        }

        #endregion

        #region Validate関連

        /// <summary>
        /// 承認シールIDの値をバリデートします。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateId()
        {
            // Passes throwOnError true so that a failure arrives as a TormetoBEException. The same
            // delegate checks the single value and is handed to ValidateCollection for the list.
            Action<int> validateId = delegate (int id)
            {
                BEApprovalSeal.ValidateId(id, true, null);
            };

            // Skips the default 0, so a new condition with no Id passes this step.
            if (this.Id != 0)
            {
                try
                {
                    validateId(this.Id);
                }
                catch (TormetoBEException e)
                {
                    // Returns at once, so the IdCollection is not checked when the single Id has
                    // already failed.
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }
            // Whatever ConditionValidator.ValidateCollection returns for the list becomes this
            // field's message.
            return ConditionValidator.ValidateCollection(this.IdCollection, validateId);
        }

        /// <summary>
        /// 封印種別の値をバリデートします。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateSealType()
        {
            Action<SealType> validateSealType = delegate (SealType sealType)
            {
                BEApprovalSeal.ValidateSealType(sealType, true, null);
            };

            // This step has no zero or None guard: the default SealType.None is always passed to
            // BEApprovalSeal.ValidateSealType.
            try
            {
                validateSealType(this.SealType);
            }
            catch (TormetoBEException e)
            {
                return MessageTool.CreateConditionErrorMessageSingle(e);
            }
            return ConditionValidator.ValidateCollection(this.SealTypeCollection, validateSealType);
        }

        /// <summary>
        /// 印影パターン番号の値をバリデートします。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidatePatternNumber()
        {
            Action<int> validatePatternNumber = delegate (int patternNumber)
            {
                BEApprovalSeal.ValidatePatternNumber(patternNumber, true, null);
            };

            // Skips the default 0 in the same way as ValidateId.
            if (this.PatternNumber != 0)
            {
                try
                {
                    validatePatternNumber(this.PatternNumber);
                }
                catch (TormetoBEException e)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }
            return ConditionValidator.ValidateCollection(this.PatternNumberCollection, validatePatternNumber);
        }

        /// <summary>
        /// バリデート確認
        /// </summary>
        /// <returns>true:問題なし false:問題あり</returns>
        /// <remarks>
        /// この
        /// <see cref="BEApprovalSealCondition" />
        /// クラスのプロパティ全てが
        /// 検索条件として正しいかどうかチェックします。
        /// 問題があった場合には<C>false</C>を返します。
        /// </remarks>
        public bool Validate()
        {
            // Each field validator returns a message string. The messages are joined here with
            // Append, so no separator is added between them.
            StringBuilder stb = new StringBuilder();

            // Clears any message left from an earlier call, so a condition that has been corrected
            // reports nothing.
            this.m_InvalidMessage = string.Empty;

            // 承認シールID
            stb.Append(this.ValidateId());

            // 封印種別
            stb.Append(this.ValidateSealType());

            // 印影パターン番号
            stb.Append(this.ValidatePatternNumber());

            // 並び順
            stb.Append(ConditionValidator.ValidateEnumMember(this.OrderBy, "並び替え順"));

            // Any non-empty text from any step means failure. The combined text is kept for
            // GetInvalidMessage.
            if (0 < stb.Length)
            {
                this.m_InvalidMessage = stb.ToString();
                return false;
            }
            return true;
        }

        #endregion

        #region Interface IBusinessEntityBaseメソッド

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #endregion

        #region BusinessEntityBase型のメソッド
        /// <summary>
        /// BEApprovalSealConditionをコピーします。
        /// </summary>
        /// <param name="obj">BEApprovalSealCondition形</param>
        public void CopyTo(BEApprovalSealCondition obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo. This overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// BEApprovalSealConditionのクローンを返します。
        /// </summary>
        /// <returns>BEApprovalSealConditionのクローン</returns>
        public new BEApprovalSealCondition Clone()
        {
            // Hides the base Clone and casts its result back to BEApprovalSealCondition, so
            // callers need no cast of their own.
            return (BEApprovalSealCondition)base.Clone();
        }

        #endregion
    }
}
