/*
 * Holds search conditions for account memos: the memo ID, the main account ID and the sub-account
 * ID. Each has a single value, a collection and a comparison operator. Assigning a value or a
 * collection sets that field's operator to Equal or In only while it is still None, so the first
 * assignment decides unless an operator is set explicitly. It also holds a sort type, a sort
 * direction and a cache flag. Validate runs no field checks; it clears the stored message and
 * reports success.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// 科目メモ抽出条件を表すクラスです。
    /// </summary>
    [Serializable]
    public class BEKmkMemoCondition : BusinessEntityBase
    {
        /// <summary>
        /// 並び順拡張メソッドのクラスです。
        /// </summary>
        /// <version>1.0.0</version>
        /// <since>1.0.0</since>>
        public enum OrderByType
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None = 0
        }

        // ID
        private int m_Id;
        /// <summary>
        /// Each of the three operators starts as None and is fixed by the first value or collection
        /// assigned to its field. Example: KmkIdCollection = [3, 4] followed by KmkId = 3 leaves
        /// In.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        private List<int> m_IdCollection = new List<int>();

        // 主科目ID
        private int m_KmkId;
        private WhereQueryOperator m_KmkIdOperator;
        private List<int> m_KmkIdCollection = new List<int>();
        
        // 補助中小科目ID
        private int m_HojoId;
        private WhereQueryOperator m_HojoIdOperator;
        private List<int> m_HojoIdCollection = new List<int>();

        // 並び順
        private OrderByType m_OrderBy;

        // 昇順/降順
        private bool m_OrderByDirection = true;

        // ByCache
        private bool m_ByCache;

        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Validationを実行し、エラーの場合は、エラー情報を設定し、falseを返します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            var builder = new StringBuilder();

            // Resetting here means GetInvalidMessage never returns text left over from an earlier
            // call.
            m_InvalidMessage = string.Empty;

            if(0 < builder.Length)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        /// <param name="obj" >複製先のクラス</param>
        public void CopyTo(BEKmkMemoCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        public BEKmkMemoCondition Clone()
        {
            return (BEKmkMemoCondition)base.Clone();
        }
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BEKmkMemoCondition()
        {
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BEKmkMemoCondition(BEKmkMemo entityValue)
        {
            // Only the memo's Id is copied, so the condition starts with an Equal ID comparison.
            // The account IDs stay 0 with operators None.
            this.Id = entityValue.Id;
        }

        public int Id
        {
            get => m_Id;
            set
            {
                m_Id = value;
                // 演算子が未指定の場合は等価比較を行う
                if(m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<int> IdCollection
        {
            get => m_IdCollection;
            set
            {
                // The list is stored by reference, so later changes to the caller's list change
                // this condition too; null is accepted.
                m_IdCollection = value;
                // 演算子が未指定の場合はIN比較を行う
                if(m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator IdOperator { get => m_IdOperator; set => m_IdOperator = value; }
        public int KmkId
        {
            get => m_KmkId;
            set
            {
                m_KmkId = value;
                // 演算子が未指定の場合は等価比較を行う
                if(m_KmkIdOperator == WhereQueryOperator.None)
                {
                    m_KmkIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<int> KmkIdCollection
        {
            get => m_KmkIdCollection;
            set
            {
                // Stored by reference like IdCollection, with In set only if no operator was
                // chosen yet.
                m_KmkIdCollection = value;
                // 演算子が未指定の場合はIN比較を行う
                if(m_KmkIdOperator == WhereQueryOperator.None)
                {
                    m_KmkIdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator KmkIdOperator { get => m_KmkIdOperator; set => m_KmkIdOperator = value; }
        public int HojoId
        {
            get => m_HojoId;
            set
            {
                m_HojoId = value;
                // 演算子が未指定の場合は等価比較を行う
                if(m_HojoIdOperator == WhereQueryOperator.None)
                {
                    m_HojoIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<int> HojoIdCollection
        {
            get => m_HojoIdCollection;
            set
            {
                // Stored by reference like the other collections, with In set only if no operator
                // was chosen yet.
                m_HojoIdCollection = value;
                // 演算子が未指定の場合はIN比較を行う
                if(m_HojoIdOperator == WhereQueryOperator.None)
                {
                    m_HojoIdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator HojoIdOperator { get => m_HojoIdOperator; set => m_HojoIdOperator = value; }
        public OrderByType OrderBy { get => m_OrderBy; set => m_OrderBy = value; }
        /// <summary>
        /// 昇順/降順を取得/設定します。
        /// </summary>
        public bool OrderByDirection { get => m_OrderByDirection; set => m_OrderByDirection = value; }
        /// <summary>
        /// A plain flag; nothing in this class reads it.
        /// </summary>
        public bool ByCache { get => m_ByCache; set => m_ByCache = value; }
    }
}
