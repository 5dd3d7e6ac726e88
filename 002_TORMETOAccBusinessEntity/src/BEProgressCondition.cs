/*
 * Describes query conditions for progress records: each filterable field has a single value, a
 * value list and a comparison operator. Setting the value or the list fills in a default operator
 * (Equal or In) only while the operator still equals None. An explicit TypeOperator or
 * UpdateTimeOperator assignment always takes effect. Sorting is described by OrderBy and
 * OrderByDirection, and Validate has no checks, so it always returns true.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 進捗状況 条件クラスです。
    /// </summary>
	[Serializable()]
    public class BEProgressCondition : BusinessEntityBase
    {



        #region 種類
        private ProgressType m_Type;
        private WhereQueryOperator m_TypeOperator;

        /// <summary>
        /// Starts empty; the setter replaces the list rather than merging values.
        /// </summary>
        private List<ProgressType> m_TypeCollection = new List<ProgressType>();

        /// <summary>
        /// 種類を取得または設定します。
        /// </summary>
        public ProgressType Type
        {
            get { return m_Type; }
            set
            {
                m_Type = value;
                // The first assignment decides the operator: setting Type and then TypeCollection
                // leaves Equal, while setting TypeCollection first leaves In.
                if (this.m_TypeOperator == WhereQueryOperator.None)
                    this.m_TypeOperator = WhereQueryOperator.Equal;
            }
        }
        /// <summary>
        /// 種類の参照リストを取得または設定します。
        /// </summary>
        public List<ProgressType> TypeCollection
        {
            get { return m_TypeCollection; }
            set
            {
                m_TypeCollection = value;
                if (this.m_TypeOperator == WhereQueryOperator.None)
                    this.m_TypeOperator = WhereQueryOperator.In;
            }
        }
        /// <summary>
        /// 種類の比較演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator TypeOperator
        {
            get { return m_TypeOperator; }
            set { m_TypeOperator = value;}
        }
        #endregion



        #region 更新日付時間
        private DateTime m_UpdateTime;
        private WhereQueryOperator m_UpdateTimeOperator;

        private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();

        /// <summary>
        /// 更新日付時間を取得または設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                // Same rule as Type: Equal is filled in only while the operator is None, and
                // UpdateTimeCollection fills in In the same way.
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
            }
        }
        /// <summary>
        /// 更新日付時間の参照リストを取得または設定します。
        /// </summary>
        public List<DateTime> UpdateTimeCollection
        {
            get { return m_UpdateTimeCollection; }
            set
            {
                m_UpdateTimeCollection = value;
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                    this.m_UpdateTimeOperator = WhereQueryOperator.In;
            }
        }
        /// <summary>
        /// 更新日付時間の比較演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }
        #endregion



        /// <summary>
        /// Only None is defined, so no other sort key can be chosen through this enum.
        /// </summary>
        public enum OrderByType
        {
			/// <summary>指定無し</summary>
			None = 0,
        }


        private OrderByType m_OrderBy;
		/// <summary>
		/// Defaults to true, so a new condition sorts ascending.
		/// </summary>
		private bool m_OrderByDirection = true;

        /// <summary>
        /// 並び順を取得または設定します。
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

		/// <summary>
		/// 並び順序の方向を取得または設定するプロパティです。
		/// false -> 降順 / true -> 昇順
		/// </summary>
		public bool OrderByDirection
		{
			get { return this.m_OrderByDirection; }
			set { this.m_OrderByDirection = value; }
		}

        private string m_InvalidMessage = string.Empty;


        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // No field checks are made: the builder stays empty, the message is reset, and true is
            // returned every time.
            StringBuilder invalid = new StringBuilder();
            m_InvalidMessage = string.Empty;

            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }


        /// <summary>
        /// オブジェクトを複製を行います。
        /// </summary>
        /// <param name="obj">コピー先インスタンス</param>
        public void CopyTo(BEProgressCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製オブジェクト</returns>
        public new BEProgressCondition Clone()
        {
            // The cast assumes base.Clone returns an instance of this runtime type.
            return (BEProgressCondition)base.Clone();
        }

        #region コンストラクタ

        /// <summary>
        /// Query条件(BEProgressCondition)を初期化します。
        /// </summary>
        public BEProgressCondition()
        {
        }

        /// <summary>
        /// Query条件(BEProgressCondition)を初期化します。
        /// </summary>
        /// <param name="entityValue">エンティティインスタンス(キー設定済みであること)</param>
        public BEProgressCondition(BEProgress entityValue)
        {
            // Only Type is copied, through the property setter, so TypeOperator becomes Equal on
            // this new instance if it still equals None; UpdateTime is not taken from the entity.
            Type = entityValue.Type;
        }
        #endregion

    }
}
