/*
 * Holds search conditions for formula records: an Id or list of Ids, and an institution or list of
 * institutions. Each of these is paired with a WhereQueryOperator that says how the value is
 * compared. Assigning a value or a list fills in its operator only while that operator is still
 * None, so the first assignment decides the operator unless it was set explicitly beforehand.
 * OrderByType lists sort choices, and Validate has no item rules to apply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 業務分析計算式検索用クラス
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisExpressionCondition
        : BusinessEntityBase
    {
        #region 列挙
        /// <summary>
        /// ソート順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 指定しない
            /// </summary>
            None,

            /// <summary>
            /// 施設・コード・Id
            /// </summary>
            InstitutionCodeId,
        }
        #endregion 列挙

        #region バリデート
        /// <summary>
        /// Entityの内容が妥当かどうかを検証する
        /// </summary>
        /// <returns>不正な場合はfalseを返す</returns>
        public bool Validate()
        {
            // 戻り値用のエンティティマスタ情報異常文字列
            StringBuilder errBuilder = new StringBuilder();

            // エンティティマスタ情報異常メッセージはリセットする
            m_InvalidMessage = string.Empty;

            // 戻り値用のエンティティマスタ情報異常文字列
            if (0 < errBuilder.Length)
            {
                m_InvalidMessage = errBuilder.ToString();
                return false;
            }

            // No checks append to errBuilder before the length test, so Validate always ends here,
            // having cleared the message, and returns true.
            return true;
        }
        #endregion バリデート

        #region プロパティ

        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // Starting from None, setting Id = 5 makes IdOperator Equal. Assigning
                // IdCollection afterwards leaves the operator at Equal because it is no longer
                // None. Setting IdOperator first keeps that explicit choice when Id is assigned.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        private int m_Id;

        /// <summary>
        /// idのリスト
        /// </summary>
        public List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                // Assigning null stores null and still switches a None operator to InCollection.
                // The list starts out empty rather than null.
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.InCollection;
                }
            }
        }
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// Id比較条件
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// 施設
        /// </summary>
        public InstitutionType Institution
        {
            get { return this.m_Institution; }
            set
            {
                this.m_Institution = value;
                // The same first-assignment rule applies to Institution and InstitutionCollection:
                // Equal or InCollection, whichever is assigned while the operator is None.
                if (this.m_InstitutionOperator == WhereQueryOperator.None)
                {
                    this.m_InstitutionOperator = WhereQueryOperator.Equal;
                }
            }
        }
        private InstitutionType m_Institution;

        /// <summary>
        /// 施設のリスト
        /// </summary>
        public List<InstitutionType> InstitutionCollection
        {
            get { return this.m_InstitutionCollection; }
            set
            {
                this.m_InstitutionCollection = value;
                if (this.m_InstitutionOperator == WhereQueryOperator.None)
                {
                    this.m_InstitutionOperator = WhereQueryOperator.InCollection;
                }
            }
        }
        private List<InstitutionType> m_InstitutionCollection = new List<InstitutionType>();

        /// <summary>
        /// 施設比較条件
        /// </summary>
        public WhereQueryOperator InstitutionOperator
        {
            get { return this.m_InstitutionOperator; }
            set { this.m_InstitutionOperator = value; }
        }
        private WhereQueryOperator m_InstitutionOperator;

        #endregion プロパティ

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEBusinessAnalysisExpressionCondition()
            : base()
        {
        }

        /// <summary>
        /// エンティティを指定したコンストラクタ
        /// </summary>
        /// <param name="entityValue">業務分析計算式クラスのインスタンス</param>
        public BEBusinessAnalysisExpressionCondition(BEBusinessAnalysisExpression entityValue)
            : base()
        {
            // Only Id is taken from the entity, through the property setter, so IdOperator becomes
            // Equal if it was None and the institution conditions stay unset. A null entityValue
            // throws NullReferenceException here.
            Id = entityValue.Id;
        }
        #endregion コンストラクタ

        #region メソッド

        /// <summary>
        /// エンティティ検索用情報異常メッセージを取得する
        /// </summary>
        /// <returns>エンティティ検索用情報異常メッセージを返す</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティ検索用情報異常メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// オブジェクトの複製をしたものを返却する
        /// </summary>
        /// <param name="obj">コピー先エンティティ</param>
        public void CopyTo(BEBusinessAnalysisExpressionCondition obj)
        {
            // Copying is left to BusinessEntityBase.CopyTo, and Clone below casts base.Clone() to
            // this type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製をしたものを返却する
        /// </summary>
        /// <returns>エンティティ検索用情報</returns>
        public new BEBusinessAnalysisExpressionCondition Clone()
        {
            // 返却用オブジェクトに自分自身をコピーする
            BEBusinessAnalysisExpressionCondition cloneEntity
                = (BEBusinessAnalysisExpressionCondition)base.Clone();

            // 返却用オブジェクトを返す
            return cloneEntity;
        }

        #endregion メソッド
    }
}
