/*
 * Holds the search conditions for cash-flow header patterns. These are a header ID, a layout
 * pattern and a data pattern, each as a single value or a list with its own operator, plus a sort
 * item that defaults to Name and a direction flag that defaults to true. The setters pick Equal or
 * In only while an operator is still Undefined, so the first assignment of each pair decides it.
 * Validate runs four checks in order (ID, layout pattern, data pattern, sort) and keeps their
 * joined messages for GetInvalidMessage. The layout check differs from the other two: it is keyed
 * on the operator rather than the value, and it reports the last failing list entry rather than
 * the first.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// キャッシュ・フローヘッダーパターン検索条件クラス
    /// </summary>
    [Serializable]
    public class BECashFlowPatternCondition : BusinessEntityBase
    {
        /// <summary>
        /// 並び替え順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 無し
            /// </summary>
            None,
            /// <summary>
            /// ID
            /// </summary>
            Id,
            /// <summary>
            /// 名称
            /// </summary>
            Name,
        }

        #region フィールド

        /// <summary>
        /// キャッシュ・フローヘッダーID
        /// </summary>
        private int m_Id;
        /// <summary>
        /// キャッシュ・フローヘッダーID演算
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>
        /// キャッシュ・フローヘッダーID複数条件
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// 帳票パターン
        /// </summary>
        private AccLayoutPatternType m_LayoutPattern;
        /// <summary>
        /// 帳票パターン演算
        /// </summary>
        private WhereQueryOperator m_LayoutPatternOperator;
        /// <summary>
        /// 帳票パターン複数条件
        /// </summary>
        private List<AccLayoutPatternType> m_LayoutPatternCollection = new List<AccLayoutPatternType>();
        /// <summary>
        /// データパターン
        /// </summary>
        private int m_DataPattern;
        /// <summary>
        /// データパターン演算
        /// </summary>
        private WhereQueryOperator m_DataPatternOperator;
        /// <summary>
        /// データパターン複数条件
        /// </summary>
        private List<int> m_DataPatternCollection = new List<int>();
        /// <summary>
        /// 並び替え項目
        /// </summary>
        private BECashFlowPatternCondition.OrderByType m_OrderBy = OrderByType.Name;
        /// <summary>
        /// 昇順・降順
        /// </summary>
        private bool m_OrderByDirection = true;
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public BECashFlowPatternCondition()
            : base()
        {
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue">キャッシュ・フローヘッダー</param>
        public BECashFlowPatternCondition(BECashFlowHeader entityValue)
            : this()
        {
            // Here the header's ID fills the Id condition itself. The property setter makes its
            // operator Equal on a fresh instance; a null entityValue throws
            // NullReferenceException.
            this.Id = entityValue.Id;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// キャッシュ・フローヘッダーID
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;

                // Id and IdCollection share m_IdOperator, so the first one assigned decides it;
                // assigning IdCollection after Id leaves the operator at Equal.
                if (m_IdOperator == WhereQueryOperator.Undefined)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// キャッシュ・フローヘッダーID複数条件
        /// </summary>
        public List<int> IdCollection
        {
            // Items added through this getter do not change the operator; only the setter can
            // switch an Undefined operator to In.
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;

                if (m_IdOperator == WhereQueryOperator.Undefined)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// キャッシュ・フローヘッダーID演算
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// 帳票パターン
        /// </summary>
        public AccLayoutPatternType LayoutPattern
        {
            get { return m_LayoutPattern; }
            set
            {
                m_LayoutPattern = value;

                // Because AccLayoutPatternType is an enum, even assigning its default value marks
                // the operator Equal, and ValidateLayoutPattern then checks that value.
                if (m_LayoutPatternOperator == WhereQueryOperator.Undefined)
                {
                    m_LayoutPatternOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 帳票パターン複数条件
        /// </summary>
        public List<AccLayoutPatternType> LayoutPatternCollection
        {
            get { return m_LayoutPatternCollection; }
            set
            {
                m_LayoutPatternCollection = value;

                if (m_LayoutPatternOperator == WhereQueryOperator.Undefined)
                {
                    // The list default here is In, the same as for the ID and data pattern
                    // lists, so an assigned layout list matches those patterns unless the
                    // operator is set explicitly.
                    m_LayoutPatternOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 帳票パターン演算
        /// </summary>
        public WhereQueryOperator LayoutPatternOperator
        {
            get { return m_LayoutPatternOperator; }
            set { m_LayoutPatternOperator = value; }
        }

        /// <summary>
        /// データパターン
        /// </summary>
        public int DataPattern
        {
            get { return m_DataPattern; }
            set
            {
                m_DataPattern = value;

                // Assigning 0 still makes the operator Equal; ValidateDataPattern, however, treats
                // 0 as unset and does not check it.
                if (m_DataPatternOperator == WhereQueryOperator.Undefined)
                {
                    m_DataPatternOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// データパターン複数条件
        /// </summary>
        public List<int> DataPatternCollection
        {
            get { return m_DataPatternCollection; }
            set
            {
                m_DataPatternCollection = value;

                if (m_DataPatternOperator == WhereQueryOperator.Undefined)
                {
                    m_DataPatternOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// データパターン演算
        /// </summary>
        public WhereQueryOperator DataPatternOperator
        {
            get { return m_DataPatternOperator; }
            set { m_DataPatternOperator = value; }
        }

        /// <summary>
        /// 並び替え順
        /// </summary>
        public BECashFlowPatternCondition.OrderByType OrderBy
        {
            // The setter stores any OrderByType value unchecked; ValidateOrderByType is where the
            // value is examined.
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// 昇順・降順
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        #endregion

        #region メソッド

        #region パブリック

        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ。エラーが無い場合はString.Emptyを返す。</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティを検査する。
        /// </summary>
        /// <returns>True:正常、False:異常</returns>
        public bool Validate()
        {
            var errorMsg = new System.Text.StringBuilder();
            // Resetting first means a passing run clears the message of an earlier failing one.
            m_InvalidMessage = string.Empty;

            // Each check yields an empty string on success, so only failures are joined; every
            // check runs even after an earlier one fails, and any text at all makes Validate
            // return false.
            errorMsg.Append(this.ValidateId());
            errorMsg.Append(this.ValidateLayoutPattern());
            errorMsg.Append(this.ValidateDataPattern());
            errorMsg.Append(this.ValidateOrderByType());

            if (0 < errorMsg.Length)
            {
                m_InvalidMessage = errorMsg.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// オーバーライド。メンバ変数の値を新しいインスタンスにコピーする。
        /// </summary>
        /// <param name="obj">未使用</param>
        public void CopyTo(BECashFlowPatternCondition obj)
        {
            // Only the base copy runs; nothing specific to this class is copied in this method, so
            // the result rests on BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オーバーライド。自分自身の内容をコピーした新しいインスタンスを生成する。
        /// </summary>
        /// <returns>新しいインスタンス</returns>
        public new BECashFlowPatternCondition Clone()
        {
            // The new modifier hides the base Clone to give a typed result; the cast throws
            // InvalidCastException if base.Clone returns another type.
            return ((BECashFlowPatternCondition)(base.Clone()));
        }

        #endregion

        #region プライベート

        /// <summary>
        /// キャッシュ・フローヘッダーIDを検査する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateId()
        {
            var result = string.Empty;

            // Zero is taken as no single ID, so an instance without an ID condition passes this
            // part of the check.
            if (this.Id != 0)
            {
                try
                {
                    BECashFlowHeader.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // A failure of the single ID returns immediately, so a bad list entry is not
                    // reported alongside it.
                    result = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return result;
                }
            }

            if (this.IdCollection.Count == 0)
            {
                return result;
            }

            // FindIndex serves only to stop at the first failing ID, with the predicate returning
            // true there. In a list of three whose second entry fails, the third is never
            // validated, and the index itself is thrown away.
            this.IdCollection.FindIndex(
                delegate(int targetValue)
                {
                    try
                    {
                         BECashFlowHeader.ValidateId(targetValue, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        result = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }
            );

            return result;
        }

        /// <summary>
        /// 帳票パターンを検査する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateLayoutPattern()
        {
            var result = string.Empty;

            // This check is keyed on the operator rather than the value, since zero is a valid
            // enum value. With In, the single LayoutPattern is not checked even if it was
            // assigned.
            if (this.LayoutPatternOperator == WhereQueryOperator.Equal)
            {
                try
                {
                    BECashFlowHeader.ValidateLayoutPattern(this.LayoutPattern, true, null);
                }
                catch (TormetoBEException ex)
                {
                    result = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return result;
                }
            }

            // An empty list, the default, means no list condition and nothing further to validate.
            if (this.LayoutPatternCollection.Count == 0)
            {
                return result;
            }

            // ForEach has no early stop, so every entry is validated and each failure overwrites
            // result. If the first and third of three entries fail, only the third entry's message
            // is returned; the ID and data-pattern lists instead stop at the first failure.
            this.LayoutPatternCollection.ForEach(
                delegate(AccLayoutPatternType layoutPattern)
                {
                    try
                    {
                        BECashFlowHeader.ValidateLayoutPattern(layoutPattern, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        result = MessageTool.CreateConditionErrorMessageIndividual(ex);
                    }
                }
            );

            return result;
        }

        /// <summary>
        /// データパターンを検査する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateDataPattern()
        {
            var result = string.Empty;

            // Zero counts as no data pattern, so only an assigned non-zero value goes to
            // ValidatePattern.
            if (this.DataPattern != 0)
            {
                try
                {
                    BECashFlowHeader.ValidatePattern(this.DataPattern, true, null);
                }
                catch (TormetoBEException ex)
                {
                    result = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return result;
                }
            }

            if (this.DataPatternCollection.Count == 0)
            {
                return result;
            }

            // As with the ID list, FindIndex stops at the first entry whose ValidatePattern
            // throws, and that entry's message is the one returned.
            this.DataPatternCollection.FindIndex(
                delegate(int targetValue)
                {
                    try
                    {
                         BECashFlowHeader.ValidatePattern(targetValue, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        result = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }
            );

            return result;
        }

        /// <summary>
        /// 並び替え順を検査する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateOrderByType()
        {
            var result = string.Empty;

            try
            {
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // Two line breaks separate this message from anything Validate appends after it.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return result;
        }

        #endregion

        #endregion
    }
}
