/*
 * Carries search criteria for accounting area records: an Id with its comparison operator, a list
 * of Ids, a sort choice, a sort-direction flag and a cache flag. Setting Id or IdCollection
 * through its property fills in a default operator, Equal or In, only when the operator is None at
 * that moment. The first of the two to be set therefore decides the operator unless IdOperator is
 * assigned explicitly. Copying and cloning are handed to BusinessEntityBase.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region クラス

    /// <summary>
    /// 会計エリアマスタ検索用エンティティ
    /// </summary>
    [Serializable]
    public class BEAccAreaUserCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region メンバー変数

        /// <summary>
        /// 会計区分ID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// 会計区分ID演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// 会計区分IDコレクション
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// 並べ替え順の列挙型
        /// </summary>
        public enum OrderByType
        {
            /// <summary>並べ替えなし</summary>
            None,
            /// <summary>会計区分ID</summary>
            Id,
        }

        /// <summary>
        /// 並べ替えの指定
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Id;

        /// <summary>
        /// 並べ替えの方法
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// キャッシュ参照かどうかを示す値。
        /// </summary>
        private bool m_ByCache;

        /// <summary>
        /// 無効な入力情報へのエラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// データの正当性検査
        /// </summary>
        /// <returns>データが正当ならtrue、そうでない場合false</returns>
        public bool Validate()
        {
            StringBuilder invalidMessage = new StringBuilder();
            // Clears any message left by an earlier call so GetInvalidMessage reflects only this
            // run.
            this.m_InvalidMessage = string.Empty;

            // The stored message is replaced only when some text was collected; otherwise it stays
            // empty and true is returned.
            if (invalidMessage.Length > 0)
            {
                this.m_InvalidMessage = invalidMessage.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 無効な入力情報へのエラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call, or an empty string before
            // any call.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 会計エリアマスタ検索用エンティティの内容を指定されたオブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">対象の会計エリアマスタ検索用エンティティ</param>
        public void CopyTo(BEAccAreaUserCondition obj)
        {
            // All copying is left to the base class; this overload only narrows the parameter
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// ディープコピーを作成します。
        /// </summary>
        /// <returns>会計エリアマスタ検索用エンティティのディープコピー</returns>
        public new BEAccAreaUserCondition Clone()
        {
            // The new modifier hides the base Clone so callers get the derived type; the cast
            // throws InvalidCastException if the base returns another type.
            return (BEAccAreaUserCondition)base.Clone();
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEAccAreaUserCondition()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entityValue">値を設定するエンティティ</param>
        public BEAccAreaUserCondition(BEAccAreaUser entityValue)
        {
            // Goes through the Id setter rather than the field, so the operator is also set to
            // Equal when it is None.
            this.Id = entityValue.Id;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 会計区分ID
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // An operator chosen earlier, by IdOperator or by the IdCollection setter, is
                // kept; for example, after IdCollection is set first and picks In, setting Id
                // leaves In in place.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 会計区分IDコレクション
        /// </summary>
        public List<int> IdCollection
        {
            // Returns the live list, so adding to it changes these criteria without passing
            // through the setter, and the operator is then left as it was.
            get { return this.m_IdCollection; }
            set
            {
                // A null value is stored as is, so the getter then returns null.
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 会計区分ID演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        /// <summary>
        /// 並べ替え順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }

        /// <summary>
        /// 並べ替えの方法
        /// </summary>
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        /// <summary>
        /// キャッシュ参照かどうかを示す値。
        /// </summary>
        public bool ByCache
        {
            get { return this.m_ByCache; }
            set { this.m_ByCache = value; }
        }
        #endregion
    }
    #endregion
}
