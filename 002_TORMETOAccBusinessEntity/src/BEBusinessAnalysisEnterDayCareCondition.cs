/*
 * Holds the filter for querying day-care resident counts in business analysis: an accounting
 * division ID and a business ID, each as a single value or a list, with one comparison operator
 * per field, plus a sort choice and a sort direction. The value and list setters pick a default
 * operator only while that operator is still Nonuse, so the order of setter calls decides which
 * operator is kept unless the caller sets one directly. The second constructor fills the filter
 * from an entity's MgrId and BuId through those setters. Validate, GetInvalidMessage, CopyTo and
 * Clone follow the same pattern as the other entity classes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 経営分析－入所者数（通所）の抽出条件を格納するエンティティクラス
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisEnterDayCareCondition : BusinessEntityBase
    {
        public BEBusinessAnalysisEnterDayCareCondition()
        {
        }

        /// <summary>
        /// Copies only MgrId and BuId from the entity. The assignments go through the property
        /// setters, so each operator that is still Nonuse becomes Equal. A null entityValue fails
        /// on the first member access.
        /// </summary>
        public BEBusinessAnalysisEnterDayCareCondition(BEBusinessAnalysisEnterDayCare entityValue)
        {
            this.MgrId = entityValue.MgrId;
            this.BuId = entityValue.BuId;
        }

        #region 並び順指定列挙型

        /// <summary>
        /// 並び順指定列挙型
        /// </summary>
        public enum OrderByType
        {
            /// <summary>指定なし</summary>
            None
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
            // Cleared on each call so that GetInvalidMessage does not return text left over from
            // an earlier run.
            m_InvalidMessage = String.Empty;
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>会計区分ID</summary>
        private Int32 m_MgrId;
        /// <summary>会計区分ID の取得・設定を行います。</summary>
        public Int32 MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                m_MgrId = value;
                // Only an operator still at Nonuse is replaced, so a value chosen earlier,
                // directly or by the list setter, is kept. For example, setting MgrIdCollection
                // and then MgrId leaves the operator at EqualAt.
                if (m_MgrIdOperator == WhereQueryOperator.Nonuse)
                {
                    m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>会計区分IDリスト</summary>
        private List<Int32> m_MgrIdCollection = new List<Int32>();
        /// <summary>会計区分IDリスト の取得・設定を行います。</summary>
        public List<Int32> MgrIdCollection
        {
            get
            {
                return m_MgrIdCollection;
            }
            set
            {
                // The list object is stored as given and is not copied, so later changes the
                // caller makes to that list are seen by this filter; null is also accepted.
                m_MgrIdCollection = value;
                if (m_MgrIdOperator == WhereQueryOperator.Nonuse)
                {
                    // A list gets EqualAt as its default, while a single value gets Equal.
                    m_MgrIdOperator = WhereQueryOperator.EqualAt;
                }
            }
        }

        /// <summary>会計区分ID比較演算子</summary>
        private WhereQueryOperator m_MgrIdOperator;
        /// <summary>会計区分ID比較演算子 の取得・設定を行います。</summary>
        public WhereQueryOperator MgrIdOperator
        {
            get
            {
                return m_MgrIdOperator;
            }
            set
            {
                m_MgrIdOperator = value;
            }
        }

        /// <summary>事業ID</summary>
        private Int32 m_BuId;
        /// <summary>事業ID の取得・設定を行います。</summary>
        public Int32 BuId
        {
            get
            {
                return m_BuId;
            }
            set
            {
                m_BuId = value;
                // Follows the same rule as MgrId: a Nonuse operator becomes Equal, and an operator
                // that is already set is left alone.
                if (m_BuIdOperator == WhereQueryOperator.Nonuse)
                {
                    m_BuIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>事業IDリスト</summary>
        private List<Int32> m_BuIdCollection = new List<Int32>();
        /// <summary>事業IDリスト の取得・設定を行います。</summary>
        public List<Int32> BuIdCollection
        {
            get
            {
                return m_BuIdCollection;
            }
            set
            {
                m_BuIdCollection = value;
                // Follows the same rule as the MgrId list: EqualAt is chosen only while the
                // operator is still Nonuse.
                if (m_BuIdOperator == WhereQueryOperator.Nonuse)
                {
                    m_BuIdOperator = WhereQueryOperator.EqualAt;
                }
            }
        }

        /// <summary>事業ID比較演算子</summary>
        private WhereQueryOperator m_BuIdOperator;
        /// <summary>事業ID比較演算子 の取得・設定を行います。</summary>
        public WhereQueryOperator BuIdOperator
        {
            get
            {
                return m_BuIdOperator;
            }
            set
            {
                m_BuIdOperator = value;
            }
        }

        /// <summary>並び順指定</summary>
        private OrderByType m_OrderBy = OrderByType.None;
        /// <summary>並び順指定 の取得・設定を行います。</summary>
        public OrderByType OrderBy
        {
            get
            {
                return m_OrderBy;
            }
            set
            {
                // OrderByType here declares only None, so no other named order can be chosen for
                // this filter.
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
            // Returns the text stored by the last Validate call; before any call it is
            // String.Empty.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数に指定されたオブジェクトのメンバをコピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBusinessAnalysisEnterDayCareCondition obj)
        {
            // The cast to Object makes overload resolution pick the object-typed CopyTo. Without
            // the cast the call would resolve back to this typed overload and recurse without end.
            this.CopyTo((Object)obj);
        }

        /// <summary>
        /// インスタンスのディープコピーを行います。
        /// </summary>
        /// <returns>インスタンスのコピー</returns>
        public new BEBusinessAnalysisEnterDayCareCondition Clone()
        {
            // Hides the base Clone with new so that callers get the concrete type without a cast.
            // The copy itself is made by base.Clone, and this method only casts the result.
            return (BEBusinessAnalysisEnterDayCareCondition)base.Clone();
        }
        #endregion
    }
}
