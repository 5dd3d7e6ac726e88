/*
 * Holds the filter for querying business-analysis target rows by breakdown pattern ID and
 * institution, each given as a single value, a list or both, with a comparison operator per field
 * and a sort order and direction. Validate reuses the static checks of BEBusinessAnalysisTarget.
 * Each private helper returns either an empty string or one formatted message for its field;
 * Validate joins these and keeps the result for GetInvalidMessage. In a single-value field, zero
 * or None means "not set" and is skipped, while each list entry is checked. The value and list
 * setters pick a default operator only while it is still Nonuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 経営分析目標指数の抽出条件を格納するエンティティクラス
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisTargetCondition : BusinessEntityBase
    {
        public BEBusinessAnalysisTargetCondition()
        {
        }

        /// <summary>
        /// Copies AnalysisPatternId and Institution through the setters, so each operator still at
        /// Nonuse becomes Equal. BusinessAnalysisExpressionId is not copied into the filter.
        /// </summary>
        public BEBusinessAnalysisTargetCondition(BEBusinessAnalysisTarget entityValue)
        {
            this.AnalysisPatternId = entityValue.AnalysisPatternId;
            this.Institution = entityValue.Institution;
        }

        #region 並び順指定列挙型

        /// <summary>
        /// 並び順指定列挙型
        /// </summary>
        public enum OrderByType
        {
            /// <summary>指定なし(初期値)</summary>
            None,
            /// <summary>内訳パターンID→施設→経営分析計算式ID</summary>
            AnalysisPatternIdInstitutionBusinessAnalysisExpressionId,
            /// <summary>
            /// An alias with the same underlying value as the three-key order, so both names
            /// compare equal and CheckEnum receives the same value for either.
            /// </summary>
            OrderByClustered = AnalysisPatternIdInstitutionBusinessAnalysisExpressionId,
        }
        #endregion

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        #region 引数に指定されたエンティティオブジェクトの妥当性を検査

        /// <summary>
        /// 引数に指定されたエンティティオブジェクトの妥当性を検査
        /// </summary>
        /// <returns>エンティティオブジェクトの属性値が妥当であればtrue、妥当でなければfalse</returns>
        public bool Validate()
        {
            var message = new StringBuilder();
            // Cleared first so that a passing run does not leave an old message for
            // GetInvalidMessage.
            m_InvalidMessage = String.Empty;

            // Uses Append rather than AppendLine because each helper returns an empty string when
            // its field passes. Only failing fields add text, and a run where everything passes
            // leaves the builder empty.
            message.Append(this.ValidateAnalysisPatternId());
            message.Append(this.ValidateInstitutionType());
            message.Append(this.ValidateOrderByType());

            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 内訳パターンIDの妥当性を検査
        /// </summary>
        /// <returns>結果</returns>
        private string ValidateAnalysisPatternId()
        {
            string returnStr = string.Empty;

            // Zero means "not set" and skips the single-value check. A nonzero value is checked,
            // and if it fails, its message is returned at once without looking at the list.
            if (this.AnalysisPatternId != 0)
            {
                try
                {
                    // 単体のチェック
                    BEBusinessAnalysisTarget.ValidateAnalysisPatternId(this.AnalysisPatternId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // The single-value failure is formatted with MessageTool's single-value
                    // helper.
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnStr;
                }
            }

            // The list setter accepts null, so a null list is skipped here instead of being
            // dereferenced. An empty list makes FindIndex return -1, so the method returns empty.
            if (this.AnalysisPatternIdCollection != null)
            {
                // FindIndex stops at the first id whose check throws. The predicate stores that
                // id's message in returnStr through the closure and returns true. For example, if
                // the second and third ids both fail, the search stops at index 1 and only the
                // second id's message is returned.
                if (this.AnalysisPatternIdCollection.FindIndex(delegate(int id)
                {
                    try
                    {
                        BEBusinessAnalysisTarget.ValidateAnalysisPatternId(id, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        // List entries use MessageTool's individual-item helper rather than the
                        // single-value one.
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                }) != -1)
                {
                    return returnStr;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 施設の妥当性を検査
        /// </summary>
        /// <returns>結果</returns>
        private string ValidateInstitutionType()
        {
            string returnStr = string.Empty;

            // None means "not set" here, so the single value never reaches the explicit None
            // rejection in ValidateInstitution; that rejection only applies to list entries.
            if (this.Institution != InstitutionType.None)
            {
                try
                {
                    // 単体のチェック
                    BEBusinessAnalysisTarget.ValidateInstitution(this.Institution, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnStr;
                }
            }

            if (this.InstitutionCollection != null)
            {
                // Uses the same first-failure search as for the pattern IDs. A None entry in the
                // list reaches the explicit None throw inside ValidateInstitution.
                if (this.InstitutionCollection.FindIndex(delegate(InstitutionType type)
                {
                    try
                    {
                        BEBusinessAnalysisTarget.ValidateInstitution(type, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                }) != -1)
                {
                    return returnStr;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 並び順の妥当性を検査
        /// </summary>
        /// <returns>結果</returns>
        private string ValidateOrderByType()
        {
            string returnStr = string.Empty;

            try
            {
                // 並び順区間の妥当性検証
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // Unlike the other two helpers, this one takes the exception text as is and
                // appends a blank line itself.
                return ex.Message + "\r\n\r\n";
            }

            return string.Empty;
        }
        #endregion

        #region プロパティ

        /// <summary>内訳パターンID</summary>
        private Int32 m_AnalysisPatternId;
        /// <summary>内訳パターンID の取得・設定を行います。</summary>
        public Int32 AnalysisPatternId
        {
            get
            {
                return m_AnalysisPatternId;
            }
            set
            {
                m_AnalysisPatternId = value;
                // A Nonuse operator becomes Equal; an operator that is already set, for example
                // EqualAt from the list setter, is kept.
                if (m_AnalysisPatternIdOperator == WhereQueryOperator.Nonuse)
                {
                    m_AnalysisPatternIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        /// <summary>内訳パターンIDリスト</summary>
        private List<Int32> m_AnalysisPatternIdCollection = new List<Int32>();
        /// <summary>内訳パターンIDリスト の取得・設定を行います。</summary>
        public List<Int32> AnalysisPatternIdCollection
        {
            get
            {
                return m_AnalysisPatternIdCollection;
            }
            set
            {
                m_AnalysisPatternIdCollection = value;
                // EqualAt is chosen only while the operator is still Nonuse, so a list set after a
                // single value does not change the operator.
                if (m_AnalysisPatternIdOperator == WhereQueryOperator.Nonuse)
                {
                    m_AnalysisPatternIdOperator = WhereQueryOperator.EqualAt;
                }
            }
        }
        
        /// <summary>内訳パターンID比較演算子</summary>
        private WhereQueryOperator m_AnalysisPatternIdOperator;
        /// <summary>内訳パターンID比較演算子 の取得・設定を行います。</summary>
        public WhereQueryOperator AnalysisPatternIdOperator
        {
            get
            {
                return m_AnalysisPatternIdOperator;
            }
            set
            {
                m_AnalysisPatternIdOperator = value;
            }
        }
        
        /// <summary>施設</summary>
        private InstitutionType m_Institution;
        /// <summary>施設 の取得・設定を行います。</summary>
        public InstitutionType Institution
        {
            get
            {
                return m_Institution;
            }
            set
            {
                m_Institution = value;
                // Assigning any value, even None, changes a Nonuse operator to Equal, although
                // Validate treats None as "not set".
                if (m_InstitutionOperator == WhereQueryOperator.Nonuse)
                {
                    m_InstitutionOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        /// <summary>施設リスト</summary>
        private List<InstitutionType> m_InstitutionCollection = new List<InstitutionType>();
        /// <summary>施設リスト の取得・設定を行います。</summary>
        public List<InstitutionType> InstitutionCollection
        {
            get
            {
                return m_InstitutionCollection;
            }
            set
            {
                m_InstitutionCollection = value;
                // Same rule as the pattern ID list: EqualAt is set only while the operator is
                // still Nonuse.
                if (m_InstitutionOperator == WhereQueryOperator.Nonuse)
                {
                    m_InstitutionOperator = WhereQueryOperator.EqualAt;
                }
            }
        }
        
        /// <summary>施設比較演算子</summary>
        private WhereQueryOperator m_InstitutionOperator;
        /// <summary>施設比較演算子 の取得・設定を行います。</summary>
        public WhereQueryOperator InstitutionOperator
        {
            get
            {
                return m_InstitutionOperator;
            }
            set
            {
                m_InstitutionOperator = value;
            }
        }

        /// <summary>並び順指定</summary>
        private OrderByType m_OrderBy = OrderByType.AnalysisPatternIdInstitutionBusinessAnalysisExpressionId;
        /// <summary>並び順指定 の取得・設定を行います。</summary>
        public OrderByType OrderBy
        {
            get
            {
                return m_OrderBy;
            }
            set
            {
                // Any value can be assigned here, and ValidateOrderByType reports the ones
                // CheckEnum rejects. The starting value is the three-key order, which is the same
                // value as OrderByClustered.
                m_OrderBy = value;
            }
        }

        /// <summary>並び順の向き(昇順=true、降順=false）</summary>
        private Boolean m_OrderByDirection = true;
        /// <summary>並び順の向き(昇順=true、降順=false） の取得・設定を行います。</summary>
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

        #endregion

        #region メソッド

        /// <summary>
        /// Validateメソッド実行後において、エラー発生箇所を取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text joined by the last Validate call; it is empty before any call or
            // after a pass.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数に指定されたオブジェクトのメンバをコピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBusinessAnalysisTargetCondition obj)
        {
            // The Object cast routes the call to the object-typed overload; without it, this
            // method would call itself endlessly.
            this.CopyTo((Object)obj);
        }

        /// <summary>
        /// インスタンスのディープコピーを行います。
        /// </summary>
        /// <returns>インスタンスのコピー</returns>
        public new BEBusinessAnalysisTargetCondition Clone()
        {
            // Gives a typed Clone by hiding the base one; base.Clone makes the copy.
            return (BEBusinessAnalysisTargetCondition)base.Clone();
        }
        #endregion
    }
}
