/*
 * Holds the query criteria for BEUkagaiData rows and checks them before use. Each criterion has
 * three parts: a single value, an IN/NOT IN list and a WhereQueryOperator. Assigning the value or
 * the list through its setter fills in Equal or In only while the operator is still None, so an
 * operator already set by the caller or by an earlier assignment is kept. Validate runs the
 * per-criterion checks in a fixed order. Each check reuses the static rules of BEUkagaiData with
 * throwing on and turns a TormetoBEException into condition message text, which is joined and kept
 * for GetInvalidMessage.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伺伝票データ(一括出力用)の条件クラスです。 
	/// </summary>
	[System.SerializableAttribute()]
	internal class BEUkagaiDataCondition
		: BusinessEntityBase
	{
		#region プロパティの定義
		#region ID

		/// <summary>
		/// Zero means the ID criterion is not used: ValidateId skips the single-value check when Id
		/// is 0, so 0 is never validated as a value.
		/// </summary>
		private int m_Id;

		/// <summary>
		/// IDプロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺DataID の値</value>
		public int Id
		{
			get { return this.m_Id; }
			set
			{
				this.m_Id = value;
				// Only a still-None operator is replaced. For example, after IdCollection = list
				// (operator In), a later Id = 5 stores 5 but leaves the operator at In.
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
		/// Calling IdCollection.Add(3) goes through the getter, not this setter, so it does not
		/// switch the operator to In. Only assigning a whole list does that.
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
		/// <summary>
		/// Stays at the enum default until a setter or IdOperator assigns it. The setters above
		/// compare it against None to decide whether to fill it in.
		/// </summary>
		private WhereQueryOperator m_IdOperator;
		/// <summary>
		/// IDプロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺DataIDプロパティ 条件演算子</value>
		public WhereQueryOperator IdOperator
		{
			get { return this.m_IdOperator; }
			set { this.m_IdOperator = value; }
		}
		/// <summary>
		/// Builds the message text for the ID criterion. A non-zero Id is checked first, and if it
		/// fails its message is returned at once without looking at the list. Otherwise the list is
		/// passed to ConditionValidator.ValidateCollection with the same rule.
		/// </summary>
		private string ValidateId()
		{
			var validate = new System.Action<int>(id =>
			{
				// The rules come from the entity itself, with throwing on, so a failure arrives
				// here as TormetoBEException.
				BEUkagaiData.ValidateId(id, true, null);
			});

			// 0 marks the single value as not given, so only a non-zero Id reaches the entity
			// rule.
			if (this.Id != 0)
			{
				try
				{
					validate(this.Id);
				}
				catch (TormetoBEException ex)
				{
					// The single-value failure is turned into condition text here, so the
					// exception never reaches Validate.
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// The same validate delegate is reused for every list entry, so single values and list
			// values obey identical rules.
			return ConditionValidator.ValidateCollection<int>(this.IdCollection, validate);
		}
		#endregion
		#region 伺ヘッダID

		/// <summary>
		/// 0 means no single header ID was given; ValidateHeaderId skips the value check in that
		/// case.
		/// </summary>
		private int m_HeaderId;

		/// <summary>
		/// 伺ヘッダIDプロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 伺ヘッダID の値</value>
		public int HeaderId
		{
			get { return this.m_HeaderId; }
			set
			{
				this.m_HeaderId = value;
				// Like Id, this fills in Equal only when no operator has been chosen yet.
				if(this.m_HeaderIdOperator == WhereQueryOperator.None)
				{
					this.m_HeaderIdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		/// <summary>
		/// [IN][NOT IN]条件用リストを取得または設定します。
		/// </summary>
		/// <value>データ条件範囲用リスト</value>
		private System.Collections.Generic.List<int> m_HeaderIdCollection = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> HeaderIdCollection
		{
			get
			{
				return this.m_HeaderIdCollection;
			}
			set
			{
				this.m_HeaderIdCollection = value;
				if(this.m_HeaderIdOperator == WhereQueryOperator.None)
				{
					this.m_HeaderIdOperator = WhereQueryOperator.In;
				}
			}
		}
		private WhereQueryOperator m_HeaderIdOperator;
		/// <summary>
		/// 伺ヘッダIDプロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 伺ヘッダIDプロパティ 条件演算子</value>
		public WhereQueryOperator HeaderIdOperator
		{
			get { return this.m_HeaderIdOperator; }
			set { this.m_HeaderIdOperator = value; }
		}
		/// <summary>
		/// Same shape as ValidateId: a failing non-zero HeaderId returns its message before
		/// HeaderIdCollection is checked.
		/// </summary>
		private string ValidateHeaderId()
		{
			var validate = new System.Action<int>(headerId =>
			{
				BEUkagaiData.ValidateHeaderId(headerId, true, null);
			});

			if (this.HeaderId != 0)
			{
				try
				{
					validate(this.HeaderId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			return ConditionValidator.ValidateCollection<int>(this.HeaderIdCollection, validate);
		}
		#endregion
		#region 品目ID

		/// <summary>
		/// 0 means no single MgrId was given, so ValidateMgrId checks only MgrIdCollection.
		/// </summary>
		private int m_MgrId;

		/// <summary>
		/// 品目IDプロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 品目ID の値</value>
		public int MgrId
		{
			get { return this.m_MgrId; }
			set
			{
				this.m_MgrId = value;
				if(this.m_MgrIdOperator == WhereQueryOperator.None)
				{
					this.m_MgrIdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		/// <summary>
		/// [IN][NOT IN]条件用リストを取得または設定します。
		/// </summary>
		/// <value>データ条件範囲用リスト</value>
		private System.Collections.Generic.List<int> m_MgrIdCollection = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> MgrIdCollection
		{
			get
			{
				return this.m_MgrIdCollection;
			}
			set
			{
				this.m_MgrIdCollection = value;
				if(this.m_MgrIdOperator == WhereQueryOperator.None)
				{
					this.m_MgrIdOperator = WhereQueryOperator.In;
				}
			}
		}
		private WhereQueryOperator m_MgrIdOperator;
		/// <summary>
		/// 品目IDプロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 品目IDプロパティ 条件演算子</value>
		public WhereQueryOperator MgrIdOperator
		{
			get { return this.m_MgrIdOperator; }
			set { this.m_MgrIdOperator = value; }
		}
		/// <summary>
		/// Uses BEUkagaiData.ValidateMgrId for both the single value and each entry of
		/// MgrIdCollection. A failing single value short-circuits the list check.
		/// </summary>
		private string ValidateMgrId()
		{
			var validate = new System.Action<int>(mgrId =>
			{
				BEUkagaiData.ValidateMgrId(mgrId, true, null);
			});

			if (this.MgrId != 0)
			{
				try
				{
					validate(this.MgrId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			return ConditionValidator.ValidateCollection<int>(this.MgrIdCollection, validate);
		}
		#endregion
		#region 伺番号

		/// <summary>
		/// 0 means no single Number was given.
		/// </summary>
		private int m_Number;

		/// <summary>
		/// 伺番号プロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 伺番号 の値</value>
		public int Number
		{
			get { return this.m_Number; }
			set
			{
				this.m_Number = value;
				if(this.m_NumberOperator == WhereQueryOperator.None)
				{
					this.m_NumberOperator = WhereQueryOperator.Equal;
				}
			}
		}
		/// <summary>
		/// [IN][NOT IN]条件用リストを取得または設定します。
		/// </summary>
		/// <value>データ条件範囲用リスト</value>
		private System.Collections.Generic.List<int> m_NumberCollection = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> NumberCollection
		{
			get
			{
				return this.m_NumberCollection;
			}
			set
			{
				this.m_NumberCollection = value;
				if(this.m_NumberOperator == WhereQueryOperator.None)
				{
					this.m_NumberOperator = WhereQueryOperator.In;
				}
			}
		}
		private WhereQueryOperator m_NumberOperator;
		/// <summary>
		/// 伺番号プロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 伺番号プロパティ 条件演算子</value>
		public WhereQueryOperator NumberOperator
		{
			get { return this.m_NumberOperator; }
			set { this.m_NumberOperator = value; }
		}
		/// <summary>
		/// A failing non-zero Number returns its message before NumberCollection is checked.
		/// </summary>
		private string ValidateNumber()
		{
			var validate = new System.Action<int>(number =>
			{
				BEUkagaiData.ValidateNumber(number, true, null);
			});

			if (this.Number != 0)
			{
				try
				{
					validate(this.Number);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			return ConditionValidator.ValidateCollection<int>(this.NumberCollection, validate);
		}
		#endregion
		#region 決裁日

		/// <summary>
		/// An IntDate equal to (IntDate)0 plays the role of "not given", the way 0 does for the int
		/// criteria.
		/// </summary>
		private IntDate m_ApprovalDate;

		/// <summary>
		/// 決裁日プロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 決裁日 の値</value>
		public IntDate ApprovalDate
		{
			get { return this.m_ApprovalDate; }
			set
			{
				this.m_ApprovalDate = value;
				if(this.m_ApprovalDateOperator == WhereQueryOperator.None)
				{
					this.m_ApprovalDateOperator = WhereQueryOperator.Equal;
				}
			}
		}
		/// <summary>
		/// [IN][NOT IN]条件用リストを取得または設定します。
		/// </summary>
		/// <value>データ条件範囲用リスト</value>
		private System.Collections.Generic.List<IntDate> m_ApprovalDateCollection = new System.Collections.Generic.List<IntDate>();
		public System.Collections.Generic.List<IntDate> ApprovalDateCollection
		{
			get
			{
				return this.m_ApprovalDateCollection;
			}
			set
			{
				this.m_ApprovalDateCollection = value;
				if(this.m_ApprovalDateOperator == WhereQueryOperator.None)
				{
					this.m_ApprovalDateOperator = WhereQueryOperator.In;
				}
			}
		}
		private WhereQueryOperator m_ApprovalDateOperator;
		/// <summary>
		/// 決裁日プロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 決裁日プロパティ 条件演算子</value>
		public WhereQueryOperator ApprovalDateOperator
		{
			get { return this.m_ApprovalDateOperator; }
			set { this.m_ApprovalDateOperator = value; }
		}
		private string ValidateApprovalDate()
		{
			var validate = new System.Action<IntDate>(approvalDate =>
			{
				BEUkagaiData.ValidateApprovalDate(approvalDate, true, null);
			});

			// The cast from 0 gives the sentinel that marks the date as unset; only other dates
			// reach ValidateApprovalDate.
			if (this.ApprovalDate != (IntDate)0)
			{
				try
				{
					validate(this.ApprovalDate);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			return ConditionValidator.ValidateCollection<IntDate>(this.ApprovalDateCollection, validate);
		}
		#endregion
		#region 施行日

		/// <summary>
		/// Like ApprovalDate, (IntDate)0 here means the enforce date criterion has no single value.
		/// </summary>
		private IntDate m_EnforceDate;

		/// <summary>
		/// 施行日プロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 施行日 の値</value>
		public IntDate EnforceDate
		{
			get { return this.m_EnforceDate; }
			set
			{
				this.m_EnforceDate = value;
				if(this.m_EnforceDateOperator == WhereQueryOperator.None)
				{
					this.m_EnforceDateOperator = WhereQueryOperator.Equal;
				}
			}
		}
		/// <summary>
		/// [IN][NOT IN]条件用リストを取得または設定します。
		/// </summary>
		/// <value>データ条件範囲用リスト</value>
		private System.Collections.Generic.List<IntDate> m_EnforceDateCollection = new System.Collections.Generic.List<IntDate>();
		public System.Collections.Generic.List<IntDate> EnforceDateCollection
		{
			get
			{
				return this.m_EnforceDateCollection;
			}
			set
			{
				this.m_EnforceDateCollection = value;
				if(this.m_EnforceDateOperator == WhereQueryOperator.None)
				{
					this.m_EnforceDateOperator = WhereQueryOperator.In;
				}
			}
		}
		private WhereQueryOperator m_EnforceDateOperator;
		/// <summary>
		/// 施行日プロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 施行日プロパティ 条件演算子</value>
		public WhereQueryOperator EnforceDateOperator
		{
			get { return this.m_EnforceDateOperator; }
			set { this.m_EnforceDateOperator = value; }
		}
		private string ValidateEnforceDate()
		{
			var validate = new System.Action<IntDate>(enforceDate =>
			{
				BEUkagaiData.ValidateEnforceDate(enforceDate, true, null);
			});

			// Only a date different from (IntDate)0 is checked; the list is checked afterwards
			// unless this check fails.
			if (this.EnforceDate != (IntDate)0)
			{
				try
				{
					validate(this.EnforceDate);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			return ConditionValidator.ValidateCollection<IntDate>(this.EnforceDateCollection, validate);
		}
		#endregion
		#region 科目ID

		/// <summary>
		/// 0 means no single KmkId was given.
		/// </summary>
		private int m_KmkId;

		/// <summary>
		/// 科目IDプロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 科目ID の値</value>
		public int KmkId
		{
			get { return this.m_KmkId; }
			set
			{
				this.m_KmkId = value;
				if(this.m_KmkIdOperator == WhereQueryOperator.None)
				{
					this.m_KmkIdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		/// <summary>
		/// [IN][NOT IN]条件用リストを取得または設定します。
		/// </summary>
		/// <value>データ条件範囲用リスト</value>
		private System.Collections.Generic.List<int> m_KmkIdCollection = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> KmkIdCollection
		{
			get
			{
				return this.m_KmkIdCollection;
			}
			set
			{
				this.m_KmkIdCollection = value;
				if(this.m_KmkIdOperator == WhereQueryOperator.None)
				{
					this.m_KmkIdOperator = WhereQueryOperator.In;
				}
			}
		}
		private WhereQueryOperator m_KmkIdOperator;
		/// <summary>
		/// 科目IDプロパティの条件演算子の値の取得または設定を行います。
		/// </summary>
		/// <value>伺データ 科目IDプロパティ 条件演算子</value>
		public WhereQueryOperator KmkIdOperator
		{
			get { return this.m_KmkIdOperator; }
			set { this.m_KmkIdOperator = value; }
		}
		/// <summary>
		/// Same pattern as the other criteria, with BEUkagaiData.ValidateKmkId as the rule for both
		/// the single value and the list entries.
		/// </summary>
		private string ValidateKmkId()
		{
			var validate = new System.Action<int>(kmkId =>
			{
				BEUkagaiData.ValidateKmkId(kmkId, true, null);
			});

			if (this.KmkId != 0)
			{
				try
				{
					validate(this.KmkId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			return ConditionValidator.ValidateCollection<int>(this.KmkIdCollection, validate);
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
			/// 伺DataID順
			/// </summary>
			Ukagai,

		}
		/// <summary>
		/// Defaults to Ukagai rather than None, so a new condition carries an ordering unless the
		/// caller sets None.
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.Ukagai;
		/// <summary>
		/// 並び順プロパティの値の取得または設定を行います。
		/// </summary>
		/// <value>並び順</value>
		public OrderByType OrderBy
		{
			get { return this.m_OrderBy; }
			set { this.m_OrderBy = value; }
		}
		/// <summary>
		/// Defaults to true, which the property's documentation treats as descending.
		/// </summary>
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
		#endregion
		#endregion

		#region コンストラクタ
		/// <summary>
		/// BEUkagaiDataConditionの標準コンストラクタです。
		/// </summary>
		public BEUkagaiDataCondition()
		{
			// Nothing more is needed: the field initializers already supply empty lists, OrderBy
			// Ukagai and OrderByDirection true.
			;
		}

		/// <summary>
		/// 指定されたBEUkagaiDataを条件まとめクラスに変換し、呼び出し元の条件まとめクラスを初期化します。
		/// </summary>
		/// <param name="entityValue">条件クラスに変換するBEUkagaiDataです。</param>
		public BEUkagaiDataCondition(BEUkagaiData entityValue)
		{
			// Only Id is carried over, and it goes through the setter, so IdOperator becomes Equal
			// if it was None. Every other criterion keeps its default. A null entityValue throws
			// NullReferenceException here.
			this.Id = entityValue.Id;

		}
		#endregion ../コンストラクタ

		#region Validate
		/// <summary>
		/// Text from the last Validate call. It is empty before any call and after a call that
		/// passes.
		/// </summary>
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
			// Cleared first so that a message from an earlier failing call does not survive a
			// passing one.
			this.m_InvalidMessage = System.String.Empty;

			// The call order fixes the order of the pieces in the combined message. Any non-empty
			// piece makes the whole condition invalid.
			stb.Append(this.ValidateId());
			stb.Append(this.ValidateHeaderId());
			stb.Append(this.ValidateMgrId());
			stb.Append(this.ValidateNumber());
			stb.Append(this.ValidateApprovalDate());
			stb.Append(this.ValidateEnforceDate());
			stb.Append(this.ValidateKmkId());

			// Validity is decided only by whether any text was produced. The ordering properties
			// take no part in it.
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
		/// 自身の値を指定された BEUkagaiDataCondition にコピーします。
		/// </summary>
		/// <param name="obj">コピー先のBEUkagaiDataConditionクラスのオブジェクト。</param>
		public void CopyTo(BEUkagaiDataCondition obj)
		{
			// Delegates entirely to BusinessEntityBase.CopyTo; this class adds no field-by-field
			// copying of its own.
			base.CopyTo((BusinessEntityBase)obj);
		}

		/// <summary>
		/// 自身のコピーとなる新しい BEUkagaiDataCondition クラスのインスタンスを作成します。
		/// </summary>		
		/// <returns></returns>
		public new BEUkagaiDataCondition Clone()
		{
			// The cast needs base.Clone to return a BEUkagaiDataCondition; any other runtime type
			// throws InvalidCastException.
			return (BEUkagaiDataCondition)base.Clone();
		}
		#endregion CopyTo
	}
}
