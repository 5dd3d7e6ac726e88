/*
 * Holds the query criteria for layout headers: one ID value, an IN/NOT IN list of IDs and their
 * WhereQueryOperator, plus sort order, a data area field name and an area type. Assigning Id or
 * IdCollection through the setters fills in Equal or In only while the operator is still None.
 * Validate checks only the ID criterion by reusing BEUkagaiDesign.ValidateId, and keeps the
 * resulting text for GetInvalidMessage.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伺書ヘッダの条件クラスです。 
	/// </summary>
	[Serializable()]
	public class BEUkagaiDesignCondition
		: BusinessEntityBase
        ,IConditionaDataArea
        ,IConditionAreaType
	{
		#region プロパティの定義
        #region ID

        private int m_Id;

		/// <summary>
		/// IDプロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺書ヘッダ ID の値</value>
		public int Id
		{
			get { return this.m_Id; }
			set
			{
				this.m_Id = value;
				// A later assignment never overrides an operator that is already set. For example,
				// Id = 7 after IdCollection = list leaves the operator at In.
				if(this.m_IdOperator == WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		/// <summary>
		/// [IN][NOT IN]条件用リストを取得または設定します。
		/// </summary>
		/// <value>データ条件範囲用リスト</value>
		private System.Collections.Generic.List<int> m_IdCollection = new System.Collections.Generic.List<int>();
		/// <summary>
		/// IdCollection.Add goes through the getter, not this setter, so it does not switch the
		/// operator to In.
		/// </summary>
		public System.Collections.Generic.List<int> IdCollection
		{
			get
			{
				return this.m_IdCollection;
			}
			set
			{
				this.m_IdCollection = value;
				if(this.m_IdOperator == WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.In;
				}
			}
		}
		private WhereQueryOperator m_IdOperator;
		/// <summary>
		/// IDプロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺書ヘッダIDプロパティ 条件演算子</value>
		public WhereQueryOperator IdOperator
		{
			get { return this.m_IdOperator; }
			set { this.m_IdOperator = value; }
		}
        private string ValidateId()
        {
            Action<int> validate = id => 
            {
                // The layout entity's rule is used with throwing on, so failures arrive as
                // TormetoBEException.
                BEUkagaiDesign.ValidateId(id, true, null);
            };

            // 0 means no single ID was given, so the single-value rule is skipped. A failing value
            // returns its message before the list is checked.
            if (this.Id != 0)
            {
                try
                {
                    validate(this.Id);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // Each list entry is checked with the same delegate as the single value.
            return ConditionValidator.ValidateCollection<int>(this.IdCollection, validate);
        }
        #endregion
        #region 並び順
        /// <summary>
        /// 並び順列挙体です。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None,
            /// <summary>
            /// ID順
            /// </summary>
            Id,
            /// <summary>
            /// 名前順
            /// </summary>
            Name,
            /// <summary>
            /// These are aliases: IdAscending equals Id (1) and NameAscending equals Name (2). They
            /// cannot be told apart at run time, and ToString may return either name. The direction
            /// is held only in OrderByDirection.
            /// </summary>
            IdAscending = Id,
            NameAscending = Name,
        }
        /// <summary>
        /// Defaults to ID order, and OrderByDirection defaults to true, which its documentation
        /// calls descending.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Id;
        /// <summary>
        /// 並び順プロパティの値の取得または設定を行います。
        /// </summary>
        /// <value>並び順</value>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        private bool m_OrderByDirection = true;
        /// <summary>
        /// 並び順降順フラグプロパティの値の取得または設定を行います。
        /// </summary>
        /// <value>並び順降順の場合true、昇順の場合false</value>	
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        #endregion ../並び順

        #region データ出力範囲フィールド名

        /// <summary>
        /// データ出力範囲フィールド名プロパティの値の取得または設定を行います。
        /// </summary>
        /// <value>データ出力範囲フィールド名 の値</value>
        public string DataAreaName { get; set; }

        #endregion

        #region エリア種別

        /// <summary>
        /// エリア種別プロパティの値の取得または設定を行います。
        /// </summary>
        /// <value>エリアの種別</value>
        public AreaType AreaType { get; set; }
     
        #endregion
          
        #endregion ../プロパティの定義

        #region コンストラクタ
		/// <summary>
		/// BEUkagaiDesignConditionの標準コンストラクタです。
		/// </summary>
		public BEUkagaiDesignCondition()
		{;}

        /// <summary>
        /// 指定されたBEUkagaiDesignを条件まとめクラスに変換し、呼び出し元の条件まとめクラスを初期化します。
        /// </summary>
        /// <param name="entityValue">条件クラスに変換するBEUkagaiDesignです。</param>
        public BEUkagaiDesignCondition( BEUkagaiDesign entityValue )
        {
            // Only Id is copied, through the setter, so IdOperator becomes Equal if it was None.
            // OrderBy, DataAreaName and AreaType keep their defaults, and a null entityValue
            // throws NullReferenceException.
            this.Id = entityValue.Id;
        
        }
		#endregion ../コンストラクタ

        #region Validate
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// 不正な値の状態を取得します。
        /// </summary>
        /// <returns>不正な値の状態</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// データ(条件)の妥当性を検証します。
        /// </summary>
        /// <returns>true: 妥当、false: 妥当でない</returns>
        public bool Validate()
        {
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            // Cleared first so an earlier failure message does not outlive a passing call.
            // DataAreaName, AreaType and the ordering properties are not checked.
            this.m_InvalidMessage = System.String.Empty;

            stb.Append(this.ValidateId());
                                                          
            if (0 < stb.Length)
            {
                this.m_InvalidMessage = stb.ToString();
                return false;
            }
            

            return true;
        }
       
        #endregion

        #region CopyTo
        /// <summary>
        /// 自身の値を指定されたBEUkagaiDesignConditionにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のBEUkagaiDesignConditionクラスのオブジェクト。</param>
        public void CopyTo(BEUkagaiDesignCondition obj)
        {
            // Delegates entirely to BusinessEntityBase.CopyTo with no copying of its own.
            base.CopyTo(obj);
        }

		/// <summary>
		/// 自身のコピーとなる新しいBEUkagaiDesignConditionクラスのインスタンスを作成します。
		/// </summary>		
		/// <returns></returns>
		public new BEUkagaiDesignCondition Clone()
        {
            // The cast needs base.Clone to return a BEUkagaiDesignCondition; otherwise it throws
            // InvalidCastException.
            return (BEUkagaiDesignCondition)base.Clone();
        }
		#endregion CopyTo
	}
}
